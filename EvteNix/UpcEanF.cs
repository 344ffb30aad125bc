/*
 * Turns digit strings into encoded text for UPC-A, UPC-E, EAN-13 and EAN-8. Each public method
 * optionally trims the input, accepts only all-digit input of certain lengths, recomputes the
 * check digit rather than trusting it, and joins one character per digit with fixed guard strings.
 * Any refused input gives an empty string. For EAN-13 the first digit picks each digit's character
 * set through a GetParity row, and for UPC-E the check digit does. An optional 2- or 5-digit
 * add-on from the tail is encoded by AddOn and appended after a separator. No state is shared, so
 * calls may come in any order.
 */
using System;

namespace EvteNix
{
    static partial class UpcEanF
    {
        /// <summary>
        /// GetChar reads each ten-character set at the index equal to a digit, so digit 3 in scA is
        /// D. The set a method chooses for a position is what carries side and parity into the
        /// output.
        /// </summary>
        private const string scA = "ABCDEFGHIJ";
        private const string scB = "abcdefghij";
        private const string scC = "0123456789";
        private const string scD = "!\"#$%&'()*";

        /// <summary>
        /// These are also indexed by digit: EAN-13 takes its leading digit and its left-half parity
        /// from scE and scF, and EAN-8 uses scE for its right half.
        /// </summary>
        private const string scE = "QRSTUVWXYZ";
        private const string scF = "qrstuvwxyz";

        /// <summary>
        /// These are fixed guard and separator pieces, appended whole around the digit characters
        /// and in front of add-ons.
        /// </summary>
        private const string scBar = "|";
        private const string sc7B = "{";
        private const string sc77B = "{{{";
        private const string sc7D = "}";
        private const string scTld = "~";

        /// <summary>
        /// These two sets are used in two ways: AddOn indexes them by digit for A and B parity,
        /// while EAN-13 and UPC-E append a whole set as one fixed piece.
        /// </summary>
        private const string scG = "+,./:;=?@K";
        private const string scH = "LMNOP[\\]^_";

        /// <summary>
        /// AddOn opens every add-on with scM and puts scN between its digits; UPC-A also wraps its
        /// data in scM.
        /// </summary>
        private const string scM = "m";
        private const string scN = "n";

        private const string scGr = "{|{";
        /// <summary>
        /// Ean13ToIsbn writes this in place of a check value of 10.
        /// </summary>
        private const string scCs = "X";

        /// <summary>
        /// Selects the digit count in CheckDigit and the table in GetParity; only Ean13 and UpcE
        /// have parity tables.
        /// </summary>
        private enum UpcEanBarcodeType
        {
            UpcA = 1,
            UpcE = 2,
            Ean13 = 3,
            Ean8 = 4
        }

        /// <summary>
        /// Accepts 11 or 12 digits as UPC-A, 7 or 8 digits as UPC-E to be expanded, or 11 or 12
        /// digits followed by a 2- or 5-digit add-on. Any other length, a non-digit, or null gives
        /// an empty string.
        /// </summary>
        public static string ZALRONOR_UPCA(string strBarcode, bool bTrimSpaces)
        {
            // Trimming happens before the length switch, so surrounding spaces are only tolerated
            // when bTrimSpaces is set. A null stays null and fails IsNumeric.
            if (bTrimSpaces) strBarcode = strBarcode?.Trim();
            if (!IsNumeric(strBarcode)) return "";

            string strData;
            string strAddOn = "";

            switch (strBarcode.Length)
            {
                case 11:
                case 12:
                    // Only the first 11 digits are kept and the check is always recomputed, so a
                    // wrong twelfth digit is replaced; for 03600029145 CheckDigit gives 2.
                    strData = strBarcode.Substring(0, 11) + CheckDigit(UpcEanBarcodeType.UpcA, strBarcode.Substring(0, 11));
                    strAddOn = "";
                    break;
                case 7:
                case 8:
                    // The first 7 digits are expanded to 11 UPC-A digits before the check is
                    // added, and UpcEtoUpca always sets the number system to 0. For 0425261 the
                    // data becomes 04210000526 with check 4.
                    strData = UpcEtoUpca(strBarcode.Substring(0, 7));
                    strData += CheckDigit(UpcEanBarcodeType.UpcA, strData);
                    break;
                case 13:
                case 14:
                    strData = strBarcode.Substring(0, 11) + CheckDigit(UpcEanBarcodeType.UpcA, strBarcode.Substring(0, 11));
                    // The add-on is taken from the last 2 characters, so with 14 digits the
                    // supplied twelfth digit is skipped and the recomputed check stands in for it.
                    strAddOn = AddOn(strBarcode.Substring(strBarcode.Length - 2));
                    break;
                case 16:
                case 17:
                    strData = strBarcode.Substring(0, 11) + CheckDigit(UpcEanBarcodeType.UpcA, strBarcode.Substring(0, 11));
                    strAddOn = AddOn(strBarcode.Substring(strBarcode.Length - 5));
                    break;
                default:
                    return "";
            }

            // The first digit is written twice, from scC before the guard and from scD after scM.
            // The check digit likewise appears from scC on both sides of the end guard, giving
            // 0|~~{m!DGAAA{{{cjbef2m|~~{2 for 03600029145.
            string strEncoded = GetChar(scC, strData.Substring(0, 1));
            strEncoded += scBar + scTld + scTld + sc7B;
            strEncoded += scM;
            strEncoded += GetChar(scD, strData.Substring(0, 1));

            // Digits 1 to 5 come from scA and digits 6 to 10 from scB, split by sc77B, so for
            // 03600029145 the halves read DGAAA and cjbef.
            for (int i = 1; i < 6; i++)
            {
                strEncoded += GetChar(scA, strData.Substring(i, 1));
            }
            strEncoded += sc77B;
            for (int i = 6; i < 11; i++)
            {
                strEncoded += GetChar(scB, strData.Substring(i, 1));
            }
            strEncoded += GetChar(scC, strData.Substring(11, 1));
            strEncoded += scM;
            strEncoded += scBar + scTld + scTld + sc7B;
            strEncoded += GetChar(scC, strData.Substring(11, 1));

            if (strAddOn.Length > 0)
                strEncoded = strEncoded + scBar + scTld + scTld + sc7B + strAddOn;

            return strEncoded;
        }

        /// <summary>
        /// Accepts 12 or 13 digits, or 12 or 13 followed by a 2- or 5-digit add-on (14, 15, 17 or
        /// 18 characters). Only the first 12 are kept, and the thirteenth is always recomputed.
        /// </summary>
        public static string ZALRONOR_EAN13(string strBarcode, bool bTrimSpaces)
        {
            if (bTrimSpaces) strBarcode = strBarcode?.Trim();
            if (!IsNumeric(strBarcode)) return "";

            string strData;
            string strAddOn;
            switch (strBarcode.Length)
            {
                case 12:
                case 13:
                    strData = strBarcode.Substring(0, 12) + CheckDigit(UpcEanBarcodeType.Ean13, strBarcode.Substring(0, 12));
                    strAddOn = "";
                    break;

                case 14:
                case 15:
                    strData = strBarcode.Substring(0, 12) + CheckDigit(UpcEanBarcodeType.Ean13, strBarcode.Substring(0, 12));
                    strAddOn = AddOn(strBarcode.Substring(strBarcode.Length - 2));
                    break;
                case 17:
                case 18:
                    strData = strBarcode.Substring(0, 12) + CheckDigit(UpcEanBarcodeType.Ean13, strBarcode.Substring(0, 12));
                    strAddOn = AddOn(strBarcode.Substring(strBarcode.Length - 5));
                    break;
                default:
                    return "";
            }

            // The leading digit is written from scE before the guard and is not encoded among the
            // six left digits; it only chooses their parity row.
            string strEncoded = GetChar(scE, strData.Substring(0, 1));
            strEncoded += scBar + scTld + scTld;
            strEncoded += sc7D;

            // Parity O takes scF and anything else takes scE. For 9780306406157 the first digit 9
            // reads the row at offset 54, and the digits 780306 become xYQtQw.
            int ifirstdigit = Convert.ToInt32(strData.Substring(0, 1));
            for (int i = 1; i <= 6; i++)
                if (GetParity(UpcEanBarcodeType.Ean13, i, ifirstdigit) == "O")
                    strEncoded += GetChar(scF, strData.Substring(i, 1));
                else
                    strEncoded += GetChar(scE, strData.Substring(i, 1));

            // scG is appended whole as the centre piece. Digits 7 to 12, including the check, come
            // from scD, so 406157 becomes %!'"&(.
            strEncoded += scG;
            for (int i = 7; i < 13; i++)
                strEncoded += GetChar(scD, strData.Substring(i, 1));
            strEncoded += sc7D;

            if (strAddOn.Length > 0)
                strEncoded = strEncoded + scTld + scTld + sc7D + strAddOn;

            return strEncoded;
        }

        /// <summary>
        /// Accepts 6 digits, or 7 or 8 digits starting with 0; the 7- and 8-digit forms may be
        /// followed by a 2- or 5-digit add-on. A leading digit other than 0 gives an empty string,
        /// and the check in position 7 is recomputed from the expanded UPC-A form.
        /// </summary>
        public static string ZALRONOR_UPCE(string strBarcode, bool bTrimSpaces)
        {
            if (bTrimSpaces) strBarcode = strBarcode?.Trim();
            if (!IsNumeric(strBarcode)) return "";

            string strData; // String of checked Upc/Ean numbers to encode
            string strAddOn = "";
            switch (strBarcode.Length)
            {
                case 6:
                    // CheckDigit expands the six digits itself, since UpcEtoUpca adds its own
                    // leading 0, so strData here is 0, the six digits and the check.
                    strData = "0" + strBarcode + CheckDigit(UpcEanBarcodeType.UpcE, strBarcode);
                    break;
                case 7:
                case 8:
                    if (strBarcode.Substring(0, 1) == "0")
                        strData = strBarcode.Substring(0, 7) + CheckDigit(UpcEanBarcodeType.UpcE, strBarcode.Substring(0, 7));
                    else
                        return "";
                    break;
                case 9:
                case 10:
                    if (strBarcode.Substring(0, 1) == "0")
                        strData = strBarcode.Substring(0, 7) + CheckDigit(UpcEanBarcodeType.UpcE, strBarcode.Substring(0, 7));
                    else
                        return "";
                    strAddOn = AddOn(strBarcode.Substring(strBarcode.Length - 2));
                    break;
                case 12:
                case 13:
                    if (strBarcode.Substring(0, 1) == "0")
                        strData = strBarcode.Substring(0, 7) + CheckDigit(UpcEanBarcodeType.UpcE, strBarcode.Substring(0, 7));
                    else
                        return "";
                    strAddOn = AddOn(strBarcode.Substring(strBarcode.Length - 5));
                    break;
                default:
                    return "";
            }
            // Build revolver string by adding strData characters (0-9) / parity character
            // Start with Guard before activating parity mode
            string strEncoded = GetChar(scC, strData.Substring(0, 1));
            strEncoded += sc77B;
            strEncoded += scG;

            // Introduce parity into string
            int icheckdigit = Convert.ToInt32(strData.Substring(7, 1));
            for (int i = 1; i <= 6; i++)
                if (GetParity(UpcEanBarcodeType.UpcE, i, icheckdigit) == "E")
                    strEncoded += GetChar(scB, strData.Substring(i, 1));
                else
                    strEncoded += GetChar(scA, strData.Substring(i, 1));

            // Append End Guard
            strEncoded += scH;
            strEncoded += sc77B;
            // As with UPC-A, the check digit is written once more from scC after the closing
            // pieces.
            strEncoded += GetChar(scC, strData.Substring(7, 1));

            // Return string and append optional Add-on
            if (strAddOn.Length > 0)
                strEncoded = strEncoded + sc77B + strAddOn;

            return strEncoded;
        }

        /// <summary>
        /// Accepts 7 or 8 digits, optionally followed by a 2- or 5-digit add-on, and the eighth
        /// digit is always recomputed. There is no parity: digits 0 to 3 use scD and 4 to 7 use
        /// scE, so 5512345 with check 7 gives |&amp;&amp;"#{|{TUVX|.
        /// </summary>
        public static string ZALRONOR_EAN8(string strBarcode, bool bTrimSpaces)
        {
            if (bTrimSpaces) strBarcode = strBarcode?.Trim();
            if (!IsNumeric(strBarcode)) return "";

            string strData; // String of checked Upc/Ean numbers to encode
            string strAddOn = "";

            switch (strBarcode.Length)
            {
                case 7:
                case 8:
                    strData = strBarcode.Substring(0, 7) + CheckDigit(UpcEanBarcodeType.Ean8, strBarcode.Substring(0, 7));
                    break;
                case 9:
                case 10:
                    strData = strBarcode.Substring(0, 7) + CheckDigit(UpcEanBarcodeType.Ean8, strBarcode.Substring(0, 7));
                    strAddOn = AddOn(strBarcode.Substring(strBarcode.Length - 2));
                    break;
                case 12:
                case 13:
                    strData = strBarcode.Substring(0, 7) + CheckDigit(UpcEanBarcodeType.Ean8, strBarcode.Substring(0, 7));
                    strAddOn = AddOn(strBarcode.Substring(strBarcode.Length - 5));
                    break;
                default:
                    return "";
            }

            string strEncoded = scBar;
            for (int i = 0; i < 4; i++)
            {
                strEncoded += GetChar(scD, strData.Substring(i, 1));
            }
            strEncoded += scGr;
            for (int i = 4; i < 8; i++)
            {
                strEncoded += GetChar(scE, strData.Substring(i, 1));
            }
            strEncoded += scBar;

            if (strAddOn.Length > 0)
                strEncoded = strEncoded + sc7D + strAddOn;

            return strEncoded;
        }

        /// <summary>
        /// Expands UPC-E to the 11 UPC-A digits without a check digit. The digit at index 6 decides
        /// where the body digits go and how many zeros fill the gap. The first input digit is never
        /// copied; numberSystem always supplies 0.
        /// </summary>
        private static string UpcEtoUpca(string strBarcode)
        {
            if (!IsNumeric(strBarcode)) return "";

            const string numberSystem = "0";
            int ilastdigit;

            // Check number of digits
            switch (strBarcode.Length)
            {
                case 6:
                    // A bare 6-digit body gets a leading 0 so that index 6 is always its last body
                    // digit; with 8 digits the trailing check is not read.
                    strBarcode = "0" + strBarcode;
                    break;
                case 7:
                case 8:
                    break;
                default:
                    return ""; // Incorrect number of digits
            }
            // Determine the last digit
            ilastdigit = Convert.ToInt32(strBarcode.Substring(6, 1));
            if (ilastdigit >= 0 && ilastdigit <= 2)
            {
                // For 0425261 this gives 0 + 42 + 1 + 0000 + 526 = 04210000526.
                return numberSystem +
                       strBarcode.Substring(1, 2) + ilastdigit.ToString() + "0000" +
                       strBarcode.Substring(3, 3);
            }
            else if (ilastdigit == 3)
            {
                // For 0123453 this gives 0 + 123 + 00000 + 45.
                return numberSystem +
                       strBarcode.Substring(1, 3) + "00000" +
                       strBarcode.Substring(4, 2);
            }
            else if (ilastdigit == 4)
            {
                // For 0123444 this gives 0 + 1234 + 00000 + 4.
                return numberSystem +
                       strBarcode.Substring(1, 4) + "00000" +
                       strBarcode.Substring(5, 1);
            }
            else if (ilastdigit >= 5 && ilastdigit <= 9)
            {
                // For 0123457 this gives 0 + 12345 + 0000 + 7.
                return numberSystem +
                       strBarcode.Substring(1, 5) + "0000" +
                       strBarcode.Substring(6, 1);
            }
            else return "";
        }

        /// <summary>
        /// Encodes a 2- or 5-digit add-on; other lengths or non-digits give an empty string. The
        /// value picks a pattern of A and B letters, and each digit is then taken from scG for A or
        /// scH for B.
        /// </summary>
        private static string AddOn(string strData)
        {
            if (!IsNumeric(strData)) return "";

            string addon_array, parity;
            int addon_offset;

            switch (strData.Length)
            {
                case 2:
                    addon_array = "AAABBABB";
                    // For two digits, value mod 4 picks a letter pair: 34 mod 4 = 2 gives offset
                    // 4, BA, so the result is mOn:.
                    addon_offset = Convert.ToInt32(strData) % 4;
                    parity = addon_array.Substring(addon_offset * 2, 2);
                    break;
                case 5:
                    addon_array = "BBAAABABAABAABABAAABABBAAAABBAAAABBABABAABAABAABAB";
                    int sum = 0;
                    // For five digits, the weights from the left are 3, 9, 3, 9, 3. For 52495 the
                    // sum is 15+18+12+81+15 = 141, 141 mod 10 = 1 gives offset 5, and the result
                    // is m[n.nPnKn;.
                    for (int i = 1; i <= 5; i++)
                    {
                        int iweight = 3;
                        if (i % 2 == 0) iweight = 9;
                        sum = sum + iweight * Convert.ToInt32(strData.Substring(i - 1, 1));
                    }
                    addon_offset = (sum % 10) * 5;
                    parity = addon_array.Substring(addon_offset, 5);
                    break;
                default:
                    return "";
            }

            // Build string: use parity characters to determine number type
            string sb;
            sb = scM;
            int al = parity.Length;
            for (int i = 0; i < al; i++)
            {
                if (parity.Substring(i, 1) == "A")
                {
                    sb += GetChar(scG, strData.Substring(i, 1));
                }
                else
                {
                    sb += GetChar(scH, strData.Substring(i, 1));
                }
                // scN separates the digits but does not follow the last one.
                if (i < al - 1)
                    sb += scN;
            }
            return sb;
        }

        /// <summary>
        /// Turns a 13-digit EAN into a 10-character ISBN. Digits 3 to 11 are kept, and the new
        /// check is the sum of position times digit mod 11, with 10 written as scCs. For
        /// 9780306406157, 030640615 sums to 145, and 145 mod 11 = 2 gives 0306406152.
        /// </summary>
        private static string Ean13ToIsbn(string strBarcode)
        {
            if (!IsNumeric(strBarcode)) return "";

            if (strBarcode.Length != 13) return "";

            string s = strBarcode.Substring(3, 9);
            long w = 0;
            for (int i = 1; i <= 9; i++)
            {
                w += i * Convert.ToInt32(s.Substring(i - 1, 1));
            }

            long c = w % 11;
            if (c == 10)
                return s + scCs;
            else
                return s + c.ToString();
        }

        /// <summary>
        /// Sums the first ilength digits, weighting the rightmost by 3 and alternating with 1
        /// leftwards. The result is 10 minus the sum mod 10, with 10 written as 0. For 03600029145,
        /// 3×14 + 16 = 58 gives 2; non-digit input gives an empty string.
        /// </summary>
        private static string CheckDigit(UpcEanBarcodeType eUPC, string strData)   // Modulo 10 Check digit
        {
            if (!IsNumeric(strData)) return "";

            int ilength = 0;
            switch (eUPC)
            {
                case UpcEanBarcodeType.UpcA:
                    ilength = 11;
                    break;
                case UpcEanBarcodeType.UpcE:
                    // UPC-E data is expanded first so that the sum runs over 11 UPC-A digits; any
                    // digits past ilength are never read.
                    strData = UpcEtoUpca(strData);
                    ilength = 11;
                    break;
                case UpcEanBarcodeType.Ean13:
                    ilength = 12;
                    break;
                case UpcEanBarcodeType.Ean8:
                    ilength = 7;
                    break;
            }

            long s = 0;
            for (int i = ilength - 1; i >= 0; i--)
            {
                if ((ilength - i) % 2 == 0)
                    s += Convert.ToInt64(strData.Substring(i, 1));
                else
                    s += 3 * Convert.ToInt64(strData.Substring(i, 1));
            }
            long d = 10 - s % 10;
            if (d == 10) d = 0;
            return d.ToString();
        }

        /// <summary>
        /// Each table holds ten rows of six letters, one per digit 0 to 9. number selects the row
        /// at number × 6 and position 1 to 6 selects the letter, so number 9 reads from offset 54;
        /// other types give an empty string.
        /// </summary>
        private static string GetParity(UpcEanBarcodeType type, int position, int number)
        {
            string strParityBar;
            switch (type)
            {
                case UpcEanBarcodeType.Ean13:
                    strParityBar = "OOOOOOOOEOEEOOEEOEOOEEEOOEOOEEOEEOOEOEEEOOOEOEOEOEOEEOOEEOEO";
                    break;
                case UpcEanBarcodeType.UpcE:
                    strParityBar = "EEEOOOEEOEOOEEOOEOEEOOOEEOEEOOEOOEEOEOOOEEEOEOEOEOEOOEEOOEOE";
                    break;
                default:
                    return "";
            }

            string strRow = strParityBar.Substring(number * 6, 6);
            return strRow.Substring(position - 1, 1);
        }

        private static string GetChar(string strCharset, string strPosition)
        {
            // The caller must pass a single digit, so the index stays within a ten-character set.
            return strCharset.Substring(Convert.ToInt32(strPosition), 1);
        }

        /// <summary>
        /// Null or empty input is refused. Each character must parse as an int on its own, so
        /// spaces, signs and letters fail.
        /// </summary>
        private static bool IsNumeric(string str)
        {
            if (string.IsNullOrEmpty(str)) return false;
            for (int i = 0; i < str.Length; i++)
            {
                string c = str.Substring(i, 1);
                if (!int.TryParse(c, out int _)) return false;
            }
            return true;
        }
    }
}
