using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using AlraNix.DTO;

namespace AlraNix.Helper
{
    public static class ConvertHelper
    {
        /// <summary>
        /// one byte per character (the registers' text fields)
        /// </summary>
        private static readonly Encoding mTextEncoding = Encoding.GetEncoding(28591);

        #region  numbers
        public static bool IntegerToBoolean(int pValue, int pTrueValue)
        {
            return pValue == pTrueValue;
        }
        public static double StringToDouble(string pString)
        {
            return double.Parse(pString.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
        public static int StringToDecimal(string pString)
        {
            return int.Parse(pString.Trim(), CultureInfo.InvariantCulture);
        }
        public static bool IsHexValue(string pString)
        {
            return !string.IsNullOrEmpty(pString) && pString.All(Uri.IsHexDigit);
        }
        public static int HexadecimalToDecimal(string pHex)
        {
            return Convert.ToInt32(pHex, 16);
        }
        public static string DecimalToHexadecimal(int pValue)
        {
            return pValue.ToString("X");
        }
        public static string ByteToHexadecimal(byte pByte)
        {
            return pByte.ToString("X2");
        }
        public static char ByteToAsciiChar(byte pByte)
        {
            return mTextEncoding.GetChars(new[] { pByte })[0];
        }
        public static byte BitArrayToByte(BitArray pBits)
        {
            byte result = 0;
            for (int i = 0; i < pBits.Count && i < 8; i++)
            {
                if (pBits[i])
                {
                    result |= (byte)(1 << i);
                }
            }
            return result;
        }
        #endregion

        #region  strings to bytes
        /// <summary>
        /// Ascii: one byte per character. Number: the digits packed two a byte (hex pairs, in string order).
        /// </summary>
        public static byte[] StringToByteArray(string pString, ByteEncoding pEncoding)
        {
            if (pEncoding == ByteEncoding.Number)
            {
                return StringToByteArrayNative(pString);
            }
            return mTextEncoding.GetBytes(pString ?? string.Empty);
        }
        /// <summary>
        /// text of exactly pLength bytes, space padded
        /// </summary>
        public static byte[] StringToByteArray(string pString, int pLength)
        {
            return StringToByteArray(StringToSize(pString ?? string.Empty, pLength, " ", false), ByteEncoding.Ascii);
        }
        /// <summary>
        /// hex pairs to bytes: "02" gives 0x02, "1234" gives 0x12 0x34
        /// </summary>
        public static byte[] StringToByteArrayNative(string pString)
        {
            var hex = (pString.Length % 2 == 1) ? "0" + pString : pString;
            var result = new byte[hex.Length / 2];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return result;
        }
        public static string StringToSize(string pString, int pSize, string pFill, bool pFillLeft)
        {
            if (pString.Length > pSize)
            {
                return pString.Substring(0, pSize);
            }
            var fill = new StringBuilder();
            while (fill.Length + pString.Length < pSize)
            {
                fill.Append(pFill);
            }
            return pFillLeft ? fill + pString : pString + fill;
        }
        public static string FixEsZett(string pString)
        {
            return pString.Replace("ß", "ss");
        }
        #endregion

        #region  categories
        public static string CategorieHierarchyToString(List<CategorieDTO> pCategories)
        {
            var result = new StringBuilder();
            foreach (var root in pCategories.Where(c => c.Parent == null))
            {
                AppendCategorie(result, root, 0);
            }
            return result.ToString();
        }
        private static void AppendCategorie(StringBuilder pBuilder, CategorieDTO pCategorie, int pDepth)
        {
            pBuilder.Append(new string(' ', pDepth * 2)).Append(pCategorie).Append(Environment.NewLine);
            if (pCategorie.Children == null)
            {
                return;
            }
            foreach (var child in pCategorie.Children)
            {
                AppendCategorie(pBuilder, child, pDepth + 1);
            }
        }
        #endregion
    }
}
