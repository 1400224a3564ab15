/*
 * Orders objects by their ToString text in natural order. Runs of digits are compared as whole
 * numbers, first by significant length and then digit by digit; letters compare without regard to
 * case, and other characters by char code. Compare walks the two strings with separate indices,
 * because CompareNum moves each index to the end of its own digit run, which ScanNumEnd finds, and
 * the two runs may differ in length. No number is parsed, so digit runs of any length compare
 * without overflow.
 */
using System;
using System.Collections.Generic;

namespace DraneDex.Helpers.Common.Comparer;

/// <summary>Compares two strings in natural numeric order, where strings with embedded numbers are sorted as the human-based approach.</summary>
/// <remarks>
/// <para>e.g.: 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11... instead of 1, 10, 11, 2, 3, 4, 5, 6, 7, 8, 9....</para>
/// <para>In addition, the letter case is ignored when comparing string.  Numbers are sorted first, before letters.</para>
/// </remarks>
public class StringWithNumbersComparer : IComparer<object>
{
    /// <summary>
    /// When true, the run with more leading zeros sorts first, before the numeric values are
    /// compared at all, so "05" comes before "3".
    /// </summary>
    private readonly bool _zeroesFirst;

    /// <summary>Creates a new instance of the <see cref="StringWithNumbersComparer"/> class.</summary>
    /// <param name="zeroesFirst">Whether to sort zero-leading numbers first (default: true)</param>
    public StringWithNumbersComparer(bool zeroesFirst = true) => _zeroesFirst = zeroesFirst;

    /// <summary>Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.</summary>
    /// <param name="obj1">Frist object</param>
    /// <param name="obj2">Second object</param>
    /// <returns>An integer that indicates whether the value of the first object is less than (&lt;0), equal to (=0), or greater than (&gt;0) the value of the second object.</returns>
    public int Compare(object obj1, object obj2)
    {
        // Nulls sort before everything else, then empty strings; two nulls or two empty strings
        // are equal.
        if (obj1 is null)
        {
            return obj2 is null ? 0 : -1;
        }

        if (obj2 is null)
        {
            return 1;
        }

        var s1 = obj1.ToString();
        var s2 = obj2.ToString();

        if (s1.Length <= 0 && s2.Length <= 0)
        {
            return 0;
        }

        if (s1.Length <= 0)
        {
            return -1;
        }

        if (s2.Length <= 0)
        {
            return 1;
        }

        // At the first position only, a string that starts with a symbol or space sorts before one
        // that starts with a letter or digit.
        var c1IsDigitOrLetter = char.IsLetterOrDigit(s1[0]);
        var c2IsDigitOrLetter = char.IsLetterOrDigit(s2[0]);
        switch (c1IsDigitOrLetter)
        {
            case true when !c2IsDigitOrLetter:
                return 1;
            case false when c2IsDigitOrLetter:
                return -1;
        }

        int position1 = 0, position2 = 0;
        while (true)
        {
            var c1 = s1[position1];
            var c2 = s2[position2];

            var c1IsDigit = char.IsDigit(c1);
            var c2IsDigit = char.IsDigit(c2);

            var result = 0;
            // At every later position the order is digit, then other character, then letter;
            // letters are compared after upper-casing, and other characters by char code.
            if (!c1IsDigit && !c2IsDigit)
            {
                var c1IsLetter = char.IsLetter(c1);
                var c2IsLetter = char.IsLetter(c2);
                switch (c1IsLetter)
                {
                    case true when !c2IsLetter:
                        return 1;
                    case true:
                        result = string.Compare(char.ToUpper(c1).ToString(), char.ToUpper(c2).ToString(), StringComparison.Ordinal);
                        if (result != 0)
                        {
                            return System.Math.Sign(result);
                        }

                        break;
                    default:
                        if (!c2IsLetter)
                        {
                            result = c1.CompareTo(c2);
                            if (result != 0)
                            {
                                return System.Math.Sign(result);
                            }

                            break;
                        }

                        return -1;
                }
            }
            else switch (c1IsDigit)
            {
                case true when !c2IsDigit:
                    return -1;
                
                case true:
                    // Moves both indices to the last digit of their runs; the increments after the
                    // switch then step past them.
                    result = CompareNum(s1, ref position1, s2, ref position2, _zeroesFirst);
                    if (result != 0)
                    {
                        return System.Math.Sign(result);
                    }

                    break;
                
                default:
                    return 1;
            }

            position1++;
            position2++;

            // When one string runs out and everything so far is equal, the shorter one sorts
            // first, so "ab" comes before "ab1".
            if (position1 >= s1.Length)
            {
                return position2 >= s2.Length ? 0 : -1;
            }

            if (position2 >= s2.Length)
            {
                return 1;
            }
        }
    }

    /// <summary>
    /// Returns a value whose sign compares the digit runs that start at i1 and i2, and leaves each
    /// index on the last digit of its run.
    /// </summary>
    private static int CompareNum(string s1, ref int i1, string s2, ref int i2, bool zeroesFirst)
    {
        var nonZeroStart1 = i1;
        var nonZeroStart2 = i2;
        var numEnd1 = i1;
        var numEnd2 = i2;

        ScanNumEnd(s1, i1, ref numEnd1, ref nonZeroStart1);
        ScanNumEnd(s2, i2, ref numEnd2, ref nonZeroStart2);

        var numStart1 = i1;
        i1 = numEnd1 - 1;
        var numStart2 = i2;
        i2 = numEnd2 - 1;

        // Example: for "007" and "07" the zero counts are 2 and 1, so "007" comes first.
        if (zeroesFirst)
        {
            var leadingZeros1 = nonZeroStart1 - numStart1;
            var leadingZeros2 = nonZeroStart2 - numStart2;
            if (leadingZeros1 > leadingZeros2)
            {
                return -1;
            }

            if (leadingZeros1 < leadingZeros2)
            {
                return 1;
            }
        }

        // Significant lengths leave out leading zeros, so "9", with one digit, comes before "10",
        // with two, without any parsing.
        var significantLength1 = numEnd1 - nonZeroStart1;
        var significantLength2 = numEnd2 - nonZeroStart2;
        if (significantLength1 < significantLength2)
        {
            return -1;
        }

        if (significantLength1 > significantLength2)
        {
            return 1;
        }

        // When the lengths are equal, the first digit that differs decides; the caller reduces the
        // result to its sign.
        for (int j1 = nonZeroStart1, j2 = nonZeroStart2; j1 <= i1; j1++, j2++)
        {
            var diff = s1[j1].CompareTo(s2[j2]);
            if (diff != 0)
            {
                return diff;
            }
        }

        // For equal values, the longer run, which has more zero padding, sorts first. This only
        // decides the order when zeroesFirst is false, so "007" comes before "7".
        var runLength1 = numEnd1 - numStart1;
        var runLength2 = numEnd2 - numStart2;
        if (runLength1 == runLength2)
        {
            return 0;
        }

        return runLength1 > runLength2 ? -1 : 1;
    }

    /// <summary>
    /// Sets end to one past the last digit, and nzStart to the first nonzero digit or to end for an
    /// all-zero run such as "000". The caller always starts it on a digit.
    /// </summary>
    private static void ScanNumEnd(string s, int start, ref int end, ref int nzStart)
    {
        nzStart = start;
        end = start;
        var countingZeros = true;
        while (char.IsDigit(s, end))
        {
            switch (countingZeros)
            {
                case true when s[end].Equals('0'):
                    nzStart++;
                    break;
                default:
                    countingZeros = false;
                    break;
            }

            end++;
            if (end >= s.Length)
            {
                break;
            }
        }
    }
}
