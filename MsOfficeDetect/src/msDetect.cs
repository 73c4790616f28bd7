/*
 * Reports whether Access, Excel or Word is registered by mapping the app to its ProgID and
 * checking for that subkey under HKEY_CLASSES_ROOT.
 */
using Microsoft.Win32;

namespace MsOfficeDetect
{
    public static class msDetect
    {
        public enum MSOfficeApp
        {
            Access,
            Excel,
            Word
        }

        public static bool IsInstalled(MSOfficeApp app)
        {
            string appName = string.Empty;

            switch (app)
            {
                case MSOfficeApp.Access :
                    appName = "Access.Application";
                    break;
                case MSOfficeApp.Excel:
                    appName = "Excel.Application";
                    break;
                case MSOfficeApp.Word:
                    appName = "Word.Application";
                    break;
            }
            
            // A non-null key means the ProgID is registered; the key is opened only for this test
            // and disposed at once.
            using (RegistryKey rAppKey = Registry.ClassesRoot.OpenSubKey(appName))
                return rAppKey != null;
        }
    }
}
