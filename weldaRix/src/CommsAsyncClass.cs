/*
 * Runs the request and reply link to one unit over TCP. Callers queue ASCII or binary commands
 * through the builders; SendNext writes one at a time and arms the one-shot DataReceivedTimer; a
 * background ReadLoop feeds incoming bytes to the in-flight request's ProcessAscii or
 * ProcessBinary. When the reply is complete or the timer fires, Complete decodes it with
 * DecodeReply, sets wrCompleted and calls the request's reply handler, which reads the result with
 * CollectData and reports with CallbackApp; only after that handler returns is the next request
 * sent. The request list, receive buffer and in-flight request are shared by caller, reader and
 * timer threads under lockComms. SD_Timer adds an SD poll when the link is idle, and GetUnitNames
 * finds units separately over UDP.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace weldaRix
{
    /// <summary>
    /// One queued request. wrProcessMethod assembles the reply from the received bytes and returns
    /// true once it is complete.
    /// </summary>
    public class WriteRequest
    {
        /// <summary>
        /// Gets each received chunk (bytBuffer from intOffset for intLength bytes); false keeps the
        /// request waiting, and DataReceived re-arms the timeout.
        /// </summary>
        public delegate bool ProcessMethod(byte[] bytBuffer, int intOffset, int intLength);
        public ProcessMethod wrProcessMethod;
        /// <summary>
        /// The reply handler that Complete calls with wrCounter, the error code and wrData. The
        /// caller's own callback travels in wrCallDetails and reaches the caller through
        /// CollectData and CallbackApp.
        /// </summary>
        public CommsAsyncClass.RecProcess wrReturnMethod;
        /// <summary>
        /// Handed only to the reply handler; the caller's count lives in the CallDetails.
        /// </summary>
        public int wrCounter;
        public CallDetails wrCallDetails;
        /// <summary>
        /// Poll for the SD requests from QueuePoll, Command for all others.
        /// </summary>
        public CommDEF.RequestType wrType;
        public byte[] wrMessage;

        /// <summary>
        /// The type DecodeReply converts the reply text to; a failed conversion gives PARSE_ERROR.
        /// </summary>
        internal Type wrDataType = typeof(string);
        /// <summary>
        /// Selects ProcessBinary and hex tracing; an ASCII line can still answer a binary request.
        /// </summary>
        internal bool wrBinary;
        /// <summary>
        /// The option byte from QueueAscii; a non-zero value lets DecodeReply turn an H-prefixed
        /// hex reply back into text while HexString is on.
        /// </summary>
        internal byte wrEncoding;
        /// <summary>
        /// Set once, under lockComms, by Complete, so a reply and a timeout cannot both finish the
        /// same request, and ReadRequest stops handing the request to incoming data.
        /// </summary>
        internal bool wrDone;
        /// <summary>
        /// A copy of the receive buffer taken when the request completes; after a timeout it holds
        /// whatever part arrived, undecoded.
        /// </summary>
        internal byte[] wrReply = new byte[0];
        internal int wrErrorCode;
        internal string wrErrorResponse = string.Empty;
        /// <summary>
        /// The decoded reply, or the reply text when decoding failed, or null after a timeout.
        /// </summary>
        internal object wrData;
    }

    /// <summary>
    /// Where the unit is connected: the IP address and TCP port given to Connect.
    /// </summary>
    public class ConnectionDetails
    {
        public string IP = string.Empty;
        public int Port;
    }

    /// <summary>
    /// One connection to a unit. Requests are queued and sent one at a time; the reply (or the
    /// receive timeout) completes the request in flight and runs its reply handler, which reads the
    /// result with CollectData and reports to the caller with CallbackApp.
    /// </summary>
    public class CommsAsyncClass
    {
        #region "delegates"
        /// <summary>
        /// Shared by reply handlers and caller callbacks, with defaults so either can be called
        /// with fewer arguments.
        /// </summary>
        public delegate void RecProcess(int intCount = -1, int ErrCode = 0, object Response = null);
        public delegate void DisconnectionEventHandler(int intIndex);
        /// <summary>
        /// Takes each outgoing message in place of the socket when ConnectionType is Demo.
        /// </summary>
        public delegate void DemoWriteHandler(byte[] bytMessage, int intOffset, int intLength);
        #endregion

        private const byte SOH = 0x01;
        private const byte CR = 0x0D;
        /// <summary>
        /// The longest wait for BeginConnect before the attempt is dropped and ConnectionTimeout is
        /// set.
        /// </summary>
        private const int CONNECT_TIMEOUT = 3000;           // ms
        /// <summary>
        /// Used for a bad checksum, a frame that is too short, and a reply that does not convert to
        /// the requested type.
        /// </summary>
        private const int PARSE_ERROR = 2;                  // reply received but not of the requested type

        /// <summary>
        /// Guards rxBuffer, wrCurrent, RequestList, dtLastActivity and the client and stream, which
        /// the caller, reader and timer threads all touch.
        /// </summary>
        private readonly object lockComms = new object();
        /// <summary>
        /// Keeps each write to the stream whole when several threads send.
        /// </summary>
        private readonly object lockSend = new object();
        /// <summary>
        /// The bytes of the reply to the request in flight; cleared when a request is sent and when
        /// it completes.
        /// </summary>
        private List<byte> rxBuffer = new List<byte>();
        private WriteRequest wrCurrent;                     // request in flight, until its handler returns
        private WriteRequest wrCompleted;                   // request whose handler is running (CollectData)
        /// <summary>
        /// The time of the last send or received chunk; Complete uses it to discard stale timeout
        /// ticks.
        /// </summary>
        private DateTime dtLastActivity = DateTime.UtcNow;
        private TcpClient tcpClient;
        private NetworkStream netStream;
        /// <summary>
        /// Switched by EnableSD and DisableSD; QueuePoll adds no poll while it is false.
        /// </summary>
        private bool blSDEnabled = true;
        /// <summary>
        /// Set by SetUnitPollType; until then QueuePoll adds no poll.
        /// </summary>
        private bool blPollSet;
        private byte bytPollObject;
        /// <summary>
        /// Holds trace lines while LogComms is on, until WriteDebugComms writes them; it is also
        /// the lock both use.
        /// </summary>
        private StringBuilder sbTrace = new StringBuilder();

        public CommsAsyncClass(ConnectorType conType)
        {
            ConnectionType = conType;
            // One-shot: each arming fires at most once, and Elapsed runs on a thread-pool thread.
            DataReceivedTimer.AutoReset = false;
            // Fetches the in-flight request when the timer fires; Complete ignores it if that
            // request has already finished or been replaced.
            DataReceivedTimer.Elapsed += (s, e) => Complete(ReadRequest(), true);
            // Every 500 ms QueuePoll may add an SD request; it adds none unless the poll is set up
            // and enabled and the link is idle.
            SD_Timer.Interval = 500;
            SD_Timer.Elapsed += (s, e) => QueuePoll();
        }

        #region "state"
        public ConnectorType ConnectionType { get; protected set; }
        public bool Connected { get; protected set; }
        /// <summary>
        /// Set only when the connect wait runs out and cleared at each attempt, so a refused
        /// connection leaves it false.
        /// </summary>
        public bool ConnectionTimeout { get; set; }
        public ProductInfo Connection { get; } = new ProductInfo();
        public ConnectionDetails ProductDetails { get; } = new ConnectionDetails();
        /// <summary>
        /// Passed to ConnectionStateChanged and written into each trace line.
        /// </summary>
        public int UnitKey { get; set; }
        /// <summary>
        /// Filled by GetUnitNames: the unit's address as key, and its reply text plus the address
        /// as value.
        /// </summary>
        public List<KeyValuePair<string, string>> UnitNames { get; } = new List<KeyValuePair<string, string>>();
        public event DisconnectionEventHandler ConnectionStateChanged;
        /// <summary>
        /// Raised on the thread that disconnects: the reader thread when the unit drops the link,
        /// or the sending thread when a write fails.
        /// </summary>
        protected void OnConnectionStateChanged() { ConnectionStateChanged?.Invoke(UnitKey); }
        /// <summary>
        /// Set by Disconnect and cleared by Connect; it makes Disconnect run once per connection
        /// and tells ReadLoop the close was local.
        /// </summary>
        protected bool blDisconnecting;
        /// <summary>
        /// Suppresses only the status-line message for a timeout; the trace line and the error code
        /// are still produced.
        /// </summary>
        public bool IngnoreTimeout { get; set; }
        public int UnitID { get; set; }
        public byte ID { get; set; }
        public string CommandID { get; set; }
        #endregion

        #region "connection"
        /// <summary>
        /// Opens the TCP connection to the unit. blPing starts the scan-data poll once
        /// SetUnitPollType has set it up; the 4th argument is not used.
        /// </summary>
        public bool Connect(int intPort, string strIP, bool blPing = true, bool blOption = false)
        {
            // An existing link is kept even if intPort or strIP differ.
            if (Connected)
                return true;
            ConnectionTimeout = false;
            // IPv4 only, so strIP must be an IPv4 address or a name that resolves to one.
            TcpClient client = new TcpClient(AddressFamily.InterNetwork);
            try
            {
                IAsyncResult ar = client.BeginConnect(strIP, intPort, null, null);
                // Waits up to CONNECT_TIMEOUT (3000 ms); closing the client abandons the pending
                // attempt.
                if (!ar.AsyncWaitHandle.WaitOne(CONNECT_TIMEOUT))
                {
                    client.Close();
                    ConnectionTimeout = true;
                    ReportError(CommFun.Translate("Ethernet Failed to connect server") + ": " + strIP);
                    return false;
                }
                // Throws when the connection was refused; the catch below reports it and returns
                // false without setting ConnectionTimeout.
                client.EndConnect(ar);
            }
            catch (Exception ex)
            {
                client.Close();
                ReportError(CommFun.Translate("Ethernet Failed to connect server") + ": " + strIP + " " + ex.Message);
                return false;
            }

            lock (lockComms)
            {
                tcpClient = client;
                netStream = client.GetStream();
                // Requests queued while there was no link are dropped here, together with any
                // request left in flight.
                RequestList.Clear();
                wrCurrent = null;
            }
            ProductDetails.IP = strIP;
            ProductDetails.Port = intPort;
            Connection.ID = strIP;
            // blPing only allows the poll; SetUnitPollType must still set it up.
            PollEnabled = blPing;
            Connected = true;
            blDisconnecting = false;
            ClearBuffers();
            // These counts are shared by all units; Disconnect lowers them only for a link that
            // was up.
            CommsCommonSettings.NoOfUnitsConnected++;
            CommsCommonSettings.AnyConnected = true;
            Thread reader = new Thread(ReadLoop);
            reader.IsBackground = true;
            // The reader gets this stream as its argument so that, after a reconnect, an old
            // reader can tell its stream has been replaced.
            reader.Start(netStream);
            SD_Timer.Start();
            Trace(CommFun.Translate("Ethernet Status Online") + ": " + strIP + ":" + intPort, 4);
            return true;
        }

        /// <summary>
        /// Closes the link, stops the poll and drops the queued requests. ConnectionStateChanged is
        /// raised with UnitKey unless blSilent is set (the callers passing true tidy up themselves).
        /// </summary>
        public void Disconnect(bool blSilent = false, string strCaller = "")
        {
            // blDisconnecting stays true until the next Connect, so repeated calls do nothing, and
            // so do the calls from ReadLoop and SendNext that follow a local close.
            if (blDisconnecting)
                return;
            blDisconnecting = true;
            // Read before clearing, so the counters, trace and event change only when a link was
            // actually up.
            bool blWasConnected = Connected;

            // Timers stop first so no poll or timeout starts work during teardown.
            SD_Timer.Stop();
            DataReceivedTimer.Stop();
            lock (lockComms)
            {
                // Queued requests and the one in flight are dropped without their handlers
                // running.
                RequestList.Clear();
                wrCurrent = null;
                // Closing the stream ends ReadLoop's Read; with blDisconnecting already set, the
                // reader does not disconnect again.
                if (netStream != null)
                    netStream.Close();
                if (tcpClient != null)
                    tcpClient.Close();
                netStream = null;
                tcpClient = null;
            }
            ClearBuffers();
            Connected = false;
            if (blWasConnected)
            {
                CommsCommonSettings.NoOfUnitsConnected--;
                CommsCommonSettings.AnyConnected = CommsCommonSettings.NoOfUnitsConnected > 0;
                Trace((ConnectionType == ConnectorType.Demo ? CommFun.Translate("Demo Status Offline") : CommFun.Translate("Offline")) + " " + strCaller, 4);
                if (!blSilent)
                    OnConnectionStateChanged();
            }
        }

        protected void DisconnectRequest(bool blNotify)
        {
            // blNotify is the inverse of blSilent; nothing happens when not connected.
            if (Connected)
                Disconnect(!blNotify, "DisconnectRequest");
        }

        protected void ClearBuffers()
        {
            lock (lockComms)
            {
                rxBuffer.Clear();
            }
        }

        private void ReadLoop(object objStream)
        {
            // Runs on its own background thread for one connection. Read returns 0 when the unit
            // closes the link and throws when the stream is closed locally; both end the loop.
            NetworkStream stm = (NetworkStream)objStream;
            byte[] bytBuffer = new byte[1024];
            try
            {
                int intRead;
                while ((intRead = stm.Read(bytBuffer, 0, bytBuffer.Length)) > 0)
                {
                    // Each chunk is handled on this thread, so a completed reply's handler and the
                    // next send also run here before the next Read.
                    DataReceived(bytBuffer, intRead);
                }
            }
            catch (Exception)
            {
            }
            // The unit dropped the link (not our own Disconnect)
            if (stm == netStream && Connected && !blDisconnecting)
            {
                // The stream check keeps a reader from an earlier connection from closing a newer
                // one.
                CommsCommonSettings.DisConnectMessage = CommFun.Translate("Socket connection aborted") + " " + ProductDetails.IP;
                ReportError(CommFun.Translate("Data receive event: Socket connection aborted") + ": " + ProductDetails.IP);
                // Raises ConnectionStateChanged on this reader thread.
                Disconnect(false, "ReadLoop");
            }
        }

        private void DataReceived(byte[] bytBuffer, int intLength)
        {
            // Stopped so a timeout cannot complete the request while this chunk is being added.
            if (DataReceivedTimer.Enabled)
                DataReceivedTimer.Stop();

            // A blank request, with no process method, comes back when nothing is waiting or its
            // handler is already running.
            WriteRequest wrq = ReadRequest();
            if (wrq.wrProcessMethod != null)
            {
                if (wrq.wrProcessMethod(bytBuffer, 0, intLength))
                {
                    NotifyCaller();
                }
                else
                {
                    // Re-armed with the full interval from this chunk, so a reply in several
                    // pieces may take longer overall, as long as no gap exceeds
                    // ReceiveTimeoutInterval.
                    DataReceivedTimer.Interval = ReceiveTimeoutInterval;
                    DataReceivedTimer.Start();
                }
            }
            else
            {
                // Bytes with no request to take them are traced and discarded, not buffered.
                Trace(CommFun.Translate("not the expected") + " " + FrameText(bytBuffer.Take(intLength).ToArray(), false), 2);
            }
        }

        /// <summary>
        /// Asks the units for their names with one UDP datagram to CommsCommonSettings.DiscoveryAddress
        /// on each adapter type's broadcast port, collects the replies for ReceiveTimeoutInterval ms
        /// and lists each unit by the IPv4 address it replied from. The callback comes on the
        /// caller's synchronisation context where there is one.
        /// </summary>
        public void GetUnitNames(object obj = null, RecProcess outCall = null, int intCount = 0, bool confirmCommand = false)
        {
            // The caller's details are captured now; the caller's callback runs once the search
            // has ended.
            CallDetails cd = CallBacks(obj, outCall, intCount, confirmCommand);
            // Captured on the calling thread; on a UI thread it carries the callback back there.
            SynchronizationContext ctx = SynchronizationContext.Current;
            // Cleared at once, so the list stays empty for the ReceiveTimeoutInterval the search
            // takes.
            UnitNames.Clear();
            Thread finder = new Thread(() =>
            {
                List<KeyValuePair<string, string>> found = FindUnits();
                SendOrPostCallback done = (o) =>
                {
                    // Filled only here, on the context's thread when there is one.
                    UnitNames.AddRange(found);
                    CallbackApp(cd);
                };
                // Without a context, the callback runs on the finder thread.
                if (ctx != null)
                    ctx.Post(done, null);
                else
                    done(null);
            });
            finder.IsBackground = true;
            finder.Start();
        }

        private List<KeyValuePair<string, string>> FindUnits()
        {
            List<KeyValuePair<string, string>> found = new List<KeyValuePair<string, string>>();
            try
            {
                // Bound to any local address on a port the OS chooses; replies come back to it.
                using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Any, 0)))
                {
                    // Allows DiscoveryAddress to be a broadcast address.
                    udp.EnableBroadcast = true;
                    byte[] bytQuery = Encoding.ASCII.GetBytes("NAME?\r");
                    IPAddress address = IPAddress.Parse(CommsCommonSettings.DiscoveryAddress);
                    // One datagram per distinct port of the enabled adapter types, so two types
                    // sharing a port get one query.
                    foreach (int intPort in CommDEF.EtherList.Where(e => e.Enabled).Select(e => e.BroadcastPort).Distinct())
                    {
                        udp.Send(bytQuery, bytQuery.Length, new IPEndPoint(address, intPort));
                        Trace("Tx UDP " + address + ":" + intPort + " NAME?", 3);
                    }
                    // The window starts after the queries are sent.
                    DateTime dtEnd = DateTime.UtcNow.AddMilliseconds(ReceiveTimeoutInterval);
                    int intLeft;
                    while ((intLeft = (int)(dtEnd - DateTime.UtcNow).TotalMilliseconds) > 0)
                    {
                        // Socket.Poll takes microseconds, hence the factor of 1000: with 750 ms
                        // left it waits up to 750000 µs. No datagram in that time ends the search.
                        if (!udp.Client.Poll(intLeft * 1000, SelectMode.SelectRead))
                            break;
                        IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                        byte[] bytReply;
                        try
                        {
                            bytReply = udp.Receive(ref from);
                        }
                        catch (SocketException)
                        {
                            continue;                               // ICMP port unreachable from a port nobody listens on
                        }
                        string strIP = from.Address.ToString();
                        // The reply text without CR, LF, NUL or space at either end.
                        string strText = Encoding.UTF8.GetString(bytReply).Trim('\r', '\n', '\0', ' ');
                        Trace("Rx UDP " + strIP + " " + strText, 1);
                        if (!found.Any(u => u.Key == strIP))
                            found.Add(new KeyValuePair<string, string>(strIP, strText + " (" + strIP + ")"));
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure, such as a DiscoveryAddress that does not parse, is reported,
                // and the units found so far are returned.
                ReportError(CommFun.Translate("Data receive event") + ": " + ex.Message);
            }
            return found;
        }
        #endregion

        #region "request engine"
        public DemoWriteHandler DemoWrite;
        /// <summary>
        /// Requests in send order; the head stays in the list while in flight and is removed by
        /// Complete.
        /// </summary>
        protected List<WriteRequest> RequestList = new List<WriteRequest>();
        protected System.Timers.Timer DataReceivedTimer = new System.Timers.Timer();
        /// <summary>
        /// The per-request reply timeout, and also the length of the UDP search window.
        /// </summary>
        protected int ReceiveTimeoutInterval = 1000;        // ms

        /// <summary>
        /// The request waiting for its reply; an empty request (no wrProcessMethod) when there is none.
        /// </summary>
        protected WriteRequest ReadRequest()
        {
            lock (lockComms)
            {
                // A finished request whose handler is still running is not returned, so bytes
                // arriving meanwhile only reach the trace.
                if (wrCurrent != null && !wrCurrent.wrDone)
                    return wrCurrent;
            }
            return new WriteRequest();
        }

        /// <summary>
        /// The reply to the request in flight is complete: run its handler, then send the next one.
        /// </summary>
        protected void NotifyCaller()
        {
            Complete(ReadRequest(), false);
        }

        private void Complete(WriteRequest wr, bool blTimeout)
        {
            lock (lockComms)
            {
                // The reply path and the timer can both arrive here; only the first call for the
                // still-current request goes on, and a request replaced by Disconnect or Connect
                // is ignored.
                if (wr != wrCurrent || wr == null || wr.wrDone)
                    return;
                // A timer tick left over from the previous request
                if (blTimeout && (DateTime.UtcNow - dtLastActivity).TotalMilliseconds < DataReceivedTimer.Interval * 0.9)
                    return;
                // With a 200 ms interval, a tick less than 180 ms after the last send or chunk is
                // taken as stale and returned above; the live arming fires later.
                wr.wrDone = true;
                DataReceivedTimer.Stop();
                RequestList.Remove(wr);
                // The buffer is handed over and cleared, so bytes that arrive later start fresh.
                wr.wrReply = rxBuffer.ToArray();
                rxBuffer.Clear();
            }
            if (blTimeout)
            {
                // wrData stays null, and any partial reply in wrReply is not decoded.
                wr.wrErrorCode = CommError.RECEIVE_TIMEOUT;
                wr.wrErrorResponse = CommFun.Translate("Data Receive time-out");
                Trace(wr.wrErrorResponse + ": " + FrameText(wr.wrMessage, wr.wrBinary), 2);
                if (!IngnoreTimeout)
                    ReportError(wr.wrErrorResponse + ": " + FrameText(wr.wrMessage, wr.wrBinary));
            }
            else
            {
                // Traced as hex only for an SOH frame; an ASCII error line answering a binary
                // request is traced as text.
                Trace("Rx " + FrameText(wr.wrReply, wr.wrBinary && wr.wrReply.Length > 0 && wr.wrReply[0] == SOH), 1);
                DecodeReply(wr);
            }

            try
            {
                // Set before the handler runs so CollectData inside it reads this request. The
                // handler runs on the reader thread for a reply and on a timer thread for a
                // timeout.
                wrCompleted = wr;
                if (wr.wrReturnMethod != null)
                    wr.wrReturnMethod(wr.wrCounter, wr.wrErrorCode, wr.wrData);
            }
            catch (Exception ex)
            {
                // A throwing handler is reported, and the queue still moves on.
                ReportError(CommFun.Translate("Receive data") + ": " + ex.GetType().Name + " " + ex.Message);
            }
            finally
            {
                lock (lockComms)
                {
                    // Cleared only if it is still this request; a Disconnect during the handler
                    // has already cleared it.
                    if (wrCurrent == wr)
                        wrCurrent = null;
                }
            }
            // Runs after the handler, so a request the handler queued waited, because wrCurrent
            // was still set, and goes out here.
            SendNext();
        }

        private void Queue(WriteRequest wr)
        {
            lock (lockComms)
            {
                RequestList.Add(wr);
            }
            // Sends at once when idle; otherwise the request waits for Complete to call SendNext.
            SendNext();
        }

        private void SendNext()
        {
            WriteRequest wr;
            lock (lockComms)
            {
                // At most one request is in flight.
                if (wrCurrent != null || RequestList.Count == 0)
                    return;
                // The head stays in RequestList until Complete removes it.
                wr = RequestList[0];
                wrCurrent = wr;
                rxBuffer.Clear();
                dtLastActivity = DateTime.UtcNow;
                // The timeout is armed inside the lock, before the write, so a reply arriving
                // before Write returns finds the request current and a running timer to stop.
                DataReceivedTimer.Interval = ReceiveTimeoutInterval;
                DataReceivedTimer.Start();
            }
            Trace("Tx " + FrameText(wr.wrMessage, wr.wrBinary), 3);
            try
            {
                // Without a link nothing is sent, and the request fails by timeout.
                if (ConnectionType == ConnectorType.Demo)
                {
                    if (DemoWrite != null && Connected)
                        DemoWrite(wr.wrMessage, 0, wr.wrMessage.Length);
                }
                else
                {
                    // A local copy, as Disconnect may set netStream to null meanwhile.
                    NetworkStream stm = netStream;
                    if (stm != null && Connected)
                    {
                        lock (lockSend)
                        {
                            stm.Write(wr.wrMessage, 0, wr.wrMessage.Length);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed write ends the connection; Disconnect drops this request and raises
                // ConnectionStateChanged.
                CommsCommonSettings.DisConnectMessage = CommFun.Translate("Socket connection aborted") + " " + ProductDetails.IP;
                ReportError(CommFun.Translate("Socket connection aborted") + ": " + ex.Message);
                Disconnect(false, "SendNext");
            }
        }

        /// <summary>
        /// Collects an ASCII reply up to CR.
        /// </summary>
        private bool ProcessAscii(byte[] bytBuffer, int intOffset, int intLength)
        {
            lock (lockComms)
            {
                dtLastActivity = DateTime.UtcNow;
                for (int i = intOffset; i < intOffset + intLength; i++)
                    rxBuffer.Add(bytBuffer[i]);
                // Complete once any CR is in the buffer; later bytes stay in wrReply, but
                // DecodeReply stops at the first CR. For example, "0" keeps waiting, and "0"
                // followed by "\r" completes.
                return rxBuffer.Contains(CR);
            }
        }

        /// <summary>
        /// Collects a binary frame up to the length in bytes 1-2, or an ASCII error line up to CR.
        /// </summary>
        private bool ProcessBinary(byte[] bytBuffer, int intOffset, int intLength)
        {
            lock (lockComms)
            {
                dtLastActivity = DateTime.UtcNow;
                for (int i = intOffset; i < intOffset + intLength; i++)
                    rxBuffer.Add(bytBuffer[i]);
                // An empty chunk keeps the request waiting.
                if (rxBuffer.Count == 0)
                    return false;
                // A reply not starting with SOH is read as an ASCII error line ending in CR.
                if (rxBuffer[0] != SOH)
                    return rxBuffer.Contains(CR);
                // The length is big-endian in the two length bytes and counts the whole frame:
                // with bytes 1, 0, 13 the frame is complete at 13 bytes. With fewer than 3 bytes
                // the length is not known yet, and a length below MSG_PACKAGING is raised to it.
                return rxBuffer.Count >= 3 && rxBuffer.Count >= Math.Max((rxBuffer[CommDEF.MESSAGE_LENGTH_HI] << 8) + rxBuffer[CommDEF.MESSAGE_LENGTH_LO], DATA_DEFS.MSG_PACKAGING);
            }
        }

        /// <summary>
        /// Turns the reply into wrData (of the requested type), or an error code and text.
        /// </summary>
        private void DecodeReply(WriteRequest wr)
        {
            byte[] bytReply = wr.wrReply;
            // A binary frame; an ASCII reply to a binary request falls through to the text path
            // below.
            if (wr.wrBinary && bytReply.Length > 0 && bytReply[0] == SOH)
            {
                // Bytes after the announced length are ignored.
                int intLen = (bytReply[CommDEF.MESSAGE_LENGTH_HI] << 8) + bytReply[CommDEF.MESSAGE_LENGTH_LO];
                string strFrame = FrameText(bytReply.Take(intLen).ToArray(), true);
                // The last byte of the frame must equal the low byte of the sum of all the bytes
                // before it; for example, a 13-byte frame checks byte 12 against bytes 0..11.
                if (intLen < DATA_DEFS.MSG_PACKAGING || SetCheckSum(bytReply, intLen - 1) != bytReply[intLen - 1])
                {
                    wr.wrErrorCode = PARSE_ERROR;
                    wr.wrErrorResponse = CommFun.Translate("not the expected") + " checksum: " + strFrame;
                }
                else if (bytReply[CommDEF.ERROR_BIT] != 0)
                {
                    // A non-zero status byte is itself the error code, with the frame's hex as the
                    // text.
                    wr.wrErrorCode = bytReply[CommDEF.ERROR_BIT];
                    wr.wrErrorResponse = strFrame;
                }
                else if (wr.wrDataType == typeof(float[]))
                {
                    // The data runs from MSG_HEADER for intLen - MSG_PACKAGING bytes, four per
                    // float; leftover bytes short of a whole float are skipped.
                    using (BinaryReader binRdr = new BinaryReader(new MemoryStream(bytReply, DATA_DEFS.MSG_HEADER, intLen - DATA_DEFS.MSG_PACKAGING)))
                    {
                        float[] fltValues = new float[(intLen - DATA_DEFS.MSG_PACKAGING) / 4];
                        for (int i = 0; i < fltValues.Length; i++)
                            fltValues[i] = binRdr.ReadSingleBE();
                        wr.wrData = fltValues;
                    }
                }
                else
                {
                    // Other requested types get the frame as hex text.
                    wr.wrData = strFrame;
                }
                return;
            }

            string strText = Encoding.UTF8.GetString(bytReply);
            int intCR = strText.IndexOf('\r');
            // The text is cut at the first CR; "12.5\r\n" gives "12.5".
            if (intCR >= 0)
                strText = strText.Substring(0, intCR);
            // Line feeds at either end are removed.
            strText = strText.Trim('\n');
            // Only for a request sent with an encoding option while HexString is on, and only for
            // 'H' plus an even number of hex digits: "H" and four digits give two bytes, read as
            // UTF-8. A short reply such as "0" is left as it is.
            if (wr.wrEncoding != 0 && CommsCommonSettings.HexString && strText.Length > 1 && strText[0] == 'H'
                && strText.Length % 2 == 1 && strText.Skip(1).All(Uri.IsHexDigit))
            {
                byte[] bytText = new byte[(strText.Length - 1) / 2];
                for (int i = 0; i < bytText.Length; i++)
                    bytText[i] = Convert.ToByte(strText.Substring(1 + i * 2, 2), 16);
                strText = Encoding.UTF8.GetString(bytText);
            }
            // Set now so error replies and failed conversions keep their text in wrData.
            wr.wrData = strText;

            // "?" followed only by digits is the unit's error reply: "?3" gives code 3, and a bare
            // "?" gives code 1.
            if (strText.StartsWith("?") && strText.Skip(1).All(char.IsDigit))
            {
                int intErr = 1;
                if (strText.Length > 1)
                    int.TryParse(strText.Substring(1), out intErr);
                wr.wrErrorCode = intErr;
                wr.wrErrorResponse = strText;
                return;
            }
            object objValue = ConvertText(strText, wr.wrDataType);
            // For example, "abc" for a float request gives PARSE_ERROR.
            if (objValue == null)
            {
                wr.wrErrorCode = PARSE_ERROR;
                wr.wrErrorResponse = CommFun.Translate("Type mismatch") + ": " + strText;
            }
            else
            {
                wr.wrData = objValue;
            }
        }

        private static object ConvertText(string strText, Type type)
        {
            try
            {
                if (type == typeof(string))
                    return strText;
                // Space-separated floats in the invariant culture: "1.5 -2.25" gives {1.5, -2.25},
                // and empty text gives an empty array.
                if (type == typeof(float[]))
                    return strText.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture)).ToArray();
                // Other types go through Convert.ChangeType with the invariant culture, so "12.5"
                // reads the same whatever the local decimal separator.
                return Convert.ChangeType(strText.Trim(), type, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // Any failure returns null, which callers treat as a type mismatch.
                return null;
            }
        }

        private WriteRequest NewRequest(byte[] bytMessage, bool blBinary, Type type, RecProcess rp, int intCount, CallDetails cd, byte bytEncoding = 0)
        {
            WriteRequest wr = new WriteRequest();
            wr.wrMessage = bytMessage;
            wr.wrBinary = blBinary;
            wr.wrDataType = type;
            wr.wrReturnMethod = rp;
            wr.wrCounter = intCount;
            // A missing CallDetails is replaced so CollectData always has one to copy from.
            wr.wrCallDetails = cd ?? new CallDetails();
            // QueuePoll changes this to Poll afterwards.
            wr.wrType = CommDEF.RequestType.Command;
            wr.wrEncoding = bytEncoding;
            if (blBinary)
                wr.wrProcessMethod = ProcessBinary;
            else
                wr.wrProcessMethod = ProcessAscii;
            return wr;
        }

        /// <summary>
        /// Queues "[$board]command CR". With an encoding option the text after '=' goes through
        /// CommsCommonSettings.NeedsHexPrefix.
        /// </summary>
        private void QueueAscii(byte bytObj, string strCmd, Type type, RecProcess rp, int intCount, CallDetails cd, int intOption = 0)
        {
            // Only the text after the first '=' is encoded.
            int intEquals = strCmd.IndexOf('=');
            if (intOption != 0 && intEquals >= 0)
            {
                Tuple<String, String, Byte> payload = CommsCommonSettings.NeedsHexPrefix(strCmd.Substring(intEquals + 1));
                // With HexString on and option 1, "UNITS=1 %" is sent as "UNITS=H312025": the
                // whole "1 %" after '=' is encoded, with the prefix first.
                strCmd = strCmd.Substring(0, intEquals + 1) + payload.Item1 + payload.Item2;
            }
            // Board 0 adds no prefix; board 3 gives "$3".
            string strPrefix = bytObj > 0 ? "$" + bytObj.ToString() : string.Empty;
            // The option is stored as wrEncoding so the reply can be decoded the same way.
            Queue(NewRequest(Encoding.UTF8.GetBytes(strPrefix + strCmd + "\r"), false, type, rp, intCount, cd, (byte)intOption));
        }

        private void QueuePoll()
        {
            // Read once so the null check and the use see the same handler.
            RecProcess handler = sdHandler;
            // Runs on the SD_Timer thread every 500 ms.
            if (!PollEnabled || !blSDEnabled || !blPollSet || !Connected || handler == null)
                return;
            lock (lockComms)
            {
                // A poll is added only when nothing is in flight or queued, so it never delays a
                // command waiting in the list.
                if (wrCurrent != null || RequestList.Count > 0)
                    return;
            }
            string strPrefix = bytPollObject > 0 ? "$" + bytPollObject.ToString() : string.Empty;
            // The reply goes straight to sdHandler as the reply handler, with counter 0 and empty
            // call details, decoded as text.
            WriteRequest wr = NewRequest(Encoding.UTF8.GetBytes(strPrefix + "SD\r"), false, typeof(string), handler, 0, new CallDetails());
            wr.wrType = CommDEF.RequestType.Poll;
            Queue(wr);
        }
        #endregion

        #region "scan-data poll"
        /// <summary>
        /// Set from Connect's blPing.
        /// </summary>
        public bool PollEnabled { get; set; }
        protected System.Timers.Timer SD_Timer = new System.Timers.Timer();
        /// <summary>
        /// The reply handler for the SD poll; QueuePoll adds nothing while it is null.
        /// </summary>
        protected RecProcess sdHandler;

        public void EnableSD()
        {
            blSDEnabled = true;
        }

        public void DisableSD()
        {
            blSDEnabled = false;
        }

        /// <summary>
        /// Starts the SD poll of object bytObject once the unit is identified. The poll is the ASCII
        /// SD command whatever intArraySize and blBinFloat say: its reply is the one that carries
        /// the scan state.
        /// </summary>
        protected void SetUnitPollType(byte bytObject, int intArraySize, bool blBinFloat)
        {
            // Polls go to this board with a "$n" prefix; 0 gives a bare "SD".
            bytPollObject = bytObject;
            blPollSet = true;
            SD_Timer.Start();
        }
        #endregion

        #region "callback plumbing"
        protected CallDetails CallBacks(object obj, RecProcess outCall, int intCount, bool confirmCommand)
        {
            // Only records the caller's details; the request carries them, and CollectData copies
            // them back for CallbackApp.
            CallDetails cd = new CallDetails();
            if (obj != null)
                cd.frmSender = obj;
            cd.delMethod = outCall;
            cd.delCounter = intCount;
            cd.DisplayConfirm = confirmCommand;
            return cd;
        }

        /// <summary>
        /// Reports to the caller recorded in cd. With DisplayConfirm an error also goes to the
        /// status line.
        /// </summary>
        protected void CallbackApp(CallDetails cd)
        {
            if (cd == null)
                return;
            // Errors reach the status line only when the caller asked for confirmation; the
            // callback gets them either way.
            if (cd.DisplayConfirm && cd.ErrorCode != CommError.NO_ERROR)
                ReportError(CommFun.Translate("error") + ": " + cd.ErrorCode + " " + cd.ErrorResponse);
            if (cd.delMethod != null)
            {
                try
                {
                    // The caller sees delCounter, not the request's wrCounter.
                    cd.delMethod(cd.delCounter, cd.ErrorCode, cd.Response);
                }
                catch (Exception ex)
                {
                    // A throwing caller callback is reported, so the handler and the queue carry
                    // on.
                    ReportError(CommFun.Translate("error") + ": " + ex.GetType().Name + " " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Called from a reply handler: fills cd with the caller details carried by the request,
        /// its error code and text and the reply (DataStructure), and tData with the reply as T.
        /// Returns the number of values (>= 0) or -1 on an error.
        /// </summary>
        protected int CollectData<T>(ref T tData, CallDetails cd)
        {
            // Reads the request Complete most recently handed to a handler, so it gives the right
            // request only when called from that handler.
            WriteRequest wr = wrCompleted;
            if (wr == null || cd == null)
                return -1;
            // The caller's details are copied into cd, so that CallbackApp then reaches the
            // original caller.
            CallDetails carried = wr.wrCallDetails;
            cd.delMethod = carried.delMethod;
            cd.delCounter = carried.delCounter;
            cd.frmSender = carried.frmSender;
            cd.DisplayConfirm = carried.DisplayConfirm;
            cd.StatusUpdate = carried.StatusUpdate;
            cd.Response = carried.Response;
            cd.ErrorCode = wr.wrErrorCode;
            cd.ErrorResponse = wr.wrErrorResponse;
            // The decoded reply, set even on an error.
            cd.DataStructure = wr.wrData;
            // On an error, cd already holds the code and text, and tData is left unchanged.
            if (wr.wrErrorCode != CommError.NO_ERROR)
                return -1;

            object objValue = wr.wrData;
            // A float[] converts only to float[]; other values go through their text, so "7" for
            // an int T gives 7.
            if (objValue is float[] && typeof(T) != typeof(float[]))
                objValue = null;
            else if (!(objValue is T))
                objValue = ConvertText(Convert.ToString(objValue, CultureInfo.InvariantCulture), typeof(T));
            // For example, wrData "abc" with T float gives a mismatch here.
            if (objValue == null)
            {
                cd.ErrorCode = PARSE_ERROR;
                cd.ErrorResponse = CommFun.Translate("Type mismatch") + ": " + Convert.ToString(wr.wrData, CultureInfo.InvariantCulture);
                return -1;
            }

            float[] fltSource = objValue as float[];
            float[] fltTarget = tData as float[];
            // A caller-supplied float array is filled in place up to the shorter length, and the
            // full count is returned: 2 values into a 4-element array fill two slots and return 2.
            if (fltSource != null && fltTarget != null)
            {
                // Fill the caller's array in place
                Array.Copy(fltSource, fltTarget, Math.Min(fltSource.Length, fltTarget.Length));
                return fltSource.Length;
            }
            // Otherwise tData is replaced; the result is the array length, or 1 for a single
            // value.
            tData = (T)objValue;
            return fltSource != null ? fltSource.Length : 1;
        }
        #endregion

        #region "command builders"
        protected void ReadStr(byte bytObj, object objUnused, string strCmd, RecProcess rp, int intCount, CallDetails cd, int intOption = 0)
        {
            // The reply stays text; objUnused is ignored here, as in the other builders.
            QueueAscii(bytObj, strCmd, typeof(string), rp, intCount, cd, intOption);
        }

        protected void ReadFloat(byte bytObj, object objUnused, string strCmd, RecProcess rp, int intCount, CallDetails cd)
        {
            // The reply is converted to float in DecodeReply, so a non-numeric reply fails with
            // PARSE_ERROR before the handler sees it.
            QueueAscii(bytObj, strCmd, typeof(float), rp, intCount, cd);
        }

        protected void ReadByte(byte bytObj, object objUnused, string strCmd, RecProcess rp, int intCount, CallDetails cd)
        {
            QueueAscii(bytObj, strCmd, typeof(byte), rp, intCount, cd);
        }

        protected void ReadInt(byte bytObj, object objUnused, string strCmd, RecProcess rp, int intCount, CallDetails cd)
        {
            QueueAscii(bytObj, strCmd, typeof(int), rp, intCount, cd);
        }

        protected void ReadFloatArray(byte bytObj, object objUnused, string strCmd, RecProcess rp, int intCount, CallDetails cd)
        {
            // The reply is read as space-separated floats.
            QueueAscii(bytObj, strCmd, typeof(float[]), rp, intCount, cd);
        }

        /// <summary>
        /// Binary read: SOH, board, object, property, argument bytes, checksum. The reply frame
        /// carries big-endian floats.
        /// </summary>
        protected void BinReadFloatArray(byte bytObj, object objUnused, byte bytObject, byte bytProperty, string strObjectName, RecProcess rp, int intCount, CallDetails cd, params byte[] bytArgs)
        {
            List<byte> bytFrame = new List<byte> { SOH, bytObj, bytObject, bytProperty };
            bytFrame.AddRange(bytArgs);
            // A placeholder for the checksum, which covers every byte before it; for board 3,
            // object 16, property 12 and arguments 0, 2 the checksum is 34.
            bytFrame.Add(0);
            byte[] bytMessage = bytFrame.ToArray();
            bytMessage[bytMessage.Length - 1] = SetCheckSum(bytMessage, bytMessage.Length - 1);
            Trace(strObjectName + " " + bytProperty, 3);
            Queue(NewRequest(bytMessage, true, typeof(float[]), rp, intCount, cd));
        }

        protected void WriteCmd(byte bytObj, object objUnused, string strCmd, RecProcess rp, int intCount, CallDetails cd, int intOption = 0)
        {
            // The reply is kept as text for the handler to check.
            QueueAscii(bytObj, strCmd, typeof(string), rp, intCount, cd, intOption);
        }

        protected void WriteFloat(byte bytObj, object objUnused, string strCmdPrefix, float fltValue, RecProcess rp, int intCount, CallDetails cd)
        {
            // Invariant culture, so 2.5f is sent as "2.5" on any locale.
            QueueAscii(bytObj, strCmdPrefix + fltValue.ToString(CultureInfo.InvariantCulture), typeof(string), rp, intCount, cd);
        }

        protected void WriteByte(byte bytObj, object objUnused, string strCmdPrefix, byte bytValue, RecProcess rp, int intCount, CallDetails cd)
        {
            QueueAscii(bytObj, strCmdPrefix + bytValue.ToString(), typeof(string), rp, intCount, cd);
        }

        /// <summary>
        /// Sends any command to board bytDestination; the reply text comes back as Response.
        /// </summary>
        public void GenCommand(byte bytDestination, string strCommand, object frm, RecProcess outCall, int intCount = 0, bool confirmCommand = false)
        {
            // The caller's callback is stored in cd, and GenCommand_ is the reply handler.
            CallDetails cd = CallBacks(frm, outCall, intCount, confirmCommand);
            WriteCmd(bytDestination, null, strCommand, GenCommand_, 0, cd);
        }

        private void GenCommand_(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails cd = new CallDetails();
            string strReply = string.Empty;
            // Its return value is not needed: on an error cd already carries the code and text.
            CollectData(ref strReply, cd);
            // The caller gets the decoded reply as Response, or the reply text on an error, and
            // null after a timeout.
            cd.Response = cd.DataStructure;
            CallbackApp(cd);
        }
        #endregion

        #region "helpers"
        /// <summary>
        /// Parses a "min max" limits reply; false leaves both values unchanged.
        /// </summary>
        protected bool GetFloatLimits(string strLimits, ref float fltMin, ref float fltMax)
        {
            // A null string counts as empty, and parts past the first two are ignored: "0.5 10"
            // gives 0.5 and 10, while "5" gives false. The first part goes to fltMin whatever the
            // values.
            string[] strParts = (strLimits ?? string.Empty).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            float fltLo, fltHi;
            if (strParts.Length < 2
                || !float.TryParse(strParts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out fltLo)
                || !float.TryParse(strParts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out fltHi))
                return false;
            fltMin = fltLo;
            fltMax = fltHi;
            return true;
        }

        protected bool GetIntLimits(string strLimits, ref int intMin, ref int intMax)
        {
            // The same rules as GetFloatLimits, for whole numbers in the invariant culture, so
            // "1.5 3" gives false.
            string[] strParts = (strLimits ?? string.Empty).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int intLo, intHi;
            if (strParts.Length < 2
                || !int.TryParse(strParts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out intLo)
                || !int.TryParse(strParts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out intHi))
                return false;
            intMin = intLo;
            intMax = intHi;
            return true;
        }

        /// <summary>
        /// Checksum of a binary frame: the low 8 bits of the sum of bytes 0..intLength-1.
        /// </summary>
        protected byte SetCheckSum(byte[] bytBuffer, int intLength)
        {
            int intSum = 0;
            for (int i = 0; i < intLength; i++)
                intSum += bytBuffer[i];
            // The sum is kept in an int and cut to its low byte: 1+3+16+12+0+2 = 34 stays 34, and
            // a sum of 300 gives 44.
            return (byte)intSum;
        }

        /// <summary>
        /// Sends a status message (errors with id 1) and adds it to the comms trace.
        /// </summary>
        protected void DisplayStatusMessage(string strMsg, byte bytId, bool blError)
        {
            // Errors are traced with colour 2 and always sent with id 1.
            Trace(strMsg, blError ? 2 : 4);
            CommsCommonSettings.SendStatusMessage(strMsg, blError ? (byte)1 : bytId);
        }

        private void ReportError(string strMsg)
        {
            DisplayStatusMessage(strMsg, 1, true);
        }

        private void Trace(string strText, int intColour)
        {
            // Local time to the millisecond plus UnitKey. Every line goes to the shared trace, and
            // it is held in sbTrace only while LogComms is on.
            string strLine = DateTime.Now.ToString("HH:mm:ss.fff") + " [" + UnitKey + "] " + strText + Environment.NewLine;
            CommsCommonSettings.CollectCommsTrace(strLine, intColour);
            if (CommsCommonSettings.LogComms)
            {
                lock (sbTrace)
                {
                    sbTrace.Append(strLine);
                }
            }
        }

        private static string FrameText(byte[] bytFrame, bool blBinary)
        {
            if (bytFrame == null)
                return string.Empty;
            if (blBinary)
                return string.Join(" ", bytFrame.Select(b => b.ToString("X2")));
            return Encoding.UTF8.GetString(bytFrame).Replace("\r", "<CR>").Replace("\n", "<LF>");
        }

        /// <summary>
        /// Appends the comms trace collected while CommsCommonSettings.LogComms is on to a file
        /// in CommsCommonSettings.CommsFilePath, then empties it.
        /// </summary>
        public void WriteDebugComms(byte bytMode)
        {
            // With logging off nothing was collected, so nothing is written.
            if (!CommsCommonSettings.LogComms)
                return;
            if (string.IsNullOrEmpty(CommsCommonSettings.CommsFilePath))
            {
                ReportError(CommFun.Translate("Error saving debug comms file") + ": " + CommFun.Translate("Folder name not selected"));
                return;
            }
            try
            {
                // Named after Connection.Name, or else UnitKey, and the day, with characters not
                // allowed in file names replaced by '_'; appending keeps one file per unit per
                // day.
                string strName = "CommsTrace_" + (Connection.Name.Length > 0 ? Connection.Name : UnitKey.ToString()) + "_" + DateTime.Now.ToString("yyyyMMdd") + ".txt";
                foreach (char c in Path.GetInvalidFileNameChars())
                    strName = strName.Replace(c, '_');
                // The lock is held from writing to clearing, so lines traced meanwhile wait and
                // none is lost.
                lock (sbTrace)
                {
                    Directory.CreateDirectory(CommsCommonSettings.CommsFilePath);
                    File.AppendAllText(Path.Combine(CommsCommonSettings.CommsFilePath, strName), sbTrace.ToString());
                    sbTrace.Clear();
                }
            }
            catch (Exception ex)
            {
                // On failure the buffer is kept, as Clear is not reached, and is written with the
                // next call.
                ReportError(CommFun.Translate("Error writing file") + ": " + ex.Message);
            }
        }
        #endregion

        #region "peeker"
        /// <summary>
        /// Set by the peeker paths before they call back, so the callback can read it.
        /// </summary>
        public string PeekerResponse { get; protected set; } = string.Empty;

        public byte HexToByte(string strHexDigit)
        {
            byte bytValue;
            // The whole token is read as a hex byte and only its low four bits are kept: "F" gives
            // 15, "0C" 12 and "1F" 15. A token that is not hex or is too long gives 0.
            if (byte.TryParse(strHexDigit, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytValue))
                return (byte)(bytValue & 0x0F);
            return 0;
        }

        /// <summary>
        /// Sends the typed text as it is, plus CR; the reply text goes to PeekerResponse.
        /// </summary>
        public void SendPeekerCommand(string strCmd, object frmSender, RecProcess outCall)
        {
            CallDetails cd = CallBacks(frmSender, outCall, 0, false);
            // Empty text is answered without sending anything.
            if (string.IsNullOrEmpty(strCmd))
            {
                PeekerResponse = CommFun.Translate("Command request empty");
                // Answered off the caller's thread, after the send returns, as a reply would be.
                ThreadPool.QueueUserWorkItem(o => CallbackApp(cd));
                return;
            }
            // The text goes out as typed, board prefix included, plus CR: "$3VER?" is sent as
            // "$3VER?\r". The reply is kept as text.
            Queue(NewRequest(Encoding.UTF8.GetBytes(strCmd + "\r"), false, typeof(string), PeekerReply, 0, cd));
        }

        /// <summary>
        /// Sends the bytes as they are; the reply frame goes to PeekerResponse as hex.
        /// </summary>
        public void SendPeekerBinary(byte[] bytCmd, object frmSender, RecProcess outCall)
        {
            CallDetails cd = CallBacks(frmSender, outCall, 0, false);
            // The bytes are sent as given, with no framing or checksum added; ProcessBinary
            // collects the reply, which is shown as hex.
            Queue(NewRequest(bytCmd, true, typeof(string), PeekerReply, 0, cd));
        }

        private void PeekerReply(int intCount = -1, int ErrCode = 0, object Response = null)
        {
            CallDetails cd = new CallDetails();
            string strReply = string.Empty;
            // On an error, the error text is shown instead, such as the timeout message or "?3".
            if (CollectData(ref strReply, cd) < 0)
                strReply = cd.ErrorResponse;
            PeekerResponse = strReply;
            CallbackApp(cd);
        }
        #endregion
    }
}
