using System.IO;
using System.Net.Sockets;
using LicenseSecurity.Properties;

namespace garroLio
{
    /// <summary>
    /// Client of the vendor's licence server at the address and port in the settings: sends one
    /// request line and returns the server's one reply line.
    /// </summary>
    internal static class LicenceClient
    {
        public static string Send(string request)
        {
            using (TcpClient client = new TcpClient())
            {
                client.SendTimeout = 5000;
                client.ReceiveTimeout = 5000;
                client.Connect(Settings.Default.LicenceServerAddress, Settings.Default.LicenceServerPort);
                NetworkStream stream = client.GetStream();
                StreamWriter writer = new StreamWriter(stream);
                writer.WriteLine(request);
                writer.Flush();
                return new StreamReader(stream).ReadLine() ?? string.Empty;
            }
        }
    }
}
