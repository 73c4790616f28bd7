using System.IO;
using System.Windows.Forms;

namespace garroLio
{
    public static class Browser
    {
        // Has the user had a chance to navigate to the correct directory before?
        private static bool _OpenedBefore = false;

        public static string GetSavePathErr { get; private set; }

        /// <summary>
        /// Returns the chosen full path, or an empty string on cancel or error. On OK, PathName and
        /// FileName are updated to the chosen folder and name.
        /// </summary>
        public static string GetSavePath(ref string PathName, ref string FileName, string strFilter,
            bool CreatePrompt = false, bool OverwritePrompt = true)
        {
            string result = string.Empty;
            // Cleared on every call so a message from an earlier failure is not reported again.
            GetSavePathErr = string.Empty;
            SaveFileDialog SaveFileDialog1 = null;

            // Any exception, including a failed CreateDirectory on an empty or invalid PathName,
            // ends in the catch with its message in GetSavePathErr.
            try
            {
                // Don't allow the user to be confused by a non-existant directory
                if (!Directory.Exists(PathName))
                {
                    Directory.CreateDirectory(PathName);
                }

                SaveFileDialog1 = new SaveFileDialog();
                SaveFileDialog1.CreatePrompt = CreatePrompt;
                SaveFileDialog1.OverwritePrompt = OverwritePrompt;
                SaveFileDialog1.FileName = FileName;
                SaveFileDialog1.Filter = strFilter;

                // Make sure the user has a chance to navigate to the correct directory
                if (!_OpenedBefore)
                {
                    // Only set until the first OK; after that InitialDirectory is left unset.
                    SaveFileDialog1.InitialDirectory = PathName;
                }

                // Show save file dialog box
                DialogResult dialogResult = SaveFileDialog1.ShowDialog();

                // Process save file dialog box results 
                if (dialogResult == DialogResult.OK)
                {
                    _OpenedBefore = true;        // Mark it
                    result = SaveFileDialog1.FileName;
                    PathName = Path.GetDirectoryName(result);
                    FileName = Path.GetFileName(result);
                }
                return result;
            }
            catch (System.Exception e)
            {
                GetSavePathErr = e.Message;
                return string.Empty;
            }
            finally
            {
                SaveFileDialog1?.Dispose();
            }
        }
    }
}
