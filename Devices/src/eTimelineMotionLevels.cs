/*
 * Numbers the keyframe motion levels that an effects-memory timeline can hold, in two bands: suite
 * entries below 0x20 and M/E entries from 0x20 up. An aux-bus enum reuses the aux level's number.
 * Each value is written into DIDs, so the numbers are fixed codes: reordering or renumbering
 * members changes what existing DIDs mean.
 */
namespace Devices
{
    /// <summary>
    /// Keyframe motion levels of the effects-memory timelines (the type byte of sub-level, enable and
    /// define DIDs). Levels of suite entities take their eEMemSublevelType codes (0 to 12), so
    /// CPLHelper.EncodeSubLevelDID finds their devices; the levels inside an M/E follow from 0x20.
    /// </summary>
    public enum eTimelineMotionLevels
    {
        /// <summary>
        /// Suite-band codes must match their eEMemSublevelType counterparts one for one, or
        /// EncodeSubLevelDID resolves the wrong device.
        /// </summary>
        kTimelineAux = 0,
        kTimelineGpiOut = 1,
        kTimelinePBus = 2,
        kTimelineStillStore = 3,
        kTimelineExternal = 4,
        kTimelineBkgd = 5,
        kTimelineMacro = 7,
        kTimelineRemAux = 8,
        kTimelineMatchDef = 9,
        kTimelineSetDef = 10,
        kTimelineCueDevice = 12,
        /// <summary>
        /// The first M/E code, 0x20, keeps every M/E level clear of the suite band, whose highest
        /// code here is 12 (kTimelineCueDevice).
        /// </summary>
        kTimelinePS = 0x20,
        kTimelineMETimer = 0x21,
        kTimelineMEFader = 0x22,
        kTimelineMEBackground = 0x23,
        kTimelineMETransition = 0x24,
        kTimelineLumaKeyOutput = 0x25,
        kTimelineLumaKeyFG = 0x26,
        kTimelineKeyCWO = 0x27,
        kTimelineKeySrcSelect = 0x28,
        kTimelineKeyOutput = 0x29,
        kTimelineKeyFill = 0x2A,
        kTimelineKeyFillLuma = 0x2B,
        kTimelineKeyOverlap = 0x2C,
        kTimelineKeyFiller = 0x2D,
        kTimelineKeyClip = 0x2E,
        kTimelineWipeReverseDve = 0x2F,
        kTimelineWipe = 0x30,
        kTimelineWipePattern = 0x31,
        kTimelineWipePosition = 0x32,
        kTimelineWipeSize = 0x33,
        kTimelineMask = 0x34,
        kTimelineDropShadow = 0x35,
        kTimelineBrightness = 0x36,
        kTimelineGain = 0x37,
        kTimelineGamma = 0x38,
        kTimelineBorderSoftness = 0x39,
        kTimelineBorderWidth = 0x3A,
        kTimelineBorderHue = 0x3B,
        kTimelineBorderSaturation = 0x3C,
        kTimelineBorderLuma = 0x3D,
        kTimelinePartWipeReverseDVE = 0x3E,
        kTimelinePartWipeMask = 0x3F,
        kTimelinePartWipeBorder = 0x40,
        kTimelinePartWipePattern = 0x41,
        kTimelinePartWipePosition = 0x42,
        kTimelineEDPMCrop = 0x43,
        kTimelineEDPMRotator = 0x44,
        kTimelineEDPMShadow = 0x45,
        kTimelineEDPMSizing = 0x46,
        kTimelineEDPMSoftEdge = 0x47,
        kTimelineResizerClip = 0x48,
        kTimelineResizerSize = 0x49,
        kTimelineResizerPosition = 0x4A,
        kTimelineResizerCropSize = 0x4B,
        kTimelineResizerCrop = 0x4C,
        kTimelineKeyerResizerClip = 0x4D,
        kTimelineKeyerResizerSize = 0x4E,
        kTimelineKeyerResizerPosition = 0x4F,
        kTimelineKeyerResizerCropSize = 0x50,
        kTimelineKeyerResizerCrop = 0x51,
        kTimelineBkdResizerClip = 0x52,
        kTimelineBkdResizerSize = 0x53,
        kTimelineBkdResizerPosition = 0x54,
        kTimelineBkdResizerCropSize = 0x55,
        kTimelineBkdResizerCrop = 0x56,
        kTimelineKeyWipeReverseDve = 0x57,
        kTimelineKeyWipeBorder = 0x58,
        kTimelineKeyWipeMask = 0x59,
        kTimelineKeyWipeTransAspect = 0x5A,
        /// <summary>
        /// This is the highest code, 0x5B (91); a new level must stay at or below 0xFF to fit the
        /// type byte.
        /// </summary>
        kTimelineKeyWipePattern = 0x5B
    }

    /// <summary>
    /// Motion levels of an aux bus timeline; the aux bus level is the aux VVK sub-level (0).
    /// </summary>
    public enum eTimelineAux
    {
        /// <summary>
        /// kAuxAberration takes its value from kTimelineAux, so it is 0 as an int, and renumbering
        /// kTimelineAux moves this level with it.
        /// </summary>
        kAuxAberration = eTimelineMotionLevels.kTimelineAux
    }
}
