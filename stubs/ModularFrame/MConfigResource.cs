// Stand-in for the frame library's modular configuration resource: the IP auto-detect request.
// The request goes to the frame over its control port (ModAnalogFrame.tcpport) as one line
// (IpConfigAutoDetect, the 0-based input range and the modes); it is complete once the frame end
// has taken it and sent the line back. A request the frame does not take (the port down, or no
// answer in time) is not complete, and the port connects again at its next use.
using System.IO;
using System.Net.Sockets;
using System.Text;
using SharedEnums;

public static class MConfigResource
{
    private static bool _autoRequestComplete;

    public static void SendIpConfigAutoDetect(int start, int end, eIpVideoMode video, eIpAudioMode audio)
    {
        _autoRequestComplete = false;
        TcpClient port = ModAnalogFrame.tcpport;
        if (!port.Connected)
        {
            return;
        }
        string request = string.Join(" ", "IpConfigAutoDetect", start, end, video, audio);
        try
        {
            byte[] bytes = Encoding.ASCII.GetBytes(request + "\n");
            port.GetStream().Write(bytes, 0, bytes.Length);
            _autoRequestComplete = new StreamReader(port.GetStream()).ReadLine() == request;
        }
        catch (IOException)
        {
            // The frame is gone or does not answer.
        }
        if (!_autoRequestComplete)
        {
            ModAnalogFrame.Drop();
        }
    }

    public static bool ConfigGetIpAutoRequestComplete()
    {
        return _autoRequestComplete;
    }
}
