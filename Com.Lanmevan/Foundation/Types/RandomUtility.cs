using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Com.Lanmevan.Foundation.Types
{
    /// <summary>
    /// Have to use my own random generator
    /// </summary>
    public static class RandomUtility
    {
        private static readonly NLog.Logger m_Logger = LogManager.GetLogger(typeof(RandomUtility).FullName);

        /// <summary>
        /// Returns new numbers without duplication.
        /// </summary>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        public static int[] GetInt32(int minValue, int maxValue, int number)
        {
            // A count of zero or less returns an empty array instead of throwing.
            if (number <= 0)
            {
                return Array.Empty<int>();
            }
            else
            {
                int[] results = new int[number];
                for (int i = 0; i < number; i++)
                {
                    // If a draw fails, the slot keeps its default 0 and the loop moves on, so the
                    // array always has exactly number entries.
                    if (TryNext(minValue, maxValue, out var val))
                    {
                        results[i] = val;
                    }
                }
                return results;
            }
        }

        /// <summary>
        /// Returns new numbers without duplication.
        /// </summary>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        public static long[] GetInt64(long minValue, long maxValue, int number)
        {
            if (number <= 0)
            {
                return Array.Empty<long>();
            }
            else
            {
                long[] results = new long[number];
                // Fills from the end; a failed draw, such as for minValue > maxValue, leaves 0 in
                // the slot.
                while (number > 0)
                {
                    if (TryNext(minValue, maxValue, out var val))
                    {
                        results[number - 1] = val;
                    }
                    number--;
                }
                return results;
            }
        }

        /// <summary>
        /// Gets the random.
        /// </summary>
        /// <param name="minVal">The minimum val.</param>
        /// <param name="maxVal">The maximum val.</param>
        /// <returns></returns>
        public static int GetRandom(int minVal, int maxVal)
        {
            var range = maxVal - minVal;
            var buffer = new byte[4];
            RandomNumberGenerator.Fill(buffer);
            // The value is widened to long before Math.Abs so that int.MinValue does not throw.
            long val = BitConverter.ToInt32(buffer, 0);
            // Scales |val| (0 to 2^31) into [0, 1) and then by range + 1, so every value from
            // minVal to maxVal inclusive is equally likely; e.g. range 10 and |val| at half of
            // int.MaxValue gives minVal + 5.
            int resVal = (int)(((decimal)Math.Abs(val) / ((decimal)int.MaxValue + 2)) * ((decimal)range + 1));
            return minVal + resVal;
        }

        /// <summary>
        /// Returns new numbers without duplication.
        /// </summary>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        public static float[] GetRandomSingleValues(float minValue, float maxValue, int number)
        {
            if (number <= 0)
            {
                return Array.Empty<float>();
            }
            else
            {
                float[] results = new float[number];
                for (int i = 0; i < number; i++)
                {
                    // A failed draw leaves 0 in the slot.
                    if (TryNext(minValue, maxValue, out var val))
                    {
                        results[i] = val;
                    }
                }

                return results;
            }
        }

        /// <summary>
        /// Gets an unique string.
        /// </summary>
        /// <returns>System.String.</returns>
        public static string GetUniqueString() => "_L" + RandomString(14, Charset.Lower | Charset.Digit);

        /// <summary>
        /// Returns a random Single-precision floating point number between
        /// 0.0 and 1.0.
        /// </summary>
        /// <returns>A Single-precision floating point number, 0.0 &lt;= return value &lt;
        /// 1.0.
        /// </returns>
        public static double NextDouble()
        {
            var buffer = new byte[8];
            RandomNumberGenerator.Fill(buffer);
            // Keeps the top 53 bits and scales by 2^-53, so every result is an exact double in [0,
            // 1); e.g. all-ones bits give (2^53 - 1) / 2^53, just under 1.0.
            return (BitConverter.ToUInt64(buffer, 0) >> 11) * (1.0 / (1UL << 53));
        }

        /// <summary>
        /// Returns a non-negative random integer.
        /// </summary>
        /// <returns>A 32-bit signed integer that is greater than or equal to 0 and less
        /// than System.Int32.MaxValue.
        /// </returns>
        public static int NextInt32()
        {
            var buffer = new byte[4];
            RandomNumberGenerator.Fill(buffer);
            int val = BitConverter.ToInt32(buffer);
            // Negative draws lose their sign bit, so int.MinValue becomes 0 and -1 becomes
            // int.MaxValue.
            if (val < 0)
            {
                val &= int.MaxValue;
            }
            return val;
        }

        /// <summary>
        /// Returns a non-negative random integer that is not greater than the specified maximum.
        /// </summary>
        /// <param name="max">The inclusive upper bound of the random number to be generated.
        /// maxValue must be greater than or equal to 0.</param>
        /// <returns>A 32-bit signed integer that is greater than or equal to 0, and less
        /// than or equal to maxValue. If maxValue equals 0, maxValue is returned.
        /// </returns>
        /// <filterpriority>1</filterpriority>
        public static int NextInt32(int max) => NextInt32() % (max + 1);

        /// <summary>
        /// Returns a random integer that is within a specified range.
        /// </summary>
        /// <param name="min">The inclusive lower bound of the random number returned.
        /// </param>
        /// <param name="max">The inclusive upper bound of the random number returned.
        /// maxValue must be greater than or equal to minValue.</param>
        /// <returns>A 32-bit signed integer greater than or equal to minValue and less
        /// than or equal to maxValue. If minValue equals maxValue, minValue is returned.
        /// </returns>
        /// <filterpriority>1</filterpriority>
        public static int NextInt32(int min, int max) => (int)((NextInt32() % (((long)max - min) + 1)) + min);

        /// <summary>
        /// Creates a random string.
        /// </summary>
        /// <param name="length">The expected length of the random string to be produced.</param>
        /// <param name="charset">Any combination of Charset flags, default value is <see cref="Charset.Lower"/> | <see cref="Charset.Upper"/> | <see cref="Charset.Digit"/>.</param>
        /// <returns>The random string. The possibility of getting a shorter result can be happened.</returns>
        /// <exception cref="Com.Lanmevan.Foundation.Exceptions.ErrorCodeException">length: 10012</exception>
        public static string RandomString(int length, Charset charset = Charset.Lower | Charset.Upper | Charset.Digit)
        {
            // A length of zero or less is reported as error code 10012 naming the parameter.
            if (length <= 0)
            {
                throw new Exceptions.ErrorCodeException(10012, nameof(length));
            }
            else
            {
                StringBuilder stringbuild = new StringBuilder();
                if ((charset & Charset.Digit) == Charset.Digit)
                {
                    stringbuild.Append("1234567890");
                }
                if ((charset & Charset.Lower) == Charset.Lower)
                {
                    // ignores forbidden characters: l
                    stringbuild.Append("abcdefghijkmnpqrstuvwxyz");
                }
                if ((charset & Charset.Upper) == Charset.Upper)
                {
                    // ignores forbidden characters: OI
                    stringbuild.Append("ABCDEFGHJKLMNPQRSTUVWXYZ");
                }
                if ((charset & Charset.Punctuation) == Charset.Punctuation)
                {
                    stringbuild.Append("!@#$%^&-_,;~");
                }
                // An empty charset leaves totalchars empty, no draw passes the check below, and
                // every slot stays '\0'.
                string totalchars = stringbuild.ToString();
                char[] buffer = new char[length];
                for (int i = 0; i < buffer.Length; i++)
                {
                    // TryNext never returns maxValue, so the upper bound is Length and every
                    // character of the set can be picked.
                    if (TryNext(0, totalchars.Length, out var result))
                    {
                        if (result >= 0 && result < totalchars.Length)
                        {
                            buffer[i] = totalchars[result];
                        }
                    }
                }
                
                // Unfilled slots stay '\0', a control character, and are dropped here, so the
                // string can be shorter than length.
                buffer = buffer.Where(x => !char.IsControl(x)).ToArray();
                return new string(buffer);
            }
        }

        /// <summary>
        /// Creates a random string.
        /// </summary>
        /// <param name="length">The expected length of the random string to be produced.</param>
        /// <param name="charset">Any combination of Charset flags, default value is <see cref="Charset.Lower"/> | <see cref="Charset.Upper"/> | <see cref="Charset.Digit"/>.</param>
        /// <returns>The random string. It won't contain control characters.</returns>
        /// <exception cref="Com.Lanmevan.Foundation.Exceptions.ErrorCodeException">length: 10012</exception>
        public static string RandomStringFixLength(int length, Charset charset = Charset.Lower | Charset.Upper | Charset.Digit)
        {
            if (length <= 0)
            {
                throw new Exceptions.ErrorCodeException(10012, nameof(length));
            }
            else
            {
                StringBuilder stringbuild = new StringBuilder();
                if ((charset & Charset.Digit) == Charset.Digit)
                {
                    stringbuild.Append("1234567890");
                }
                if ((charset & Charset.Lower) == Charset.Lower)
                {
                    // ignores forbidden characters: l
                    stringbuild.Append("abcdefghijkmnpqrstuvwxyz");
                }
                if ((charset & Charset.Upper) == Charset.Upper)
                {
                    // ignores forbidden characters: OI
                    stringbuild.Append("ABCDEFGHJKLMNPQRSTUVWXYZ");
                }
                if ((charset & Charset.Punctuation) == Charset.Punctuation)
                {
                    stringbuild.Append("!@#$%^&-_,;~");
                }
                string totalchars = stringbuild.ToString();
                char[] buffer = new char[length];
                for (int i = 0; i < buffer.Length; i++)
                {
                    // GetRandom can return its maxVal, so every character in the set can be
                    // chosen.
                    int val = GetRandom(0, totalchars.Length - 1);
                    if (val >= 0 && val < totalchars.Length)
                    {
                        buffer[i] = totalchars[val];
                    }
                }

                // Drops any '\0' left in the buffer.
                buffer = buffer.Where(x => !char.IsControl(x)).ToArray();
                return new string(buffer);
            }
        }

        /// <summary>
        /// Attempts to randomize a 32-bit signed number.
        /// </summary>
        /// <param name="value">The randomized value.</param>
        /// <returns><see langword="true"/> on successful; Otherwise, <see langword="false"/>.</returns>
        public static bool TryNext(out int value)
        {
            value = 0;
            var buffer = new byte[4];
            RandomNumberGenerator.Fill(buffer);
            bool result = false;
            try
            {
                // The try block guards only the conversion and fold; a false return means an
                // exception was logged.
                value = BitConverter.ToInt32(buffer);
                // The same fold as NextInt32: a negative draw loses its sign bit.
                if (value < 0)
                {
                    value &= int.MaxValue;
                }
                result = true;
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return result;
        }

        /// <summary>
        /// Attempts to randomize a 64-bit signed number.
        /// </summary>
        /// <param name="value">The randomized value.</param>
        /// <returns><see langword="true"/> on successful; Otherwise, <see langword="false"/>.</returns>
        public static bool TryNext(out long value)
        {
            value = 0;
            var buffer = new byte[8];
            RandomNumberGenerator.Fill(buffer);
            bool result = false;
            try
            {
                value = BitConverter.ToInt64(buffer);
                // The 64-bit fold; long.MinValue becomes 0, so no negative result comes out of this
                // path.
                if (value < 0)
                {
                    value &= long.MaxValue;
                }
                result = true;
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            return result;
        }

        /// <summary>
        /// Attempts to random a value in the range between 0.0 and 1.0.
        /// </summary>
        /// <param name="value">The randomized value, 0.0 &lt;= return value &lt; 1.0.</param>
        /// <returns><see langword="true"/> on successful; Otherwise, <see langword="false"/> and the <paramref name="value"/> is set to <see cref="double.NaN"/>.</returns>
        public static bool TryNext(out double value)
        {
            value = double.NaN;
            if (TryNext(out long result))
            {
                // Dividing by long.MaxValue + 1 instead of long.MaxValue keeps the result below
                // 1.0, so multiplying by a range in the callers never yields maxValue itself.
                value = (result * (1.0 / ((double)long.MaxValue + 1)));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Attempts to random the next 32-bit signed integer, ranging between <paramref name="minValue"/> and <paramref name="maxValue"/>.
        /// </summary>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="value">The value to be set.</param>
        /// <returns><see langword="true"/> on successful; Otherwise, <see langword="false"/> and the <paramref name="value"/> is set to 0.</returns>
        public static bool TryNext(int minValue, int maxValue, out int value)
        {
            value = 0;

            if (minValue > maxValue)
            {
                return false;
            }
            else
            {
                // The difference is taken in long so that a span such as
                // int.MinValue..int.MaxValue (2^32 - 1) does not overflow int.
                long rangeSize = (long)maxValue - minValue;

                //No need to check for long values.
                if (rangeSize <= int.MaxValue)
                {
                    if (TryNext(out double val))
                    {
                        // The result is truncated toward zero, so maxValue is reached only when
                        // val is 1.0, which TryNext(out double) never returns; e.g. range 0..9
                        // gives 0..8.
                        value = ((int)(val * rangeSize)) + minValue;
                        return true;
                    }
                }
                else
                {
                    // Spans above int.MaxValue take their fraction from TryNextLargeRangeValue,
                    // and the sum is computed in long before narrowing back to int.
                    if (TryNextLargeRangeValue(out double val))
                    {
                        value = (int)((long)(val * rangeSize) + minValue);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Attempts to random the next 64-bit signed integer, ranging between <paramref name="minValue"/> and <paramref name="maxValue"/>.
        /// </summary>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="value">The value to be set.</param>
        /// <returns><see langword="true"/> on successful; Otherwise, <see langword="false"/> and the <paramref name="value"/> is set to 0.</returns>
        public static bool TryNext(long minValue, long maxValue, out long value)
        {
            value = 0;

            if (minValue > maxValue)
            {
                return false;
            }
            else
            {
                // A span wider than long.MaxValue wraps to a negative distance.
                long distance = unchecked(maxValue - minValue);
                if (distance < 0)
                {
                    return false;
                }
                else
                {
                    if (TryNext(out double val))
                    {
                        value = ((long)(val * distance)) + minValue;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Attempts to random the next single-precision value.
        /// </summary>
        /// <param name="minValue">The mininum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="value">The value to be set.</param>
        /// <returns><see langword="true"/> on success; <see langword="false"/> otherwise.</returns>
        public static bool TryNext(float minValue, float maxValue, out float value)
        {
            value = 0;
            if (minValue > maxValue)
            {
                return false;
            }
            double range = (double)maxValue - minValue;
            // Ranges that fit in float use the 53-bit fraction; wider ones switch to
            // TryNextLargeRangeValue.
            if (range <= float.MaxValue)
            {
                if (TryNext(out double val))
                {
                    value = (float)(val * range) + minValue;
                    return true;
                }
            }
            else
            {
                if (TryNextLargeRangeValue(out var largeVal))
                {
                    value = (float)(largeVal * range + minValue);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Attempts to random the next 32-bit signed number, ranging between 0 and <paramref name="maxValue"/>.
        /// </summary>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="value">The randomized value.</param>
        /// <returns><see langword="true"/> on successful; Otherwise, <see langword="false"/> and the <paramref name="value"/> is set to 0.</returns>
        public static bool TryNext(int maxValue, out int value)
        {
            value = 0;

            if (maxValue < 0)
            {
                return false;
            }

            if (TryNext(out double val))
            {
                // maxValue is exclusive here because the fraction is below 1.0; maxValue 0 always
                // yields 0.
                value = (int)(val * maxValue);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Attempts to generate a random value greater than <see cref="int.MaxValue"/>.<br/>
        /// <paramref name="value"/>, if <see langword="true"/> is returned, ranges between 0.0 and 1.0.
        /// </summary>
        /// <param name="value">The value, if <see langword="true"/> is returned, ranges between 0.0 and 1.0.</param>
        /// <returns><see langword="true"/> on success.</returns>
        public static bool TryNextLargeRangeValue(out double value)
        {
            value = 0;

            if (!TryNext(out int firstInt))
            {
                return false;
            }
            if (!TryNext(out int relatedInt))
            {
                return false;
            }

            //Offset half the range
            var isNegativeRelated = (relatedInt % 2) == 0;
            if (isNegativeRelated)
            {
                firstInt = -firstInt;
            }

            double firstVal = firstInt;
            firstVal += (double)int.MaxValue - 1;
            // Shifting by int.MaxValue - 1 and dividing by 2 * int.MaxValue - 1 maps the signed
            // value roughly onto 0.0..1.0; e.g. firstInt 0 gives about 0.5.
            firstVal /= 2.0 * int.MaxValue - 1;

            value = firstVal;
            return true;
        }

        /// <summary>
        /// Attempts to produce a random string.
        /// </summary>
        /// <param name="length">The length of the string.</param>
        /// <param name="charset">Any combination of Charset flags, default value is <see cref="Charset.Lower"/> | <see cref="Charset.Digit"/>.</param>
        /// <param name="value">The random string.</param>
        /// <returns><see langword="true"/> on success; Otherwise, <see langword="false"/> and the <paramref name="value"/> is set to <see langword="null"/>.</returns>
        public static bool TryString(int length, Charset charset, out string value)
        {
            value = null;
            if (length <= 0)
            {
                return false;
            }
            // Charset.None falls back to lowercase letters and digits, so this method never works
            // on an empty set.
            if (charset == Charset.None)
            {
                charset = Charset.Lower | Charset.Digit;
            }
            StringBuilder stringbuild = new StringBuilder();
            if ((charset & Charset.Digit) == Charset.Digit)
            {
                stringbuild.Append("1234567890");
            }
            if ((charset & Charset.Lower) == Charset.Lower)
            {
                // ignores forbidden characters: l
                stringbuild.Append("abcdefghijkmnpqrstuvwxyz");
            }
            if ((charset & Charset.Upper) == Charset.Upper)
            {
                // ignores forbidden characters: OI
                stringbuild.Append("ABCDEFGHJKLMNPQRSTUVWXYZ");
            }
            if ((charset & Charset.Punctuation) == Charset.Punctuation)
            {
                stringbuild.Append("!@#$%^&-_,;~");
            }
            var totalchars = stringbuild.ToString();
            char[] buffer = new char[length];
            for (int i = 0; i < buffer.Length; i++)
            {
                // Any failed draw aborts the whole string and leaves value null.
                if (!TryNext(0, totalchars.Length, out var result))
                {
                    return false;
                }
                // This check uses an exclusive upper bound, so indexing cannot go past the set.
                if (result >= 0 && result < totalchars.Length)
                {
                    buffer[i] = totalchars[result];
                }
            }
            buffer = buffer.Where(x => !char.IsControl(x)).ToArray();
            value = new string(buffer);
            return true;
        }

        /// <summary>
        /// Randomly picks up one item.
        /// </summary>
        /// <typeparam name="TSource">The type of the elements of source.</typeparam>
        /// <param name="source">A sequence to return an element from.</param>
        /// <returns>default of <typeparamref name="TSource"/> if the source is empty, the only element if Count of source is only 1, otherwise, an element picked from the sequence.</returns>
        public static TSource? RandomOne<TSource>(this IEnumerable<TSource?> source)
        {
            if (source == null)
            {
                return default;
            }
            // Count() walks the sequence once, and the code below may walk it again, so a sequence
            // that yields different items per pass can give inconsistent picks.
            var count = source.Count();
            // 0 item.
            if (count == 0)
            {
                return default;
            }
            // 1 item.
            if (count == 1)
            {
                return source.First();
            }
            // 2 or more items.
            var index = RandomNumberGenerator.GetInt32(count);
            if (index < 0)
            {
                return source.First();
            }
            else if (index >= count)
            {
                return source.Last();
            }
            else
            {
                return source.ToList()[index];
            }
        }
    }
}
