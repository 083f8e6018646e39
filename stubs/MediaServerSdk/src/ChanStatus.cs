// Stand-in for the channel status reader of the outside media-server SDK that
// MediaServerChannelController imports: what a channel of the in-memory server has loaded,
// where it stands, and its reference and timecode signals as the configuration gives them.
using System;
using System.Linq;
using System.Xml;
using MediaServerSdk.AppServer;

namespace MediaServerSdk.ChanStatus
{
    public interface IChanStatus
    {
        object GetStatus(string name);
    }

    internal sealed class ChannelStatus : IChanStatus, IDisposable
    {
        private readonly AppServerImpl _appServer;
        private readonly MediaServer _server;
        private readonly Channel _channel;

        public ChannelStatus(AppServerImpl appServer, Channel channel)
        {
            _appServer = appServer;
            _server = appServer.Server;
            _channel = channel;
        }

        /// <summary>
        /// Reference is present when the system names a reference standard and locked when the
        /// channel's output runs in the same rate family. LTC in the ancillary data is present
        /// when the loaded clip has a timecode track, VITC when the channel's AncData is also
        /// assigned. A channel is offline to this client while another client owns it.
        /// </summary>
        public object GetStatus(string name)
        {
            lock (_server.Sync)
            {
                _appServer.Check();
                XmlElement element = _server.ChannelElement(_channel.Index);
                string reference = _server.ReferenceStandard;
                bool referencePresent = reference.Length > 0;
                bool ltc = _channel.Loaded != null && _channel.Loaded.Count("Timecode") > 0;
                int timecode = (_channel.Loaded != null ? _channel.Loaded.StartTimecode : 0) + _channel.Position;
                switch (name.ToLowerInvariant())
                {
                    case "asseturi":
                        return _channel.Loaded != null ? _server.ClipUri(_channel.Loaded) : "";
                    case "referencepresent":
                        return referencePresent;
                    case "referencelocked":
                        XmlNode output = _server.Config.SelectSingleNode(string.Format("//VideoOutput[@id=//Channel[@channelIndex=\"{0}\"]/Video/VideoOutputComponent/@id]/@videoOutputFormat", _channel.Index));
                        return referencePresent && output != null && MediaServer.IsPalFamily(output.Value) == MediaServer.IsPalFamily(reference);
                    case "ancltcpresent":
                        return ltc;
                    case "ancvitcpresent":
                        XmlElement anc = element == null ? null : element.SelectSingleNode("AncData") as XmlElement;
                        return ltc && anc != null && anc.GetAttribute("assigned") == "true";
                    case "channeloffline":
                        return _channel.Owner != null && _channel.Owner != _appServer.Proxy;
                    case "timecodestr":
                        return _server.FormatTimecode(timecode);
                    case "timecode":
                        return timecode;
                    default:
                        throw new ArgumentException("Unknown status: " + name);
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
