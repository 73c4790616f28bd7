namespace MultiScanView
{
    /// <summary>
    /// Status bar box of a message passed to frmContainer.UpdateStatusMsg. Error is 1, the id the
    /// comms library sends for its errors.
    /// </summary>
    public enum StatLabs : byte { Info = 0, Error = 1, Status = 2, Mode = 3, ScanResult = 4 }

    /// <summary>
    /// Privilege levels, the PasswordPriv values of the licence users.
    /// </summary>
    public enum UserLevels { PL_None = 0, PL_ViewOnly = 1, PL_User = 2, PL_Supervisor = 3, PL_Manager = 4, PL_Factory = 5 }

    /// <summary>
    /// Image set of the global start/stop button; any value other than Black_White swaps the
    /// start and stop images.
    /// </summary>
    public enum ButtonColoration { Black_White = 0, Reversed = 1 }
}
