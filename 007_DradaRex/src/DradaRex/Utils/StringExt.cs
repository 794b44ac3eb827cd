using System;
using System.Linq;
using DradaRex.Resources;

namespace DradaRex.Utils
{
    internal static class StringExt
    {
        internal static string SubstitutionString(this string input, string oldString, string newWString, char splitChar = ' ')
        {
            var lineEnding = Environment.NewLine;
            var result = input.Replace(EOF.WR, EOF.W)
                              .Split(EOF.W, StringSplitOptions.None)
                              .Aggregate(string.Empty, (res, line) => res + SubstituteString(line, oldString, newWString, splitChar) + lineEnding);

            if (result.IsNotNullOrEmpty())
                result = result.Substring(0, result.Length - lineEnding.Length);

            return result;
        }

        private static string SubstituteString(this string input, string oldString,
                                               string newWString, char splitChar = ' ')
        {
            var modifHint = newWString.Length - oldString.Length;

            if (modifHint == 0) return input.Replace(oldString, newWString);

            var startIndex = 0;

            while (startIndex <= input.Length)
            {
                var index = input.IndexOf(oldString, startIndex, StringComparison.InvariantCulture);

                if (index == -1) return input;

                var firstWordNumber = index;
                var wordsCount = -1;
                var beginChars = 0;
                for (var i = index - 1; i >= 0; i--)
                {
                    if (input[i] == splitChar)
                    {
                        if (beginChars == 0)
                            firstWordNumber = i;

                        beginChars++;
                    }
                    else
                    {
                        if (beginChars > 1)
                        {
                            wordsCount = i;
                            break;
                        }
                        firstWordNumber = i;
                        beginChars = 0;
                    }
                }

                var leftPart = input.Substring(0, wordsCount + 1);
                var wordsBeginChars = firstWordNumber - wordsCount - 1;
                var endWordIndex = index + oldString.Length - 1;
                var lastWordIndex = endWordIndex;

                var wordsNumber = input.Length;
                var wordsEndChars = 0;

                for (var i = endWordIndex + 1; i < input.Length; i++)
                {
                    if (input[i] == splitChar)
                    {
                        if (wordsEndChars == 0)
                            lastWordIndex = i;

                        wordsEndChars++;
                    }
                    else
                    {
                        if (wordsEndChars > 1)
                        {
                            wordsNumber = i;
                            break;
                        }
                        lastWordIndex = i;
                        wordsEndChars = 0;
                    }
                }

                var rightPart = input.Substring(wordsNumber);
                var wordsEndChars2 = wordsNumber - lastWordIndex - 1;

                var innerWord = ReplaceFirst(input.Substring(firstWordNumber,
                    lastWordIndex - firstWordNumber + 1), oldString, newWString);

                var spaceBeginNumber = wordsBeginChars + wordsEndChars2 - modifHint;
                if (spaceBeginNumber <= 0)
                {
                    input = leftPart + innerWord + rightPart;
                }
                else
                {
                    if (wordsBeginChars == 0)
                    {
                        input = leftPart + innerWord + Spaces(splitChar, spaceBeginNumber) + rightPart;
                    }
                    else
                    {
                        if (wordsEndChars2 == 0)
                        {
                            input = leftPart + Spaces(splitChar, spaceBeginNumber) + innerWord + rightPart;
                        }
                        else
                        {
                            int part1;
                            int part2;
                            if (wordsBeginChars <= wordsEndChars2)
                            {
                                var part3 =
                                    (int)Math.Round((decimal)wordsBeginChars / (decimal)wordsEndChars2 * (decimal)modifHint / 2, MidpointRounding.AwayFromZero);
                                part1 = wordsBeginChars - part3;
                                part2 = spaceBeginNumber - part1;
                            }
                            else
                            {
                                var part3 =
                                    (int)Math.Round((decimal)wordsEndChars2 / (decimal)wordsBeginChars * (decimal)modifHint / 2, MidpointRounding.AwayFromZero);
                                part2 = wordsEndChars2 - part3;
                                part1 = spaceBeginNumber - part2;
                            }
                            input = leftPart + Spaces(splitChar, part1) + innerWord + Spaces(splitChar, part2)
                                    + rightPart;
                        }
                    }
                }

                startIndex = index + newWString.Length;
            }

            return input;
        }

        private static string ReplaceFirst(this string input, string oldString, string newWString)
        {
            var index = input.IndexOf(oldString, StringComparison.InvariantCulture);

            if (index == -1) return input;

            return input.Substring(0, index) + newWString + input.Substring(index + oldString.Length);
        }

        private static string Spaces(char charachter, int count)
        {
            var result = String.Empty;

            for (var index = 0; index < count; index++)
            {
                result += charachter;
            }
            return result;
        }
    }
}
