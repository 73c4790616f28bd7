using System;
using System.Reflection;
using System.Resources;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

namespace MultiScanView
{
    public static class Language
    {
        public static string strTranslationFileName = "MultiScanView.MultiScanViewTranslations";
        /// <summary>
        /// The bracket style tells the outcome apart: text as found, (empty entry), {no entry for
        /// this key}, [lookup threw]. The English text itself is the resource key.
        /// </summary>
        public static string Translate(string strEnglish)
        {
            string strOutput = String.Empty;
            try
            {
                // A new ResourceManager is built on every call, so the base name can be changed at
                // any time.
                ResourceManager theManeger = new ResourceManager(strTranslationFileName, Assembly.GetExecutingAssembly());
                // A resource file can't hold two keys that differ only in case ("Unknown", "unknown").
                theManeger.IgnoreCase = true;
                strOutput = theManeger.GetString(strEnglish);
                if (strOutput != null)
                {
                    if (strOutput.Length > 0)
                    {
                        return strOutput;
                    }
                    else
                    {
                        return "(" + strEnglish + ")";
                    } //If it finds the thing, but its empy still returns the English inside parenthesis ( )
                }
                else
                {
                    return "{" + strEnglish + "}";
                } //If it fails add the English word inside of { }...
            }
            catch (Exception)
            {
                // Any exception, including a missing resource file, falls back to the English text
                // rather than failing the caller.
                return "[" + strEnglish + "]"; //This may mean that it could not find the translation resourcefile...
            }
        }
    }
}
