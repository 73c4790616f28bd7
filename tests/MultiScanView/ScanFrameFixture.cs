// Shared fixture: a stand-in scanning frame (stubs/ScanFrameDevice) on its own 127.0.0.x address
// and a CommsInterface connected to it the way the program does it (frmContainer.AddFrame,
// Connect.cs: new CommsInterface(Ethernet), Connect(10001, ip, true, false), GetVersionOject,
// then the scan-data poll handler as frmScan sets it).
//
//   using (ScanFrameFixture f = new ScanFrameFixture())          // or IClassFixture<ScanFrameFixture>
//   {
//       int err = f.Call(cb => f.Frame.GetSpan1(1, null, cb));  // runs one request, waits for its callback
//       Assert.True(ScanFrameFixture.WaitFor(() => f.Frame.ActiveScanFlag));
//   }
//
// Frame          the connected, identified CommsInterface (UnitKey 0, VersionStr "3.06a").
// Device, Unit   the stand-in run and its one FrameUnit: Unit.Command("$1SPAN?1 0") asks the
//                stand-in directly (no comms), Unit.DropConnection() drops the link.
// Address        the frame's 127.0.0.x address; CommsCommonSettings.DiscoveryAddress is set to it.
// Call(request)  starts a request with the given callback and returns its ErrCode (throws after 5 s);
//                LastCount/LastResponse hold the callback's other arguments.
// WaitFor(cond)  polls a condition for up to 5 s.
using System;
using System.Threading;
using ScanFrameStub;
using weldaRix;

namespace MultiScanView.Tests
{
    public class ScanFrameFixture : IDisposable
    {
        private static int NextAddress = -1;

        public readonly ScanFrameDevice Device;
        public readonly FrameUnit Unit;
        public readonly CommsInterface Frame;
        public readonly string Address;
        public int LastCount;
        public object LastResponse;

        public ScanFrameFixture() : this("Frame A", "1001") { }

        public ScanFrameFixture(string strName, string strSerial)
        {
            // Each fixture takes the next free address, so fixtures may run side by side.
            for (int i = 0; ; i++)
            {
                Address = "127.0.0." + (20 + Interlocked.Increment(ref NextAddress) % 230);
                Device = new ScanFrameDevice(Address, strName, strSerial);
                try { Device.Start(); break; }
                catch (System.Net.Sockets.SocketException) { if (i > 230) { throw; } }
            }
            Unit = Device.Frames[0];
            CommsCommonSettings.DiscoveryAddress = Address;
            Frame = new CommsInterface(ConnectorType.Ethernet);
            Frame.UnitKey = 0;
            // Identification is tried again when a busy test machine lets a reply time out.
            bool blConnected = Frame.Connect(ScanFrameDevice.TcpPort, Address, true, false);
            int intErr = -1;
            for (int i = 0; blConnected && intErr != 0 && i < 3; i++)
            {
                intErr = Call(cb => Frame.GetVersionOject(null, cb, 0, false));
            }
            if (intErr != 0)
            {
                Dispose();
                throw new InvalidOperationException("stand-in frame at " + Address + " did not connect: " + intErr + " " + LastResponse);
            }
            Frame.SetPollRoutineHandler(3);
        }

        public int Call(Action<CommsAsyncClass.RecProcess> request)
        {
            int intErr = -1;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                request((intCount, ErrCode, Response) => { LastCount = intCount; LastResponse = Response; intErr = ErrCode; done.Set(); });
                if (!done.Wait(5000)) { throw new TimeoutException("no callback within 5 s"); }
            }
            return intErr;
        }

        public static bool WaitFor(Func<bool> condition, int intTimeout = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(intTimeout);
            while (!condition())
            {
                if (DateTime.Now > end) { return false; }
                Thread.Sleep(20);
            }
            return true;
        }

        public void Dispose()
        {
            if (Frame != null) { Frame.Disconnect(true); }
            Device.Dispose();
        }
    }
}
