/*
 * Drives the console program end to end: each test feeds typed lines through a redirected standard
 * input, captures everything written to standard output, and checks the resulting transcript text.
 */
using System;
using System.IO;
using Xunit;

namespace TestJumble
{
    // Runs the real Program.Main on the shipped cedt.dic (copied beside the tests), typing the given lines.
    public class ProgramTests
    {
        /// <summary>
        /// Main reads from the string reader until it sees exit, so every input should end with an
        /// exit line.
        /// </summary>
        private static string Run(string input)
        {
            var output = new StringWriter();
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            Program.Main();
            return output.ToString();
        }

        [Fact]
        public void StartLoadsTheDictionaryAndPrompts()
        {
            // The carriage return sends the cursor back over "Loading Dictionary...", and the
            // trailing spaces pad the shorter message so it covers the old text.
            Assert.StartsWith("Loading Dictionary...\rDictionary Loaded.      \n" +
                "Type in a jumbled word, and I will try to guess it. \r\nType in exit to quit.\n> ", Run("exit\n"));
        }

        [Fact]
        public void UnjumbleListsEveryExactMatchInAnyCase()
        {
            string output = Run("TinSel\nqzx\nexit\n");
            // The match list is checked in the order the program prints it.
            Assert.Contains("> Exact match(es): listen, silent, enlist, tinsel, inlets\n", output);
            Assert.Contains("> Exact match(es): Word not found\n", output);
        }

        [Fact]
        public void WordGameWordsAreThreeLettersOrMoreEachOnce()
        {
            // "is" and "it" are too short; the two s's spell "sit" and "set" twice
            Assert.Contains("Matches from letters of the word (6): sit, set, ire, tire, rite, tier\n", Run("sister\nexit\n"));
        }

        [Fact]
        public void ExitQuitsBeforeTheRestOfTheInput()
        {
            string output = Run("exit\nlisten\n");
            Assert.DoesNotContain("Exact match(es)", output);
            // The prompt printed before reading exit is the last output, so the listen line after
            // it is never read.
            Assert.EndsWith("> ", output);
        }
    }
}
