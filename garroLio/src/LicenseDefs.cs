/*
 * Privilege levels, and matching Users slot positions, for the four accounts the Details
 * constructor creates.
 */
namespace garroLio
{
    public static class LicenseDefs
    {
        public const byte PERM_COMMIS = 5;
        public const byte PERM_ENG = 4;
        public const byte PERM_DIAG = 3;
        public const byte PERM_USER = 1;

        public const byte INDEX_ENG = 0;
        public const byte INDEX_USER = 1;
        public const byte INDEX_DIAG = 2;
        public const byte INDEX_COMMIS = 3;


    }
}
