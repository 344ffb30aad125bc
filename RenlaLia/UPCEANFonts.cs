using System;
using System.Linq;

namespace RenlaLia
{
    internal class UPCEANFonts
    {
        #region /* members */

        private const string charsetA = "ABCDEFGHIJ";
        private const string charsetALong = "abcdefghij";
        private const string charsetC = "0123456789";
        private const string charsetCLong = "!\"#$%&'()*";
        private const string charsetB = "QRSTUVWXYZ";
        private const string digitsOnly = "qrstuvwxyz";
        private const string bar = "|"; // Full Height Bar
        private const string SPACE = "{"; // Single space width
        private const string THREE_SPACES = "{{{"; // spaces
        private const string SEVEN_SPACES = "}"; // spaces
        private const string TRIPLE_BAR = "~"; // Spacing of 90 (width 0.253 of bar)
        private const string charsetASupp = "+,./:;=?@K";
        private const string charsetBSupp = "LMNOP[\\]^_";

        // For Add-On
        private const string LEFT_GUARD = "m"; // 9 units wide
        private const string SEPARATOR = "n"; // 2 units wide

        #endregion

        #region /* UPCA */
        /*
         *   symb_upca,              * 1 UPC-A                       *
         *   symb_upce,              * 2 UPC-E                       *
         *   symb_ean13,             * 3 EAN13                       *
         *   symb_ean8,              * 4 EAN8                        *
         */
        public enum BarcodeType
        {
            /// <summary>
            /// These values are what CheckDigit and GetParity switch on. Any other value gives
            /// iLimit 0 and a check digit of 0.
            /// </summary>
            SYMB_UPCA = 1, 
            SYMB_UPCE = 2, 
            SYMB_EAN13= 3, 
            SYMB_EAN8 = 4, 
        }

        // return the UPC-A string with Quiet Zone and Check Digit between {{{ (3 x Space) if it is a valid UPC-A, empty string otherwise
        public static string ZALRONOR_UPCA(string bc, bool bTrimSpaces = true)
        {

            // Remove surrounding spaces
            if (bTrimSpaces) bc = bc?.Trim();

            if (!UPCEANFonts.IsNumeric(bc)) return "";


            string sNum = "";
            string sAddOn = "";
            switch (bc.Length)
            {
                // With 11 or 12 digits, the check digit is always recomputed from the first 11,
                // and a supplied 12th digit is dropped.
                case 11:
                case 12:
                    // UPC-A
                    sNum = bc.Substring(0, 11) + CheckDigit(BarcodeType.SYMB_UPCA, bc.Substring(0, 11));
                    sAddOn = "";
                    break;
                case 7:
                case 8:
                    // UPC-E Negative
                    sNum = UPCEtoUPCA(bc.Substring(0, 7));
                    sNum += CheckDigit(BarcodeType.SYMB_UPCA, sNum);
                    break;
                case 13:
                case 14:
                    // UPC-A w/ Add-On 2
                    sNum = bc.Substring(0, 11) + CheckDigit(BarcodeType.SYMB_UPCA, bc.Substring(0, 11));
                    // The add-on is always taken from the end of the input, so the characters
                    // between the main number and the add-on are never read.
                    sAddOn = AddOn(bc.Substring(bc.Length - 2));
                    break;
                case 16:
                case 17:
                    // UPC-A w/ Add-On 5
                    sNum = bc.Substring(0, 11) + CheckDigit(BarcodeType.SYMB_UPCA, bc.Substring(0, 11));
                    sAddOn = AddOn(bc.Substring(bc.Length - 5));
                    break;
                default:
                    // Invalid Barcode
                    return "";
            }

            // build the string from the barcode number (base 11 + checkdigit)
            // Start with left-middle-right digit, then full height bars on each end
            string sBarCode = GetChar(UPCEANFonts.digitsOnly, sNum.Substring(0, 1));
            sBarCode += UPCEANFonts.THREE_SPACES + UPCEANFonts.bar;

            // then first digit in the long charset, next digits in charset A
            sBarCode += GetChar(UPCEANFonts.charsetALong, sNum.Substring(0, 1));
            for (int i = 1; i < 6; i++) {
                sBarCode += GetChar(UPCEANFonts.charsetA, sNum.Substring(i, 1));
            }

            // then full height center or "fence", next 5 in charset C then check digit in mostly short bars
            sBarCode += UPCEANFonts.SPACE + UPCEANFonts.bar + UPCEANFonts.SPACE;

            for (int i = 6; i < 11; i++) {
                sBarCode += GetChar(UPCEANFonts.charsetC, sNum.Substring(i, 1));
            }
            // The check digit uses the long charset, so it pairs with the long first digit at the
            // other end.
            sBarCode += GetChar(UPCEANFonts.charsetCLong, sNum.Substring(11, 1));

            // then full height bar, and finally left/middle/right
            sBarCode += UPCEANFonts.bar + UPCEANFonts.THREE_SPACES;
            sBarCode += GetChar(UPCEANFonts.digitsOnly, sNum.Substring(11, 1));

            // For Add-On Codes, pad to a consistent length using 3 full spaces
            if (sAddOn.Length > 0) sBarCode += UPCEANFonts.THREE_SPACES + sAddOn;


            // Return it
            return sBarCode;
        }

        // return the EAN-13 string with Check Digit if it is a valid EAN-13, empty string otherwise
        public static string ZALRONOR_EAN13(string bc, bool bTrimSpaces = true)
        {
            // Remove surrounding spaces
            if (bTrimSpaces) bc = bc?.Trim();

            if (!UPCEANFonts.IsNumeric(bc)) return "";

            string sNum = "";
            string sAddOn = "";
            switch (bc.Length)
            {
                case 12:
                case 13:
                    // EAN-13
                    sNum = bc.Substring(0, 12) + CheckDigit(BarcodeType.SYMB_EAN13, bc.Substring(0, 12));
                    sAddOn = "";
                    break;
                case 14:
                case 15:
                    // EAN-13 w/ Add-On 2
                    sNum = bc.Substring(0, 12) + CheckDigit(BarcodeType.SYMB_EAN13, bc.Substring(0, 12));
                    sAddOn = AddOn(bc.Substring(bc.Length - 2));
                    break;
                case 17:
                case 18:
                    // EAN-13 w/ Add-On 5
                    sNum = bc.Substring(0, 12) + CheckDigit(BarcodeType.SYMB_EAN13, bc.Substring(0, 12));
                    sAddOn = AddOn(bc.Substring(bc.Length - 5));
                    break;
                default:
                    // Invalid Barcode
                    return "";
            }

            // First digit in front, then full height bar
            string sBarCode = GetChar(UPCEANFonts.digitsOnly, sNum.Substring(0, 1));
            sBarCode += UPCEANFonts.THREE_SPACES + UPCEANFonts.bar;

            // the first digit determines the parity of the next 6 digits
            int firstDigit = Convert.ToInt32(sNum.Substring(0, 1));
            for (int i = 1; i <= 6; i++)
            {
                if (GetParity(BarcodeType.SYMB_EAN13, i, firstDigit) == "A")
                    sBarCode += GetChar(UPCEANFonts.charsetA, sNum.Substring(i, 1));
                else
                    sBarCode += GetChar(UPCEANFonts.charsetB, sNum.Substring(i, 1));
            }

            // then full height center, last 6 digits in charset C
            sBarCode += UPCEANFonts.SPACE + UPCEANFonts.bar + UPCEANFonts.SPACE;

            for (int i = 7; i < 13; i++)
            {
                sBarCode += GetChar(UPCEANFonts.charsetC, sNum.Substring(i, 1));
            }

            // then full height bar
            sBarCode += UPCEANFonts.bar;

            // For Add-On Codes, separate using 7 spaces
            if (sAddOn.Length > 0) sBarCode += UPCEANFonts.SEVEN_SPACES + sAddOn;

            return sBarCode;
        }

        // return the UPC-E string with Check Digit if it is a valid UPC-E (number system 0), empty string otherwise
        public static string ZALRONOR_UPCE(string bc, bool bTrimSpaces = true)
        {
            // Remove surrounding spaces
            if (bTrimSpaces) bc = bc?.Trim();

            if (!UPCEANFonts.IsNumeric(bc)) return "";

            string sNum = "";
            string sAddOn = "";
            switch (bc.Length)
            {
                case 6:
                    // UPC-E without Num Sys
                    sNum = "0" + bc + CheckDigit(BarcodeType.SYMB_UPCE, bc);
                    break;
                case 7:
                case 8:
                    // UPC-E with Num Sys
                    if (bc.Substring(0, 1) == "0") sNum = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_UPCE, bc.Substring(0, 7));
                    else return "";
                    break;
                case 9:
                case 10:
                    // UPC-E w/ Add-On 2
                    if (bc.Substring(0, 1) == "0") sNum = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_UPCE, bc.Substring(0, 7));
                    else return "";
                    sAddOn = AddOn(bc.Substring(bc.Length - 2));
                    break;
                case 12:
                case 13:
                    // UPC-E w/ Add-On 5
                    if (bc.Substring(0, 1) == "0") sNum = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_UPCE, bc.Substring(0, 7));
                    else return "";
                    sAddOn = AddOn(bc.Substring(bc.Length - 5));
                    break;
                default:
                    // Invalid Barcode
                    return "";
            }

            // Num Sys digit in front, then full height bar
            string sBarCode = GetChar(UPCEANFonts.digitsOnly, sNum.Substring(0, 1));
            sBarCode += UPCEANFonts.THREE_SPACES + UPCEANFonts.bar;

            // the check digit determines the parity of the 6 middle digits
            int checkDigit = Convert.ToInt32(sNum.Substring(7, 1));
            for (int i = 1; i <= 6; i++)
            {
                if (GetParity(BarcodeType.SYMB_UPCE, i, checkDigit) == "A")
                    sBarCode += GetChar(UPCEANFonts.charsetA, sNum.Substring(i, 1));
                else
                    sBarCode += GetChar(UPCEANFonts.charsetB, sNum.Substring(i, 1));
            }

            // then end guard, and finally the check digit
            sBarCode += UPCEANFonts.SPACE + UPCEANFonts.TRIPLE_BAR;
            sBarCode += UPCEANFonts.THREE_SPACES;
            sBarCode += GetChar(UPCEANFonts.digitsOnly, sNum.Substring(7, 1));

            // For Add-On Codes, pad to a consistent length using 3 full spaces
            if (sAddOn.Length > 0) sBarCode += UPCEANFonts.THREE_SPACES + sAddOn;

            return sBarCode;
        }

        // return the EAN-8 string with Check Digit if it is a valid EAN-8, empty string otherwise
        public static string ZALRONOR_EAN8(string bc, bool bTrimSpaces = true)
        {
            // Remove surrounding spaces
            if (bTrimSpaces) bc = bc?.Trim();

            if (!UPCEANFonts.IsNumeric(bc)) return "";

            string sNum = "";
            string sAddOn = "";
            switch (bc.Length)
            {
                case 7:
                case 8:
                    // EAN-8
                    sNum = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_EAN8, bc.Substring(0, 7));
                    break;
                case 9:
                case 10:
                    // EAN-8 w/ Add-On 2
                    sNum = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_EAN8, bc.Substring(0, 7));
                    sAddOn = AddOn(bc.Substring(bc.Length - 2));
                    break;
                case 12:
                case 13:
                    // EAN-8 w/ Add-On 5
                    sNum = bc.Substring(0, 7) + CheckDigit(BarcodeType.SYMB_EAN8, bc.Substring(0, 7));
                    sAddOn = AddOn(bc.Substring(bc.Length - 5));
                    break;
                default:
                    // Invalid Barcode
                    return "";
            }

            // Full height bar, then first 4 digits in charset A
            string sBarCode = UPCEANFonts.bar;
            for (int i = 0; i < 4; i++)
            {
                sBarCode += GetChar(UPCEANFonts.charsetA, sNum.Substring(i, 1));
            }

            // then full height center, last 4 digits in charset C
            sBarCode += UPCEANFonts.SPACE + UPCEANFonts.bar + UPCEANFonts.SPACE;

            for (int i = 4; i < 8; i++)
            {
                sBarCode += GetChar(UPCEANFonts.charsetC, sNum.Substring(i, 1));
            }

            // then full height bar
            sBarCode += UPCEANFonts.bar;

            // For Add-On Codes, separate using 7 spaces
            if (sAddOn.Length > 0) sBarCode += UPCEANFonts.SEVEN_SPACES + sAddOn;

            return sBarCode;
        }
    

        // Returns the corresponding 11-character UPC-A barcode number without check digit
        public static string UPCEtoUPCA(string s)
        {
            if (!IsNumeric(s)) return "";

            string sNumSys = "0"; // Number System Character always "0"
            switch (s.Length)
	        { 
                case 6:
                    // 6 character UPC-E
                    s = "0" + s;
                    break;
                case 7:
                case 8:
                    // 6 character UPC-E with Num Sys and/or Check Digit
                    break;
                default:
                    // Invalid UPCE
                    return "";
	        }

            // Get the last digit, used to determine the pattern that is used to decode
            int lastDigit = Convert.ToInt32(s.Substring(6, 1));

            string sRet = "";


            // if last digit=0-2 then X1 X2 X6 0 0 0 0 X3 X4 X5
            if (lastDigit >= 0 && lastDigit <= 2)
            {
                    // For endings 0 to 2, the last digit moves into the manufacturer part, third
                    // place.
                    sRet = sNumSys + s.Substring(1, 2) + lastDigit.ToString() + "0000" + s.Substring(3, 3);
            }
            else if (lastDigit == 3)
            {
                sRet = sNumSys + s.Substring(1, 3) + "00000" + s.Substring(4, 2);
            }
            else if (lastDigit == 4)
            {
                sRet = sNumSys + s.Substring(1, 4) + "00000" + s.Substring(5, 1);
            }
            else if (lastDigit >= 5 && lastDigit <= 9)
            {
                // For endings 5 to 9, the last digit stays as the final product digit after four
                // zeros.
                sRet = sNumSys + s.Substring(1, 5)+ "0000" + s.Substring(6, 1);
            }
            else
            {
                return "";
            }
            return sRet;
        }

        /// <summary>
        /// Returns the Add-On Code string that is appended at the end of UPC-A, EAN-13, UPC-E, OR EAN-8 Barcodes
        /// </summary>
        /// <param name="bc">2 or 5 digit barcode #</param>
        /// <returns></returns>
        public static string AddOn(string bc)
        {
            // No symbology check digit
            if (!UPCEANFonts.IsNumeric(bc)) return "";

            // Determine Add-On 2 or Add-On 5
            string sStarters, sPattern;
            int pos;
            switch(bc.Length)
            {
                case 2:
                    // Add-On are encoded using a combination of left and right parity according to table
                    sStarters = "AAABBABB";
                    // A 2-digit add-on picks its parity pair by value mod 4. Index 0 is AA, 1 is
                    // AB, 2 is BA and 3 is BB. For example, 34 % 4 = 2 gives BA.
                    pos = Convert.ToInt32(bc) % 4;
                    sPattern = sStarters.Substring(pos * 2, 2);
                    break;
                case 5:
                    // Add - On code are encoded using a combination of left (A) and right (B)parity 
                    // according to the following method:
                    // Starting at the left-most character, multiply each value by 
                    //      3, 9, 3, 9, and 3. Add the products together. The parity pattern is 
                    //      chosen from the table below based upon the right most digit (i.e. units) of the result.
                    sStarters = "BBAAABABAABAABABAAABABBAAAABBAAAABBABABAABAABAABAB";
                    int sum = 0;
                    for (int i = 1; i <= 5; i++)
                    {
                        // Digits 1, 3 and 5 weigh 3, and digits 2 and 4 weigh 9. For example,
                        // 51234 gives 15+9+6+27+12 = 69, so units 9 selects the pattern at offset
                        // 45.
                        int mult = 3;
                        if (i % 2 == 0) mult = 9;
                        sum += mult * Convert.ToInt32(bc.Substring(i - 1, 1));
                    }
                    // The table holds 10 patterns of 5 letters each, so the units digit times 5 is
                    // the start offset.
                    pos = (sum % 10) * 5;
                    sPattern = sStarters.Substring(pos, 5);
                    break;
                default:
                    return "";
            }
            string sRet = UPCEANFonts.LEFT_GUARD;
            int len = sPattern.Length;
            for (int i = 0; i < len; i++)
            {
                if (sPattern.Substring(i, 1) == "A")
                {
                    sRet += GetChar(UPCEANFonts.charsetASupp, bc.Substring(i, 1));
                }
                else
                {
                    sRet += GetChar(UPCEANFonts.charsetBSupp, bc.Substring(i, 1));
                }
                // A separator goes between digits only, never after the last one.
                if (i < len - 1) sRet += UPCEANFonts.SEPARATOR;
            }

            return sRet;
        }

        #endregion

        #region /* Symbology Restrictions */



        // return the 10-character ISBN for a 13-digit EAN, empty string otherwise
        public static string EAN13ToISBN(string c)
        {
            // Dont add a check digit if it is not numeric or not 13 digits
            if (!UPCEANFonts.IsNumeric(c)) return ""; else if (c.Length != 13) return "";

            // ISBN is the 4th through the 12th digits
            string n = c.Substring(3, 9);

            // Get Check Digit
            long tSum = 0;
            for (int i = 1; i <= 9; i++)
            {
                // The ISBN-10 check uses weights 1 to 9, modulo 11. For example, 9780306406157
                // gives 030640615, and the weighted sum of 145 % 11 = 2 makes 0306406152.
                tSum += i * Convert.ToInt32(n.Substring(i - 1, 1));
            }
            long chk = tSum % 11;

            // isbn 10 is base digits and checksum character (10 = "X") 
            if(chk == 10)
                return n + "X";
            else
                return n + chk.ToString();
        }

        #endregion


        #region /* Generator Methods */
        /// <summary>
        /// Computes the standard modulo-10 check digit, weighting digits from the right: the
        /// rightmost digit is times 3, the next times 1, and so on. Only the first iLimit digits
        /// are read, so a supplied check digit is ignored. For example, 03600029145 gives an
        /// odd-position sum of 14 times 3 = 42 plus an even sum of 16, total 58, so the check digit
        /// is 10 - 8 = 2.
        /// </summary>
        public static string CheckDigit(BarcodeType symbology, string c)
        {
            // Dont add a check digit if it is not numeric
            if (!UPCEANFonts.IsNumeric(c)) return "";

            int iLimit = 0;
            switch(symbology)
            {
                case BarcodeType.SYMB_UPCA:
                    iLimit = 11;
                    break;
                case BarcodeType.SYMB_UPCE:
                    // UPC-E is expanded to its 11-digit UPC-A form first, because the UPC-E check
                    // digit is the one of that expansion.
                    c = UPCEtoUPCA(c);
                    iLimit = 11;
                    break;
                case BarcodeType.SYMB_EAN13:
                    iLimit = 12;
                    break;
                case BarcodeType.SYMB_EAN8:
                    iLimit = 7;
                    break;
            }


            //  Odd Numbered Chars x 3
            long sum = 0;
            // (iLimit - i) is 1 for the rightmost digit, so odd distances from the right end get
            // weight 3. This keeps the weighting right for both the 7-digit and the 11- or
            // 12-digit lengths.
            for (int i = iLimit - 1; i >= 0; i--)
            {
                if ((iLimit - i) % 2 == 0) sum += Convert.ToInt64(c.Substring(i,1));
                else sum += 3 * Convert.ToInt64(c.Substring(i, 1));
            }

            // "10 minus units digit of the sum" + Check Digit
            long chk = 10 - (sum % 10);
            
            // A sum ending in 0 would give 10 here. The check digit must be one character, so it
            // becomes 0.
            if (chk == 10) chk = 0;
            return chk.ToString();
        }


        /// <summary>
        /// Returns Parity of the individual character in an EAN-13 or UPC-E Barcode
        /// </summary>
        /// <param name="symbology">EAN-13 or UPC-E</param>
        /// <param name="position">Number of the digit to be looked up. Range 1..6</param>
        /// <param name="codeVal">Value of the digit that is used by lookup table to determine parity of middle digits:
        ///     first digit for EAN-13, check digit for UPC-E</param>
        /// <returns>A = Left Parity, B = Right Parity</returns>
        private static string GetParity(BarcodeType symbology, int position, int codeVal)
        {
            string sParityTable = "";
            switch (symbology)
            {
                case BarcodeType.SYMB_EAN13:
                    sParityTable = "AAAAAAAABABBAABBABAABBBAABAABBABBAABABBBAAABABABABABBAABBABA";
                    break;
                case BarcodeType.SYMB_UPCE:
                    sParityTable = "BBBAAABBABAABBAABABBAAABBABBAABAABBABAAABBBABABABABAABBAABAB";
                    break;
                default:
                    return "";
            }

            string sPattern = sParityTable.Substring(codeVal * 6, 6);
            return sPattern.Substring(position - 1, 1);
        }


        /// <summary>
        /// Find character for given index from the correct list and return it.
        /// </summary>
        /// <param name="c"></param>
        /// <param name="digit"></param>
        /// <returns></returns>
        private static string GetChar(string c, string digit)
        {
            // Each charset has exactly 10 characters, so the digit value is the index into it.
            // digit must be a single character from 0 to 9.
            return c.Substring(Convert.ToInt32(digit), 1);
        }

        /// <summary>
        /// Determine if string is Numeric only
        /// </summary>
        /// <param name="str">String to check</param>
        /// <returns>True if string is Numeric</returns>
        private static bool IsNumeric(string str)
        {
            if (string.IsNullOrEmpty(str)) return false;
            for (int x = 0; x < str.Length; x++)
            {
                string c = str.Substring(x, 1);
                int result;
                // TryParse is given a single character here, so the check works per digit rather
                // than on the whole value. That means long digit strings never overflow.
                if (!int.TryParse(c, out result)) return false;
            }
            return true;
        }

        #endregion
    }
}
