// Stand-in for the scanning frame (scan controller = board 3, NIR sensor board = board 1) that
// MultiScanView reaches over Ethernet. The real unit cannot be had here, so this plays one or more
// frames on loopback in the wire format of PROTOCOL.md (beside this file): TCP port 10001 at each frame's
// 127.0.0.x address and the discovery reply on the UDP ports the engine queries (30718, 3250).
// Commands go through one generic store: NAME=value stores (checked against the limits table when
// it has an entry), NAME?args reads back, NAME?* answers the table's limits. Only the commands that
// move the frame or work something out (START, STOP, PARK, LEFT, RIGHT, SD, ZONES, NEWCAL, DELCAL,
// EECLR, CALCNT, the averages and diagnostics) have their own code.
// Errors: "?" unknown command, "?1" bad request, "?2" value outside its limits, "?3" refused action.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ScanFrameStub
{
    /// <summary>
    /// One run of the stand-in: the frames named by (address, name, serial) triples. A discovery
    /// query reaching any of them is answered by all of them, each from its own address.
    /// </summary>
    public class ScanFrameDevice : IDisposable
    {
        public const int TcpPort = 10001;
        public static readonly int[] DiscoveryPorts = { 30718, 3250 };
        public readonly List<FrameUnit> Frames = new List<FrameUnit>();

        public ScanFrameDevice(params string[] args)
        {
            for (int i = 0; i + 2 < args.Length; i += 3)
            {
                Frames.Add(new FrameUnit(this, args[i], args[i + 1], args[i + 2]));
            }
        }

        /// <summary>
        /// Opens the TCP and UDP ports of every frame; throws SocketException when one is taken.
        /// </summary>
        public void Start()
        {
            try { foreach (FrameUnit f in Frames) { f.Start(); } }
            catch { Dispose(); throw; }
        }

        public void Dispose()
        {
            foreach (FrameUnit f in Frames) { f.Dispose(); }
        }

        public static void Main(string[] args)
        {
            if (args.Length < 3 || args.Length % 3 != 0)
            {
                Console.WriteLine("usage: ScanFrameDevice.exe <127.0.0.x> <name> <serial> [<127.0.0.y> <name> <serial> ...]");
                return;
            }
            ScanFrameDevice device = new ScanFrameDevice(args);
            device.Start();
            foreach (FrameUnit f in device.Frames)
            {
                Console.WriteLine("Frame \"" + f.Name + "\" (" + f.Serial + ") on " + f.Address + ":" + TcpPort + ", discovery UDP " + string.Join("/", DiscoveryPorts));
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }

    /// <summary>
    /// One scanning frame: its settings store, its carriage and its profiles.
    /// </summary>
    public class FrameUnit : IDisposable
    {
        /// <summary>
        /// "board NAME|limits|default": limits are "min max" or a maximum text length.
        /// </summary>
        private static readonly string[] TableText = {
            "3 NAME|20|", "3 SER|10|", "3 PROD|40|", "3 MXCAL||20", "3 CAL||1", "3 CALINX||1", "3 ID||1",
            "3 TARG|-1000 1000|5", "3 ALRHI|-1000 1000|8", "3 ALRLO|-1000 1000|2", "3 ALEHI|-1000 1000|7",
            "3 ALELO|-1000 1000|3", "3 RNGHI|-1000 1000|10", "3 RNGLO|-1000 1000|0",
            "3 MPOS|0 2000|100", "3 IPOS|0 2000|1100", "3 AMLIM|0 2000|50", "3 AILIM|0 2000|1150", "3 CELOV|0 500|50",
            "3 PPOS|0 2000|0", "3 SPD|10 2000|500", "3 ARES|0 1|1", "3 VZCNT|1 100|20", "3 ELIM||1200", "3 MEDGE||100", "3 IEDGE||1100",
            "3 INV|0 1|0", "3 RLIM|0 1|0", "3 SMODE|3 4|4", "3 AOEN|0 1|0", "3 AOMODE|0 2|0", "3 AOSRC|0 3|0", "3 AOLO|-1000 1000|0", "3 AOHI|-1000 1000|100",
            "1 NAME|20|", "1 TNAME|20|", "1 UNITS|5|", "1 TUNITS|5|", "1 PROD|40|", "1 MXCAL||20", "1 CAL||1", "1 CEN||F",
            "1 DIG|0 3|2", "1 SPAN|-1000 1000|25", "1 ZERO|-1000 1000|-20", "1 ALRHI|-1000 1000|8", "1 ALRLO|-1000 1000|2",
            "1 OFSET|-100 100|0", "1 DAMP|0 60|5", "1 TDAMP|0 60|5", "1 CH2SRC|0 3|1", "1 RPMT|1000 6000|3000",
            "1 MSTAT||0", "1 VSTAT||0", "1 VCC|4.5 5.5|5.02", "1 VP|14 16|15.1", "1 VN|-16 -14|-14.9", "1 BTEMP||35.2",
            "1 FILT||0 0.91 0.88 0.93 0.86 0.95 0.9 0.89 0.92 0.87 0.94 0.9 0.91" };
        private static readonly Dictionary<string, string[]> Table = TableText.ToDictionary(s => s.Split('|')[0], s => s.Split('|'));
        // Names indexed by constituent, not by calibration: EECLR and DELCAL leave them alone.
        private static readonly string[] ConstituentNames = { "NAME", "UNITS", "DAMP" };

        public readonly string Address, Name, Serial;
        private readonly ScanFrameDevice Device;
        private readonly object Sync = new object();
        private readonly Dictionary<string, string> Store = new Dictionary<string, string>();
        private readonly int[] Count = new int[4];
        private readonly List<TcpClient> Clients = new List<TcpClient>();
        private readonly UdpClient[] Udp = new UdpClient[ScanFrameDevice.DiscoveryPorts.Length];
        private readonly Random Rnd = new Random();
        private TcpListener Listener;
        private readonly List<Thread> Threads = new List<Thread>();
        private Timer Motion;
        private DateTime LastTick = DateTime.UtcNow;
        private volatile bool Stopping;

        private byte Control = 2, State, Flag;
        // Limit switch bits of the scan status word: a jog that reaches an end drives onto its switch.
        private ushort Switches;
        private float Position;
        private int Direction = 1, ParkDelay, ScanNumber, BinZones = 20;
        private readonly float[] Profile0 = new float[100], Profile1 = new float[100];

        public FrameUnit(ScanFrameDevice device, string address, string name, string serial)
        {
            Device = device; Address = address; Name = name; Serial = serial;
            Store["3|NAME|"] = name; Store["3|SER|"] = serial; Store["3|VER|"] = "3.06a"; Store["1|VER|"] = "3.06a";
            string[] names = { "Moisture", "Fat", "Protein" };
            for (int i = 0; i < 3; i++) { Store["1|NAME|" + i] = names[i]; Store["1|UNITS|" + i] = "%"; }
            Store["1|TNAME|"] = "Temperature"; Store["1|TUNITS|"] = "C";
            for (int i = 1; i <= 2; i++) { Store["1|PROD|" + i] = "Calibration " + i; Store["3|PROD|" + i] = "Recipe " + i; }
            Count[1] = Count[3] = 2;
            NewScan();
        }

        public void Start()
        {
            Listener = new TcpListener(IPAddress.Parse(Address), ScanFrameDevice.TcpPort);
            Listener.Start();
            try
            {
                for (int i = 0; i < Udp.Length; i++)
                {
                    Udp[i] = new UdpClient(new IPEndPoint(IPAddress.Parse(Address), ScanFrameDevice.DiscoveryPorts[i]));
                    Udp[i].Client.ReceiveTimeout = 100;
                    int port = i;
                    Threads.Add(new Thread(() => Discovery(port)) { IsBackground = true });
                }
            }
            catch
            {
                Listener.Stop();
                foreach (UdpClient u in Udp) { if (u != null) { u.Close(); } }
                throw;
            }
            Threads.Add(new Thread(AcceptLoop) { IsBackground = true });
            Threads.ForEach(t => t.Start());
            Motion = new Timer(s => Tick(), null, 100, 100);
        }

        /// <summary>
        /// The unit drops its connection: every open TCP connection is shut down, and the thread
        /// reading it closes it (each socket is closed only by the thread that waits on it).
        /// </summary>
        public void DropConnection()
        {
            lock (Clients)
            {
                foreach (TcpClient c in Clients)
                {
                    try { c.Client.Shutdown(SocketShutdown.Both); } catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Stops the frame; its ports are free when this returns.
        /// </summary>
        public void Dispose()
        {
            Stopping = true;
            if (Motion != null) { Motion.Dispose(); }
            DropConnection();
            foreach (Thread t in Threads) { t.Join(1000); }
        }

        #region Ports

        private void Discovery(int port)
        {
            while (!Stopping)
            {
                try
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    string query = Encoding.ASCII.GetString(Udp[port].Receive(ref from));
                    if (!query.StartsWith("NAME?")) { continue; }
                    foreach (FrameUnit f in Device.Frames)
                    {
                        byte[] reply = Encoding.ASCII.GetBytes(f.Name + " - " + f.Serial + "\r");
                        f.Udp[port].Send(reply, reply.Length, from);
                    }
                }
                catch (Exception) { }
            }
            Udp[port].Close();
        }

        private void AcceptLoop()
        {
            while (!Stopping)
            {
                if (!Listener.Pending()) { Thread.Sleep(20); continue; }
                TcpClient client = Listener.AcceptTcpClient();
                lock (Clients) { Clients.Add(client); }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
            Listener.Stop();
        }

        /// <summary>
        /// A first byte below 0x10 makes the whole read one binary request; otherwise text is
        /// gathered up to each CR.
        /// </summary>
        private void Serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] buffer = new byte[1024];
                StringBuilder line = new StringBuilder();
                int n;
                while ((n = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (line.Length == 0 && buffer[0] < 0x10)
                    {
                        byte[] reply = Binary(buffer, n);
                        stream.Write(reply, 0, reply.Length);
                        continue;
                    }
                    foreach (char ch in Encoding.UTF8.GetString(buffer, 0, n))
                    {
                        if (ch == '\n') { continue; }
                        if (ch != '\r') { line.Append(ch); continue; }
                        byte[] reply = Encoding.UTF8.GetBytes(Command(line.ToString()) + "\r");
                        line.Clear();
                        stream.Write(reply, 0, reply.Length);
                    }
                }
            }
            catch (Exception) { }
            finally
            {
                lock (Clients) { Clients.Remove(client); }
                client.Close();
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// "[$board]NAME" then "?*", "?args", "=args value" or nothing (an action). No prefix is
        /// the connection object, the scan controller.
        /// </summary>
        public string Command(string strLine)
        {
            int board = 3;
            if (strLine.Length >= 2 && strLine[0] == '$' && char.IsDigit(strLine[1]))
            {
                board = strLine[1] - '0';
                strLine = strLine.Substring(2);
            }
            if (board == 0) { board = 3; }
            if (board != 1 && board != 3) { return "?1"; }
            int i = 0;
            while (i < strLine.Length && char.IsLetterOrDigit(strLine[i])) { i++; }
            string name = strLine.Substring(0, i), rest = strLine.Substring(i);
            lock (Sync)
            {
                if (rest.StartsWith("?*")) { string[] e; return Table.TryGetValue(board + " " + name, out e) && e[1].Length > 0 ? e[1] : "?"; }
                if (rest.StartsWith("?")) { return Read(board, name, rest.Substring(1).Trim()); }
                if (rest.StartsWith("=")) { return Write(board, name, rest.Substring(1).Trim()); }
                return rest.Length == 0 ? Action(board, name) : "?";
            }
        }

        private string Read(int board, string name, string args)
        {
            string v;
            switch (name)
            {
                case "OBJ": return "3";
                case "CALCNT": return Count[board].ToString();
                case "ZONES": return string.Join(" ", (args == "T" ? Profile1 : Profile0).Take(Zones(args == "T" ? 1 : 0)).Select(F));
                case "MAVG": return F(Profile0.Take(Zones(0)).Average());
                case "TAVG": return F(Profile1.Take(Zones(1)).Average());
                case "WIDTH": return F(Number(3, "IEDGE", "") - Number(3, "MEDGE", ""));
                case "RPM": return F(Number(1, "RPMT", "") + (float)Rnd.NextDouble() - 0.5f);
                case "SSPD": return F(Speed());
                case "STIME": return F((Number(3, "IEDGE", "") - Number(3, "MEDGE", "")) / Speed());
                case "SCNT": return Zones(0).ToString();
            }
            if (Store.TryGetValue(board + "|" + name + "|" + args, out v)) { return v; }
            // "MPOS?1 0" reads what "MPOS=1 150" wrote: a trailing channel 0 may be left off.
            if (args.EndsWith(" 0") && Store.TryGetValue(board + "|" + name + "|" + args.Substring(0, args.Length - 2), out v)) { return v; }
            string[] e;
            return Table.TryGetValue(board + " " + name, out e) && e[2].Length > 0 ? e[2] : "?";
        }

        /// <summary>
        /// Leading whole numbers are the indexes (calibration or recipe, then constituent or
        /// channel), the rest is the value: "SPAN=1 0 1.5", "NAME=Frame A", "TDAMP= 2".
        /// </summary>
        private string Write(int board, string name, string args)
        {
            string[] tokens = args.Split(' ');
            int n = 0, dummy;
            while (n < tokens.Length - 1 && int.TryParse(tokens[n], out dummy)) { n++; }
            string index = string.Join(" ", tokens, 0, n), value = string.Join(" ", tokens, n, tokens.Length - n);
            string[] e;
            if (Table.TryGetValue(board + " " + name, out e) && !Allowed(e[1], value)) { return "?2"; }
            if (name == "DELCAL") { return Delete(board, value); }
            if (name == "CAL" && (!int.TryParse(value, out dummy) || dummy < 1 || dummy > Count[board])) { return "?2"; }
            Store[board + "|" + name + "|" + index] = value;
            return "0";
        }

        private static bool Allowed(string limits, string value)
        {
            string[] mm = limits.Split(' ');
            float v, min, max;
            if (mm.Length == 2 && float.TryParse(mm[0], NumberStyles.Float, CultureInfo.InvariantCulture, out min) && float.TryParse(mm[1], NumberStyles.Float, CultureInfo.InvariantCulture, out max))
            {
                return float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) && v >= min && v <= max;
            }
            int length;
            return !int.TryParse(limits, out length) || value.Length <= length;
        }

        private string Action(int board, string name)
        {
            switch (name)
            {
                case "START": Control = 4; State = 5; Direction = 1; Switches = 0; return "0";
                case "STOP": Control = 2; State = 0; return "0";
                case "PARK": Control = 7; State = 0; ParkDelay = 5; return "0";
                case "LEFT":
                case "RIGHT":
                    Control = 5; State = 0;
                    Position = Math.Max(0, Math.Min(Number(3, "ELIM", ""), Position + (name == "LEFT" ? -10 : 10)));
                    Switches = (ushort)((Position <= 0 ? 0x0004 : 0) | (Position >= Number(3, "ELIM", "") ? 0x0008 : 0));
                    return "0";
                case "SD":
                    string sd = F(Profile0.Take(Zones(0)).Average()) + " " + F(Number(1, "BTEMP", "")) + " " + ((int)Position).ToString() + " "
                        + Control + " " + State + " " + Flag + " " + (0x0400 | Switches).ToString("X4") + " 0000 " + Zones(0) + " 0000";
                    Flag = 0;
                    return sd;
                case "NEWCAL":
                    if (Count[board] >= (int)Number(board, "MXCAL", "")) { return "?3"; }
                    Count[board]++;
                    Store[board + "|PROD|" + Count[board]] = (board == 1 ? "New Cal(" : "New Recipe (") + Count[board] + ")";
                    return "0";
                case "EECLR":
                    foreach (string key in Store.Keys.Where(k => k.StartsWith(board + "|") && !k.EndsWith("|") && !ConstituentNames.Contains(k.Split('|')[1])).ToList()) { Store.Remove(key); }
                    Count[board] = 0;
                    return "0";
            }
            return "?";
        }

        /// <summary>
        /// Removes calibration (or recipe) n; those after it move down one. The one in use and the
        /// last one left cannot be deleted.
        /// </summary>
        private string Delete(int board, string value)
        {
            int n;
            if (!int.TryParse(value, out n) || n < 1 || n > Count[board] || Count[board] <= 1 || n == (int)Number(board, "CAL", "")) { return "?3"; }
            Dictionary<string, string> moved = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> kv in Store.Where(kv => kv.Key.StartsWith(board + "|") && !ConstituentNames.Contains(kv.Key.Split('|')[1])).ToList())
            {
                string[] parts = kv.Key.Split('|');
                string[] index = parts[2].Split(' ');
                int i;
                if (!int.TryParse(index[0], out i) || i < n) { continue; }
                Store.Remove(kv.Key);
                if (i > n) { index[0] = (i - 1).ToString(); moved[parts[0] + "|" + parts[1] + "|" + string.Join(" ", index)] = kv.Value; }
            }
            foreach (KeyValuePair<string, string> kv in moved) { Store[kv.Key] = kv.Value; }
            int cal = (int)Number(board, "CAL", "");
            if (cal > n) { Store[board + "|CAL|"] = (cal - 1).ToString(); }
            Count[board]--;
            return "0";
        }

        #endregion

        #region Binary profile

        /// <summary>
        /// 01 board object property [direction zones] checksum: object 16 properties 12/13 give
        /// constituent 0 zones 1-50/51-100, 14/15 the second profile.
        /// </summary>
        private byte[] Binary(byte[] request, int length)
        {
            if (length < 5 || request[1] != 3 || request[2] != 16 || request[3] < 12 || request[3] > 15) { return Encoding.ASCII.GetBytes("?1\r"); }
            lock (Sync)
            {
                int property = request[3];
                if ((property == 12 || property == 14) && length >= 7) { BinZones = Math.Min((int)request[5], 100); }
                int first = (property % 2 == 0) ? 0 : 50;
                int count = Math.Max(0, Math.Min(50, BinZones - first));
                float[] source = (property < 14) ? Profile0 : Profile1;
                byte[] frame = new byte[4 + count * 4 + 1];
                frame[0] = 0x01;
                frame[1] = (byte)(frame.Length >> 8);
                frame[2] = (byte)frame.Length;
                for (int i = 0; i < count; i++)
                {
                    byte[] b = BitConverter.GetBytes(source[first + i]);
                    if (BitConverter.IsLittleEndian) { Array.Reverse(b); }
                    Buffer.BlockCopy(b, 0, frame, 4 + i * 4, 4);
                }
                for (int i = 0; i < frame.Length - 1; i++) { frame[frame.Length - 1] += frame[i]; }
                return frame;
            }
        }

        #endregion

        #region Carriage

        /// <summary>
        /// About every 100 ms: an auto scan runs between the motor and idler edges at the recipe speed and
        /// makes a new profile at each edge; a park waits, then drives to the park position.
        /// </summary>
        private void Tick()
        {
            lock (Sync)
            {
                DateTime now = DateTime.UtcNow;
                float step = Speed() * (float)(now - LastTick).TotalSeconds, motorEdge = Number(3, "MEDGE", ""), idlerEdge = Number(3, "IEDGE", "");
                switch (Control)
                {
                    case 4:
                        Position += Direction * step;
                        if (Direction > 0 && Position >= idlerEdge) { Position = idlerEdge; Direction = -1; State = 7; Flag = 1; NewScan(); }
                        else if (Direction < 0 && Position <= motorEdge) { Position = motorEdge; Direction = 1; State = 5; Flag = 2; NewScan(); }
                        break;
                    case 7:
                        if (--ParkDelay <= 0) { Control = 8; ParkDelay = 10; }
                        break;
                    case 8:
                        float park = Number(3, "PPOS", Number(3, "CAL", "").ToString());
                        Position += Math.Max(-step, Math.Min(step, park - Position));
                        // It settles at the park position for about a second, longer than a poll period.
                        if (Position == park && --ParkDelay <= 0) { Control = 2; State = 0; }
                        break;
                }
                LastTick = now;
            }
        }

        /// <summary>
        /// New zone values around the recipe targets, different on every scan.
        /// </summary>
        private void NewScan()
        {
            ScanNumber++;
            string recipe = Number(3, "CAL", "").ToString();
            float target0 = Number(3, "TARG", recipe + " 0"), target1 = Number(3, "TARG", recipe + " 1");
            for (int z = 0; z < Profile0.Length; z++)
            {
                Profile0[z] = (float)Math.Round(target0 + 0.4 * Math.Sin(0.35 * z + ScanNumber) + 0.05 * Rnd.NextDouble(), 3);
                Profile1[z] = (float)Math.Round(target1 + 0.3 * Math.Cos(0.25 * z + ScanNumber) + 0.05 * Rnd.NextDouble(), 3);
            }
        }

        private float Speed()
        {
            return Math.Max(10, Number(3, "SPD", Number(3, "CAL", "").ToString()));
        }

        private int Zones(int channel)
        {
            return Math.Max(1, Math.Min(100, (int)Number(3, "VZCNT", Number(3, "CAL", "") + " " + channel)));
        }

        private float Number(int board, string name, string args)
        {
            float v;
            return float.TryParse(Read(board, name, args), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f;
        }

        private static string F(float v)
        {
            return v.ToString("0.###", CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
