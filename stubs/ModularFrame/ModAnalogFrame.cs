// Stand-in for the modular frame's analog control port (ModAnalogFrame.tcpport) that the Video IP
// control page checks before it sends requests. The port is a plain TCP client that connects, when
// first used, to the frame address the menu connects to (GvRegistry.FrameIPAddress) on the control
// port of the setting ModularFrame\ControlPort (5000, the frame port of the menu, when unset). It
// reports Connected once the connection is made.
using System.Net.Sockets;
using CsLib;

public static class ModAnalogFrame
{
    public static TcpClient tcpport = new TcpClient();

    // A static constructor, so that the settings are read when the port is first used.
    static ModAnalogFrame()
    {
        tcpport.BeginConnect(GvRegistry.FrameIPAddress, GvRegistry.The.GetInteger("ControlPort", 5000, "ModularFrame"), result =>
        {
            try
            {
                tcpport.EndConnect(result);
            }
            catch (SocketException)
            {
                // No frame answers: the port stays unconnected.
            }
        }, null);
    }
}
