using System.Linq;
using System.Text;

namespace AlraNix.Helper
{
    public static class BinaryHelper
    {
        /// <summary>
        /// bit pBit (0 = least significant) of pSource[pByteIndex]
        /// </summary>
        public static bool GetBitOfByteArray(byte[] pSource, int pByteIndex, int pBit)
        {
            return GetBitOfByte(pSource[pByteIndex], pBit, true);
        }
        public static bool GetBitOfByte(byte pByte, int pBit, bool pLeastSignificantFirst)
        {
            var bit = pLeastSignificantFirst ? pBit : 7 - pBit;
            return ((pByte >> bit) & 1) == 1;
        }
        public static byte SetBit(byte pByte, int pBit)
        {
            return (byte)(pByte | (1 << pBit));
        }
        public static int GetByteAsInteger(byte[] pSource, int pIndex)
        {
            return pSource[pIndex];
        }
        /// <summary>
        /// the packed digits of the bytes pFrom..pTo (both inclusive) read as one decimal number
        /// </summary>
        public static int GetByteRangeAsNumber(byte[] pSource, int pFrom, int pTo)
        {
            return int.Parse(GetByteRangeAsItIs(pSource, pFrom, pTo));
        }
        /// <summary>
        /// the bytes pFrom..pTo (both inclusive) as hex digits
        /// </summary>
        public static string GetByteRangeAsItIs(byte[] pSource, int pFrom, int pTo)
        {
            var result = new StringBuilder();
            for (int i = pFrom; i <= pTo; i++)
            {
                result.Append(ConvertHelper.ByteToHexadecimal(pSource[i]));
            }
            return result.ToString();
        }
        /// <summary>
        /// the text of the bytes from pFrom up to (not including) pTo
        /// </summary>
        public static string GetByteRangeAsAscii(byte[] pSource, int pFrom, int pTo)
        {
            var result = new StringBuilder();
            for (int i = pFrom; i < pTo; i++)
            {
                result.Append(ConvertHelper.ByteToAsciiChar(pSource[i]));
            }
            return result.ToString();
        }
        /// <summary>
        /// every bit inverted
        /// </summary>
        public static byte[] InvertByteArray(byte[] pSource)
        {
            return pSource.Select(b => (byte)~b).ToArray();
        }
    }
}
