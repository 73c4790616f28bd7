/*
 * Holds customer address fields, a fixed ten-slot table of user accounts (name, password,
 * privilege level) and a Key of product licence details. The constructor fills only slots 0 to 3,
 * so slots 4 to 9 stay null. Slot positions and privilege numbers agree with LicenseDefs: slot 0
 * gets 4, slot 1 gets 1, slot 2 gets 3 and slot 3 gets 5.
 */
using System;
namespace garroLio
{
    public class UserDetails
    {
        /// <summary>
        /// Starts with privilege 0 and empty strings, so a new entry never holds null text.
        /// </summary>
        public UserDetails()
        {
            PasswordPriv = 0;
            Username = string.Empty;
            Password = string.Empty;
        }
        public Int32 PasswordPriv;
        public String Username;
        public String Password;
    }

    public class Details
    {
        private const String _DefaultUser = "0000";
        /*============================================================================
        *FUNCTION        :Details
        *DESCRIPTION     :constructor.
        *=============================================================================*/
        public Details()
        {
            // Initial values for structure elements 
            Company = string.Empty;
            Country = string.Empty;
            ZipCode = string.Empty;

            // Init user details
            Users = new UserDetails[MaxUsers];
            // Set to 4 to match the four entries filled below, not to MaxUsers.
            NoOfPasswords = 4;
            Users[0] = new UserDetails();
            Users[0].Password = "<ENGINEERING_PASSWORD>";
            Users[0].Username = "Engineering";
            Users[0].PasswordPriv = 4;
            Users[1] = new UserDetails();
            // The plain user's password comes from the DefaultUser constant rather than a literal.
            Users[1].Password = DefaultUser;
            Users[1].Username = "User";
            Users[1].PasswordPriv = 1;
            Users[2] = new UserDetails();
            Users[2].Password = "<DIAGNOSTIC_PASSWORD>";
            Users[2].Username = "Diagnostic";
            Users[2].PasswordPriv = 3;
            Users[3] = new UserDetails();
            Users[3].Password = "<FACTORY_PASSWORD>";
            Users[3].Username = "Factory";
            Users[3].PasswordPriv = 5;
        }

        public UserDetails[] Users;
        public String Company { get; set; }
        public String Country { get; set; }
        public String ZipCode { get; set; }
        /// <summary>
        /// Fixed at 10; the constructor uses it to size Users.
        /// </summary>
        public int MaxUsers
        {
            get { return 10; }
        }

        public int Version { get; set; }
        public int NoOfPasswords { get; set; }
        public string DefaultUser
        {
            get { return _DefaultUser; }
        }
        /// <summary>
        /// Starts as a fresh Key carrying its evaluation defaults.
        /// </summary>
        public Key ProductDetails = new Key();
    }
}
