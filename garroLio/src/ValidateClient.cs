using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace garroLio
{
    /// <summary>
    /// Reads the licence file (a Details, as XML) and checks it on construction. Each failed
    /// check is logged in ErrorCodes; the licence is valid only when none failed.
    /// </summary>
    public class ValidateClient
    {
        private const string DateFormat = "MM/dd/yyyy";
        private string _LicencePath;
        private string _RegistryPath;
        private string _Suite;
        private bool _Loaded;
        private bool _KeyRequested;
        private UserDetails _SelectedUser = new UserDetails();
        private TestDates Dates;
        private static readonly object ValidateLock = new object();

        /// <summary>
        /// An empty licenseFolder means the common application data folder under "Fabrikam
        /// Devices". registryPath is the key under HKEY_CURRENT_USER\Software that holds the
        /// registration date. products is the list a frmProdChange offers; ProdChange indexes it.
        /// </summary>
        public ValidateClient(string licenseName, string licenseFolder, string registryPath, string suite, string[] products)
        {
            if (licenseFolder.Length == 0)
            {
                licenseFolder = Path.Combine(LicenceDirect.SpecialFolder(), "Fabrikam Devices");
            }
            _LicencePath = Path.Combine(licenseFolder, licenseName);
            _RegistryPath = @"Software\" + registryPath;
            _Suite = suite;
            ProdChange = -1;
            // ErrorCodes is shared: one validation at a time
            lock (ValidateLock)
            {
                Validate();
            }
        }

        public bool LicenseValid { get; private set; }
        public bool EvalSet { get; private set; }
        public bool ProductRegistered { get; private set; }
        public string WarningMessage { get; private set; }
        public string ErrorMessage { get; private set; }
        public Details License { get; private set; }

        public string ProductName { get; set; }
        public string UpgradeName { get; set; }
        public int UpgradeNumber { get; set; }
        public bool UpgradeRequested { get; set; }
        public int ProdChange { get; set; }

        /// <summary>
        /// A zero privilege user until a password matches.
        /// </summary>
        public UserDetails SelectedUser
        {
            get { return _SelectedUser; }
            set { _SelectedUser = value ?? new UserDetails(); }
        }

        /// <summary>
        /// A registration request was made. Kept in the registry between runs.
        /// </summary>
        public bool KeyRequested
        {
            get { return _KeyRequested; }
            set
            {
                _KeyRequested = value;
                try
                {
                    using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(_RegistryPath))
                    {
                        rk.SetValue("KeyRequested", value ? 1 : 0);
                    }
                }
                catch (Exception)
                {
                    // Not kept; asked again on the next run
                }
            }
        }

        internal string Suite
        {
            get { return _Suite; }
        }

        private void Validate()
        {
            ErrorCodes.ClearErrorHistory();
            ErrorCodes.ClearTable();
            Dates = new TestDates();
            Dates.dtTestSystemDate = DateTime.Today;
            License = LoadLicence();
            Key key = License.ProductDetails;
            EvalSet = key.MAC == "EVALUATEPROD";
            ProductRegistered = _Loaded && !EvalSet;
            Dates.FullyLicenced = ProductRegistered;
            if (_Loaded)
            {
                if (!EvalSet)
                {
                    string id = MachineId();
                    if (id.Length == 0)
                    {
                        Fail(ErrorCodes.BAD_MACHINE_ID, "Machine ID", id);
                    }
                    else if (!string.Equals(key.MAC, id, StringComparison.OrdinalIgnoreCase))
                    {
                        Fail(ErrorCodes.INCORRECT_PC, "MAC", key.MAC);
                    }
                }
                if (key.Suite != _Suite)
                {
                    Fail(ErrorCodes.INCORRECT_SUITE, "Suite", key.Suite);
                }
            }
            CheckRegistry();
            int daysLeft = CheckDates(key);

            LicenseValid = ErrorCodes.ErrCode() == 0;
            ErrorMessage = ErrorCodes.ErrorReport();
            WarningMessage = string.Empty;
            if (LicenseValid)
            {
                // Kept so a clock set back before this day is seen on the next run
                key.DateLastUsedString = Dates.dtTestSystemDate.ToString(DateFormat, CultureInfo.InvariantCulture);
                key.DaysLeft = daysLeft;
                SaveLicence();
                if (EvalSet || daysLeft <= 30)
                {
                    WarningMessage = Language.Translate("Days left") + ": " + daysLeft;
                }
            }
        }

        private Details LoadLicence()
        {
            _Loaded = false;
            if (!File.Exists(_LicencePath))
            {
                Fail(ErrorCodes.LICENSE_FILE_NOT_FOUND, "License file", _LicencePath);
                return new Details();
            }
            try
            {
                using (FileStream fs = File.OpenRead(_LicencePath))
                {
                    Details result = (Details)new XmlSerializer(typeof(Details)).Deserialize(fs);
                    _Loaded = result.ProductDetails != null && result.Users != null;
                    if (_Loaded)
                    {
                        return result;
                    }
                }
            }
            catch (Exception)
            {
                // Not a Details
            }
            Fail(ErrorCodes.CORRUPT_LICENSE_FILE, "License file", _LicencePath);
            return new Details();
        }

        /// <summary>
        /// Writes the licence details back to the file it was read from. Only a licence that was
        /// read is written, so no licence file is made here.
        /// </summary>
        private bool SaveLicence()
        {
            if (!_Loaded)
            {
                return false;
            }
            try
            {
                using (FileStream fs = File.Create(_LicencePath))
                {
                    new XmlSerializer(typeof(Details)).Serialize(fs, License);
                }
                return true;
            }
            catch (Exception e)
            {
                ErrorCodes.ReportAdd("Save license", e.Message);
                return false;
            }
        }

        /// <summary>
        /// The first run records its date. A date later than today means the clock was set back;
        /// a licence file with no recorded date was not made on this account.
        /// </summary>
        private void CheckRegistry()
        {
            try
            {
                using (RegistryKey rk = Registry.CurrentUser.CreateSubKey(_RegistryPath))
                {
                    _KeyRequested = Convert.ToInt32(rk.GetValue("KeyRequested", 0)) == 1;
                    object value = rk.GetValue("RegDate");
                    DateTime regDate;
                    if (value == null)
                    {
                        if (_Loaded)
                        {
                            Fail(ErrorCodes.NO_REG_DATE, "Registry", _RegistryPath);
                        }
                        else
                        {
                            rk.SetValue("RegDate", Dates.dtTestSystemDate.ToString(DateFormat, CultureInfo.InvariantCulture));
                        }
                    }
                    else if (!DateTime.TryParseExact(value.ToString(), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out regDate))
                    {
                        Fail(ErrorCodes.CORRUPT_REG_DATE, "Registry date", value.ToString());
                    }
                    else if (regDate > Dates.dtTestSystemDate)
                    {
                        Fail(ErrorCodes.REG_DATE_TAMPER, "Registry date", value.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                Fail(ErrorCodes.CORRUPT_REG, "Registry", e.Message);
            }
        }

        /// <summary>
        /// Returns the days left to the expiry date.
        /// </summary>
        private int CheckDates(Key key)
        {
            DateTime expiry, lastUsed;
            if (!DateTime.TryParseExact(key.ExpiryDateString, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out expiry) ||
                !DateTime.TryParseExact(key.DateLastUsedString, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out lastUsed))
            {
                Fail(ErrorCodes.CORRUPT_LICENSE_FILE, "Dates", key.ExpiryDateString + " " + key.DateLastUsedString);
                return 0;
            }
            if (EvalSet)
            {
                Dates.dtTestEvalExpireDate = expiry;
            }
            else
            {
                Dates.dtTestLicenceExpireDate = expiry;
            }
            if (lastUsed > Dates.dtTestSystemDate)
            {
                Fail(ErrorCodes.TAMPER_SYSTEM_DATE, "Date last used", key.DateLastUsedString);
            }
            int daysLeft = (expiry - Dates.dtTestSystemDate).Days;
            // The days left only ever count down
            if (daysLeft > key.DaysLeft)
            {
                Fail(ErrorCodes.DAYS_LEFT_DISCREPENCY, "Days left", key.DaysLeft.ToString());
            }
            if (daysLeft <= 0)
            {
                Fail(ErrorCodes.DAYS_LEFT_EXPIRED, "Expiry date", key.ExpiryDateString);
            }
            return daysLeft;
        }

        private static void Fail(KeyValuePair<int, string> code, string field, string value)
        {
            ErrorCodes.AddErrorHistory(code);
            ErrorCodes.ReportAdd(field, value);
        }

        /// <summary>
        /// The user whose password this is, or null. An empty password matches none.
        /// </summary>
        internal UserDetails FindUser(string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                return null;
            }
            foreach (UserDetails user in License.Users)
            {
                if (user != null && user.Password == password)
                {
                    return user;
                }
            }
            return null;
        }

        /// <summary>
        /// Gives the user whose password is oldPassword the newPassword, or with resetUser the
        /// User slot, and writes the licence file. False when no user matches, the new password
        /// is empty or there is no licence file.
        /// </summary>
        public bool SavePasswords(string oldPassword, string newPassword, bool resetUser)
        {
            UserDetails user = resetUser ? License.Users[LicenseDefs.INDEX_USER] : FindUser(oldPassword);
            if (user == null || string.IsNullOrEmpty(newPassword) || !_Loaded)
            {
                return false;
            }
            user.Password = newPassword;
            return SaveLicence();
        }

        /// <summary>
        /// The physical address of the first working network adapter, or empty.
        /// </summary>
        internal static string MachineId()
        {
            try
            {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    string mac = ni.GetPhysicalAddress().ToString();
                    if (ni.NetworkInterfaceType != NetworkInterfaceType.Loopback && ni.OperationalStatus == OperationalStatus.Up &&
                        mac.Length > 0 && mac.Trim('0').Length > 0)
                    {
                        return mac;
                    }
                }
            }
            catch (Exception)
            {
                // No adapters to read
            }
            return string.Empty;
        }
    }
}
