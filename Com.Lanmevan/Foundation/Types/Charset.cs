using System;

namespace Com.Lanmevan.Foundation.Types
{
    /// <summary>
    /// The character sets that RandomUtility draws from; combine them with |.
    /// </summary>
    [Flags]
    public enum Charset
    {
        None = 0,
        Digit = 1,
        Lower = 2,
        Upper = 4,
        Punctuation = 8
    }
}
