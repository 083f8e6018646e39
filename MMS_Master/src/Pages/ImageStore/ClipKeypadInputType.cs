/*
 * What a clip keypad entry edits: timecode, play speeds, marks, record duration and cue, cut, join
 * and build edit marks, and frames per rotation for the clip, audio and key. It is visible only
 * inside this assembly.
 */
namespace MMS_Master.Pages.ImageStore
{
    internal enum ClipKeypadInputType
    {
        Timecode,
        VarPlaySpeed,
        MarkIn,
        MarkOut,
        RecDuration,
        Cue,
        EmemVarPlaySpeed,
        CutEditMarkIn,
        CutEditMarkOut,
        CutEditMarkSplit,
        CutEditMarkThumb,
        JoinEditMarkThumb,
        BuildEditMarkIn,
        BuildEditMarkOut,
        BuildEditMarkThumb,
        BuildEditMarkAudio,
        BuildEditMarkKey,
        BuildEditHoldSynAudio,
        BuildEditHoldSycnKey,
        FramesPerRotation,
        AudioFramesPerRotation,
        KeyFramesPerRotation
    }
}
