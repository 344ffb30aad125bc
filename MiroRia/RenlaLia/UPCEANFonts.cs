/*
 * Converts digit strings into strings of font characters for UPC-A, UPC-E, EAN-13 and EAN-8, with
 * optional 2- or 5-digit add-ons. Each public BCW_ method first trims and validates the input with
 * IsNumeric. It then uses the total length to pick the main digits and the add-on, appends a check
 * digit it computes with CheckDigit, and concatenates characters that GetChar picks from the
 * charset constants. EAN-13 and UPC-E choose between charsetA and charsetB at each position
 * through GetParity. AddOn builds the supplement in the same way, UPCEtoUPCA expands a short UPC-E
 * code to 11 digits, and rejected input yields an empty string.
 */
using System;

namespace RenlaLia
{
    class UPCEANFonts
    {
        /// <summary>
        /// Each charset holds ten characters that GetChar indexes by digit value, so digit 0 picks
        /// the first character and digit 9 the last. Which set is used depends on the digit's
        /// position and parity in the barcode.
        /// </summary>
        const string charsetA = "ABCDEFGHIJ";
        const string charsetALong = "abcdefghij";
        const string charsetC = "0123456789";
        const string charsetCLong = "!\"#$%&'()*";
        const string charsetB = "QRSTUVWXYZ";
        const string digitsOnly = "qrstuvwxyz";
        const string bar = "|";
        /// <summary>
        /// THREE_SPACES is three copies of SPACE. EAN add-ons use SEVEN_SPACES as their gap
        /// instead.
        /// </summary>
        const string SPACE = "{";
        const string THREE_SPACES = "{{{";
        const string SEVEN_SPACES = "}";
        const string TRIPLE_BAR = "~";
        const string charsetASupp = "+,./:;=?@K";
        const string charsetBSupp = "LMNOP[\\]^_";
        /// <summary>
        /// LEFT_GUARD opens every add-on, and SEPARATOR goes between add-on digits but not after
        /// the last one.
        /// </summary>
        const string LEFT_GUARD = "m";
        const string SEPARATOR = "n";

        /// <summary>
        /// These values are used only to choose branches in CheckDigit and GetParity.
        /// </summary>
        public enum BarcodeType
        {
            SYMB_UPCA = 1,
            SYMB_UPCE = 2,
            SYMB_EAN13 = 3,
            SYMB_EAN8 = 4
        }

        /// <summary>
        /// The length decides the layout: 11 or 12 digits are a plain code, 7 or 8 are a UPC-E code
        /// to expand, 13 or 14 carry a 2-digit add-on and 16 or 17 a 5-digit one. The main part
        /// always uses the first 11 digits plus a recomputed check digit, so a supplied check digit
        /// is replaced rather than verified.
        /// </summary>
        public static string BCW_UPCA(string bc, Boolean bTrimSpaces = true)
        {
            if (bTrimSpaces)
            {
                // Trimming runs before validation, so surrounding spaces are accepted only when
                // bTrimSpaces is true.
                bc = bc?.Trim();
            }

            if (!IsNumeric(bc))
            {
                return "";
            }

            string codeA;
            string AddOnCode = "";

            switch (bc.Length)
            {
                case 11:
                    codeA = bc.Substring(0, 11) + CheckDigit(BarcodeType.SYMB_UPCA, bc.Substring(0, 11));
                    AddOnCode = "";
                    break;
                case 12:
                    codeA = bc.Substring(0, 11) + CheckDigit(BarcodeType.SYMB_UPCA, bc.Substring(0, 11));
                    AddOnCode = "";
                    break;
                case 7:
                    // The first 7 digits are expanded to 11 by UPCEtoUPCA before the check digit
                    // is appended. An 8th digit is ignored.
                    codeA = UPCEtoUPCA(bc.Substring(0, 7));
                    codeA = codeA + CheckDigit(BarcodeType.SYMB_UPCA, codeA);
                    break;
                case 8:
                    codeA = UPCEtoUPCA(bc.Substring(0, 7));
                    codeA = codeA + CheckDigit(BarcodeType.SYMB_UPCA, codeA);
                    break;
                case 13:
                    codeA = bc.Substring(0, 11) + CheckDigit(BarcodeType.SYMB_UPCA, bc.Substring(0, 11));
                    // With 13 digits the add-on is indexes 11 and 12. With 14 digits it is indexes
                    // 12 and 13, and index 11 is skipped.
                    AddOnCode = AddOn(bc.Substring(bc.Length - 2));
                    break;
                case 14:
                    codeA = bc.Substring(0, 11) + CheckDigit(BarcodeType.SYMB_UPCA, bc.Substring(0, 11));
                    AddOnCode = AddOn(bc.Substring(bc.Length - 2));
                    break;
                case 16:
                    codeA = bc.Substring(0, 11) + CheckDigit(BarcodeType.SYMB_UPCA, bc.Substring(0, 11));
                    AddOnCode = AddOn(bc.Substring(bc.Length - 5));
                    break;
                case 17:
                    codeA = bc.Substring(0, 11) + CheckDigit(BarcodeType.SYMB_UPCA, bc.Substring(0, 11));
                    AddOnCode = AddOn(bc.Substring(bc.Length - 5));
                    break;
                default:
                    return "";
            }

            // Layout: a digitsOnly character for the first digit, three spaces, a bar, the first
            // digit again from charsetALong, digits 1-5 from charsetA, a SPACE-bar-SPACE centre,
            // digits 6-10 from charsetC, the check digit from charsetCLong, a bar, three spaces,
            // and the check digit again from digitsOnly. For 123456789012 the first character is
            // r, at index 1 of digitsOnly.
            string code = GetChar(digitsOnly, codeA.Substring(0, 1));

            code = code + THREE_SPACES;
            code = code + bar;

            code = code + GetChar(charsetALong, codeA.Substring(0, 1));

            for (int i = 1; i < 6; i++)
            {
                code = code + GetChar(charsetA, codeA.Substring(i, 1));
            }

            code = code + SPACE;
            code = code + bar;
            code = code + SPACE;

            for (int i = 6; i < 11; i++)
            {
                code = code + GetChar(charsetC, codeA.Substring(i, 1));
            }

            code = code + GetChar(charsetCLong, codeA.Substring(11, 1));

            code = code + bar;
            code = code + THREE_SPACES;
            code = code + GetChar(digitsOnly, codeA.Substring(11, 1));

            if (AddOnCode.Length > 0)
            {
                code = code + THREE_SPACES + AddOnCode;
            }

            return code;
        }

        /// <summary>
        /// Accepts 12 or 13 digits for a plain code, 14 or 15 with a 2-digit add-on, and 17 or 18
        /// with a 5-digit add-on. The main part is always the first 12 digits plus a computed check
        /// digit.
        /// </summary>
        public static string BCW_EAN13(string bc, bool bTrimSpaces = true)
        {
            if (bTrimSpaces)
            {
                bc = bc?.Trim();
            }

            if (!IsNumeric(bc))
            {
                return "";
            }

            string codeA;
            string AddOnCode;

            switch (bc.Length)
            {
                case 12:
                    codeA = bc.Substring(0, 12) + CheckDigit(BarcodeType.SYMB_EAN13, bc.Substring(0, 12));
                    AddOnCode = "";
                    break;
                case 13:
                    codeA = bc.Substring(0, 12) + CheckDigit(BarcodeType.SYMB_EAN13, bc.Substring(0, 12));
                    AddOnCode = "";
                    break;
                case 14:
                    codeA = bc.Substring(0, 12) + CheckDigit(BarcodeType.SYMB_EAN13, bc.Substring(0, 12));
                    AddOnCode = AddOn(bc.Substring(bc.Length - 2));
                    break;
                case 15:
                    codeA = bc.Substring(0, 12) + CheckDigit(BarcodeType.SYMB_EAN13, bc.Substring(0, 12));
                    AddOnCode = AddOn(bc.Substring(bc.Length - 2));
                    break;
                case 17:
                    codeA = bc.Substring(0, 12) + CheckDigit(BarcodeType.SYMB_EAN13, bc.Substring(0, 12));
                    AddOnCode = AddOn(bc.Substring(bc.Length - 5));
                    break;
                case 18:
                    codeA = bc.Substring(0, 12) + CheckDigit(BarcodeType.SYMB_EAN13, bc.Substring(0, 12));
                    AddOnCode = AddOn(bc.Substring(bc.Length - 5));
                    break;
                default:
                    return "";
            }

            string code = GetChar(digitsOnly, codeA.Substring(0, 1));

            code = code + THREE_SPACES;
            code = code + bar;

            // The first digit gets no character of its own in the bar area. Instead it selects the
            // parity row that GetParity uses to choose charsetA or charsetB for digits 1-6; a
            // first digit of 5 reads characters 30-35 of the EAN-13 pattern string.
            int nFirstDigit = Convert.ToInt32(codeA.Substring(0, 1));
            for (int i = 1; i <= 6; i++)
            {
                if (GetParity(BarcodeType.SYMB_EAN13, i, nFirstDigit) == "A")
                {
                    code = code + GetChar(charsetA, codeA.Substring(i, 1));
                }
                else
                {
                    code = code + GetChar(charsetB, codeA.Substring(i, 1));
                }
            }

            code = code + SPACE;
            code = code + bar;
            code = code + SPACE;

            // The right half, digits 7-12 including the check digit, always uses charsetC.
            for (int i = 7; i < 13; i++)
            {
                code = code + GetChar(charsetC, codeA.Substring(i, 1));
            }

            code = code + bar;

            if (AddOnCode.Length > 0)
            {
                // EAN add-ons follow SEVEN_SPACES, whereas UPC-A and UPC-E add-ons follow
                // THREE_SPACES.
                code = code + SEVEN_SPACES + AddOnCode;
            }

            return code;
        }

        /// <summary>
        /// Accepts 6 digits, which get a leading 0, or 7 or 8 digits that begin with 0. 9 or 10
        /// digits carry a 2-digit add-on and 12 or 13 a 5-digit one, taken from the end. Any other
        /// leading digit returns an empty string, and the check digit is always recomputed.
        /// </summary>
        public static string BCW_UPCE(string bc, bool bTrimSpaces = true)
        {
            if (bTrimSpaces)
            {
                bc = bc?.Trim();
            }

            if (!IsNumeric(bc))
            {
                return "";
            }

            string codeA;
            string AddOnCode = "";

            switch (bc.Length)
            {
                case 6:
                    // CheckDigit gets the six digits, and UPCEtoUPCA pads them with a leading 0,
                    // so the result matches computing it on the 7-digit form.
                    codeA = "0" + bc + CheckDigit(BarcodeType.SYMB_UPCE, bc);
                    break;
                case 7:
                    if (bc.Substring(0, 1) == "0")
                    {
                        codeA = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_UPCE, bc.Substring(0, 7));
                    }
                    else
                    {
                        return "";
                    }
                    break;
                case 8:
                    if (bc.Substring(0, 1) == "0")
                    {
                        codeA = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_UPCE, bc.Substring(0, 7));
                    }
                    else
                    {
                        return "";
                    }
                    break;
                case 9:
                    if (bc.Substring(0, 1) == "0")
                    {
                        codeA = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_UPCE, bc.Substring(0, 7));
                    }
                    else
                    {
                        return "";
                    }
                    AddOnCode = AddOn(bc.Substring(bc.Length - 2));
                    break;
                case 10:
                    if (bc.Substring(0, 1) == "0")
                    {
                        codeA = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_UPCE, bc.Substring(0, 7));
                    }
                    else
                    {
                        return "";
                    }
                    AddOnCode = AddOn(bc.Substring(bc.Length - 2));
                    break;
                case 12:
                    if (bc.Substring(0, 1) == "0")
                    {
                        codeA = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_UPCE, bc.Substring(0, 7));
                    }
                    else
                    {
                        return "";
                    }
                    AddOnCode = AddOn(bc.Substring(bc.Length - 5));
                    break;
                case 13:
                    if (bc.Substring(0, 1) == "0")
                    {
                        codeA = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_UPCE, bc.Substring(0, 7));
                    }
                    else
                    {
                        return "";
                    }
                    AddOnCode = AddOn(bc.Substring(bc.Length - 5));
                    break;
                default:
                    return "";
            }

            string code = GetChar(digitsOnly, codeA.Substring(0, 1));

            code = code + THREE_SPACES;
            code = code + bar;

            // In UPC-E the check digit, not the first digit, selects the parity row for the six
            // data digits. Index 7 always exists because every accepted case builds codeA from 7
            // digits plus one check character.
            int nCheckDigit = Convert.ToInt32(codeA.Substring(7, 1));

            for (int i = 1; i <= 6; i++)
            {
                if (GetParity(BarcodeType.SYMB_UPCE, i, nCheckDigit) == "A")
                {
                    code = code + GetChar(charsetA, codeA.Substring(i, 1));
                }
                else
                {
                    code = code + GetChar(charsetB, codeA.Substring(i, 1));
                }
            }
            // There is no centre pattern. After the six data characters come SPACE and TRIPLE_BAR,
            // then the check digit as a digitsOnly character.
            code = code + SPACE + TRIPLE_BAR;
            code = code + THREE_SPACES;
            code = code + GetChar(digitsOnly, codeA.Substring(7, 1));

            if (AddOnCode.Length > 0)
            {
                code = code + THREE_SPACES + AddOnCode;
            }

            return code;
        }

        /// <summary>
        /// Accepts 7 or 8 digits for a plain code, 9 or 10 with a 2-digit add-on, and 12 or 13 with
        /// a 5-digit add-on. The check digit is always recomputed from the first 7 digits.
        /// </summary>
        public static string BCW_EAN8(string bc, bool bTrimSpaces = true)
        {
            if (bTrimSpaces)
            {
                bc = bc?.Trim();
            }

            if (!IsNumeric(bc))
            {
                return "";
            }

            string codeA;
            string AddOnCode = "";

            switch (bc.Length)
            {
                case 7:
                    codeA = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_EAN8, bc.Substring(0, 7));
                    break;
                case 8:
                    codeA = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_EAN8, bc.Substring(0, 7));
                    break;
                case 9:
                    codeA = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_EAN8, bc.Substring(0, 7));
                    AddOnCode = AddOn(bc.Substring(bc.Length - 2));
                    break;
                case 10:
                    codeA = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_EAN8, bc.Substring(0, 7));
                    AddOnCode = AddOn(bc.Substring(bc.Length - 2));
                    break;
                case 12:
                    codeA = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_EAN8, bc.Substring(0, 7));
                    AddOnCode = AddOn(bc.Substring(bc.Length - 5));
                    break;
                case 13:
                    codeA = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_EAN8, bc.Substring(0, 7));
                    AddOnCode = AddOn(bc.Substring(bc.Length - 5));
                    break;
                default:
                    return "";
            }

            // EAN-8 has no digitsOnly characters: it opens with a bar, takes digits 0-3 from
            // charsetA and digits 4-7, including the check digit, from charsetC.
            string code = bar;

            for (int i = 0; i < 4; i++)
            {
                code = code + GetChar(charsetA, codeA.Substring(i, 1));
            }

            code = code + SPACE;
            code = code + bar;
            code = code + SPACE;

            for (int i = 4; i < 8; i++)
            {
                code = code + GetChar(charsetC, codeA.Substring(i, 1));
            }

            code = code + bar;

            if (AddOnCode.Length > 0)
            {
                code = code + SEVEN_SPACES + AddOnCode;
            }

            return code;
        }

        /// <summary>
        /// Expands a zero-suppressed code to 11 digits, using the digit at index 6 to decide where
        /// the zeros go. An 8th digit is ignored, and the result always starts with NumSys 0
        /// whatever the input's first digit is.
        /// </summary>
        public static string UPCEtoUPCA(string s)
        {
            if (!IsNumeric(s))
            {
                return "";
            }

            string NumSys = "0";

            switch (s.Length)
            {
                case 6:
                    s = "0" + s;
                    break;
                case 7:
                    break;
                case 8:
                    break;
                default:
                    return "";
            }

            int nLastDigit = Convert.ToInt32(s.Substring(6, 1));

            string result = "";
            // Examples: 0123450 ends in 0 and gives 0 + 12 + 0 + 0000 + 345 = 01200000345, while
            // 0123453 ends in 3 and gives 0 + 123 + 00000 + 45 = 01230000045.
            if (nLastDigit >= 0 && nLastDigit <= 2)
            {
                result = NumSys + s.Substring(1, 2) + nLastDigit + "0000" + s.Substring(3, 3);
            }
            else if (nLastDigit == 3)
            {
                result = NumSys + s.Substring(1, 3) + "00000" + s.Substring(4, 2);
            }
            else if (nLastDigit == 4)
            {
                result = NumSys + s.Substring(1, 4) + "00000" + s.Substring(5, 1);
            }
            else if (nLastDigit >= 5 && nLastDigit <= 9)
            {
                result = NumSys + s.Substring(1, 5) + "0000" + s.Substring(6, 1);
            }
            else
            {
                return "";
            }

            return result;
        }

        /// <summary>
        /// Only 2- or 5-digit input is encoded. The output is LEFT_GUARD plus one character per
        /// digit with SEPARATOR between them, so it is 4 characters long for 2 digits and 10 for 5.
        /// </summary>
        public static string AddOn(string bc)
        {
            if (!IsNumeric(bc))
            {
                return "";
            }

            string patterns;
            string patt;

            switch (bc.Length)
            {
                case 2:
                    patterns = "AAABBABB";
                    // The value mod 4 picks a 2-letter slice of patterns: 12 gives 0, so letters
                    // 0-1, and 47 gives 3, so letters 6-7.
                    int check_digit_2 = Convert.ToInt32(bc) % 4;
                    patt = patterns.Substring(check_digit_2 * 2, 2);
                    break;
                case 5:
                    patterns = "BBAAABABAABAABABAAABABBAAAABBAAAABBABABAABAABAABAB";

                    // Weights alternate 3, 9, 3, 9, 3 across positions 1-5. For 12345 the sum is
                    // 3+18+9+36+15 = 81, and 81 mod 10 = 1, so letters 5-9 of patterns are used.
                    int check_digit_5 = 0;
                    for (int i = 1; i <= 5; i++)
                    {
                        int mult = 3;
                        if (i % 2 == 0)
                        {
                            mult = 9;
                        }

                        check_digit_5 += mult * Convert.ToInt32(bc.Substring(i - 1, 1));
                    }

                    int pos = (check_digit_5 % 10) * 5;
                    patt = patterns.Substring(pos, 5);
                    break;
                default:
                    return "";
            }

            string result = LEFT_GUARD;

            for (int i = 0; i < patt.Length; i++)
            {
                // An A letter selects charsetASupp and any other letter selects charsetBSupp,
                // indexed by the digit at the same position.
                if (patt.Substring(i, 1) == "A")
                {
                    result = result + GetChar(charsetASupp, bc.Substring(i, 1));
                }
                else
                {
                    result = result + GetChar(charsetBSupp, bc.Substring(i, 1));
                }

                if (i < patt.Length - 1)
                {
                    result = result + SEPARATOR;
                }
            }

            return result;
        }

        /// <summary>
        /// Takes indexes 3-11 of a 13-digit code as the body and appends a mod-11 check with
        /// weights 1 to 9, written as X when it is 10. For 9780306406157 the body is 030640615, the
        /// weighted sum is 145, and 145 mod 11 = 2, giving 0306406152.
        /// </summary>
        public static string EAN13ToISBN(string c)
        {
            if (!IsNumeric(c))
            {
                return "";
            }

            if (c.Length != 13)
            {
                return "";
            }
            string c_only = c.Substring(3, 9);
            long sum = 0;
            for (int i = 1; i <= 9; i++)
            {
                sum = sum + (i * Convert.ToInt32(c_only.Substring(i - 1, 1)));
            }

            long result = sum % 11;

            if (result == 10)
            {
                return c_only + "X";
            }
            else
            {
                return c_only + result;
            }
        }

        /// <summary>
        /// Walks the first length digits from the right, with weights alternating 3, 1, 3 starting
        /// at the rightmost digit, and returns (10 - sum mod 10) mod 10 as one character. For UPC-A
        /// 12345678901 the even indexes sum to 26, times 3 gives 78, plus 20 from the odd indexes
        /// gives 98, so the check digit is 2.
        /// </summary>
        public static string CheckDigit(BarcodeType symbology, string c)
        {
            if (!IsNumeric(c))
            {
                return "";
            }

            int length = 0;

            switch (symbology)
            {
                case BarcodeType.SYMB_UPCA:
                    length = 11;
                    break;
                case BarcodeType.SYMB_UPCE:
                    // UPC-E digits are expanded first, so the check is computed over the 11-digit
                    // UPC-A form.
                    c = UPCEtoUPCA(c);
                    length = 11;
                    break;
                case BarcodeType.SYMB_EAN13:
                    length = 12;
                    break;
                case BarcodeType.SYMB_EAN8:
                    length = 7;
                    break;
                // Any other symbology leaves length at 0, so the loop never runs and the method
                // returns 0.
                default:
                    break;
            }

            long sum = 0;

            for (int i = length - 1; i >= 0; i--)
            {
                // length - i is 1 for the rightmost digit, so digits at an odd distance get weight
                // 3 and those at an even distance get weight 1.
                if ((length - i) % 2 == 0)
                {
                    sum = sum + Convert.ToInt64(c.Substring(i, 1));
                }
                else
                {
                    sum = sum + (3 * Convert.ToInt64(c.Substring(i, 1)));
                }
            }

            long result = 10 - (sum % 10);

            if (result == 10)
            {
                result = 0;
            }

            return result.ToString();
        }

        private static string GetParity(BarcodeType symbology, int position, int codeVal)
        {
            string patterns = "";

            switch (symbology)
            {
                case BarcodeType.SYMB_EAN13:
                    patterns = "AAAAAAAABABBAABBABAABBBAABAABBABBAABABBBAAABABABABABBAABBABA";
                    break;
                case BarcodeType.SYMB_UPCE:
                    patterns = "BBBAAABBABAABBAABABBAAABBABBAABAABBABAAABBBABABABABAABBAABAB";
                    break;
                default:
                    return "";
            }

            // Each table holds ten 6-letter rows, one per codeVal from 0 to 9. The row starts at
            // codeVal * 6, and position 1-6 picks a letter within it. Any other symbology returns
            // an empty string, which callers treat as charsetB.
            string str = patterns.Substring(codeVal * 6, 6);

            return str.Substring(position - 1, 1);
        }

        private static string GetChar(string c, string digit)
        {
            // digit must be a single numeric character whose value is the index, so "3" picks the
            // fourth character of c.
            return c.Substring(Convert.ToInt32(digit), 1);
        }

        /// <summary>
        /// Returns true only for a non-null, non-empty string in which every single character
        /// parses on its own as an Int32. A lone sign or decimal point fails.
        /// </summary>
        private static bool IsNumeric(string str)
        {
            string s;

            if (String.IsNullOrEmpty(str))
            {
                return false;
            }

            for (int i = 0; i < str.Length; i++)
            {
                s = str.Substring(i, 1);
                if (!Int32.TryParse(s, out _))
                {
                    return false;
                }
            }
            return true;
        }

    }
}
