/*
 * Reads whitespace-separated words from a dictionary file and keys each word by its letters sorted
 * into ascending order, so anagrams share one entry and are joined with commas. It then loops over
 * console input. The sorted letters of each input are looked up to find exact anagrams. Every
 * subset of those letters, chosen by the bits of a counter, is also looked up to list words of
 * three or more letters. Main fills the static reader, dictionary and saved console colour before
 * any other method uses them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace TestJumble
{
    class Program
    {
        private static StreamReader sr = null;
        /// <summary>
        /// Maps sorted letters to a comma-joined list of the words that have those letters; e.g.
        /// "listen" and "silent" both have the key "eilnst", whose value becomes "listen,silent".
        /// </summary>
        private static Dictionary<string, string> dic;
        /// <summary>
        /// Cleared at the start of each findWordGameWords call and kept free of duplicates.
        /// </summary>
        private static List<string> wordgamewords = new List<string>();
        private static ConsoleColor defaultcolor;
        public static void Main()
        {
            sr = new StreamReader("cedt.dic");
            dic = new Dictionary<string, string>();

            String s = "";  // loads word list
            string sorted = "";
            Console.Write("Loading Dictionary...");
            while ((s = getWord()) != null)
            {
                sorted = sort(s);
                if (!dic.ContainsKey(sorted))
                {
                    dic.Add(sorted, s);
                }
                else
                {
                    // The first empty word, from consecutive whitespace, is stored under the empty
                    // key; later empty words are skipped here instead of being appended.
                    if (s.Trim().Length > 0)
                        dic[sorted] = dic[sorted] + "," + s;
                }
            }
            Console.WriteLine("\rDictionary Loaded.      ");
            Console.WriteLine("Type in a jumbled word, and I will try to guess it. \r\nType in exit to quit.");

            string[] words;
            defaultcolor = Console.ForegroundColor;
            while (true)
            {
                Console.Write("> ");
                // Lowercased before sorting, so lookups only match dictionary words stored in
                // lowercase.
                s = Console.ReadLine().ToLower();
                if (s.Equals("exit")) return; // if user inputs exit, quit the program
                sorted = sort(s);
                Console.Write("Exact match(es): ");
                Console.ForegroundColor = ConsoleColor.Red;
                try
                {
                    // A missing key throws, and the catch below turns that into the "Word not
                    // found" message.
                    string word = dic[sorted];
                    words = word.Split(',');
                    Console.Write(words[0]);  // reads matching string
                    for (int x = 0; x < words.Length - 1; x++) // writes the words, seperated by commas
                        Console.Write(", " + words[x + 1]);
                    Console.WriteLine();
                }
                catch
                {
                    Console.WriteLine("Word not found");
                }
                // Runs even when there is no exact match; it takes the sorted form so that each
                // chosen subset is already a dictionary key.
                findWordGameWords(sorted);
                Console.ForegroundColor = defaultcolor;
            }
        }

        /// <summary>
        /// Tries all 676 two-letter additions to "love" and prints every anagram group found;
        /// lookups that miss are swallowed by the empty catch.
        /// </summary>
        private static void findAllLoveCombos() // this was a little bored diversion
        {
            for (int i = 0; i < 26; i++) // loop through all pairs of letters
            {
                for (int j = 0; j < 26; j++)
                {
                    char q = ((char)(97 + i));
                    char w = ((char)(97 + j));
                    string m = "love" + q + w;
                    string sm = sort(m);
                    try
                    {
                        string term = dic[sm];
                        string[] lovewords = term.Split(',');
                        Console.Write(lovewords[0]);  // reads matching string
                        for (int x = 0; x < lovewords.Length - 1; x++) // writes the words, seperated by commas
                            Console.Write(", " + lovewords[x + 1]);
                        Console.WriteLine();
                    }
                    catch { }
                }
            }
        }
        private static void findWordGameWords(string sorted)
        {
            wordgamewords.Clear();
            // Each x below 2^length selects one subset of letters; e.g. a length of 3 gives 8
            // subsets, x = 0 through 7.
            int n = twoToPower(sorted.Length); // works out how many possible bit combinations there are
            for (int x = 0; x < n; x++)
            {
                // chooseChars keeps the letters in their sorted order, so the subset can be looked
                // up directly.
                string c = chooseChars(sorted, x); // binary bit representation of i (the word)

                if (c.Length < 3) continue;
                if (dic.ContainsKey(c))
                {
                    string term = dic[c];
                    string[] temp = term.Split(',');
                    for (int i = 0; i < temp.Length; i++)
                        if(!wordgamewords.Contains(temp[i])) wordgamewords.Add(temp[i]);
                }
            }

            Console.ForegroundColor = defaultcolor;
            Console.Write("Matches from letters of the word (" + wordgamewords.Count + "): ");
            Console.ForegroundColor = ConsoleColor.Red;
            // When nothing matches, it returns without writing a newline, so the next prompt
            // appears on the same line.
            if (wordgamewords.Count < 1) return;
            Console.Write(wordgamewords[0]);  // reads matching string
            for (int x = 0; x < wordgamewords.Count - 1; x++) // writes the words, seperated by commas
                Console.Write(", " + wordgamewords[x + 1]);
            Console.WriteLine();
        }
        /// <summary>
        /// Bit k of i, counting from the lowest, picks the character k places from the end of
        /// sorted; e.g. sorted "abc" with i = 5 (binary 101) takes 'c', skips 'b', takes 'a',
        /// giving "ac".
        /// </summary>
        private static string chooseChars(string sorted, int i)
        {
            string s = "";
            int n = sorted.Length-1;
            while (i > 0) // converts binary into string
            {
                if ((i % 2) == 1) // if current binary digit is a 1
                {
                    s = sorted[n] + s;
                }
                n--;
                i = i / 2;
            }
            return s;
        }
        private static int twoToPower(int n)
        {
            int x = 1;
            for (int i = 0; i < n; i++)
            {
                x = x * 2;
            }
            return x;
        }
        /// <summary>
        /// Builds a word one character at a time until whitespace; at end of file it returns null,
        /// discarding any letters gathered since the last whitespace.
        /// </summary>
        private static string getWord()
        {
            int code = 0;
            char ch = ' ';
            string word = "";
            while (true)
            {
                code = sr.Read();
                if (code == -1) return null;
                ch = (char)code;
                if (Char.IsWhiteSpace(ch)) break;
                word = word + ch;
            }
            return word;
        }
        /// <summary>
        /// Sorts by character code, so uppercase letters come before lowercase; e.g. "tea" becomes
        /// "aet".
        /// </summary>
        private static string sort(string s) // bubble sort
        {
            char[] ch = new char[s.Length];
            char t;
            for (int i = 0; i < s.Length; i++)
            {
                ch[i] = s[i];
            }

            int j, i2;
            // After pass j the largest j+1 characters are in place at the end, so each inner pass
            // stops one position earlier.
            for (j = 0; j < s.Length-1; j++)
            {
                for (i2 = 0; i2 < (s.Length - j) - 1; i2++)
                {
                    if (ch[i2] > ch[i2 + 1])
                    {
                        t = ch[i2];
                        ch[i2] = ch[i2 + 1];
                        ch[i2 + 1] = t;
                    }

                }
            }
            string f = "";
            foreach (char c in ch)
            {
                f += c;
            }
            return f;
        }
    }
}
