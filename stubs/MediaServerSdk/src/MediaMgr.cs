// Stand-in for the media manager of the outside media-server SDK that
// MediaServerChannelController imports: volumes, bins and clips (assets) of the in-memory
// server, enumerations read back through result cookies, and the asynchronous bin rename and
// media consolidation.
using System;
using System.Collections.Generic;
using System.Linq;
using MediaServerSdk.AppServer;
using MediaServerSdk.Editor;

namespace MediaServerSdk.MediaMgr
{
    public interface IMediaMgr
    {
        int EnumerateVolumes(ref int count);
        int EnumerateBins(string path, ref int count);
        int EnumerateAssets(string volume, string bin, ref int count);
        void GetResultProperty(int cookie, string properties, int startIndex, int maxResults, out int got, out object result);
        void CloseResults(int cookie);
        void GetCurrentBin(ref string volume, ref string bin);
        bool BinExists(string binUri);
        void CreateBin(string volume, string bin);
        void RenameBin(string binUri, string newName);
        void DeleteBin(string volume, string bin);
        bool AssetExists(string uri);
        object GetProperty(string uri, string properties);
        object GetThumbnail(string uri);
        void DeleteAsset(string uri);
        void RenameAsset(string uri, string newName);
        void MoveAsset(string uri, string newUri);
        void CopyAsset(string uri, string newUri);
        ISimpleEditor CreateEditor(string uri);
    }

    public interface IMediaMgr3 : IMediaMgr
    {
        int InvokeConsolidateMedia(string uri);
        int InvokeRenameBin(string binUri, string newName);
        void GetAsyncStatus(int cookie, out int percent, out string currentUri, out int errorCount);
        void CloseAsyncOp(int cookie, out object errList, out object errUriList);
    }

    internal sealed class MediaManager : IMediaMgr3, IDisposable
    {
        private readonly AppServerImpl _appServer;
        private readonly MediaServer _server;
        private readonly List<int> _cookies = new List<int>();

        public MediaManager(AppServerImpl appServer)
        {
            _appServer = appServer;
            _server = appServer.Server;
        }

        private T Run<T>(Func<T> action)
        {
            lock (_server.Sync)
            {
                _appServer.Check();
                return action();
            }
        }

        private void Run(Action action)
        {
            Run<object>(() => { action(); return null; });
        }

        private int OpenResults(IEnumerable<object> rows, ref int count)
        {
            List<object> list = rows.ToList();
            int cookie = _server.NextCookie();
            _server.Results.Add(cookie, list);
            _cookies.Add(cookie);
            count = list.Count;
            return cookie;
        }

        public int EnumerateVolumes(ref int count)
        {
            int n = 0;
            int cookie = Run(() => OpenResults(new object[] { ServerSettings.VolumeName }, ref n));
            count = n;
            return cookie;
        }

        /// <summary>
        /// Lists the bins directly under a volume ("V:") or a bin ("V:/news"), by their path from
        /// the volume.
        /// </summary>
        public int EnumerateBins(string path, ref int count)
        {
            int n = 0;
            int cookie = Run(() =>
            {
                int slash = path.IndexOf('/');
                string volume = slash == -1 ? path : path.Substring(0, slash);
                string parent = slash == -1 ? "" : path.Substring(slash + 1).Trim('/');
                if (!string.Equals(volume, ServerSettings.VolumeName, StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("Volume not found: " + volume);
                if (parent.Length > 0)
                    _server.GetBin(volume, parent);
                string prefix = parent.Length > 0 ? parent + "/" : "";
                IEnumerable<object> children = _server.Bins.Values
                    .Where(b => b.Path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && b.Path.IndexOf('/', prefix.Length) == -1)
                    .OrderBy(b => b.Path, StringComparer.OrdinalIgnoreCase)
                    .Cast<object>();
                return OpenResults(children, ref n);
            });
            count = n;
            return cookie;
        }

        public int EnumerateAssets(string volume, string bin, ref int count)
        {
            int n = 0;
            int cookie = Run(() => OpenResults(_server.GetBin(volume, bin).Clips.Values.OrderBy(c => c.Name, StringComparer.OrdinalIgnoreCase).Cast<object>(), ref n));
            count = n;
            return cookie;
        }

        public void GetResultProperty(int cookie, string properties, int startIndex, int maxResults, out int got, out object result)
        {
            object[] rows = Run(() =>
            {
                List<object> list;
                if (!_server.Results.TryGetValue(cookie, out list))
                    throw new ArgumentException("Unknown result cookie: " + cookie);
                return list.Skip(startIndex).Take(maxResults).Select(row => _server.RowProperties(row, properties)).ToArray();
            });
            got = rows.Length;
            result = rows;
        }

        public void CloseResults(int cookie)
        {
            Run(() =>
            {
                if (!_server.Results.Remove(cookie))
                    throw new ArgumentException("Unknown result cookie: " + cookie);
                _cookies.Remove(cookie);
            });
        }

        public void GetCurrentBin(ref string volume, ref string bin)
        {
            string current = Run(() => _server.CurrentBin);
            volume = ServerSettings.VolumeName;
            bin = current;
        }

        public bool BinExists(string binUri)
        {
            return Run(() => _server.FindBinByUri(binUri) != null);
        }

        public void CreateBin(string volume, string bin)
        {
            Run(() =>
            {
                string path = (bin ?? "").Trim('/');
                if (path.Length == 0 || !string.Equals(volume, ServerSettings.VolumeName, StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException("Invalid bin: " + volume + "/" + bin);
                if (_server.Bins.ContainsKey(path))
                    throw new InvalidOperationException("Bin already exists: " + path);
                int slash = path.LastIndexOf('/');
                if (slash != -1)
                    _server.GetBin(volume, path.Substring(0, slash));
                _server.Bins.Add(path, new Bin { Path = path });
            });
        }

        private void Rename(Bin bin, string newName)
        {
            if (string.IsNullOrEmpty(newName) || newName.Contains("/"))
                throw new ArgumentException("Invalid bin name: " + newName);
            int slash = bin.Path.LastIndexOf('/');
            string newPath = (slash == -1 ? "" : bin.Path.Substring(0, slash + 1)) + newName;
            if (_server.Bins.ContainsKey(newPath))
                throw new InvalidOperationException("Bin already exists: " + newPath);
            string oldPath = bin.Path;
            foreach (Bin moved in _server.Bins.Values.Where(b => b == bin || b.Path.StartsWith(oldPath + "/", StringComparison.OrdinalIgnoreCase)).ToList())
            {
                _server.Bins.Remove(moved.Path);
                moved.Path = newPath + moved.Path.Substring(oldPath.Length);
                _server.Bins.Add(moved.Path, moved);
            }
            if (string.Equals(_server.CurrentBin, oldPath, StringComparison.OrdinalIgnoreCase) || _server.CurrentBin.StartsWith(oldPath + "/", StringComparison.OrdinalIgnoreCase))
                _server.CurrentBin = newPath + _server.CurrentBin.Substring(oldPath.Length);
        }

        public void RenameBin(string binUri, string newName)
        {
            Run(() =>
            {
                Bin bin = _server.FindBinByUri(binUri);
                if (bin == null)
                    throw new ArgumentException("Bin not found: " + binUri);
                Rename(bin, newName);
            });
        }

        /// <summary>
        /// Only an empty bin that is not the current bin can be deleted.
        /// </summary>
        public void DeleteBin(string volume, string bin)
        {
            Run(() =>
            {
                Bin found = _server.GetBin(volume, bin);
                if (found.Clips.Count > 0 || _server.Bins.Keys.Any(p => p.StartsWith(found.Path + "/", StringComparison.OrdinalIgnoreCase)))
                    throw new InvalidOperationException("Bin is not empty: " + found.Path);
                if (string.Equals(found.Path, _server.CurrentBin, StringComparison.OrdinalIgnoreCase))
                    throw new InvalidOperationException("Bin is the current bin: " + found.Path);
                _server.Bins.Remove(found.Path);
            });
        }

        public bool AssetExists(string uri)
        {
            return Run(() => _server.FindClip(uri) != null);
        }

        public object GetProperty(string uri, string properties)
        {
            return Run(() => _server.RowProperties(_server.GetClip(uri), properties));
        }

        public object GetThumbnail(string uri)
        {
            return Run(() => _server.Thumbnail(_server.GetClip(uri)));
        }

        public void DeleteAsset(string uri)
        {
            Run(() =>
            {
                Clip clip = _server.GetClip(uri);
                if (_server.IsLoaded(clip))
                    throw new InvalidOperationException("Asset is loaded on a channel: " + uri);
                clip.Bin.Clips.Remove(clip.Name);
            });
        }

        public void RenameAsset(string uri, string newName)
        {
            Run(() =>
            {
                Clip clip = _server.GetClip(uri);
                if (string.IsNullOrEmpty(newName) || newName.Contains("/"))
                    throw new ArgumentException("Invalid asset name: " + newName);
                if (clip.Bin.Clips.ContainsKey(newName))
                    throw new InvalidOperationException("Asset already exists: " + newName);
                clip.Bin.Clips.Remove(clip.Name);
                clip.Name = newName;
                clip.Bin.Clips.Add(newName, clip);
                clip.Touch();
            });
        }

        public void MoveAsset(string uri, string newUri)
        {
            Run(() =>
            {
                Clip clip = _server.GetClip(uri);
                string name;
                Bin bin = _server.NewClipPlace(newUri, out name);
                clip.Bin.Clips.Remove(clip.Name);
                clip.Bin = bin;
                clip.Name = name;
                bin.Clips.Add(name, clip);
                clip.Touch();
            });
        }

        public void CopyAsset(string uri, string newUri)
        {
            Run(() =>
            {
                Clip clip = _server.GetClip(uri);
                string name;
                Bin bin = _server.NewClipPlace(newUri, out name);
                Clip copy = _server.CopyClip(clip, bin, name, 0, clip.Length);
                copy.MarkIn = clip.MarkIn;
                copy.MarkOut = clip.MarkOut;
                copy.ThumbnailMark = clip.ThumbnailMark;
            });
        }

        /// <summary>
        /// Opens an editor on the asset; a free name in an existing bin gets a new empty clip.
        /// </summary>
        public ISimpleEditor CreateEditor(string uri)
        {
            return Run(() =>
            {
                Clip clip = _server.FindClip(uri);
                if (clip == null)
                {
                    string name;
                    Bin bin = _server.NewClipPlace(uri, out name);
                    clip = _server.NewClip(bin, name);
                }
                return (ISimpleEditor)new ClipEditor(_appServer, clip);
            });
        }

        /// <summary>
        /// Consolidation copies the media the clip's tracks refer to into the clip itself; the
        /// operation is complete when this returns.
        /// </summary>
        public int InvokeConsolidateMedia(string uri)
        {
            return Run(() =>
            {
                Clip clip = _server.GetClip(uri);
                AsyncOp op = new AsyncOp();
                string own = _server.ClipUri(clip);
                foreach (Track track in clip.Tracks)
                {
                    if (!string.IsNullOrEmpty(track.SourceUri) && track.SourceUri.StartsWith("edl/", StringComparison.Ordinal) && _server.FindClip(track.SourceUri) == null && track.SourceUri != own)
                    {
                        op.Errors.Add("Source media not found");
                        op.ErrorUris.Add(track.SourceUri);
                        continue;
                    }
                    track.SourceUri = own;
                }
                int cookie = _server.NextCookie();
                _server.AsyncOps.Add(cookie, op);
                return cookie;
            });
        }

        public int InvokeRenameBin(string binUri, string newName)
        {
            return Run(() =>
            {
                AsyncOp op = new AsyncOp();
                try
                {
                    Bin bin = _server.FindBinByUri(binUri);
                    if (bin == null)
                        throw new ArgumentException("Bin not found: " + binUri);
                    Rename(bin, newName);
                }
                catch (Exception e) when (e is ArgumentException || e is InvalidOperationException)
                {
                    op.Errors.Add(e.Message);
                    op.ErrorUris.Add(binUri);
                }
                int cookie = _server.NextCookie();
                _server.AsyncOps.Add(cookie, op);
                return cookie;
            });
        }

        private AsyncOp GetOp(int cookie)
        {
            AsyncOp op;
            if (!_server.AsyncOps.TryGetValue(cookie, out op))
                throw new ArgumentException("Unknown operation: " + cookie);
            return op;
        }

        public void GetAsyncStatus(int cookie, out int percent, out string currentUri, out int errorCount)
        {
            AsyncOp op = Run(() => GetOp(cookie));
            percent = 100;
            currentUri = "";
            errorCount = op.Errors.Count;
        }

        /// <summary>
        /// Releases the operation; the error lists are null when it had no errors.
        /// </summary>
        public void CloseAsyncOp(int cookie, out object errList, out object errUriList)
        {
            AsyncOp op = Run(() =>
            {
                AsyncOp found = GetOp(cookie);
                _server.AsyncOps.Remove(cookie);
                return found;
            });
            errList = op.Errors.Count > 0 ? op.Errors.ToArray() : null;
            errUriList = op.ErrorUris.Count > 0 ? op.ErrorUris.ToArray() : null;
        }

        public void Dispose()
        {
            lock (_server.Sync)
            {
                foreach (int cookie in _cookies)
                    _server.Results.Remove(cookie);
                _cookies.Clear();
            }
        }
    }
}
