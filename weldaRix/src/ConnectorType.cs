namespace weldaRix
{
    public enum ConnectorType
    {
        /// <summary>
        /// First member, so it is the default value (0) of any uninitialised ConnectorType field.
        /// </summary>
        NotSet,                                             // Initialisation = nothing happening
        Serial,                                             // A hardware serial port
        Ethernet,                                           // An ethernet connection
        USB,                                                // A USB port
        /// <summary>
        /// A demo unit, treated as its own connection kind.
        /// </summary>
        Demo                                                // A demo unit
    }
}
