/*
 * Carries one product licence record; the constructor sets evaluation defaults, with product -1,
 * zero days left and dates kept as strings, while Suite stays null.
 */
using System;
namespace garroLio
{
    public class Key
    {
        public Key()
        {
            ExpiryDateString = "01/01/2000";
            MAC = "EVALUATEPROD";
            KeyCode = "EVAL";
            ProductNo = -1;
            DateLastUsedString = "01/01/2000";
            DaysLeft = 0;
        }
        public String MAC { get; set; }
        public String Suite { get; set; }
        public Int32 ProductNo { get; set; }
        public String ExpiryDateString { get; set; }
        public String KeyCode { get; set; }

        public String DateLastUsedString { get; set; }
        public Int32 DaysLeft { get; set; }
    }
}
