// Stand-in for the frame's end of its control port, where the frame address is this machine and
// nothing else listens on the control port (the menu's own frame stand-in is in-process): it
// listens there, takes each request line that comes over a connection (IpConfigAutoDetect, the
// 0-based input range and the modes), holds the last one it took and acknowledges it by sending
// the line back.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SharedEnums;

public static class FrameEnd
{
    public static int AutoDetectStart { get; private set; }
    public static int AutoDetectEnd { get; private set; }
    public static eIpVideoMode AutoDetectVideo { get; private set; }
    public static eIpAudioMode AutoDetectAudio { get; private set; }

    // False where the address is not this machine's or something else holds the port.
    public static bool Listen(string address, int port)
    {
        TcpListener listener;
        try
        {
            listener = new TcpListener(Dns.GetHostAddresses(address)[0], port);
            listener.Start();
        }
        catch (SocketException)
        {
            return false;
        }
        new Thread(() =>
        {
            while (true)
            {
                TcpClient menu = listener.AcceptTcpClient();
                ThreadPool.QueueUserWorkItem(state => Serve(menu));
            }
        }) { IsBackground = true }.Start();
        return true;
    }

    private static void Serve(TcpClient menu)
    {
        using (menu)
        {
            try
            {
                StreamReader reader = new StreamReader(menu.GetStream());
                StreamWriter writer = new StreamWriter(menu.GetStream()) { AutoFlush = true };
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] fields = line.Split(' ');
                    AutoDetectStart = int.Parse(fields[1]);
                    AutoDetectEnd = int.Parse(fields[2]);
                    AutoDetectVideo = (eIpVideoMode)Enum.Parse(typeof(eIpVideoMode), fields[3]);
                    AutoDetectAudio = (eIpAudioMode)Enum.Parse(typeof(eIpAudioMode), fields[4]);
                    writer.WriteLine(line);
                }
            }
            catch (IOException)
            {
                // The menu dropped the connection.
            }
        }
    }
}
