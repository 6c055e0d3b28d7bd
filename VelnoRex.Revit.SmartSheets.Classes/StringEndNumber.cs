/*
 * Holds a number string, an index and an original digit count, and gives the leading zeros that
 * keep a new number at that width.
 */
using System;


namespace VelnoRex.Revit.SmartSheets.Classes
{
    public class StringEndNumber
    {
        public int Index { get; set; }

        public string Number { get; set; }

        public int OriginalNumberLength { get; set; }

        public string GetStringToPad(int number)
        {
            string numberString = number.ToString();

            // With OriginalNumberLength 3, number 7 is one digit, so the difference 2 gives "00"
            // and "007"; any larger gap also gets only two zeros.
            if (this.OriginalNumberLength - numberString.Length == 1) return "0";
            else if (this.OriginalNumberLength - numberString.Length > 1) return "00";
            else return "";
        }
    }
}
