// Stand-in for the frame library's modular configuration resource: the IP auto-detect request.
// The stand-in frame takes the request at once, so the request is complete once sent.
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
        AutoDetectStart = start;
        AutoDetectEnd = end;
        AutoDetectVideo = video;
        AutoDetectAudio = audio;
        _autoRequestComplete = true;
    }

    public static bool ConfigGetIpAutoRequestComplete()
    {
        return _autoRequestComplete;
    }
}
