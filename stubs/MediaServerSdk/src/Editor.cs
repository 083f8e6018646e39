// Stand-in for the clip editors of the outside media-server SDK that
// MediaServerChannelController imports: marks, trimming, thumbnails, subclips, inserts and
// track edits on the in-memory server's clips. A mark is a field count (int) or a timecode string
// ("HH:MM:SS.FF" for an even field, "HH:MM:SS:FF" for an odd one).
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using MediaServerSdk.AppServer;

namespace MediaServerSdk.Editor
{
    public interface ISimpleEditor
    {
        void SetMarkIn(object mark);
        void SetMarkOut(object mark);
        void EraseUnusedMedia();
        void CreateThumbnail(object mark);
        void InsertEdit(string uri, string trackId, int markIn, int markOut, int position);
        string CreateSubclip(string uri, object markIn, object markOut);
        void GetXml(string section, out string xml);
        void Detach();
    }

    public interface ITrackEditor
    {
        void AddTrack(string uri, string trackId, object markIn, object markOut, object offset, out int trackIndex, out string newTrackId);
        void ReplaceTrack(string uri, object markIn, object markOut, object offset, string trackXml);
        void DeleteTrack(string trackId);
    }

    internal sealed class ClipEditor : ISimpleEditor, ITrackEditor, IDisposable
    {
        private readonly AppServerImpl _appServer;
        private readonly MediaServer _server;
        private readonly Clip _clip;
        private bool _detached;
        private int _cursor;    // where the next insert lands, relative to its position argument

        public ClipEditor(AppServerImpl appServer, Clip clip)
        {
            _appServer = appServer;
            _server = appServer.Server;
            _clip = clip;
        }

        private T Run<T>(Func<T> action)
        {
            lock (_server.Sync)
            {
                if (_detached)
                    throw new ObjectDisposedException("ClipEditor");
                _appServer.Check();
                if (_clip.Bin.Clips.ContainsKey(_clip.Name) == false || _clip.Bin.Clips[_clip.Name] != _clip)
                    throw new InvalidOperationException("Asset was deleted: " + _clip.Name);
                return action();
            }
        }

        private void Run(Action action)
        {
            Run<object>(() => { action(); return null; });
        }

        private int Position(object mark, int length)
        {
            int value = _server.ToFields(mark);
            if (value < 0 || value > length)
                throw new ArgumentOutOfRangeException("mark", value, "Mark outside the clip's media");
            return value;
        }

        /// <summary>
        /// int.MinValue and int.MaxValue stand for the source's own mark in and mark out.
        /// </summary>
        private int SourceMark(object mark, Clip source, bool isIn)
        {
            int value = _server.ToFields(mark);
            if (value == int.MinValue)
                return source.MarkIn;
            if (value == int.MaxValue)
                return source.MarkOut;
            return Math.Max(0, Math.Min(value, source.Length));
        }

        public void SetMarkIn(object mark)
        {
            Run(() => { _clip.MarkIn = Position(mark, _clip.Length); _clip.Touch(); });
        }

        public void SetMarkOut(object mark)
        {
            Run(() => { _clip.MarkOut = Position(mark, _clip.Length); _clip.Touch(); });
        }

        /// <summary>
        /// Drops the media outside the marks: the clip then holds only mark in to mark out.
        /// </summary>
        public void EraseUnusedMedia()
        {
            Run(() =>
            {
                if (_clip.MarkIn >= _clip.MarkOut)
                    throw new InvalidOperationException("Mark in is not before mark out");
                _clip.StartTimecode += _clip.MarkIn;
                _clip.Length = _clip.MarkOut - _clip.MarkIn;
                _clip.ThumbnailMark = Math.Max(0, Math.Min(_clip.ThumbnailMark - _clip.MarkIn, _clip.Length - 1));
                _clip.MarkIn = 0;
                _clip.MarkOut = _clip.Length;
                _clip.Touch();
            });
        }

        public void CreateThumbnail(object mark)
        {
            Run(() =>
            {
                int value = Position(mark, _clip.Length);
                if (value == _clip.Length && value > 0)
                    throw new ArgumentOutOfRangeException("mark", value, "Mark outside the clip's media");
                _clip.ThumbnailMark = value;
                _clip.Touch();
            });
        }

        /// <summary>
        /// Inserts the source's span at position fields after the end of the previous insert of
        /// this editor (the start of the clip for the first one).
        /// </summary>
        public void InsertEdit(string uri, string trackId, int markIn, int markOut, int position)
        {
            Run(() =>
            {
                Clip source = _server.GetClip(uri);
                if (!string.IsNullOrEmpty(trackId) && source.Tracks.All(t => t.Id != trackId))
                    throw new ArgumentException("Track not found: " + trackId);
                int from = SourceMark(markIn, source, true);
                int to = SourceMark(markOut, source, false);
                if (from >= to)
                    throw new ArgumentException("Empty source range");
                int at = Position(_cursor + position, _clip.Length);
                bool wasMarkedToEnd = _clip.MarkOut == _clip.Length;
                if (_clip.Length == 0)
                {
                    _clip.StartTimecode = source.StartTimecode + from;
                    _clip.Compression = source.Compression;
                    _clip.VideoFormat = source.VideoFormat;
                }
                if (_clip.Tracks.Count == 0)
                    _clip.Tracks.AddRange(source.Tracks.Select(t => t.Copy(uri)));
                _clip.Length += to - from;
                if (wasMarkedToEnd)
                    _clip.MarkOut = _clip.Length;
                _cursor = at + (to - from);
                _clip.Touch();
            });
        }

        /// <summary>
        /// Makes a new clip at uri holding markIn to markOut of this clip and returns its uri.
        /// </summary>
        public string CreateSubclip(string uri, object markIn, object markOut)
        {
            return Run(() =>
            {
                int from = Position(markIn, _clip.Length);
                int to = Position(markOut, _clip.Length);
                if (from >= to)
                    throw new ArgumentException("Mark in is not before mark out");
                string name;
                Bin bin = _server.NewClipPlace(uri, out name);
                return _server.ClipUri(_server.CopyClip(_clip, bin, name, from, to));
            });
        }

        private string TrackType(Track track, bool pdr)
        {
            if (pdr)
                return track.Kind == "Timecode" ? "PdrTimeCodeTrack" : "Pdr" + track.Kind + "Track";
            return track.Kind + "Track";
        }

        private static string Kind(string trackType)
        {
            string type = trackType.StartsWith("Pdr", StringComparison.OrdinalIgnoreCase) ? trackType.Substring(3) : trackType;
            switch (type.ToLowerInvariant())
            {
                case "videotrack": return "Video";
                case "audiotrack": return "Audio";
                case "timecodetrack": return "Timecode";
                default: throw new ArgumentException("Unknown track type: " + trackType);
            }
        }

        /// <summary>
        /// The clip's track list. Servers from version 8 on write /Asset/Track with xsi:type and a
        /// media file per video track; older ones write Movie/Track in the PdrDB__1.0 namespace
        /// with a one-based TrackNumber per kind.
        /// </summary>
        public void GetXml(string section, out string xml)
        {
            xml = Run(() =>
            {
                bool eight = new Version(ServerSettings.SoftwareVersion).Major >= 8;
                StringBuilder text = new StringBuilder();
                if (eight)
                    text.Append("<Asset xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">");
                else
                    text.Append("<XML xmlns=\"PdrDB__1.0\"><Data><Movie>");
                foreach (Track track in _clip.Tracks)
                {
                    int number = _clip.Tracks.Where(t => t.Kind == track.Kind).ToList().IndexOf(track);
                    if (eight)
                    {
                        text.AppendFormat("<Track xsi:type=\"{0}\" TrackId=\"{1}\"><Segment>", TrackType(track, false), track.Id);
                        if (track.Kind == "Video")
                            text.AppendFormat("<HiResFormat><MediaFile FileName=\"{0}V{1}\" /></HiResFormat>", SecurityElementEscape(_clip.Name), number);
                        text.Append("</Segment></Track>");
                    }
                    else
                    {
                        text.AppendFormat("<Track TrackType=\"{0}\" TrackId=\"{1}\" TrackNumber=\"{2}\" />", TrackType(track, true), track.Id, number + 1);
                    }
                }
                text.Append(eight ? "</Asset>" : "</Movie></Data></XML>");
                return text.ToString();
            });
        }

        private static string SecurityElementEscape(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }

        public void Detach()
        {
            lock (_server.Sync)
            {
                _detached = true;
            }
        }

        public void Dispose()
        {
            Detach();
        }

        /// <summary>
        /// Adds a track of the source track's kind holding the source span at offset.
        /// </summary>
        public void AddTrack(string uri, string trackId, object markIn, object markOut, object offset, out int trackIndex, out string newTrackId)
        {
            Track added = Run(() =>
            {
                Clip source = _server.GetClip(uri);
                Track sourceTrack = source.Tracks.FirstOrDefault(t => t.Id == trackId);
                if (sourceTrack == null)
                    throw new ArgumentException("Track not found: " + trackId);
                int span = Span(source, markIn, markOut);
                int at = _server.ToFields(offset);
                if (at < 0)
                    throw new ArgumentOutOfRangeException("offset", at, "Negative offset");
                Track track = sourceTrack.Copy(uri);
                _clip.Tracks.Add(track);
                Extend(at + span);
                return track;
            });
            trackIndex = Run(() => _clip.Tracks.IndexOf(added));
            newTrackId = added.Id;
        }

        private int Span(Clip source, object markIn, object markOut)
        {
            int from = SourceMark(markIn, source, true);
            int to = SourceMark(markOut, source, false);
            if (from > to)
                throw new ArgumentException("Mark in is after mark out");
            return to - from;
        }

        private void Extend(int end)
        {
            if (end <= _clip.Length)
                return;
            bool wasMarkedToEnd = _clip.MarkOut == _clip.Length;
            _clip.Length = end;
            if (wasMarkedToEnd)
                _clip.MarkOut = end;
            _clip.Touch();
        }

        /// <summary>
        /// trackXml names the target track: TrackType, TrackNumber (zero-based within its kind;
        /// all tracks of the kind when absent) and SourceNumber (the source's track of that kind,
        /// its first when absent). An empty uri clears the span; otherwise the source span is
        /// placed at offset.
        /// </summary>
        public void ReplaceTrack(string uri, object markIn, object markOut, object offset, string trackXml)
        {
            Run(() =>
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(trackXml);
                XmlElement spec = doc.SelectSingleNode("Movie/Track") as XmlElement;
                if (spec == null)
                    throw new ArgumentException("No Track element: " + trackXml);
                string kind = Kind(spec.GetAttribute("TrackType"));
                var ofKind = _clip.Tracks.Where(t => t.Kind == kind).ToList();
                var targets = spec.HasAttribute("TrackNumber")
                    ? ofKind.Where((t, i) => i == int.Parse(spec.GetAttribute("TrackNumber"), CultureInfo.InvariantCulture)).ToList()
                    : ofKind;
                if (targets.Count == 0)
                    throw new ArgumentException("No such track in the clip: " + trackXml);
                if (string.IsNullOrEmpty(uri))
                {
                    int from = Position(markIn, _clip.Length);
                    int to = Position(markOut, _clip.Length);
                    if (from > to)
                        throw new ArgumentException("Mark in is after mark out");
                    foreach (Track track in targets)
                        track.SourceUri = "";
                    _clip.Touch();
                    return;
                }
                Clip source = _server.GetClip(uri);
                int sourceCount = source.Count(kind);
                int number = spec.HasAttribute("SourceNumber") ? int.Parse(spec.GetAttribute("SourceNumber"), CultureInfo.InvariantCulture) : 0;
                if (number < 0 || number >= sourceCount)
                    throw new ArgumentException("No such track in the source: " + trackXml);
                foreach (Track track in targets)
                    track.SourceUri = uri;
                int at = _server.ToFields(offset);
                if (at < 0)
                    throw new ArgumentOutOfRangeException("offset", at, "Negative offset");
                Extend(at + Span(source, markIn, markOut));
                _clip.Touch();
            });
        }

        public void DeleteTrack(string trackId)
        {
            Run(() =>
            {
                Track track = _clip.Tracks.FirstOrDefault(t => t.Id == trackId);
                if (track == null)
                    throw new ArgumentException("Track not found: " + trackId);
                _clip.Tracks.Remove(track);
                _clip.Touch();
            });
        }
    }
}
