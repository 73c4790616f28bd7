// Stand-in for the vendor's licence server that garroLio's frmEnterCode asks (LicenceClient) to
// check a product key. It reads each request line, "KEY|product|suite|productNo|machineId|key",
// and always refuses: it holds no keys, so no key passes.
// Start: mono stubs/LicenceServer/bin/Debug/net48/LicenceServer.exe [port]   (default 5150)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace LicenceServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5150;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Licence server stand-in on 127.0.0.1:" + port + ", refusing every key");
            Serve(listener);
        }

        /// <summary>
        /// Answers one request per connection until the listener is stopped.
        /// </summary>
        public static void Serve(TcpListener listener)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;     // Listener stopped
                }
                using (client)
                {
                    try
                    {
                        client.ReceiveTimeout = 5000;
                        NetworkStream stream = client.GetStream();
                        string request = new StreamReader(stream).ReadLine() ?? string.Empty;
                        StreamWriter writer = new StreamWriter(stream);
                        writer.WriteLine(Answer(request));
                        writer.Flush();
                    }
                    catch (IOException)
                    {
                        // Client gone
                    }
                }
            }
        }

        private static string Answer(string request)
        {
            string[] fields = request.Split('|');
            if (fields.Length != 6 || fields[0] != "KEY")
            {
                return "REFUSED malformed request";
            }
            if (fields[5].Length == 0)
            {
                return "REFUSED no product key";
            }
            return "REFUSED product key " + fields[5] + " is not issued for machine " + fields[4];
        }
    }
}
