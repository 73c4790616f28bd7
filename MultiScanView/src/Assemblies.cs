/*
 * Collects the name, version and culture of each assembly referenced by this program's own
 * assembly, sorts the lines, puts a heading first and shows them in a modal dialog. The list is a
 * static field kept between calls, so DisplayList clears it before refilling.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace MultiScanView
{
    public static class Assemblies
    {
        public static void DisplayList()
        {
            lstAssemb.Clear();

            Assembly myAssembly = typeof(Assemblies).Assembly;

            foreach (AssemblyName an in myAssembly.GetReferencedAssemblies())
            {
                AddLine("Name={0}, Version={1}, Culture={2}", an.Name, an.Version, an.CultureInfo.Name);
            }

            // Sorting runs before the heading is inserted, so the heading always stays at index 0.
            lstAssemb.Sort();
            lstAssemb.Insert(0, "Referenced assemblies:");
            using (frmAssemblies frmAssemb = new frmAssemblies(lstAssemb))
            {
                frmAssemb.ShowDialog();
            }
        }

        private static void AddLine(string format, params object[] param)
        {
            lstAssemb.Add(string.Format(format, param));
        }

        private static StringBuilder sbList = new StringBuilder();
        private static List<string> lstAssemb = new List<string>();
    }
}
