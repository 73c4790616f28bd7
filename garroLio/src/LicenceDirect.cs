using System;
using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;

namespace garroLio
{
    public static class LicenceDirect
    {
        public static bool RemoveOldLicenceFile(string strFileName, string strDirectory)
        {
            string path = string.Empty;
            // An empty directory falls back to the common application data folder plus a fixed
            // subfolder; a null directory would throw here.
            if (strDirectory.Length == 0)
            {
                strDirectory = SpecialFolder().Replace(@"\", @"\\") + @"\\Fabrikam Devices";
                path = strDirectory + @"\\" + strFileName;
            }
            else
            {
                // Backslashes are doubled before joining, the same as in the fallback branch.
                strDirectory = strDirectory.Replace(@"\", @"\\");
                path = strDirectory + @"\\" + strFileName;
            }
            //check if the file exists

            if (System.IO.File.Exists(path) == true)
            {
                System.IO.File.Delete(path);
                // Returns true only when a file existed at the built path and was deleted;
                // otherwise false.
                return true;
            }
            return false;
        }

        public static string SpecialFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }
    }
}
