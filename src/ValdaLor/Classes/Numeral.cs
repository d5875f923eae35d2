/*
 * Holds a parsed terminal reply and a set of barcode helpers. NovinPosResponse carries the fields
 * ResultParser fills and turns the response code into display text. Numeral checks barcode input
 * by type, computes EAN-13 check digits, and turns EAN-13, Code 128 and Code 39 data into
 * character strings; the EAN-13 and Code 128 forms map digits or values to letters and symbols.
 * Literal delimiters come from a shared string table.
 */
using System;
using System.Windows.Forms;
using PosTerminalApp;


namespace ValdaLor.Classes
{
    /// <summary>
    /// Valid is set only by ResultParser; when it is false, the other fields may be partly filled
    /// or left at their defaults.
    /// </summary>
    public struct NovinPosResponse
    {
        public bool Valid;
        public string TerminalId;
        public string Rnn;
        public string Stan;
        public string BatchNumber;
        public string Pan;
        public int ResponseType;
        public int ResponseCode;
        public string Time;

        /// <summary>
        /// Only codes 1, 92 and 99 get their own text. Every other code, including 0 from an empty
        /// or missing field, gets the default text.
        /// </summary>
        public string ResponseText
        {
            get
            {
                switch (ResponseCode)
                {
                    case 1:
                        return Resources2.StringTable.Lookup(1327501961 ^ 1327879609);
                    case 92:
                        return Resources2.StringTable.Lookup(unchecked(1686784721 - 1052356544) ^ 634739719);
                    case 99:
                        return Resources2.StringTable.Lookup(-1275435421 ^ -1275092845);
                }
                return Resources2.StringTable.Lookup(-1278185686 ^ -1277843366);
            }

        }
    }

    public class Numeral
    {

        /// <summary>
        /// Normalizes input to 12 digits. With 13, the last digit is dropped; with 12, the first 11
        /// are kept behind a table prefix; with 8, the first 7 are kept behind another prefix.
        /// Shorter input gets a table string prepended once per missing digit. Longer input is used
        /// as is, and only its first 12 digits are read. Non-digit characters throw in
        /// Convert.ToInt32.
        /// </summary>
        static public string EAN13(string chaine)
        {
            int checksum, i, parite;
            string resultat;
            bool isA;

            if (chaine.Length == 13)
                chaine = chaine.Substring(0, 12);
            else if (chaine.Length == 12)
                chaine = Resources2.StringTable.Lookup(-1691478827 >> 4 ^ -105715693) + chaine.Substring(0, 11);
            else if (chaine.Length == 8)
                chaine = Resources2.StringTable.Lookup(158355826 ^ 158647836) + chaine.Substring(0, 7);
            else if (chaine.Length < 12)
            {
                for (int y = 12 - chaine.Length, x = 0; x < y; x++)
                    chaine = Resources2.StringTable.Lookup(1250356520 ^ 1250354294) + chaine;
            }

            checksum = 0;
            resultat = "";
            // Digits at odd indexes 1 to 11 are weighted by 3, and those at even indexes 0 to 10
            // by 1.
            for (i = 1; i < 12; i += 2)
                checksum += System.Convert.ToInt32(chaine.Substring(i, 1));
            checksum *= 3;
            for (i = 0; i < 12; i += 2)
                checksum += System.Convert.ToInt32(chaine.Substring(i, 1));

            // For example, a weighted sum of 57 gives (10 − 7) % 10 = 3, while a sum of 60 gives
            // (10 − 0) % 10 = 0, since the outer modulo turns 10 into 0.
            chaine += (((10 - checksum % 10) % 10).ToString());
            // The first digit stays as text, and the second digit always uses the 'A' set, so 5
            // becomes 'F'.
            resultat = chaine.Substring(0, 1) + System.Convert.ToChar(65 + System.Convert.ToInt32(chaine.Substring(1, 1)));
            parite = System.Convert.ToInt32(chaine.Substring(0, 1));
            // The first digit picks, for each of digits 2 to 6, either the 'A' set (65 + digit,
            // 'A' to 'J') or the 'K' set (75 + digit, 'K' to 'T'); first digit 1, for instance,
            // gives A, K, A, K, K.
            for (i = 2; i <= 6; i++)
            {
                isA = false;
                switch (i)
                {
                    case 2:
                        if (parite >= 0 && parite <= 3) isA = true;
                        break;
                    case 3:
                        if (parite == 0 || parite == 4 || parite == 7 || parite == 8) isA = true;
                        break;
                    case 4:
                        if (parite == 0 || parite == 1 || parite == 4 || parite == 5 || parite == 9) isA = true;
                        break;
                    case 5:
                        if (parite == 0 || parite == 2 || parite == 5 || parite == 6 || parite == 7) isA = true;
                        break;
                    case 6:
                        if (parite == 0 || parite == 3 || parite == 6 || parite == 8 || parite == 9) isA = true;
                        break;
                }

                if (isA)
                    resultat += System.Convert.ToChar(65 + System.Convert.ToInt32(chaine.Substring(i, 1)));
                else
                    resultat += System.Convert.ToChar(75 + System.Convert.ToInt32(chaine.Substring(i, 1)));
            }
            resultat += Resources2.StringTable.Lookup(-197545311 ^ -197618699);
            // Right-half digits 7 to 12, including the check digit, map to lowercase 'a' to 'j';
            // table strings sit between the halves and at the end.
            for (i = 7; i <= 12; i++)
                resultat += System.Convert.ToChar(97 + System.Convert.ToInt32(chaine.Substring(i, 1)));
            resultat += Resources2.StringTable.Lookup(~-573373620 ^ 573435929);

            return resultat;
        }
        /// <summary>
        /// Types 0 and 1 need a table regex match and fewer than 14 characters. Types 2 and 3 defer
        /// to StringTools.CodeASCII, and 4 and 5 to StringTools.Code39; any other type returns
        /// false.
        /// </summary>
        static public bool BarcodeValid(int barcodeType, string barcode)
        {
            bool valid = false;
            switch (barcodeType)
            {
                case 0://EAN13
                case 1://EAN8
                    if (System.Text.RegularExpressions.Regex.IsMatch(barcode, Resources2.StringTable.Lookup(52893516 ^ 52613340)) && barcode.Length < 14)
                        valid = true;
                    break;
                case 2://Code128A
                case 3://Code128B
                    if (StringTools.CodeASCII(barcode))
                        valid = true;
                    break;
                case 4://Code39Normal
                case 5://Code39Extended
                    if (StringTools.Code39(barcode))
                        valid = true;
                    break;
            }
            return valid;
        }
        /// <summary>
        /// Returns 0 for anything but exactly 12 characters. Even indexes weigh 1 and odd ones
        /// weigh 3; the result is the distance up to the next multiple of ten, so a sum of 57
        /// rounds to 60 and gives 3, while a sum of 60 gives 0.
        /// </summary>
        public static int GetCheckSum(string eanCode)
        {
            if (eanCode.Length != 12)
                return 0;
            double result = 0;
            for (int i = 0; i < eanCode.Length; i++)
            {
                int digit = Convert.ToInt32(eanCode[i].ToString());
                result += (i % 2 == 0) ? digit : 3 * digit;

            }
            return (int)(Math.Ceiling(result / 10) * 10) - (int)result;
        }
        /// <summary>
        /// Starts from value 104 and adds each character's value (its code − 32) times its 1-based
        /// position, then takes the sum mod 103. For "A": 104 + 1 × 33 = 137, and 137 % 103 = 34,
        /// shown as char 34 + 32 = 'B'.
        /// </summary>
        public static string Code128(string x)
        {
            int i, weightSum = 0;
            char[] charCode128 = new char[8] { 'Ã', 'Ä', 'Å', 'Æ', 'Ç', 'È', 'É', 'Ê' };
            int[] numCode128 = new int[x.Length + 3];

            int numX = x.Length;
            numCode128[0] = 104; // Start-Code B
            weightSum = 104;

            for (i = 0; i < numX; i++)
            {
                numCode128[i + 1] = x[i] - 32;
                int weight = i + 1;
                weightSum += weight * numCode128[i + 1];
            }

            numCode128[i + 1] = weightSum % 103;

            numCode128[i + 2] = 106; // Stop-Code

            char ccdum = (char)numCode128[i + 1];
            char cbdum;

            // Check values 95 to 102 map to the eight entries of charCode128 instead of value +
            // 32.
            if (ccdum > 94) cbdum = charCode128[ccdum - 95];
            else cbdum = (char)((int)ccdum + 32);

            // Table strings frame the text and its check character.
            return Resources2.StringTable.Lookup(-750728884 ^ 1004412117 ^ -392490489) + x + cbdum.ToString() + Resources2.StringTable.Lookup(-1196863316 >> 6 ^ -18390298);

        }
        /// <summary>
        /// Wraps the text in two table strings; no check character is added.
        /// </summary>
        public static string Code39(string barcode)
        {
            return Resources2.StringTable.Lookup(1910004535 << 6 ^ 1981279380) + barcode + Resources2.StringTable.Lookup(~1792198824 ^ -1792272893);
        }
        /// <summary>
        /// A negative value is made positive, formatted and parsed, then negated back, so the
        /// string helper only ever gets non-negative input. A table string is stripped before
        /// parsing.
        /// </summary>
        public static double ToNumberStringDouble(double value, bool money)
        {
            if (value >= 0)
                return double.Parse(Code.Utils.ToNumberStringList(value, money).Replace(Resources2.StringTable.Lookup(1168111894 >> 6 ^ 18308440), ""));
            value *= -1;
            return double.Parse(Code.Utils.ToNumberStringList(value, money).Replace(Resources2.StringTable.Lookup(1681624609 ^ 1681566877), "")) * -1;
        }
    }
}
