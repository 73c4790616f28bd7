using System;
using weldaRix;

namespace weldaRix
{
    /// <summary>
    /// Class that is included with the events. This will enable generic processing functions to communicate only on the basis of the id's list that is passed on with the event
    /// </summary>
    public class CallDetails
    {
        /// <summary>
        /// Method that is to be called BEFORE a reply is received to populate the response messages
        /// </summary>
        public CommsAsyncClass.RecProcess delMethod;
        /// <summary>
        /// Idexing value. Default is -1 = no command sent. Otherwise starts in the range of 0..
        /// </summary>
        public int delCounter;
        /// <summary>
        /// Does this message include an error code?
        /// </summary>
        public int ErrorCode;
        /// <summary>
        /// The name of the form that initiated the transmission
        /// </summary>
        public object frmSender;
        /// <summary>
        /// Does the user need to confirm (All response may not need that) response ?
        /// </summary>
        public bool DisplayConfirm;
        /// <summary>
        /// The error response string.
        /// </summary>
        public string ErrorResponse;
        /// <summary>
        /// The transmission response if OK
        /// </summary>
        public Object Response;
        /// <summary>
        /// The data structure to send
        /// </summary>
        public Object DataStructure;
        /// <summary>
        /// Method used to report status as reported by the NAV in a packet
        /// </summary>
        public CommsAsyncClass.RecProcess StatusUpdate; 

        /// <summary>
        /// Defaults mean nothing has been sent yet: delCounter is -1, ErrorCode is NO_ERROR and
        /// both delegates are null. Callers must null-check delMethod and StatusUpdate before
        /// invoking them.
        /// </summary>
        public CallDetails()
        {
            delMethod = null;
            // -1 marks no command sent. Any sent command uses an index of 0 or more.
            delCounter = -1;
            ErrorCode = CommError.NO_ERROR;
            // Placeholder objects rather than null, so frmSender, DataStructure and Response are
            // never null on a freshly built instance.
            frmSender = new Object();
            DisplayConfirm = false;
            ErrorResponse = string.Empty;
            DataStructure = new Object();
            Response = new Object();
            StatusUpdate = null;
        }

        /// <summary>
        /// Copies every field from cd except DataStructure, which becomes ds. Reference fields are
        /// shared, not cloned, so the copy and cd point at the same sender, Response object and
        /// delegates.
        /// </summary>
        public CallDetails(CallDetails cd, Object ds)
        {
            delMethod = cd.delMethod;
            delCounter = cd.delCounter;
            ErrorCode = cd.ErrorCode;
            frmSender = cd.frmSender;
            DisplayConfirm = cd.DisplayConfirm;
            ErrorResponse = cd.ErrorResponse;
            DataStructure = ds;
            Response = cd.Response;
            StatusUpdate = cd.StatusUpdate;
        }
    }
}
