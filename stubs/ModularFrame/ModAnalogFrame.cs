// Stand-in for the modular frame's analog control port (ModAnalogFrame.tcpport) that the Video IP
// control page checks before it sends requests. The port is a plain TCP client; it reports
// Connected only once something has connected it.
using System.Net.Sockets;

public static class ModAnalogFrame
{
    public static TcpClient tcpport = new TcpClient();
}
