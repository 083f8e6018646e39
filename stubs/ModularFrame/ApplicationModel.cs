// Stand-in for the application model of the media-management client library: the current
// application and its client, which names the server it talks to (the setting
// ModularFrame\MmsServerName, "localhost" when unset).
using CsLib;

public class ApplicationModel
{
    public static ApplicationModel Current { get; } = new ApplicationModel();

    public MmsClient MmsClient { get; } = new MmsClient();
}

public class MmsClient
{
    public string MmsServerName
    {
        get { return GvRegistry.The.GetString("MmsServerName", "localhost", "ModularFrame"); }
    }
}
