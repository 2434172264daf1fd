using System.Linq;

namespace AlraNix.Helper
{
    public static class StringHelper
    {
        public static string ReverseString(string pString)
        {
            return new string(pString.Reverse().ToArray());
        }
    }
}
