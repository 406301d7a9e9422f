// Stand-in for the Arabic support library: shapes Arabic letters into joined forms, in display order.
using System;
using System.Text;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // Forms per letter U+0621..U+064A (0 none, 1 isolated only, 2 right-joining, 4 dual-joining), packed
        // in that order from U+FE80 as isolated, final, initial, medial. U+0640 (tatweel) joins but keeps its shape.
        private const string Forms = "122224242444442222444444440000004444444224";
        private const string Alefs = "\u0622\u0623\u0625\u0627";
        private const string Mirrored = "()[]{}<>";
        private static readonly int[] Base = new int[Forms.Length];

        static ArabicFixer()
        {
            for (int i = 1; i < Forms.Length; i++)
            {
                Base[i] = Base[i - 1] + Forms[i - 1] - '0';
            }
        }

        public static string Fix(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            string[] lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                if (HasArabic(lines[i]))
                {
                    lines[i] = ToDisplayOrder(Shape(lines[i]));
                }
            }

            return string.Join("\n", lines);
        }

        private static string Shape(string line)
        {
            StringBuilder shaped = new StringBuilder(line.Length);
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                int forms = Count(c);
                if (forms == 0 || c == '\u0640')
                {
                    shaped.Append(c);
                    continue;
                }

                bool joinPrevious = forms > 1 && Neighbour(line, i, -1) == 4;
                int alef = i + 1 < line.Length && c == '\u0644' ? Alefs.IndexOf(line[i + 1]) : -1;
                if (alef >= 0)
                {
                    // Lam then alef: one ligature (isolated or final), U+FEF5 on.
                    shaped.Append((char)(0xFEF5 + alef * 2 + (joinPrevious ? 1 : 0)));
                    i++;
                    continue;
                }

                bool joinNext = forms == 4 && Neighbour(line, i, 1) >= 2;
                int form = joinPrevious ? (joinNext ? 3 : 1) : (joinNext ? 2 : 0);
                shaped.Append((char)(0xFE80 + Base[c - 0x621] + form));
            }

            return shaped.ToString();
        }

        // Reverses the line for a left-to-right renderer; runs of Latin letters and digits keep their own order,
        // marks stay after their letter and brackets are mirrored.
        private static string ToDisplayOrder(string line)
        {
            char[] chars = line.ToCharArray();
            Array.Reverse(chars);
            for (int i = 0; i < chars.Length; i++)
            {
                int end = i;
                if (IsLeftToRight(chars[i]))
                {
                    for (int j = i + 1; j < chars.Length && !IsRightToLeft(chars[j]); j++)
                    {
                        end = IsLeftToRight(chars[j]) ? j : end;
                    }
                }
                else if (IsMark(chars[i]))
                {
                    while (end + 1 < chars.Length && IsMark(chars[end + 1]))
                    {
                        end++;
                    }

                    end = Math.Min(end + 1, chars.Length - 1);
                }
                else
                {
                    int m = Mirrored.IndexOf(chars[i]);
                    chars[i] = m >= 0 ? Mirrored[m ^ 1] : chars[i];
                }

                Array.Reverse(chars, i, end - i + 1);
                i = end;
            }

            return new string(chars);
        }

        // Forms of the nearest letter before (step -1) or after (step 1), skipping marks.
        private static int Neighbour(string line, int i, int step)
        {
            for (i += step; i >= 0 && i < line.Length; i += step)
            {
                if (!IsMark(line[i]))
                {
                    return Count(line[i]);
                }
            }

            return 0;
        }

        private static int Count(char c)
        {
            return c == '\u0640' ? 4 : c >= '\u0621' && c <= '\u064A' ? Forms[c - 0x621] - '0' : 0;
        }

        private static bool HasArabic(string line)
        {
            foreach (char c in line)
            {
                if (Count(c) > 0)
                {
                    return true;
                }
            }

            return false;
        }

        private static bool IsMark(char c)
        {
            return c >= '\u064B' && c <= '\u065F' || c == '\u0670';
        }

        private static bool IsRightToLeft(char c)
        {
            return !char.IsDigit(c) && (c >= '\u0590' && c <= '\u08FF' || c >= '\uFB1D' && c <= '\uFEFC');
        }

        private static bool IsLeftToRight(char c)
        {
            return char.IsDigit(c) || char.IsLetter(c) && !IsRightToLeft(c);
        }
    }
}
