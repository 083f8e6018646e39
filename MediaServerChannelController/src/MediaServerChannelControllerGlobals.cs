using System;

namespace MediaServerChannelControllerGlobals
{
    /// <summary>
    /// Trace categories of NetK2ChannelController.Log. The partial files name the same levels in
    /// several spellings; each spelling is an alias of its level.
    /// </summary>
    public enum LogType
    {
        Error = 0,
        Warning = 1,
        Verbose = 2,
        RUNINFO = 3,
        RUNFATAL = 4,
        PERFORMANCE = 5,

        ERROR = Error,
        LOG_ERROR = Error,
        LOGTYPE_ERROR = Error,
        LOG_TYPE_ERROR = Error,
        RUNERROR = Error,
        LOG_VERBOSE = Verbose,
        LOGTYPE_VERBOSE = Verbose,
        LOG_DEBUG = Verbose,
        LOG_TYPE_GENERAL = RUNINFO
    }

    /// <summary>
    /// State of a clip transfer. The XFR_ST_ names and numbers are the ones the menu's library page
    /// switches on; the XFR_OP_ names are the controller's names for the same states. The server
    /// reports an aborted transfer (state 4) as XFR_OP_ERR_PARTIAL.
    /// </summary>
    public enum XfrOpState
    {
        XOP_STATE_INVALID = -1,
        XFR_ST_QUE = 0,
        XFR_ST_ACTIVE = 1,
        XFR_ST_ERROR = 2,
        XFR_ST_DONE = 3,
        XFR_ST_ABORT = 4,
        XFR_ST_LAST = 5,

        XFR_OP_QUED = XFR_ST_QUE,
        XFR_OP_PROG = XFR_ST_ACTIVE,
        XFR_OP_ERR = XFR_ST_ERROR,
        XFR_OP_DONE = XFR_ST_DONE,
        XFR_OP_ERR_PARTIAL = XFR_ST_ABORT
    }

    /// <summary>
    /// Channel timer mode, sent to the server as its number in the "timermode" channel property.
    /// </summary>
    public enum ETimerMode
    {
        TIMER_LTC = 0
    }

    /// <summary>
    /// Source of LTC timecode: the LTC input or LTC carried in the ancillary data.
    /// </summary>
    public enum ELTCTimerMode
    {
        MTMODE_LTC,
        MTMODE_ANCLTC
    }

    /// <summary>
    /// Numbered from 1, so an unrecognised compression leaves the default 0.
    /// </summary>
    public enum EVideoCompression
    {
        MPEG2 = 1,
        DV25,
        DV50,
        JPEG,
        HD_MPEG
    }

    /// <summary>
    /// Numbered from 1, so a format of neither family leaves the default 0.
    /// </summary>
    public enum EVideoFormat
    {
        PAL = 1,
        NTSC
    }

    /// <summary>
    /// Attributes of one clip as GetClipAttributes reads them. Marks and durations are in fields.
    /// </summary>
    public class SClipAttributes
    {
        public string strClip;
        public int nMovieSize;
        public int nDuration;
        public int nMarkin;
        public int nMarkout;
        public TC tcStart;
        public TC tcEnd;
        public DateTime dtCreated;
        public DateTime dtModified;
        public uint uVideoTracks;
        public uint uAudioTracks;
        public EVideoCompression eCompression;
        public EVideoFormat eFormat;
        public bool bUnderConstruction;
    }
}
