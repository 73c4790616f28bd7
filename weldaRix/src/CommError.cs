namespace weldaRix
{
    /// <summary>
    /// This static class defines the communication errors
    /// </summary>
    static public class CommError
    {
        /// <summary>
        /// Zero matches the CallDetails default, so a new call reads as error-free until a code is
        /// assigned.
        /// </summary>
        public const int NO_ERROR = 0;                          // No error 
        /// <summary>
        /// Set when the device gives no reply within the allowed period.
        /// </summary>
        public const int RECEIVE_TIMEOUT = 100;                 // Device did not respond in the specified period
    }
}
