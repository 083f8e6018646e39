// Stand-in for the channel controllers of the outside media-server SDK that
// MediaServerChannelController imports: load, cue and eject clips on a channel of the
// in-memory server, channel properties, E-to-E and storage. A controller answers only while its
// client owns the channel; once another client has taken it, it raises StolenChannelException.
using System;
using System.Linq;
using System.Runtime.Remoting;
using System.Xml;
using MediaServerSdk.AppServer;

namespace MediaServerSdk.Control
{
    public interface ISimpleController
    {
        void GetStorage(string volume, out int clipCount, out int megabyteCount, ref string timeRemaining);
    }

    public interface ISimplePlayerRecorder : ISimpleController
    {
        /// <summary>"Eject" when nothing is loaded, "Loaded" after Load, "Cued" after CueStart.</summary>
        string State { get; }
        bool PlaybackEtoE { get; set; }
        void Load(string uri);
        void CueStart();
        void Eject();
        void SetChannelProperty(string name, object value);
        object GetChannelProperty(string name);
    }

    internal sealed class PlayerRecorder : ISimplePlayerRecorder, IDisposable
    {
        private readonly MediaServer _server;
        private readonly AppServerMgrProxy _proxy;
        private readonly Channel _channel;
        private readonly int _generation;
        private DateTime _lastUse = DateTime.UtcNow;
        private bool _expired;
        private bool _disposed;

        public PlayerRecorder(MediaServer server, AppServerMgrProxy proxy, Channel channel)
        {
            _server = server;
            _proxy = proxy;
            _channel = channel;
            _generation = server.Generation;
        }

        private T Run<T>(Func<T> action)
        {
            lock (_server.Sync)
            {
                if (_disposed)
                    throw new ObjectDisposedException("PlayerRecorder");
                if (_generation != _server.Generation || !_proxy.IsConnected() || _server.Restarting)
                    throw MediaServer.ServiceGone();
                if (_expired || DateTime.UtcNow - _lastUse > ServerSettings.ControllerLease)
                {
                    _expired = true;
                    throw new RemotingTimeoutException("Channel " + _channel.Index + " controller lease expired");
                }
                if (_channel.Owner != _proxy)
                    throw new StolenChannelException("Channel " + _channel.Index + " is controlled by another client");
                _lastUse = DateTime.UtcNow;
                return action();
            }
        }

        private void Run(Action action)
        {
            Run<object>(() => { action(); return null; });
        }

        private XmlElement ChannelElement
        {
            get { return _server.ChannelElement(_channel.Index); }
        }

        public string State
        {
            get { return Run(() => _channel.State); }
        }

        public bool PlaybackEtoE
        {
            get { return Run(() => _channel.EtoE); }
            set { Run(() => { _channel.EtoE = value; }); }
        }

        /// <summary>
        /// A recorder channel cannot load a clip.
        /// </summary>
        public void Load(string uri)
        {
            Run(() =>
            {
                if (ChannelElement.GetAttribute("channelDef") == "KeyFillRecorder")
                    throw new InvalidOperationException("Channel " + _channel.Index + " is a recorder");
                Clip clip = _server.GetClip(uri);
                _channel.Loaded = clip;
                _channel.Position = clip.MarkIn;
                _channel.State = "Loaded";
            });
        }

        public void CueStart()
        {
            Run(() =>
            {
                if (_channel.Loaded == null)
                    throw new InvalidOperationException("Nothing loaded on channel " + _channel.Index);
                _channel.Position = _channel.Loaded.MarkIn;
                _channel.State = "Cued";
            });
        }

        public void Eject()
        {
            Run(() =>
            {
                _channel.Loaded = null;
                _channel.Position = 0;
                _channel.State = "Eject";
            });
        }

        /// <summary>
        /// "channelDef" and "timermode" are the channel's configuration (Channel/@channelDef,
        /// Channel/Remote/@timerMode); the definition changes only with nothing loaded. Other
        /// properties are kept per channel.
        /// </summary>
        public void SetChannelProperty(string name, object value)
        {
            Run(() =>
            {
                switch (name.ToLowerInvariant())
                {
                    case "channeldef":
                        if (_channel.Loaded != null)
                            throw new InvalidOperationException("Channel " + _channel.Index + " has a clip loaded");
                        ChannelElement.SetAttribute("channelDef", Convert.ToString(value));
                        break;
                    case "timermode":
                        ((XmlElement)ChannelElement.SelectSingleNode("Remote")).SetAttribute("timerMode", Convert.ToString(value));
                        break;
                    default:
                        _channel.Properties[name] = value;
                        break;
                }
            });
        }

        public object GetChannelProperty(string name)
        {
            return Run(() =>
            {
                object value;
                switch (name.ToLowerInvariant())
                {
                    case "channeldef":
                        return ChannelElement.GetAttribute("channelDef");
                    case "timermode":
                        return ((XmlElement)ChannelElement.SelectSingleNode("Remote")).GetAttribute("timerMode");
                    default:
                        return _channel.Properties.TryGetValue(name, out value) ? value : null;
                }
            });
        }

        /// <summary>
        /// Clips and megabytes used on the volume, and the record time its free space holds.
        /// </summary>
        public void GetStorage(string volume, out int clipCount, out int megabyteCount, ref string timeRemaining)
        {
            int clips = 0, megabytes = 0;
            string remaining = Run(() =>
            {
                if (!string.Equals(volume, ServerSettings.VolumeName, StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("Volume not found: " + volume);
                long used = _server.UsedBytes;
                clips = _server.Bins.Values.Sum(b => b.Clips.Count);
                megabytes = (int)(used >> 20);
                long freeFields = Math.Max(0, ServerSettings.VolumeCapacity - used) / ServerSettings.BytesPerField;
                return _server.FormatTimecode((int)Math.Min(freeFields, int.MaxValue));
            });
            clipCount = clips;
            megabyteCount = megabytes;
            timeRemaining = remaining;
        }

        /// <summary>
        /// Releases the channel when this controller's client owns it.
        /// </summary>
        public void Dispose()
        {
            lock (_server.Sync)
            {
                if (!_disposed && _channel.Owner == _proxy && _generation == _server.Generation)
                    _channel.Owner = null;
                _disposed = true;
            }
        }
    }
}
