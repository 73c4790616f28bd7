using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace garroLio
{
    internal static class Language
    {
        static private String strTranslationFileName = "LicenseSecurity.LicenseSecurityTranslations"; // Hard coded for now

        /// <summary>
        /// Uses strEnglish as the resource key. The wrapping shows which step failed, for example
        /// "Save" gives "(Save)" for an empty entry and "{Save}" for a missing key.
        /// </summary>
        static public String Translate(String strEnglish)
        {
            String Result = String.Empty;
            try
            {
                ResourceManager Rm = new ResourceManager(strTranslationFileName, Assembly.GetExecutingAssembly());
                Result = Rm.GetString(strEnglish);
                if (Result != null)
                {
                    if (Result.Length > 0)
                    {
                        return Result;
                    }
                    else
                    {
                        return "(" + strEnglish + ")";      // Brackets around original when the translation is empty
                    }
                }
                else
                {
                    return "{" + strEnglish + "}";      // Curly braces around original when the translation is missing
                }
            }
            catch (Exception)
            {
                // A missing resource set, or a null strEnglish rejected by GetString, ends here. A
                // null key gives "[]".
                return "[" + strEnglish + "]";      // Brackets around original when Resource file is absent
            }
        }
    }
}
