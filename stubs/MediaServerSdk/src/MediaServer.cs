// Stand-in for the media server that the outside media-server SDK talks to (used by
// MediaServerChannelController). It is a small in-memory server: one volume with bins, clips
// with tracks and marks, channels that load clips, a configuration XML document and a transfer
// queue. Every answer is computed from what earlier calls did; nothing is canned.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Text;
using System.Xml;

namespace MediaServerSdk
{
    /// <summary>
    /// Settings of the in-memory server. The address it answers on comes from the environment
    /// variable MEDIASERVER_SDK_HOST (127.0.0.1 when unset).
    /// </summary>
    public static class ServerSettings
    {
        public static string HostAddress = string.IsNullOrEmpty(Environment.GetEnvironmentVariable("MEDIASERVER_SDK_HOST"))
            ? "127.0.0.1" : Environment.GetEnvironmentVariable("MEDIASERVER_SDK_HOST");
        /// <summary>Version the server reports; 8 and later list tracks in the /Asset/Track layout.</summary>
        public static string SoftwareVersion = "9.0.0.0";
        public static int BoardId = 0x1A;
        public static string Model = "MediaServer";
        public static string VolumeName = "V:";
        public static int ChannelCount = 4;
        /// <summary>Stored media per field of a clip, in bytes.</summary>
        public static int BytesPerField = 1024;
        public static long VolumeCapacity = 4L << 30;
        public static long TransferBytesPerSecond = 8L << 20;
        public static int RestartMilliseconds = 1000;
        /// <summary>A channel controller unused for longer than this times out.</summary>
        public static TimeSpan ControllerLease = TimeSpan.FromMinutes(10);
    }

    internal sealed class Track
    {
        public string Id = Guid.NewGuid().ToString("B").ToUpperInvariant();
        public string Kind;        // Video, Audio or Timecode
        public string SourceUri;   // where the track's media came from

        public Track Copy(string sourceUri)
        {
            return new Track { Kind = Kind, SourceUri = sourceUri };
        }
    }

    internal sealed class Clip
    {
        public string Name;
        public Bin Bin;
        public DateTime Created = DateTime.Now;
        public DateTime Modified = DateTime.Now;
        public int Length;          // fields of stored media
        public int MarkIn;
        public int MarkOut;
        public int StartTimecode;   // fields since midnight of the first stored field
        public int ThumbnailMark;
        public string Compression;
        public string VideoFormat;
        public List<Track> Tracks = new List<Track>();

        public int Count(string kind)
        {
            return Tracks.Count(t => t.Kind == kind);
        }

        public void Touch()
        {
            Modified = DateTime.Now;
        }
    }

    internal sealed class Bin
    {
        public string Path;         // relative to the volume, "a" or "a/b"
        public Dictionary<string, Clip> Clips = new Dictionary<string, Clip>(StringComparer.OrdinalIgnoreCase);
    }

    internal sealed class Channel
    {
        public int Index;
        public object Owner;        // the proxy whose controllers drive the channel
        public Clip Loaded;
        public int Position;
        public string State = "Eject";
        public bool EtoE;
        public Dictionary<string, object> Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "ltctimerinput", "LTC" },
            { "fastcue", false },
        };
    }

    internal sealed class AsyncOp
    {
        public List<object> Errors = new List<object>();
        public List<object> ErrorUris = new List<object>();
    }

    internal sealed class Transfer
    {
        public int Token;
        public string Source;
        public string Target;
        public string Comment;
        public DateTime Added = DateTime.UtcNow;
        public DateTime Started;
        public int State;           // 0 queued, 1 active, 2 done, 3 error, 4 aborted
        public int Percent;
        public int ErrorCode;
        public long Total;
        public Clip SourceClip;
        public string FilePath;
        public string FileKind;
        public string TargetVolume;
        public string TargetBin;
        public string TargetName;
    }

    /// <summary>
    /// The one in-memory server of this process, reached at ServerSettings.HostAddress.
    /// </summary>
    internal sealed class MediaServer
    {
        public const int XFR_ERR_SOURCE_NOT_FOUND = 1;
        public const int XFR_ERR_TARGET_EXISTS = 2;
        public const int XFR_ERR_IO = 3;
        public const int XFR_ERR_BAD_ITEM = 4;
        public const int XFR_ERR_NO_MEDIA = 5;
        public const int XFR_ERR_RESTART = 6;

        public static readonly MediaServer Instance = new MediaServer();

        public readonly object Sync = new object();
        public int Generation;
        public DateTime RestartEnd = DateTime.MinValue;
        public XmlDocument Config;
        public string PendingConfig;
        public string CurrentBin = "default";
        public readonly Dictionary<string, Bin> Bins = new Dictionary<string, Bin>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<int, Channel> Channels = new Dictionary<int, Channel>();
        public readonly List<AppServer.AppServerImpl> AppServers = new List<AppServer.AppServerImpl>();
        public readonly Dictionary<int, List<object>> Results = new Dictionary<int, List<object>>();
        public readonly Dictionary<int, AsyncOp> AsyncOps = new Dictionary<int, AsyncOp>();
        public readonly List<Transfer> Transfers = new List<Transfer>();
        private DateTime _lastFinish = DateTime.MinValue;
        private int _nextCookie = 1;

        private MediaServer()
        {
            Config = new XmlDocument();
            Config.LoadXml(DefaultConfig());
            Bins.Add("default", new Bin { Path = "default" });
        }

        public static MediaServer Find(string host)
        {
            if (host != null && string.Equals(host.Trim(), ServerSettings.HostAddress, StringComparison.OrdinalIgnoreCase))
                return Instance;
            return null;
        }

        public int NextCookie()
        {
            return _nextCookie++;
        }

        public bool Restarting
        {
            get { return DateTime.UtcNow < RestartEnd; }
        }

        public static Exception ServiceGone()
        {
            return new RemotingException("Requested Service not found");
        }

        /// <summary>
        /// Drops every app server and channel owner, applies a pending configuration and keeps the
        /// server in its boot stages for ServerSettings.RestartMilliseconds.
        /// </summary>
        public void Restart()
        {
            AdvanceTransfers();
            foreach (AppServer.AppServerImpl appServer in AppServers)
                appServer.Alive = false;
            AppServers.Clear();
            foreach (Channel channel in Channels.Values)
            {
                channel.Owner = null;
                channel.Loaded = null;
                channel.Position = 0;
                channel.State = "Eject";
            }
            foreach (Transfer transfer in Transfers.Where(t => t.State == 0 || t.State == 1))
            {
                transfer.State = 3;
                transfer.ErrorCode = XFR_ERR_RESTART;
            }
            Results.Clear();
            AsyncOps.Clear();
            if (PendingConfig != null)
            {
                Config.LoadXml(PendingConfig);
                PendingConfig = null;
            }
            Generation++;
            RestartEnd = DateTime.UtcNow.AddMilliseconds(ServerSettings.RestartMilliseconds);
        }

        #region Video standard and timecode

        public string ReferenceStandard
        {
            get
            {
                XmlNode node = Config.SelectSingleNode("Config/System/SystemVideoReference/@referenceStandard");
                return node == null ? "" : node.Value;
            }
        }

        public static bool IsPalFamily(string format)
        {
            return format.Contains("25Hz") || format.Contains("50Hz");
        }

        public int FieldsPerSecond
        {
            get { return IsPalFamily(ReferenceStandard) ? 50 : 60; }
        }

        /// <summary>
        /// Field count as "HH:MM:SS.FF" (even field) or "HH:MM:SS:FF" (odd field), FF in frames.
        /// </summary>
        public string FormatTimecode(int fields)
        {
            int fps = FieldsPerSecond;
            int f = fields % fps;
            int s = fields / fps;
            return string.Format("{0:00}:{1:00}:{2:00}{3}{4:00}", s / 3600, (s / 60) % 60, s % 60, (f % 2 == 1) ? ':' : '.', f / 2);
        }

        /// <summary>
        /// Packs a field count as hour &lt;&lt; 24 | minute &lt;&lt; 16 | second &lt;&lt; 8 | field.
        /// </summary>
        public int PackTimecode(int fields)
        {
            int fps = FieldsPerSecond;
            int s = fields / fps;
            return ((s / 3600) % 24 << 24) | ((s / 60) % 60 << 16) | (s % 60 << 8) | (fields % fps);
        }

        /// <summary>
        /// A mark given as an int is a field count; a string is a timecode in FormatTimecode's form.
        /// </summary>
        public int ToFields(object mark)
        {
            if (mark is int)
                return (int)mark;
            string text = mark as string;
            if (text == null || text.Length < 11)
                throw new ArgumentException("Invalid mark: " + mark);
            int hours = int.Parse(text.Substring(0, 2), CultureInfo.InvariantCulture);
            int minutes = int.Parse(text.Substring(3, 2), CultureInfo.InvariantCulture);
            int seconds = int.Parse(text.Substring(6, 2), CultureInfo.InvariantCulture);
            int frames = int.Parse(text.Substring(9, 2), CultureInfo.InvariantCulture);
            char separator = text[8];
            return ((hours * 60 + minutes) * 60 + seconds) * FieldsPerSecond + frames * 2 + ((separator == ':' || separator == ';') ? 1 : 0);
        }

        #endregion

        #region Uris, bins and clips

        /// <summary>
        /// Splits "edl/cmf//server/V:/bin/sub/clip" (or a "bin/cmf//" uri) into volume and path.
        /// Only this server's own names are accepted.
        /// </summary>
        public static bool ParseUri(string uri, out string volume, out string path)
        {
            volume = null;
            path = null;
            if (string.IsNullOrEmpty(uri))
                return false;
            int start = uri.IndexOf("//", StringComparison.Ordinal);
            if (start == -1)
                return false;
            string rest = uri.Substring(start + 2);
            int slash = rest.IndexOf('/');
            if (slash == -1)
                return false;
            string server = rest.Substring(0, slash);
            if (!string.Equals(server, ServerSettings.HostAddress, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(server, "local", StringComparison.OrdinalIgnoreCase)
                && !string.Equals(server, "localhost", StringComparison.OrdinalIgnoreCase))
                return false;
            rest = rest.Substring(slash + 1);
            slash = rest.IndexOf('/');
            volume = slash == -1 ? rest : rest.Substring(0, slash);
            path = slash == -1 ? "" : rest.Substring(slash + 1).Trim('/');
            return string.Equals(volume, ServerSettings.VolumeName, StringComparison.OrdinalIgnoreCase);
        }

        public string ClipUri(Clip clip)
        {
            return "edl/cmf//" + ServerSettings.HostAddress + "/" + ServerSettings.VolumeName + "/" + clip.Bin.Path + "/" + clip.Name;
        }

        public Bin FindBin(string volume, string path)
        {
            Bin bin;
            if (!string.Equals(volume, ServerSettings.VolumeName, StringComparison.OrdinalIgnoreCase) || path == null)
                return null;
            return Bins.TryGetValue(path.Trim('/'), out bin) ? bin : null;
        }

        public Bin FindBinByUri(string uri)
        {
            string volume, path;
            return ParseUri(uri, out volume, out path) ? FindBin(volume, path) : null;
        }

        public Bin GetBin(string volume, string path)
        {
            Bin bin = FindBin(volume, path);
            if (bin == null)
                throw new ArgumentException("Bin not found: " + volume + "/" + path);
            return bin;
        }

        public static bool SplitClipPath(string path, out string binPath, out string name)
        {
            int slash = path.LastIndexOf('/');
            binPath = slash == -1 ? "" : path.Substring(0, slash);
            name = slash == -1 ? path : path.Substring(slash + 1);
            return name.Length > 0;
        }

        public Clip FindClip(string uri)
        {
            string volume, path, binPath, name;
            if (!ParseUri(uri, out volume, out path) || !SplitClipPath(path, out binPath, out name))
                return null;
            Bin bin = FindBin(volume, binPath);
            Clip clip;
            return bin != null && bin.Clips.TryGetValue(name, out clip) ? clip : null;
        }

        public Clip GetClip(string uri)
        {
            Clip clip = FindClip(uri);
            if (clip == null)
                throw new ArgumentException("Asset not found: " + uri);
            return clip;
        }

        /// <summary>
        /// Resolves the bin and the free name a new clip at uri would take.
        /// </summary>
        public Bin NewClipPlace(string uri, out string name)
        {
            string volume, path, binPath;
            if (!ParseUri(uri, out volume, out path) || !SplitClipPath(path, out binPath, out name))
                throw new ArgumentException("Invalid asset uri: " + uri);
            Bin bin = GetBin(volume, binPath);
            if (bin.Clips.ContainsKey(name))
                throw new InvalidOperationException("Asset already exists: " + uri);
            return bin;
        }

        public Clip NewClip(Bin bin, string name)
        {
            Clip clip = new Clip { Name = name, Bin = bin, Compression = RecordCompression, VideoFormat = ReferenceStandard };
            bin.Clips.Add(name, clip);
            return clip;
        }

        public Clip CopyClip(Clip source, Bin bin, string name, int from, int to)
        {
            Clip clip = NewClip(bin, name);
            clip.Length = to - from;
            clip.MarkOut = clip.Length;
            clip.StartTimecode = source.StartTimecode + from;
            clip.Compression = source.Compression;
            clip.VideoFormat = source.VideoFormat;
            string sourceUri = ClipUri(source);
            clip.Tracks.AddRange(source.Tracks.Select(t => t.Copy(sourceUri)));
            return clip;
        }

        public bool IsLoaded(Clip clip)
        {
            return Channels.Values.Any(c => c.Loaded == clip);
        }

        public string RecordCompression
        {
            get
            {
                XmlNode node = Config.SelectSingleNode("//VideoCodec/@compressionFormat");
                return node == null ? "" : node.Value;
            }
        }

        public long UsedBytes
        {
            get { return Bins.Values.SelectMany(b => b.Clips.Values).Sum(c => (long)c.Length * ServerSettings.BytesPerField); }
        }

        public object ClipProperty(Clip clip, string name)
        {
            switch (name.Trim().ToLowerInvariant())
            {
                case "uri": return ClipUri(clip);
                case "name": return clip.Name;
                case "moviesize": return (uint)(clip.Length * ServerSettings.BytesPerField);
                case "maxlength": return clip.Length;
                case "filelength": return clip.Length;
                case "markin": return clip.MarkIn;
                case "markout": return clip.MarkOut;
                case "markinstr": return FormatTimecode(clip.MarkIn);
                case "markoutstr": return FormatTimecode(clip.MarkOut);
                case "lengthstr": return FormatTimecode(clip.MarkOut - clip.MarkIn);
                case "firsttimecodemask": return PackTimecode(clip.StartTimecode);
                case "lasttimecodemask": return PackTimecode(clip.StartTimecode + Math.Max(clip.Length - 1, 0));
                case "created": return clip.Created;
                case "modified": return clip.Modified;
                case "numv": return clip.Count("Video");
                case "numa": return clip.Count("Audio");
                case "videocompressiontype": return clip.Compression;
                case "videoformatstr": return clip.VideoFormat;
                case "underconstruction": return false;
                case "thumbnailmark": return clip.ThumbnailMark;
                case "dropframe": return !IsPalFamily(clip.VideoFormat) && clip.VideoFormat.Contains("29_97Hz");
                case "assettype": return "Clip";
                default: throw new ArgumentException("Unknown property: " + name);
            }
        }

        /// <summary>
        /// One name gives the value itself; "a+b+c" gives an object[] of the values.
        /// </summary>
        public object RowProperties(object row, string properties)
        {
            string[] names = properties.Split('+');
            Func<string, object> value = name =>
            {
                Clip clip = row as Clip;
                if (clip != null)
                    return ClipProperty(clip, name);
                Bin bin = row as Bin;
                return bin != null ? bin.Path : row;
            };
            if (names.Length == 1)
                return value(names[0]);
            return names.Select(value).ToArray();
        }

        /// <summary>
        /// A small 24-bit BMP whose grey level is the thumbnail mark's place in the clip.
        /// </summary>
        public byte[] Thumbnail(Clip clip)
        {
            const int width = 32, height = 18;
            int stride = width * 3;
            // This thumbnail is a flat grey image whose level is ThumbnailMark scaled to 0–255
            // over the clip length (mark 50 of a 100-field clip gives 127), rather than a picture
            // drawn from the clip's media as a real media server gives.
            byte level = (byte)(clip.Length > 0 ? clip.ThumbnailMark * 255 / clip.Length : 0);
            byte[] bmp = new byte[54 + stride * height];
            Encoding.ASCII.GetBytes("BM").CopyTo(bmp, 0);
            BitConverter.GetBytes(bmp.Length).CopyTo(bmp, 2);
            BitConverter.GetBytes(54).CopyTo(bmp, 10);
            BitConverter.GetBytes(40).CopyTo(bmp, 14);
            BitConverter.GetBytes(width).CopyTo(bmp, 18);
            BitConverter.GetBytes(height).CopyTo(bmp, 22);
            BitConverter.GetBytes((short)1).CopyTo(bmp, 26);
            BitConverter.GetBytes((short)24).CopyTo(bmp, 28);
            BitConverter.GetBytes(stride * height).CopyTo(bmp, 34);
            for (int i = 54; i < bmp.Length; i++)
                bmp[i] = level;
            return bmp;
        }

        #endregion

        #region Channels and configuration

        public XmlElement ChannelElement(int index)
        {
            return Config.SelectSingleNode(string.Format("//Channel[@channelIndex=\"{0}\"]", index)) as XmlElement;
        }

        public Channel GetChannel(int index)
        {
            if (ChannelElement(index) == null)
                throw new ArgumentOutOfRangeException("chanIndex", index, "No such channel");
            Channel channel;
            if (!Channels.TryGetValue(index, out channel))
            {
                channel = new Channel { Index = index };
                Channels.Add(index, channel);
            }
            return channel;
        }

        /// <summary>
        /// Well formed, a Config root with a System element, unique integer channel indexes, and
        /// every component id naming an element that carries that id.
        /// </summary>
        public static bool IsValidConfig(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.LoadXml(xml);
            }
            catch (XmlException)
            {
                return false;
            }
            if (doc.DocumentElement == null || doc.DocumentElement.Name != "Config" || doc.SelectSingleNode("Config/System") == null)
                return false;
            HashSet<int> indexes = new HashSet<int>();
            foreach (XmlElement channel in doc.SelectNodes("//Channel"))
            {
                int index;
                if (!int.TryParse(channel.GetAttribute("channelIndex"), NumberStyles.Integer, CultureInfo.InvariantCulture, out index) || !indexes.Add(index))
                    return false;
            }
            foreach (XmlElement component in doc.SelectNodes("//*[substring(name(), string-length(name()) - 8) = 'Component'][@id]"))
            {
                string target = string.Format("//*[@id=\"{0}\"][substring(name(), string-length(name()) - 8) != 'Component']", component.GetAttribute("id"));
                if (doc.SelectSingleNode(target) == null)
                    return false;
            }
            return true;
        }

        private static string DefaultConfig()
        {
            StringBuilder xml = new StringBuilder();
            xml.AppendFormat("<Config><System model=\"{0}\">", ServerSettings.Model);
            xml.Append("<SystemVideoReference referenceStandard=\"Format625_25Hz_2To1\" />");
            xml.Append("<LocalStorage media=\"General\" />");
            xml.Append("</System>");
            for (int i = 0; i < ServerSettings.ChannelCount; i++)
            {
                xml.AppendFormat("<Channel channelIndex=\"{0}\" channelType=\"PlayerRecorder\" channelDef=\"Default\">", i);
                xml.AppendFormat("<Video><VideoInputComponent id=\"VideoInput{0}\" /><VideoOutputComponent id=\"VideoOutput{0}\" /><VideoCodecComponent id=\"VideoCodec{0}\" /></Video>", i);
                xml.AppendFormat("<Audio><AudioOutputComponent id=\"AudioOutput{0}A\" /><AudioOutputComponent id=\"AudioOutput{0}B\" /></Audio>", i);
                xml.AppendFormat("<Timecode><TcCodecComponent id=\"TcCodec{0}\" /><TcGeneratorComponent id=\"TcGenerator{0}\" /></Timecode>", i);
                xml.AppendFormat("<AncData assigned=\"true\"><AncDataCodecComponent id=\"AncDataCodec{0}\" /></AncData>", i);
                xml.Append("<Remote timerMode=\"0\" />");
                xml.Append("</Channel>");
            }
            for (int i = 0; i < ServerSettings.ChannelCount; i++)
            {
                xml.AppendFormat("<VideoInput id=\"VideoInput{0}\" videoInputFormat=\"Format625_25Hz_2To1\">", i);
                xml.Append("<VideoInputFormat><Format625_25Hz_2To1 /><Format1080_25Hz_2To1 /><Format720_50Hz_1To1 /></VideoInputFormat></VideoInput>");
                xml.AppendFormat("<VideoOutput id=\"VideoOutput{0}\" videoOutputFormat=\"Format625_25Hz_2To1\" aspectRatioConversion=\"None\" stillPlayMode=\"Field\" testMode=\"Off\">", i);
                xml.Append("<VideoOutputVitc line1=\"19\" line2=\"21\" />");
                xml.Append("<VideoOutputTiming videoSampleOffset=\"0\" videoLineOffset=\"0\" videoFieldOffset=\"0\" videoSubpixelOffset=\"0\" />");
                xml.Append("<VideoOutputAnalogComponent hdComponentType=\"YPbPr\" />");
                xml.Append("<VideoOutputFormat><Format625_25Hz_2To1 /><Format1080_25Hz_2To1 /><Format720_50Hz_1To1 /></VideoOutputFormat>");
                xml.Append("<VideoOutputInterpolation /></VideoOutput>");
                xml.AppendFormat("<VideoCodec id=\"VideoCodec{0}\" compressionFormat=\"Mpeg\" maxDataRate=\"50000000\" defaultAfd=\"8\" defaultAfdHd=\"10\">", i);
                xml.Append("<Mpeg chromaFormat=\"4:2:2\" dataRate=\"50\" profileLevel=\"422P@ML\" numEncoders=\"2\" sloMoCapable=\"false\" />");
                xml.Append("<Avci dataRate=\"100\" compressionFormat=\"Avci100\" numEncoders=\"1\" />");
                xml.Append("<Xdcam dataRate=\"50\" numEncoders=\"3\" sloMoCapable=\"true\" />");
                xml.Append("</VideoCodec>");
                xml.AppendFormat("<AudioOutput id=\"AudioOutput{0}A\" testMode=\"Off\" /><AudioOutput id=\"AudioOutput{0}B\" testMode=\"Off\" />", i);
                xml.AppendFormat("<TcCodec id=\"TcCodec{0}\" currentTcInput=\"LTC\" />", i);
                xml.AppendFormat("<TcGenerator id=\"TcGenerator{0}\" genMode=\"Free\" />", i);
                xml.AppendFormat("<AncDataCodec id=\"AncDataCodec{0}\" fieldsPerRiff=\"2\" />", i);
            }
            xml.Append("</Config>");
            return xml.ToString();
        }

        #endregion

        #region Transfers

        /// <summary>
        /// Moves the queue forward to now: one item at a time, each taking its size over
        /// ServerSettings.TransferBytesPerSecond from when the one before it finished.
        /// </summary>
        public void AdvanceTransfers()
        {
            DateTime now = DateTime.UtcNow;
            while (true)
            {
                Transfer active = Transfers.FirstOrDefault(t => t.State == 1);
                if (active == null)
                {
                    Transfer next = Transfers.FirstOrDefault(t => t.State == 0);
                    if (next == null)
                        return;
                    DateTime start = next.Added > _lastFinish ? next.Added : _lastFinish;
                    if (start > now)
                        return;
                    StartTransfer(next, start);
                    continue;
                }
                long done = (long)((now - active.Started).TotalSeconds * ServerSettings.TransferBytesPerSecond);
                if (done < active.Total)
                {
                    active.Percent = (int)(done * 100 / active.Total);
                    return;
                }
                _lastFinish = active.Started.AddSeconds((double)active.Total / ServerSettings.TransferBytesPerSecond);
                FinishTransfer(active);
            }
        }

        /// <summary>
        /// Stops a queued or active item; the next one starts from now.
        /// </summary>
        public void AbortTransfer(Transfer transfer)
        {
            if (transfer.State == 1)
                _lastFinish = DateTime.UtcNow;
            transfer.State = 4;
        }

        private static bool SplitEnd(string end, out string host, out string kind, out string path)
        {
            host = kind = path = null;
            string[] parts = end == null ? new string[0] : end.Split(new[] { '/' }, 3);
            if (parts.Length < 3 || parts[1].Length == 0 || parts[2].Length == 0)
                return false;
            host = parts[0];
            kind = parts[1];
            path = parts[2];
            return true;
        }

        private static void Fail(Transfer transfer, int code)
        {
            transfer.State = 3;
            transfer.ErrorCode = code;
            transfer.Percent = 0;
        }

        private void StartTransfer(Transfer transfer, DateTime start)
        {
            transfer.Started = start;
            string srcHost, srcKind, srcPath, dstHost, dstKind, dstPath;
            if (!SplitEnd(transfer.Source, out srcHost, out srcKind, out srcPath) || !SplitEnd(transfer.Target, out dstHost, out dstKind, out dstPath))
            {
                Fail(transfer, XFR_ERR_BAD_ITEM);
                return;
            }
            bool export = srcKind == "explodedFile";
            string clipHost = export ? srcHost : dstHost;
            string clipPath = export ? srcPath : dstPath;
            string fileKind = export ? dstKind : srcKind;
            string filePath = (export ? dstPath : srcPath).Replace('\\', '/');
            if (!string.Equals(clipHost, ServerSettings.HostAddress, StringComparison.OrdinalIgnoreCase)
                || (export ? dstKind : srcKind) == "explodedFile" || !fileKind.EndsWith("File", StringComparison.Ordinal))
            {
                Fail(transfer, XFR_ERR_BAD_ITEM);
                return;
            }
            transfer.FilePath = filePath;
            transfer.FileKind = fileKind;
            string clipUri = "edl/cmf//" + ServerSettings.HostAddress + "/" + clipPath;
            if (export)
            {
                transfer.SourceClip = FindClip(clipUri);
                if (transfer.SourceClip == null)
                {
                    Fail(transfer, XFR_ERR_SOURCE_NOT_FOUND);
                    return;
                }
                transfer.Total = (long)transfer.SourceClip.Length * ServerSettings.BytesPerField;
            }
            else
            {
                if (!File.Exists(filePath))
                {
                    Fail(transfer, XFR_ERR_SOURCE_NOT_FOUND);
                    return;
                }
                string volume, path, binPath, name;
                if (!ParseUri(clipUri, out volume, out path) || !SplitClipPath(path, out binPath, out name) || FindBin(volume, binPath) == null)
                {
                    Fail(transfer, XFR_ERR_BAD_ITEM);
                    return;
                }
                if (FindClip(clipUri) != null)
                {
                    Fail(transfer, XFR_ERR_TARGET_EXISTS);
                    return;
                }
                transfer.TargetVolume = volume;
                transfer.TargetBin = binPath;
                transfer.TargetName = name;
                transfer.Total = new FileInfo(filePath).Length;
            }
            transfer.State = 1;
        }

        private void FinishTransfer(Transfer transfer)
        {
            try
            {
                if (transfer.SourceClip != null)
                {
                    using (FileStream file = new FileStream(transfer.FilePath, FileMode.Create, FileAccess.Write))
                    {
                        // This export only creates a file whose size is the clip's stored size
                        // (Length times BytesPerField, set by SetLength), with no media written
                        // into it; a real media server writes the clip's media into the exported
                        // file.
                        file.SetLength(transfer.Total);
                    }
                }
                else
                {
                    int fields = (int)(transfer.Total / ServerSettings.BytesPerField);
                    Bin bin = FindBin(transfer.TargetVolume, transfer.TargetBin);
                    if (bin == null || bin.Clips.ContainsKey(transfer.TargetName))
                    {
                        Fail(transfer, bin == null ? XFR_ERR_BAD_ITEM : XFR_ERR_TARGET_EXISTS);
                        return;
                    }
                    if (fields == 0)
                    {
                        Fail(transfer, XFR_ERR_NO_MEDIA);
                        return;
                    }
                    Clip clip = NewClip(bin, transfer.TargetName);
                    clip.Length = fields;
                    clip.MarkOut = fields;
                    string fileUri = "file://localhost/" + transfer.FilePath;
                    // This import never reads the file's contents. The clip's length is the file
                    // size divided by BytesPerField. Its tracks are a fixed set chosen only by the
                    // file kind: two audio tracks for wavFile, and otherwise video, two audio and
                    // timecode. A real media server takes these from the media itself.
                    string[] kinds = transfer.FileKind == "wavFile"
                        ? new[] { "Audio", "Audio" }
                        : new[] { "Video", "Audio", "Audio", "Timecode" };
                    foreach (string kind in kinds)
                        clip.Tracks.Add(new Track { Kind = kind, SourceUri = fileUri });
                }
                transfer.State = 2;
                transfer.Percent = 100;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Fail(transfer, XFR_ERR_IO);
            }
        }

        #endregion
    }
}
