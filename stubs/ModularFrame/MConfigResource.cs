// Stand-in for the frame library's modular configuration resource: the IP auto-detect request.
// The frame takes a request over its control port (ModAnalogFrame.tcpport): sent while the port is
// connected, the request is taken at once (its 0-based input range and modes are what the frame
// holds) and is then complete; sent while the port is down, it is not taken and not complete.
using SharedEnums;

public static class MConfigResource
{
    public static int AutoDetectStart { get; private set; }
    public static int AutoDetectEnd { get; private set; }
    public static eIpVideoMode AutoDetectVideo { get; private set; }
    public static eIpAudioMode AutoDetectAudio { get; private set; }

    private static bool _autoRequestComplete;

    public static void SendIpConfigAutoDetect(int start, int end, eIpVideoMode video, eIpAudioMode audio)
    {
        _autoRequestComplete = ModAnalogFrame.tcpport.Connected;
        if (!_autoRequestComplete)
        {
            return;
        }
        AutoDetectStart = start;
        AutoDetectEnd = end;
        AutoDetectVideo = video;
        AutoDetectAudio = audio;
    }

    public static bool ConfigGetIpAutoRequestComplete()
    {
        return _autoRequestComplete;
    }
}
