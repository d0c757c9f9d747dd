/*
 * Orders strings "naturally": runs of digits compare by numeric value, runs of letters compare
 * with the culture's rules ignoring case, and other characters are skipped. Compare walks both
 * strings in step, jumping each index to its next letter or digit and comparing one run at a time
 * with the FindFirstIndexOf/FindNextIndexOf scanners. FindFirstIndexOf returns -1 when nothing
 * matches, while the two-argument-start FindNextIndexOf returns the string length as an end
 * marker. The file also offers list Swap and Fisher-Yates Shuffle helpers.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace MineSched.Util
{
    public class NaturalComparer : IComparer<string>
    {
        public delegate bool CharPred(char c);

        public static readonly NaturalComparer CurrentCultureIgnoreCase = new NaturalComparer();

        private readonly CompareInfo myCmpInfo;
        private readonly CompareOptions myCmpOpt;

        public NaturalComparer()
        {
            // Captures the thread's culture at construction; the static CurrentCultureIgnoreCase
            // instance uses the culture of whichever thread first initialises the class.
            myCmpInfo = Thread.CurrentThread.CurrentCulture.CompareInfo;
            myCmpOpt = CompareOptions.IgnoreCase;
        }

        private static bool myIsLetOrDig(char c)
        {
            return char.IsLetterOrDigit(c);
        }

        private static bool myIsNotNum(char c)
        {
            return (!char.IsNumber(c));
        }

        private static bool myIsNonZero(char c)
        {
            return c != '0';
        }

        private static bool myIsNotLet(char c)
        {
            return (!char.IsLetter(c));
        }

        public int Compare(string x, string y)
        {
            // Nulls sort before every non-null string.
            if (x == null && y == null)
            {
                return 0;
            }
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }

            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                i = FindFirstIndexOf(x, i, myIsLetOrDig);
                j = FindFirstIndexOf(y, j, myIsLetOrDig);

                // Only punctuation or spaces remain on both sides, so they count equal; if only
                // one side has run out, it sorts first.
                if (i == -1 && j == -1)
                {
                    return 0;
                }
                if (i == -1)
                {
                    return -1;
                }
                if (j == -1)
                {
                    return 1;
                }

                if (char.IsNumber(x[i]) && char.IsNumber(y[j]))
                {
                    // Leading zeros are skipped, but a run made only of zeros keeps its last zero:
                    // for "000", iz and ie are both 3 and i becomes 2.
                    int iz = FindNextIndexOf(x, i, myIsNonZero);
                    int jz = FindNextIndexOf(y, j, myIsNonZero);

                    int ie = FindNextIndexOf(x, i, myIsNotNum);
                    int je = FindNextIndexOf(y, j, myIsNotNum);

                    i = (iz == ie) ? (iz - 1) : (iz);
                    j = (jz == je) ? (jz - 1) : (jz);

                    // A longer significant digit run is the larger number, e.g. "file10" against
                    // "file9" compares 2 digits against 1 and returns 1.
                    if (ie - i < je - j)
                    {
                        return -1;
                    }
                    if (ie - i > je - j)
                    {
                        return 1;
                    }

                    for (int k = i, m = j; k <= ie - 1; k++, m++)
                    {
                        if (x[k] < y[m])
                        {
                            return -1;
                        }
                        if (x[k] > y[m])
                        {
                            return 1;
                        }
                    }
                }
                else
                {
                    // When only one side is at a digit, the digit run sorts before the letter run.
                    if (char.IsNumber(x[i]))
                    {
                        return -1;
                    }
                    if (char.IsNumber(y[j]))
                    {
                        return 1;
                    }

                    int ie = FindNextIndexOf(x, i, myIsNotLet);
                    int je = FindNextIndexOf(y, j, myIsNotLet);

                    // Compares just the two letter runs with the stored culture and IgnoreCase.
                    int r = myCmpInfo.Compare(x, i, ie - i, y, j, je - j, myCmpOpt);
                    if (r != 0)
                    {
                        return r;
                    }

                    // Set to the run's last index so the increment below lands on the character
                    // after the run.
                    i = ie - 1;
                    j = je - 1;
                }

                i++;
                j++;
            }

            // A string with characters left over sorts later, e.g. "a" before "a1".
            if (i >= x.Length && j >= y.Length)
            {
                return 0;
            }
            if (i >= x.Length)
            {
                return -1;
            }
            if (j >= y.Length)
            {
                return 1;
            }

            return 0;
        }

        public static int FindFirstIndexOf(string s, CharPred op)
        {
            return FindFirstIndexOf(s, 0, op);
        }

        public static int FindFirstIndexOf(string s, int start, CharPred p)
        {
            if (s == null || s.Length == 0)
            {
                return -1;
            }
            for (int i = start; i <= s.Length - 1; i++)
            {
                char c = s[i];
                if (p(c))
                {
                    return i;
                }
            }
            return -1;
        }

        public static int FindNextIndexOf(string s, CharPred op)
        {
            return FindFirstIndexOf(s, 0, op);
        }

        public static int FindNextIndexOf(string s, int start, CharPred p)
        {
            if (s == null || s.Length == 0)
            {
                return (s == null) ? 0 : s.Length;
            }
            for (int i = start; i <= s.Length - 1; i++)
            {
                char c = s[i];
                if (p(c))
                {
                    return i;
                }
            }
            return s.Length;
        }

        public static void Swap<T>(List<T> lst, int i1, int i2)
        {
            var tmp1 = lst[i1];
            var tmp2 = lst[i2];
            lst[i1] = tmp2;
            lst[i2] = tmp1;
        }

        public static void Shuffle<T>(List<T> lst, int seed)
        {
            var rnd = new System.Random(seed);
            // Walks from the end, swapping each slot with a random index from 0 to i.
            for (int i = lst.Count - 1; i >= 0; i--)
            {
                int j = rnd.Next(i + 1);
                Swap(lst, i, j);
            }
        }

        public static void Shuffle<T>(List<T> lst)
        {
            // The seed is the millisecond part of the current time, from 0 to 999.
            Shuffle(lst, System.DateTime.Now.TimeOfDay.Milliseconds);
        }


    }
}
