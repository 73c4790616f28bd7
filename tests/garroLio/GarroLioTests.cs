/*
 * Exercises the garroLio licence client and its forms against files in a temp folder and a
 * registry key named per instance. Client writes a serialised Details licence, changed by an
 * optional edit, and Open builds a ValidateClient over that folder and key. Forms are shown and
 * their buttons clicked so the handlers run as they would for a user. One test serves licence
 * requests on a loopback port and points the client's settings at it. Dispose deletes the folder
 * and the registry subtree.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using garroLio;
using Microsoft.Win32;
using Xunit;

namespace MultiScanView.Tests
{
    // ErrorCodes and the licence checks keep static state: run apart from the other classes
    [CollectionDefinition("garroLio", DisableParallelization = true)]
    public class GarroLioCollection { }

    [Collection("garroLio")]
    public class GarroLioTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "garroLio" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A separate HKCU subkey per instance keeps registry values from one test out of the next.
        /// </summary>
        private readonly string reg = "garroLioTests" + Guid.NewGuid().ToString("N");

        public GarroLioTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
            // The false argument lets the delete pass quietly when no key was made.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + reg, false);
        }

        private static string Day(int days)
        {
            // Licence dates are MM/dd/yyyy in the invariant culture, whatever the machine's
            // culture.
            return DateTime.Today.AddDays(days).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        }

        // Writes a full licence for another PC (so none of these files passes), changed by edit
        private ValidateClient Client(Action<Key> edit = null)
        {
            Details d = new Details();
            Key k = d.ProductDetails;
            k.MAC = "0000000000A1"; k.Suite = "Suite"; k.ProductNo = 2; k.KeyCode = "K";
            // Expiry and DaysLeft are 100 days ahead, and last use is today.
            k.ExpiryDateString = Day(100); k.DateLastUsedString = Day(0); k.DaysLeft = 100;
            // The edit runs before serialising, so the file holds the changed key.
            edit?.Invoke(k);
            using (FileStream fs = File.Create(Path.Combine(dir, "test.lic")))
            {
                new XmlSerializer(typeof(Details)).Serialize(fs, d);
            }
            return Open();
        }

        private ValidateClient Open()
        {
            return new ValidateClient("test.lic", dir, reg, "Suite", null);
        }

        private static T Show<T>(T f) where T : Form
        {
            // PerformClick raises Click only on a button that can be selected, which needs the
            // form shown.
            f.Show();
            return f;
        }

        private static void Press(Form f, string button)
        {
            ((Button)f.Controls[button]).PerformClick();
        }

        [Fact]
        public void NoLicenceFileIsAnExpiredEvaluation()
        {
            // With no licence file, the client falls back to an evaluation dated 01/01/2000,
            // already expired and unregistered, and its user has privilege 0.
            ValidateClient vc = Open();
            Assert.False(vc.LicenseValid);
            Assert.True(vc.EvalSet);
            Assert.False(vc.ProductRegistered);
            Assert.Contains(ErrorCodes.LICENSE_FILE_NOT_FOUND.Value, vc.ErrorMessage);
            Assert.Equal("01/01/2000", vc.License.ProductDetails.ExpiryDateString);
            Assert.Equal("", vc.WarningMessage);
            Assert.Equal(0, vc.SelectedUser.PasswordPriv);
            // Setting SelectedUser to null still gives back a user object.
            vc.SelectedUser = null;
            Assert.NotNull(vc.SelectedUser);
        }

        /// <summary>
        /// pc needs no edit because Client already writes another machine's MAC. A last use dated
        /// tomorrow reads as tampering. The corrupt case overwrites the file with unclosed XML and
        /// reopens it.
        /// </summary>
        [Theory]
        [InlineData("pc", "Incorrect PC")]
        [InlineData("suite", "Incorrect suite")]
        [InlineData("expired", "Days left expired")]
        [InlineData("tampered", "Tamper Reg")]
        [InlineData("corrupt", "Corrupt license file")]
        public void RefusesLicence(string fault, string message)
        {
            ValidateClient vc = Client(k =>
            {
                if (fault == "suite") k.Suite = "Other";
                if (fault == "expired") k.ExpiryDateString = Day(-1);
                if (fault == "tampered") k.DateLastUsedString = Day(1);
            });
            if (fault == "corrupt")
            {
                File.WriteAllText(Path.Combine(dir, "test.lic"), "<Details><Users>");
                vc = Open();
            }
            Assert.False(vc.LicenseValid);
            Assert.Contains(message, vc.ErrorMessage);
            // Every case but the corrupt file still reads as a registered product.
            Assert.Equal(fault != "corrupt", vc.ProductRegistered);
        }

        [Fact]
        public void PasswordMatchesAUserOrRefuses()
        {
            ValidateClient vc = Open();
            using (frmPassword f = Show(new frmPassword(vc)))
            {
                // Both a wrong code and an empty one leave Match false and the user at privilege
                // 0.
                foreach (string wrong in new[] { "9999", "" })
                {
                    f.Controls["txtPassword"].Text = wrong;
                    Press(f, "btnOK");
                    Assert.False(f.Match);
                    Assert.Equal(0, vc.SelectedUser.PasswordPriv);
                }
                Assert.Equal("Incorrect password", f.Controls["labMessage"].Text);
                f.Controls["txtPassword"].Text = "0000";
                Press(f, "btnOK");
                Assert.True(f.Match);
                // 0000 matches the User entry at PERM_USER.
                Assert.Equal("User", vc.SelectedUser.Username);
                Assert.Equal(LicenseDefs.PERM_USER, vc.SelectedUser.PasswordPriv);
            }
        }

        [Fact]
        public void EditPasswordSavesWithTheLicence()
        {
            ValidateClient vc = Client();
            using (frmEditPassword f = Show(new frmEditPassword(vc)))
            {
                f.Controls["txtOld"].Text = "0000";
                f.Controls["txtNew"].Text = "1234";
                f.Controls["txtConfirm"].Text = "4321";
                Press(f, "btnOK");
                // A confirmation that differs is refused on the form.
                Assert.Equal("New passwords do not match", f.Controls["labMessage"].Text);
                f.Controls["txtConfirm"].Text = "1234";
                Press(f, "btnOK");
                // Success hides the form.
                Assert.False(f.Visible);
            }
            // A fresh client reads the licence file again, so the new password was saved with it
            // and the old one no longer matches.
            vc = Open();
            Assert.Equal("User", vc.FindUser("1234").Username);
            Assert.Null(vc.FindUser("0000"));
            // frmSensorSettings' reset of the User password
            Assert.True(vc.SavePasswords("0000", "0000", true));
            Assert.Equal("User", Open().FindUser("0000").Username);
            // With no licence file to save into, SavePasswords returns false.
            Assert.False(new ValidateClient("none.lic", dir, reg, "Suite", null).SavePasswords("0000", "0000", true));
        }

        [Fact]
        public void RegisterWritesTheRequestAndKeepsKeyRequested()
        {
            ValidateClient vc = Open();
            vc.ProductName = "MultiScanView";
            vc.UpgradeName = "None";
            using (frmRegister f = new frmRegister(vc))
            {
                f.Controls["txtCompany"].Text = "Acme";
                // A folder that does not exist fails the save, and a fresh client still shows no
                // key requested.
                Assert.False(f.SaveRequest(Path.Combine(dir, "no", "req.txt")));
                Assert.False(Open().KeyRequested);
                Assert.True(f.SaveRequest(Path.Combine(dir, "req.txt")));
            }
            string request = File.ReadAllText(Path.Combine(dir, "req.txt"));
            Assert.Contains("Product: MultiScanView", request);
            Assert.Contains("Company: Acme", request);
            // The request carries the product name, the company and the id from MachineId.
            Assert.Contains("Machine ID: " + ValidateClient.MachineId(), request);
            // A fresh client sees KeyRequested after the request was saved.
            Assert.True(Open().KeyRequested);
        }

        [Fact]
        public void EnterCodeIsRefusedByTheLicenceServer()
        {
            // Port 0 lets the system pick a free loopback port, read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // A background thread, so the server loop cannot keep the test process alive.
            new Thread(() => LicenceServer.Program.Serve(listener)) { IsBackground = true }.Start();
            LicenseSecurity.Properties.Settings.Default.LicenceServerPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            ValidateClient vc = Client();
            try
            {
                using (frmEnterCode f = Show(new frmEnterCode(vc)))
                {
                    f.Controls["txtKey"].Text = "ABCD-1234";
                    Press(f, "btnOK");
                    // The refused key leaves no upgrade requested and the product number at 2.
                    Assert.StartsWith("Product key refused: product key ABCD-1234", f.Controls["labMessage"].Text);
                    Assert.False(vc.UpgradeRequested);
                    Assert.Equal(2, vc.License.ProductDetails.ProductNo);
                    // With the listener stopped, the second press cannot connect.
                    listener.Stop();
                    Press(f, "btnOK");
                    Assert.StartsWith("Licence server not reachable", f.Controls["labMessage"].Text);
                }
            }
            finally
            {
                listener.Stop();
                // Reload puts the settings' server port back to its stored value.
                LicenseSecurity.Properties.Settings.Default.Reload();
            }
        }

        [Fact]
        public void ErrorCodesSumOnceAndReport()
        {
            // Cleared first so errors recorded by earlier tests do not add to the sum.
            ErrorCodes.ClearErrorHistory();
            ErrorCodes.AddErrorHistory(ErrorCodes.CORRUPT_REG);
            ErrorCodes.AddErrorHistory(ErrorCodes.LICENSE_FILE_NOT_FOUND);
            ErrorCodes.AddErrorHistory(ErrorCodes.INCORRECT_PC);
            ErrorCodes.AddErrorHistory(ErrorCodes.INCORRECT_PC);
            // INCORRECT_PC, added twice, counts once both in the summed code and in the three-line
            // report.
            Assert.Equal(0x109, ErrorCodes.ErrCode());
            Assert.Equal(3, ErrorCodes.ErrorReport().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Length);
            // ClearTable empties the report table before the single Suite row is added.
            ErrorCodes.ClearTable();
            ErrorCodes.ReportAdd("Suite", "Other");
            Assert.Equal("Other", ErrorCodes.Report().Rows[0]["Value"]);
        }

        [Fact]
        public void BrowserAndLicenceDirectErrorPaths()
        {
            string path = "", file = "x.xml";
            // An empty path makes GetSavePath return empty and set GetSavePathErr.
            Assert.Equal("", Browser.GetSavePath(ref path, ref file, "XML Files | *.xml"));
            Assert.NotEmpty(Browser.GetSavePathErr);
            // A missing licence file gives false; an existing one is deleted and gives true.
            Assert.False(LicenceDirect.RemoveOldLicenceFile("none.lic", dir));
            File.WriteAllText(Path.Combine(dir, "old.lic"), "");
            Assert.True(LicenceDirect.RemoveOldLicenceFile("old.lic", dir));
            Assert.False(File.Exists(Path.Combine(dir, "old.lic")));
        }
    }
}
