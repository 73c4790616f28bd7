/*
 * Sets any control property by name from any thread, sending the call to the control's UI thread
 * with Invoke when needed.
 */
using System.Windows.Forms;
using System.Reflection;

namespace MultiScanView
{
    public static class UIupdate
    {
        private delegate void SetControlPropertyThreadSafeDelegate(Control control, string propertyName, object propertyValue);
        public static void SetControlPropertyThreadSafe(Control control, string propertyName, object propertyValue)
        {
            if (control.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run this same method again, and there
                // InvokeRequired is false.
                control.Invoke(new SetControlPropertyThreadSafeDelegate(SetControlPropertyThreadSafe), new object[] { control, propertyName, propertyValue });
            }
            else
            {
                // The property is found and set by reflection, so a wrong name or value type only
                // fails at run time.
                control.GetType().InvokeMember(propertyName, BindingFlags.SetProperty, null, control, new object[] { propertyValue });
            }
        }
    }
}
