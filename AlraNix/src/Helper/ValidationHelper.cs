/*
 * Offers static checks for numeric strings, inclusive ranges and maximum string length; the string
 * range check parses the text and delegates to the double overload.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace AlraNix.Helper
{
    public static class ValidationHelper
    {
        /// <summary>
        /// Uses double.TryParse with the current culture, so null, empty or non-numeric text gives
        /// false.
        /// </summary>
        public static bool IsNumeric(string pString)
        {
            double test;
            return double.TryParse(pString, out test);
        }

        /// <summary>
        /// Both bounds are inclusive and equal bounds are allowed, so IsInRange(5, 5, 5) is true;
        /// reversed bounds throw ArgumentException.
        /// </summary>
        public static bool IsInRange(int pValue, int pI1, int pI2)
        {
            if (pI1 > pI2){ throw new ArgumentException("intervalborder 1 has to be smaller then intervalborder 2");}
            return ((pValue <= pI2) && (pValue >= pI1));
        }
        /// <summary>
        /// Null or empty text throws ArgumentNullException, and non-numeric text throws
        /// ArgumentException before parsing; for example, "3.5" with bounds 1 and 4 is true under a
        /// culture that uses a dot separator.
        /// </summary>
        public static bool IsInRange(string pValue, int pI1, int pI2)
        {
            if (string.IsNullOrEmpty(pValue)){throw new ArgumentNullException("pValue");}
            if (IsNumeric(pValue)==false){ throw new ArgumentException("Value is not numeric");}
            var number = double.Parse(pValue);
            return IsInRange(number,pI1,pI2);
        }
        public static bool IsInRange(double pValue, int pI1, int pI2)
        {
            if (pI1 > pI2){ throw new ArgumentException("intervalborder 1 has to be smaller then intervalborder 2");}
            return ((pValue <= pI2) && (pValue >= pI1));
        }

        /// <summary>
        /// Null gives false; the limit is inclusive, so "abc" with pMax 3 is true.
        /// </summary>
        public static bool HasMaxLength(string pValue, int pMax)
        {
            if (pValue==null){ return false;}
            return (pValue.Length <= pMax);
        }
    }
}
