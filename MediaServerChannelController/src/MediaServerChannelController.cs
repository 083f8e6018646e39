/*
 * Declares the operations a media-server channel controller must provide: opening, closing and
 * checking a connection by host name, and reading clip properties. It also covers listing,
 * checking, creating, renaming and deleting bins and clips, plus moving, trimming and reading the
 * attributes of clips. The class holds no logic of its own, and a subclass supplies every
 * behaviour.
 */
using System.Collections.Generic;

using MediaServerSdk.AppServer;
using MediaServerSdk.ChanStatus;
using MediaServerSdk.ConfigMgr;
using MediaServerSdk.Control;
using MediaServerSdk.Editor;
using MediaServerSdk.MediaMgr;
using MediaServerSdk.TransferQueue;

namespace MediaServerChannelController
{
    public abstract class MediaServerChannelController
    {
        protected string m_strServerName;

        public const string STATUS_UNKNOWN = "Unknown";

        public abstract bool OpenConnection(string strHostName);
        public abstract bool CloseConnection();
        public abstract string GetServerName();

        public abstract bool IsConnected();

        // Clip Properties
        public abstract bool GetClipsProperties(string strVol, string strBin, out object clipProp);

        // Bin
        public abstract int GetAllBins(out List<string> saBins);
        public abstract bool IsBinExist(string strBin);
        public abstract bool CreateBin(string strBin);
        public abstract bool RenameBin(string strBin, string strNewBinName);
        public abstract bool DeleteBin(string strBin);

        // Clip
        public abstract int GetAllClips(out List<string> saClips, string strBin);
        /// <summary>
        /// The clip-level methods below take no separate bin argument, unlike GetAllClips and
        /// GetClipsProperties.
        /// </summary>
        public abstract bool IsClipExist(string strClip);

        public abstract bool GetClipAttributes(string lpszClip, out MediaServerChannelControllerGlobals.SClipAttributes stAttrib);
        public abstract bool DeleteClip(string strClip);
        public abstract bool RenameClip(string strClip, string strNewClipName);
        public abstract bool MoveClip(string strClip, string strNewClip);
        /// <summary>
        /// The mark-in and mark-out points are plain ints, and the signature fixes no unit or order
        /// between them.
        /// </summary>
        public abstract bool TrimClip(string strClip, int nMarkin, int nMarkout);
    }
}
