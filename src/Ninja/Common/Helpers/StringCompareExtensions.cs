/*
 * Matches a string against a wildcard pattern. In the pattern, ? takes any one character, # one
 * digit, * any run including none, [set] one character in the set and [!set] one character outside
 * it, with a-z style ranges. Any other pattern character must match exactly and case-sensitively,
 * and the whole input must be consumed for a match.
 */
using System.Collections.Generic;

namespace Ninja.Common.Helpers
{
    public static class StringCompareExtensions
    {
        public static bool IsLike(this string s, string pattern)
        {
            int si = 0;
            for (int pi = 0; pi < pattern.Length; )
            {
                // A pattern longer than the input fails here, but a "*" still matches an empty
                // remainder.
                if (si >= s.Length && pattern[pi] != '*')
                    return false;

                char pc = pattern[pi++];
                if (pc == '[')
                {
                    // A ! right after [ inverts the set; an unclosed [ takes the rest of the
                    // pattern as its set.
                    bool invert = pi < pattern.Length && pattern[pi] == '!';
                    if (invert)
                        pi++;

                    int endOfSet = pattern.IndexOf(']', pi);
                    if (endOfSet < 0)
                        endOfSet = pattern.Length;

                    var charSet = CharListToSet(pattern.Substring(pi, endOfSet - pi));

                    pi = endOfSet + 1;

                    // Fails when membership equals invert: a member under [!...] or a non-member
                    // under [...].
                    if (charSet.Contains(s[si]) == invert)
                        return false;

                    si++;
                }
                else if (pc == '?')
                    si++;
                else if (pc == '#')
                {
                    if (!char.IsDigit(s[si]))
                        return false;
                    si++;
                }
                else if (pc == '*')
                {
                    if (pi < pattern.Length)
                    {
                        // '*' takes the shortest run after which the rest of the pattern, wildcards
                        // included, matches the rest of the input.
                        for (int ni = si; ni <= s.Length; ni++)
                            if (s.Substring(ni).IsLike(pattern.Substring(pi)))
                                return true;

                        return false;
                    }
                    else
                    {
                        // A trailing * swallows everything left, so the final length check passes.
                        si = s.Length;
                        break;
                    }

                }
                else
                {
                    if (pc != s[si])
                        return false;
                    si++;
                }
            }

            // Example: "ab12" against "a?##" consumes all four characters and matches; against
            // "a?#" one character is left over and it fails.
            return si == s.Length;
        }

        /// <summary>
        /// Builds the character set for a bracket: "a-c" adds a, b and c, and other characters are
        /// added singly.
        /// </summary>
        private static HashSet<char> CharListToSet(string charList)
        {
            HashSet<char> result = new HashSet<char>();
            for (int i = 0; i < charList.Length; i++)
            {
                if ((i + 1) < charList.Length && charList[i + 1] == '-')
                {
                    char first = charList[i++];
                    i++;
                    char last = '\x0';
                    if (i < charList.Length)
                        last = charList[i++];

                    for (int j = first; j <= last; j++)
                        result.Add((char)j);
                }
                else
                    result.Add(charList[i]);
            }

            return result;
        }
    }
}
