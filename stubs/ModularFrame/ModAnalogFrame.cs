// Stand-in for the modular frame's analog control port (ModAnalogFrame.tcpport) that the Video IP
// control page checks before it sends requests. The port is a plain TCP client to the frame address
// the menu connects to (GvRegistry.FrameIPAddress) on the control port of the setting
// ModularFrame\ControlPort (5000, the frame port of the menu, when unset), both read at each use.
// A use of the port while it is not connected there (the first use, a use after a failed connect or
// request, or after either setting changed) connects it before the use returns; it reports
// Connected once the connection is made. Where the frame address is this machine and nothing
// listens on the control port (the menu's own frame stand-in is in-process), the stand-in listens
// there itself as the frame's end (FrameEnd) and connects to it.
using System;
using System.Net.Sockets;
using CsLib;

public static class ModAnalogFrame
{
    // How long a connect, and the frame's answer to a request, may take (ms).
    private const int Timeout = 1000;

    private static TcpClient _port = new TcpClient();
    private static string _target;

    public static TcpClient tcpport
    {
        get
        {
            string address = GvRegistry.FrameIPAddress;
            int port = GvRegistry.The.GetInteger("ControlPort", 5000, "ModularFrame");
            if (!_port.Connected || _target != address + ":" + port)
            {
                _target = address + ":" + port;
                if (!Connect(address, port) && FrameEnd.Listen(address, port))
                {
                    Connect(address, port);
                }
            }
            return _port;
        }
    }

    // Drops the connection after a request the frame did not take, so that the next use connects again.
    internal static void Drop()
    {
        _port.Close();
        _port = new TcpClient();
    }

    private static bool Connect(string address, int port)
    {
        Drop();
        _port.ReceiveTimeout = Timeout;
        try
        {
            _port.ConnectAsync(address, port).Wait(Timeout);
        }
        catch (AggregateException)
        {
            // No frame answers: the port stays unconnected.
        }
        return _port.Connected;
    }
}
