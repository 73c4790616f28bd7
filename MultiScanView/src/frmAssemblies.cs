using System.Collections.Generic;
using System.Windows.Forms;

namespace MultiScanView
{
    /// <summary>
    /// Shows the list of referenced assemblies, one a line.
    /// </summary>
    public partial class frmAssemblies : Form
    {
        public frmAssemblies(List<string> lstLines)
        {
            InitializeComponent();
            lstAssemblies.Items.AddRange(lstLines.ToArray());
        }
    }
}
