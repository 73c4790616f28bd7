// Helpers for the tests that drive the program's forms. Pump(condition, ms) runs the message loop
// until the condition holds (replies reach the screen through it); Get<T>/Call read a form's field
// or call its method by name, private ones too.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SettingsHandler;
using weldaRix;

namespace MultiScanView.Tests
{
    public static class FormTestHelpers
    {
        public static bool Pump(Func<bool> condition, int intTimeout = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(intTimeout);
            while (!condition())
            {
                if (DateTime.Now > end) { return false; }
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static T Get<T>(object target, string strName) =>
            (T)target.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);

        public static void Call(object target, string strName, params object[] args) =>
            target.GetType().GetMethod(strName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);

        /// <summary>
        /// Shows the form on the named tab of its tabControl1 (null: the tab it opens on).
        /// </summary>
        public static void ShowOnTab(Form form, string strTab)
        {
            form.Show();
            if (strTab != null)
            {
                TabControl tabs = Get<TabControl>(form, "tabControl1");
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Name == strTab);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Points GeneralSettings at a new store in strDir and makes a container whose manager's
        /// credentials were checked, with frame as its one unit, the active one.
        /// </summary>
        public static frmContainer ContainerBehindCredentials(string strDir, CommsInterface frame)
        {
            Directory.CreateDirectory(strDir);
            GeneralSettings.Store = new SettingsXML("GeneralSettings", "Test") { FileName = Path.Combine(strDir, "GeneralSettings.xml") };
            frmContainer container = new frmContainer();
            container.vClient = new garroLio.ValidateClient("none.lic", strDir, "Test", "Test", null);
            container.vClient.SelectedUser = new garroLio.UserDetails { PasswordPriv = (int)UserLevels.PL_Manager, Username = "Engineering" };
            container.PassWordMatch = true;
            container.CheckCredentials();
            container.Privilege = container.vClient.SelectedUser.PasswordPriv;
            container.ScanFrames.Add(frame);
            CommsCommonSettings.ActiveIndex = 0;
            return container;
        }

        /// <summary>
        /// Closes what ContainerBehindCredentials set up (and the form, if one was opened) and puts
        /// GeneralSettings back on savedStore.
        /// </summary>
        public static void CloseContainer(Form form, frmContainer container, ScanFrameFixture fixture, SettingsXML savedStore, string strDir)
        {
            if (form != null) { form.Close(); form.Dispose(); }
            container.Dispose();
            fixture.Dispose();
            GeneralSettings.Store = savedStore;
            GeneralSettings.Load();
            Directory.Delete(strDir, true);
        }
    }
}
