/*
 * Treats the RadioButtons directly inside a GroupBox as one choice whose value is each button's
 * TabIndex; reading returns the checked button's index, setting checks the matching one, clearing
 * unchecks all.
 */
using System.Windows.Forms;

namespace MultiScanView
{
    public static class TempBind
    {
        public static void ClearRadioGroup(GroupBox grpBox)
        {
            foreach (Control con in grpBox.Controls)
            {
                if (con is RadioButton)
                {
                    RadioButton rb = (RadioButton)con;
                    if (rb.Checked) { rb.Checked = false;}
                }
            }
        }
        public static byte GetRadioGroup(GroupBox grpBox)
        {
            foreach (Control con in grpBox.Controls)
            {
                if (con is RadioButton)
                {
                    RadioButton rb = (RadioButton)con;
                    // The first checked button found wins, and TabIndex above 255 wraps when cast.
                    if (rb.Checked) return (byte)rb.TabIndex;
                }
            }
            // Nothing checked also gives 0, same as a checked button with TabIndex 0.
            return 0;
        }
        public static void SetRadioGroup(GroupBox grpBox, byte bytValue)
        {
            foreach (Control con in grpBox.Controls)
            {
                if (con is RadioButton)
                {
                    RadioButton rb = (RadioButton)con;
                    // If no TabIndex matches, every button ends unchecked.
                    rb.Checked = (rb.TabIndex == bytValue);
                }
            }
        }
    }
}
