using System;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// time of day type
    /// </summary>
    public enum E_TimeType
    {
        AM,
        PM
    }

    /// <summary>
    /// Select which tab of control panel should be display
    /// </summary>
    public enum E_Tab
    {
        Cache,
        ImageStore,
        Disk,
        ClipStore
    }

    /// <summary>
    /// Type of thumbnail controls
    /// </summary>
    public enum ThumbnailCtrlType
    {
        /// <summary>
        /// LoadedClipCS1 to LoadedClipCS4 take values 1 to 4, and JoinClip2 is 10.
        /// </summary>
        LoadedClip,
        LoadedClipCS1,
        LoadedClipCS2,
        LoadedClipCS3,
        LoadedClipCS4,
        CutClip,
        BuildVideoClip,
        BuildAudioClip,
        BuildKeyClip,
        JoinClip1,
        JoinClip2
    }

    /// <summary>
    /// Track Selection Mode
    /// </summary>
    public enum TrackType
    {
        VideoTrack,
        AudioTrack,
        KeyTrack,
        AllTracks,
        VideoAndAudioTracks,
        VideoAndKeyTracks,
        /// <summary>
        /// None is 6. Combined choices are separate values, so VideoAndAudioTracks is 4, not
        /// VideoTrack | AudioTrack.
        /// </summary>
        None // used for javascript functions
    }

    /// <summary>
    /// image operation
    /// </summary>
    public enum ImageOperation
    {
        Copy,
        Swap,
        Move,
        Delete,
        None
    }

    /// <summary>
    /// image operation status
    /// </summary>
    public enum ImageOpStatus
    {
        /// <summary>
        /// None is 0, so it is the starting value of any unset field.
        /// </summary>
        None,
        Saving,
        Loading,
        Completed,
        Cancelled,
        Error
    }

    /// <summary>
    /// image store tab
    /// </summary>
    public enum ImageStoreTab
    {
        Playback,
        CaptureStill,
        Clips,
        ClipRecordAndEdit
    }

    /// <summary>
    /// image store component
    /// </summary>
    public enum ImageStoreParameterGroup : int
    {
        /// <summary>
        /// Playback takes 0, so Crop, Position and FreezeMode sit one higher than in the
        /// E_ParamType enums.
        /// </summary>
        Playback,
        Crop,
        Position,
        FreezeMode
    }

    /// <summary>
    /// clip mark type
    /// </summary>
    public enum MarkType
    {
        In,
        Split,
        Out,
        Thumb
    }

    /// <summary>
    /// edit type
    /// </summary>
    public enum EditType
    {
        /// <summary>
        /// It has the same names and values 0 to 2 as the first three of E_EditType, but it is a
        /// separate type.
        /// </summary>
        Cut,
        Build,
        Join
    }

    /// <summary>
    /// keyboard input type
    /// </summary>
    internal enum KeyboardInputType
    {
        ChangeDescription,
        SearchClip,
        CreateClip,
        RenameClip,
        CreateFolder,
        RenameFolder
    }
    /// <summary>
    /// Build edit track selection (SelectedBuildClip). Values 3 to 5 are the combined selections
    /// that TrackType names with the same numbers (all, video and audio, video and key tracks).
    /// </summary>
    public enum BuildEditSelectedClip
    {
        VideoTrack,
        AudioTrack,
        KeyTrack,
        NeitherTrack,           // audio and key both held in sync with video
        BothTracks,             // audio held in sync with video
        AudioTrackWithSyncKey,  // key held in sync with video
        KeyTrackWithSyncAudio
    }

    /// <summary>
    /// Indices of the clip store record channels in Frame.ExternalDevices.
    /// </summary>
    public enum eDevice
    {
        CSR1a = 28,
        CSR2a = 29,
        CSR3a = 30,
        CSR4a = 31
    }
}
