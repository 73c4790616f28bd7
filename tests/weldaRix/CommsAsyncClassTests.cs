/*
 * Drives a CommsAsyncClass subclass over a real loopback TCP socket, with the test playing the
 * unit. Connect opens a listener on a free port, connects the engine to it and keeps the accepted
 * socket as the device side. Each test queues requests through Unit's builders, reads what was
 * sent with Receive, answers with Send and waits on a Result whose On is the caller's callback.
 * Unit's Reply<T> handler follows the engine's pattern: CollectData, then CallbackApp, keeping the
 * converted reply in Value. Other tests cover a refused connect, disconnect events, UDP discovery,
 * binary frames, the peeker form and hex text mode, and all of them share the static
 * CommsCommonSettings, which is why they run in one collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using weldaRix;
using Xunit;

namespace MultiScanView.Tests
{
    /// <summary>
    /// The comms engine as CommsInterface drives it, against a unit played on loopback by the test.
    /// </summary>
    [Collection("Loopback comms")]
    public class CommsAsyncClassTests
    {
        /// <summary>Uses the engine the way CommsInterface does: CallBacks, a builder, CollectData, CallbackApp.</summary>
        private sealed class Unit : CommsAsyncClass
        {
            /// <summary>
            /// Set by Reply only when CollectData succeeds, so a failed request leaves the previous
            /// value; tests that check a failure set it to null first.
            /// </summary>
            public object Value;
            /// <summary>
            /// ReceiveTimeoutInterval is the per-request reply timeout in ms; a short value lets
            /// the timeout test finish quickly.
            /// </summary>
            public Unit(int intTimeout = 3000) : base(ConnectorType.Ethernet) { ReceiveTimeoutInterval = intTimeout; }
            /// <summary>
            /// The request's own counter 7 reaches Reply, which ignores it; the caller sees 5, the
            /// count stored by CallBacks and copied back by CollectData. Board 1 gives the "$1"
            /// prefix.
            /// </summary>
            public void ReadZero(RecProcess outCall) { ReadFloat(1, null, "ZERO?1 0", Reply<float>, 7, CallBacks(null, outCall, 5, false)); }
            public void SetName(string strName, RecProcess outCall) { WriteCmd(3, null, "NAME=" + strName, Reply<string>, 0, CallBacks(null, outCall, 6, false)); }
            /// <summary>
            /// Option 1 sends the text after '=' through NeedsHexPrefix, so with HexString on "1 %"
            /// goes out hex-encoded.
            /// </summary>
            public void SetUnits(string strUnits, RecProcess outCall) { WriteCmd(1, null, "UNITS=1 " + strUnits, Reply<string>, 0, CallBacks(null, outCall, 0, false), 1); }
            /// <summary>
            /// Frame: SOH, board 3, object 16, property 12, arguments 0 and 2, then a checksum; the
            /// reply is decoded as float[].
            /// </summary>
            public void ReadProfile(RecProcess outCall) { BinReadFloatArray(3, null, 16, 12, "SCANNER_OBJ", Reply<float[]>, 1, CallBacks(null, outCall, 0, false), 0, 2); }
            /// <summary>
            /// Exposes the protected checksum so tests can build replies and corrupt them.
            /// </summary>
            public byte Sum(byte[] bytFrame, int intLength) { return SetCheckSum(bytFrame, intLength); }
            /// <summary>
            /// It ignores its arguments and reads everything through CollectData, which only finds
            /// the request while Complete is running this handler; CallbackApp then calls the
            /// Result with the caller's counter and error.
            /// </summary>
            private void Reply<T>(int intCount, int ErrCode, object Response)
            {
                CallDetails cd = new CallDetails();
                // default(T) is null for float[], so CollectData assigns the decoded array instead
                // of filling one in place.
                T value = default(T);
                if (CollectData(ref value, cd) >= 0)
                    Value = value;
                CallbackApp(cd);
            }
        }

        private sealed class Result
        {
            private readonly ManualResetEventSlim done = new ManualResetEventSlim();
            public int Count = -1, Err = -1;
            /// <summary>
            /// Matches RecProcess so it can be the caller's callback; it may run on the reader,
            /// timer or thread-pool thread, so Wait blocks on an event with a 5 s limit.
            /// </summary>
            public void On(int intCount = -1, int ErrCode = 0, object Response = null) { Count = intCount; Err = ErrCode; done.Set(); }
            public Result Wait() { Assert.True(done.Wait(5000), "no callback"); return this; }
        }

        private static Unit Connect(out Socket dev, int intTimeout = 3000)
        {
            // Port 0 lets the OS choose a free loopback port, which is read back from
            // LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Unit unit = new Unit(intTimeout);
            // Polling is off (blPing false), so no SD request gets in between the commands under
            // test.
            Assert.True(unit.Connect(((IPEndPoint)listener.LocalEndpoint).Port, "127.0.0.1", false, false));
            dev = listener.AcceptSocket();
            // A receive timeout turns a missing byte into a failed test instead of a hang.
            dev.ReceiveTimeout = 5000;
            // Stopping the listener leaves the accepted socket open.
            listener.Stop();
            return unit;
        }

        private static byte[] Receive(Socket dev, int intCount = 0)
        {
            List<byte> rx = new List<byte>();
            byte[] buf = new byte[1];
            // Reads one byte at a time so it never takes bytes of the next request: exactly
            // intCount bytes when given, else up to and including the first CR (13).
            while (intCount > 0 ? rx.Count < intCount : !rx.Contains(13))
            {
                // A return of 0 means the engine closed the link, which fails the assertion.
                Assert.Equal(1, dev.Receive(buf));
                rx.Add(buf[0]);
            }
            return rx.ToArray();
        }

        private static string ReceiveText(Socket dev) { return Encoding.ASCII.GetString(Receive(dev)); }
        private static void Send(Socket dev, string strText) { dev.Send(Encoding.ASCII.GetBytes(strText)); }

        /// <summary>
        /// Reversing BitConverter's bytes gives big-endian order on a little-endian host.
        /// </summary>
        private static byte[] BE(float f) { return BitConverter.GetBytes(f).Reverse().ToArray(); }

        [Fact]
        public void ReadAndWriteRoundTripReachTheirCallbacks()
        {
            Socket dev;
            Unit unit = Connect(out dev);
            Result read = new Result(), write = new Result();
            unit.ReadZero(read.On);
            // The read went out at once; SetName waits in the queue because a request is in
            // flight.
            unit.SetName("Frame A", write.On);                // queued behind the read
            Assert.Equal("$1ZERO?1 0\r", ReceiveText(dev));
            // CR completes the reply, and DecodeReply cuts at the first CR, so the LF never
            // reaches the float conversion.
            Send(dev, "12.5\r\n");
            read.Wait();
            Assert.Equal(5, read.Count);
            Assert.Equal(0, read.Err);
            Assert.Equal(12.5f, unit.Value);
            // The second request goes out only after the first handler has returned, from
            // Complete's SendNext.
            Assert.Equal("$3NAME=Frame A\r", ReceiveText(dev));
            // "0" alone has no CR, so DataReceived re-arms the timeout and waits; the next chunk
            // completes the reply.
            Send(dev, "0");
            Send(dev, "\r");                                  // reply split over two reads
            Assert.Equal(6, write.Wait().Count);
            Assert.Equal(0, write.Err);
            Assert.Equal("0", unit.Value);
            unit.Disconnect(true);
        }

        [Theory]
        [InlineData("abc\r", 2)]                              // not a float
        [InlineData("?3\r", 3)]                               // the unit's error reply
        public void ReplyThatDoesNotParseFailsTheRequest(string strReply, int intErr)
        {
            Socket dev;
            Unit unit = Connect(out dev);
            Result read = new Result();
            unit.Value = null;
            unit.ReadZero(read.On);
            ReceiveText(dev);
            // "abc" fails the float conversion (PARSE_ERROR 2); "?3" is an error reply whose
            // digits give the code 3.
            Send(dev, strReply);
            Assert.Equal(intErr, read.Wait().Err);
            // CollectData returned -1, so Value stays null.
            Assert.Null(unit.Value);
            unit.Disconnect(true);
        }

        [Fact]
        public void NoReplyGivesReceiveTimeoutAndTheQueueMovesOn()
        {
            Socket dev;
            Unit unit = Connect(out dev, 200);
            Result first = new Result(), second = new Result();
            unit.ReadZero(first.On);
            unit.SetName("X", second.On);
            ReceiveText(dev);
            // Nothing is sent back; after 200 ms the timer completes the read with RECEIVE_TIMEOUT
            // and Complete sends the queued SetName.
            Assert.Equal(CommError.RECEIVE_TIMEOUT, first.Wait().Err);
            Assert.Equal("$3NAME=X\r", ReceiveText(dev));
            Send(dev, "0\r");
            Assert.Equal(0, second.Wait().Err);
            unit.Disconnect(true);
        }

        [Fact]
        public void RefusedConnectReturnsFalse()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int intPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            // A port whose listener has stopped has nobody listening, so the connect is refused
            // instead of timing out.
            listener.Stop();
            Unit unit = new Unit();
            Assert.False(unit.Connect(intPort, "127.0.0.1", true, false));
            Assert.False(unit.Connected);
            // A refusal throws from EndConnect and returns false with ConnectionTimeout still
            // false; only the 3 s wait running out sets it.
            Assert.False(unit.ConnectionTimeout);
        }

        [Fact]
        public void DisconnectAndADroppedLinkRaiseConnectionStateChanged()
        {
            Socket dev;
            Unit unit = Connect(out dev);
            List<int> raised = new List<int>();
            unit.UnitKey = 4;
            unit.ConnectionStateChanged += i => raised.Add(i);
            // A non-silent Disconnect raises the event once, with UnitKey.
            unit.Disconnect();
            Assert.Equal(new[] { 4 }, raised);
            Assert.False(unit.Connected);

            Unit dropped = Connect(out dev);
            ManualResetEventSlim seen = new ManualResetEventSlim();
            dropped.ConnectionStateChanged += i => seen.Set();
            // Closing the device side makes the reader's Read return 0; ReadLoop then disconnects
            // and raises the event on the reader thread, hence the wait.
            dev.Close();
            Assert.True(seen.Wait(5000));
            Assert.False(dropped.Connected);
        }

        [Fact]
        public void DiscoveryListsTheUnitThatAnswers()
        {
            // A static setting, restored in finally so other tests keep their address.
            string strSaved = CommsCommonSettings.DiscoveryAddress;
            CommsCommonSettings.DiscoveryAddress = "127.0.0.1";
            // The test binds the LANTRONIX entry's broadcast port on loopback and answers there as
            // the unit.
            int intPort = CommDEF.EtherList.First(e => e.TypeID == CommDEF.LANTRONIX).BroadcastPort;
            try
            {
                using (UdpClient dev = new UdpClient(new IPEndPoint(IPAddress.Loopback, intPort)))
                {
                    Unit unit = new Unit(1000);
                    Result listed = new Result();
                    // Count 2 is the caller's counter, passed back through CallBacks.
                    unit.GetUnitNames(null, listed.On, 2, false);
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    Assert.Equal("NAME?\r", Encoding.ASCII.GetString(dev.Receive(ref from)));
                    byte[] bytReply = Encoding.ASCII.GetBytes("Frame 1 - SN1\r");
                    // The reply goes to the sender's endpoint, the engine's ephemeral UDP socket.
                    dev.Send(bytReply, bytReply.Length, from);
                    // The callback comes only after the whole ReceiveTimeoutInterval (1000 ms)
                    // collection window.
                    Assert.Equal(2, listed.Wait().Count);
                    // The key is the replying address; the value is the reply trimmed of its CR,
                    // with the address appended.
                    Assert.Equal(new KeyValuePair<string, string>("127.0.0.1", "Frame 1 - SN1 (127.0.0.1)"), unit.UnitNames.Single());
                }
            }
            finally
            {
                CommsCommonSettings.DiscoveryAddress = strSaved;
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void BinaryFrameCarriesItsChecksum(bool blCorrupt)
        {
            Socket dev;
            Unit unit = Connect(out dev);
            Result read = new Result();
            unit.ReadProfile(read.On);
            // Seven bytes: six frame bytes plus the checksum.
            byte[] bytRequest = Receive(dev, 7);
            Assert.Equal(new byte[] { 1, 3, 16, 12, 0, 2 }, bytRequest.Take(6));
            // 1+3+16+12+0+2 = 34, the low byte of the sum.
            Assert.Equal((byte)(1 + 3 + 16 + 12 + 0 + 2), bytRequest[6]);

            // A 13-byte reply: SOH, length 0 and 13, status 0, two big-endian floats (8 bytes),
            // and the checksum slot at index 12.
            byte[] bytReply = new byte[] { 1, 0, 13, 0 }.Concat(BE(1.5f)).Concat(BE(-2.25f)).Concat(new byte[1]).ToArray();
            // The checksum covers bytes 0..11; adding 1 makes DecodeReply reject the frame with
            // PARSE_ERROR 2.
            bytReply[12] = (byte)(unit.Sum(bytReply, 12) + (blCorrupt ? 1 : 0));
            dev.Send(bytReply);
            Assert.Equal(blCorrupt ? 2 : 0, read.Wait().Err);
            if (!blCorrupt)
                Assert.Equal(new[] { 1.5f, -2.25f }, (float[])unit.Value);
            unit.Disconnect(true);
        }

        [Fact]
        public void PeekerCommandShowsTheReply()
        {
            Socket dev;
            Unit unit = Connect(out dev);
            CommsCommonSettings.ActiveIndex = 0;
            using (frmPeeker peeker = new frmPeeker(new List<CommsAsyncClass> { unit }))
            {
                peeker.Show();
                Button transmit = FormTestHelpers.Get<Button>(peeker, "btnTransmit");
                ComboBox command = FormTestHelpers.Get<ComboBox>(peeker, "cmbTransmit"), shown = FormTestHelpers.Get<ComboBox>(peeker, "cmbReceive");

                // An empty command is answered at once, and Transmit comes back for the next one.
                FormTestHelpers.Call(peeker, "btnTransmit_Click", null, EventArgs.Empty);
                // An empty command is answered from the thread pool without sending anything,
                // which adds one item.
                Assert.True(FormTestHelpers.Pump(() => shown.Items.Count == 1));
                Assert.True(FormTestHelpers.Pump(() => transmit.Enabled));

                command.Text = "$3VER?";
                FormTestHelpers.Call(peeker, "btnTransmit_Click", null, EventArgs.Empty);
                // Transmit stays disabled while the request is in flight.
                Assert.False(transmit.Enabled);
                // The typed text is sent as it is, with its own "$3" prefix, plus CR.
                Assert.Equal("$3VER?\r", ReceiveText(dev));
                Send(dev, "3.06a\r");
                Assert.True(FormTestHelpers.Pump(() => shown.Items.Count == 2 && transmit.Enabled));
                Assert.Equal("3.06a", shown.Items[1]);

                // In binary mode blank input is answered the same way, and a one-digit token is
                // its low four bits.
                FormTestHelpers.Get<CheckBox>(peeker, "chkBinary").Checked = true;
                command.Text = "";
                FormTestHelpers.Call(peeker, "btnTransmit_Click", null, EventArgs.Empty);
                Assert.True(FormTestHelpers.Pump(() => shown.Items.Count == 3 && transmit.Enabled));
                command.Text = "1 F 0C";
                FormTestHelpers.Call(peeker, "btnTransmit_Click", null, EventArgs.Empty);
                // "1" gives 0x01, "F" 0x0F and "0C" 0x0C.
                Assert.Equal(new byte[] { 0x01, 0x0F, 0x0C }, Receive(dev, 3));
                // The shortest frame: SOH, length 5, status 0, checksum, no data.
                byte[] bytReply = { 1, 0, 5, 0, 0 };
                bytReply[4] = unit.Sum(bytReply, 4);
                dev.Send(bytReply);
                Assert.True(FormTestHelpers.Pump(() => shown.Items.Count == 4 && transmit.Enabled));
                peeker.Close();
            }
            unit.Disconnect(true);
        }

        [Fact]
        public void PeekerTimedTransmitEndsWhenTheWindowCloses()
        {
            CommsCommonSettings.ActiveIndex = 0;
            // The engine is not connected, so SendNext writes nothing and each timed request ends
            // by the receive timeout.
            using (frmPeeker peeker = new frmPeeker(new List<CommsAsyncClass> { new CommsAsyncClass(ConnectorType.Ethernet) }))
            {
                peeker.Show();
                System.Windows.Forms.Timer timer = FormTestHelpers.Get<System.Windows.Forms.Timer>(peeker, "TransmitTimer");
                ComboBox shown = FormTestHelpers.Get<ComboBox>(peeker, "cmbReceive");
                FormTestHelpers.Call(peeker, "btnStart_Click", null, EventArgs.Empty);
                Assert.True(FormTestHelpers.Pump(() => shown.Items.Count > 1));
                peeker.Close();
                Assert.False(timer.Enabled);
            }
        }

        [Fact]
        public void HexTextModeEncodesThePayload()
        {
            // With HexString off, the payload passes unchanged with encoding byte 1.
            Assert.Equal(Tuple.Create("", "AB", (byte)1), CommsCommonSettings.NeedsHexPrefix("AB"));
            Socket dev;
            Unit unit = Connect(out dev);
            Result write = new Result();
            CommsCommonSettings.HexString = true;
            try
            {
                // With HexString on: an "H" prefix, the UTF-8 bytes as hex digits, and
                // UTF8_HEX_BYTES.
                Assert.Equal(Tuple.Create("H", "4142", CommDEF.UTF8_HEX_BYTES), CommsCommonSettings.NeedsHexPrefix("AB"));
                unit.SetUnits("%", write.On);
                // The whole text after '=', "1 %", is encoded, not only "%".
                Assert.Equal("$1UNITS=H312025\r", ReceiveText(dev));
            }
            finally
            {
                // Reset before the reply so other tests see the default; the reply "0" is too
                // short for hex decoding anyway.
                CommsCommonSettings.HexString = false;
            }
            Send(dev, "0\r");
            Assert.Equal(0, write.Wait().Err);
            unit.Disconnect(true);
        }
    }
}
