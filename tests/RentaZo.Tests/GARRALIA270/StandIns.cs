using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace RentaZo.Tests.GARRALIA270
{
    /// <summary>
    /// Starts the GARRALIA270 stand-in (stubs/GARRALIA270Device: SSH on 127.0.2.70:22, device socket on
    /// 127.0.2.70:3491) and the update server stand-in (stubs/UpdateServer: proxy on 127.0.0.1:8081, FTP on
    /// 127.0.0.1:21) with Debian's python3, each on a folder of its own, and stops them afterwards. The
    /// device stand-in has a loopback address of the tests' own, so that one started for a try of the
    /// program is not the one these tests talk to.
    /// </summary>
    public sealed class StandIns : IDisposable
    {
        public const string DeviceAddress = "127.0.2.70";
        public const int ProxyPort = 8081;

        public readonly string DeviceFolder;
        public readonly string UpdateFolder;
        private readonly List<Process> _Processes = new List<Process>();

        public StandIns()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "RentaZo.sln")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            string folder = Path.Combine(Path.GetTempPath(), "rentazo_standins");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            DeviceFolder = Path.Combine(folder, "device");
            UpdateFolder = Path.Combine(folder, "update");
            Start(Path.Combine(root, "stubs/GARRALIA270Device/garralia270_device.py"), "--dir " + DeviceFolder + " --address " + DeviceAddress, DeviceAddress, 22, 3491);
            Start(Path.Combine(root, "stubs/UpdateServer/update_server.py"), "--dir " + UpdateFolder + " --port " + ProxyPort, "127.0.0.1", ProxyPort, 21);
        }

        /// <summary>
        /// Where the stand-in keeps the device's file of this path.
        /// </summary>
        public string DeviceFile(string devicePath)
        {
            return Path.Combine(DeviceFolder, "files", devicePath.TrimStart('/'));
        }

        private void Start(string script, string arguments, string address, params int[] ports)
        {
            foreach (int port in ports)
            {
                if (Listening(address, port))
                    throw new Exception(address + ":" + port + " is taken: another stand-in would answer instead of " + script);
            }
            Process standIn = Process.Start(new ProcessStartInfo("/usr/bin/python3", "\"" + script + "\" " + arguments) { UseShellExecute = false });
            _Processes.Add(standIn);
            foreach (int port in ports)
            {
                for (int i = 0; !Listening(address, port); i++)
                {
                    if (standIn.HasExited || i == 100)
                        throw new Exception(script + " did not start (is port " + port + " taken?)");
                    Thread.Sleep(200);
                }
            }
            Thread.Sleep(200);
            if (standIn.HasExited)
                throw new Exception(script + " stopped at start (is one of its ports taken?)");
        }

        private static bool Listening(string address, int port)
        {
            try
            {
                using (new TcpClient(address, port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            foreach (Process standIn in _Processes)
            {
                if (!standIn.HasExited)
                    standIn.Kill();
                standIn.WaitForExit();
            }
        }
    }
}
