/*
 * Converts non-negative ints into upper-case hexadecimal strings. It builds them digit by digit
 * rather than through .NET format strings. DecToHex stores digits in one shared static buffer, so
 * calls to it must not overlap.
 */
using UnityEngine;
using System.Text;

namespace Elvilor
{
    public static class NumericStringFormat
    {
        /// <summary>
        /// Holds the digits of the value being converted, least significant first, with room for
        /// 16.
        /// </summary>
        static int[] s_aiDigitAscend = new int[16];
        /// <summary>
        /// Maps 0–9 through ToString and 10–15 to A–F. Any value above 15 also gives "F".
        /// </summary>
        public static string DecToHexSingleDigit( int iVal)
        {
            if(iVal < 10)
            {
                return iVal.ToString();
            }
            if (iVal == 10)
                return "A";
            if (iVal == 11)
                return "B";
            if (iVal == 12)
                return "C";
            if (iVal == 13)
                return "D";
            if (iVal == 14)
                return "E";
            return "F";
        }
        /// <summary>
        /// Valid for 0–255. For example, 255 splits into 15 and 15, which gives "FF".
        /// </summary>
        public static string DecToHexSingleByte(int iVal)
        {
            return DecToHexSingleDigit(iVal / 16) + DecToHexSingleDigit(iVal % 16);
        }
        /// <summary>
        /// Traced for 300: the remainder 12 leaves 288, which shifts to 18; the remainder 2 leaves
        /// 16, which shifts to 1; the remainder 1 leaves 0 and the loop stops. The digits [12, 2,
        /// 1] are read backwards as "12C". With bFillZero the result is padded to eight digits,
        /// "0000012C", and longer results are not cut.
        /// </summary>
        public static string DecToHex(int iVal, bool bFillZero = false)
        {
            int iDig16 = iVal;
            int iDigAscend = 0;
            while(true)
            {
                int iRem = iDig16 % 16;
                s_aiDigitAscend[iDigAscend] = iRem;
                ++iDigAscend;
                // Subtracting the remainder first makes the following shift exact.
                iDig16 -= iRem;
                if (iDig16 == 0)
                {
                    break;
                }
                if(iDig16 < 0)
                {
                    break;
                }
                iDig16 >>= 4;
            }
            if(iDigAscend < s_aiDigitAscend.Length)
            {
                s_aiDigitAscend[iDigAscend] = 0;
            }
            StringBuilder sb = new StringBuilder();
            if(!bFillZero)
            {
                for(int i = iDigAscend - 1; i>= 0; --i)
                {
                    sb.Append(DecToHexSingleDigit(s_aiDigitAscend[i]));
                }
            }
            else
            {
                for(int i= Mathf.Max(iDigAscend, 8) - 1; i>=0; --i)
                {
                    if(i < iDigAscend)
                    {
                        sb.Append(DecToHexSingleDigit(s_aiDigitAscend[i]));
                    }
                    else if(i < 8)
                    {
                        sb.Append('0');
                    }
                    else
                    {
                        break;
                    }
                }
            }
            return sb.ToString();
        }
    } 
}
