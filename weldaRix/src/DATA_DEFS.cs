namespace weldaRix
{
    /// <summary>
    /// This class contains static definitions that define the data structures
    /// </summary>
    static public class DATA_DEFS
    {
        //------------------------------------------------------------------------------
        // Constant definitions
        //------------------------------------------------------------------------------
        public const byte MSG_HEADER = 4;                       // constant overhead on the packet that is wrapped around the actual message
        /// <summary>
        /// Counts the SOH, SD1, SD2 and EOT bytes wrapped around the message. A message of n bytes
        /// travels as n + 5 bytes, so 40 bytes of text become 45.
        /// </summary>
        public const byte MSG_PACKAGING = 5;                    // Packaging       = SOH/SD1/SD2/[message]/EOT
        /// <summary>
        /// Upper bound on text length, in characters.
        /// </summary>
        public const byte MAX_TEXT_LIMIT = 40;                  // Max length of text
    }
}
