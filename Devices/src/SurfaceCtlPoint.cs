/*
 * Exposes suite-level control-point settings as State entries: video format options, production
 * crop positions, suite resource counts, HDR output and conversion, and memory and transition
 * behaviour. Every getter indexes State on each access, so the returned IProperty is whatever the
 * base holds for that ID at the time.
 */
using SharedEnums;

namespace Devices
{
public class SurfaceCtlPoint :
    Devices.CplParameters.DeviceBase
{
    public SurfaceCtlPoint(string Name, E_DID DID) : base(Name, DID)
    {

    }
    /// <summary>
    /// The first four video entries cover aspect, matte-generator limiting, ancillary data and
    /// field dominance.
    /// </summary>
    public IProperty VideoAspect
    {
        get { return State[E_PID.VIDEO_ASPECT]; }
    }

    public IProperty VideoMatteGenLimiter
    {
        get { return State[E_PID.VIDEO_MATTE_GEN_LIMITER]; }
    }

    public IProperty VideoSettingsSelectAncDataOn
    {
        get { return State[E_PID.VIDEO_SETTINGS_SELECT_ANC_DATA_ON]; }
    }

    public IProperty VideoFieldDominance
    {
        get { return State[E_PID.VIDEO_FIELD_DOMINANCE]; }
    }
    /// <summary>
    /// Two crop sets are kept, the four ...POS16BY9 entries and the four plain ...POS entries, each
    /// with top, bottom, right and left.
    /// </summary>
    public IProperty ProductionCropTopPos16by9
    {
        get { return State[E_PID.PRODUCTION_CROP_TOP_POS16BY9]; }
    }
    public IProperty ProductionCropBottomPos16by9
    {
        get { return State[E_PID.PRODUCTION_CROP_BOTTOM_POS16BY9]; }
    }
    public IProperty ProductionCropRightPos16by9
    {
        get { return State[E_PID.PRODUCTION_CROP_RIGHT_POS16BY9]; }
    }
    public IProperty ProductionCropLeftPos16by9
    {
        get { return State[E_PID.PRODUCTION_CROP_LEFT_POS16BY9]; }
    }
    public IProperty ProductionCropTopPos
    {
        get { return State[E_PID.PRODUCTION_CROP_TOP_POS]; }
    }
    public IProperty ProductionCropBottomPos
    {
        get { return State[E_PID.PRODUCTION_CROP_BOTTOM_POS]; }
    }
    public IProperty ProductionCropRightPos
    {
        get { return State[E_PID.PRODUCTION_CROP_RIGHT_POS]; }
    }
    public IProperty ProductionCropLeftPos
    {
        get { return State[E_PID.PRODUCTION_CROP_LEFT_POS]; }
    }
    public IProperty SuiteDesiredChromaCount
    {
        get { return State[E_PID.SUITE_DESIRED_CHROMA_COUNT]; }
    }
    public IProperty SuiteDesiredTECount
    {
        get { return State[E_PID.SUITE_DESIRED_TE_COUNT]; }
    }
    public IProperty EnforceReentryRules
    {
        get { return State[E_PID.ENFORCE_REENTRY_RULES]; }
    }
    /// <summary>
    /// HDR output is described by three selection entries, and conversion enable and the LUT file
    /// number are separate entries.
    /// </summary>
    public IProperty OutputHdrModeSel
    {
        get { return State[E_PID.OUTPUT_HDR_MODE_SEL]; }
    }
    public IProperty OutputHdr10bitModeSel
    {
        get { return State[E_PID.OUTPUT_HDR_10BIT_MODE_SEL]; }
    }
    public IProperty OutputHdrColorSpace
    {
        get { return State[E_PID.OUTPUT_HDR_COLOR_SPACE]; }
    }
    public IProperty HdrConversionEnable
    {
        get { return State[E_PID.HDR_CONVERSION_ENABLE]; }
    }
    public IProperty HdrLutFileNumber
    {
        get { return State[E_PID.HDR_LUT_FILE_NUMBER]; }
    }
    public IProperty SourceMemoryEnabled
    {
        get { return State[E_PID.SOURCE_MEMORY_ENABLED]; }
    }
    public IProperty EmemMode
    {
        get { return State[E_PID.EMEM_MODE]; }
    }
    /// <summary>
    /// SwitchedPreviewFollowOn and TransitionPreviewAutoCancelOn are two separate preview flags;
    /// Surface.TransPreviewAutoOff uses a different ID.
    /// </summary>
    public IProperty SwitchedPreviewFollowOn
    {
        get { return State[E_PID.SWITCHED_PREVIEW_FOLLOW_ON]; }
    }
    public IProperty TransitionPreviewAutoCancelOn
    {
        get { return State[E_PID.TRANSITION_PREVIEW_AUTO_CANCEL_ON]; }
    }
    public IProperty ArcConfiguration
    {
        get { return State[E_PID.ARC_CONFIGURATION]; }
    }
    public IProperty ArcAvailable
    {
        get { return State[E_PID.ARC_AVAILABLE]; }
    }
    public IProperty AutoTransitionRate
    {
        get { return State[E_PID.TRANS_AUTO_TRANS_RATE]; }
    }
    public IProperty AuxTransAvailable
    {
        get { return State[E_PID.AUX_TRANS_AVAILABLE]; }
    }
    /// <summary>
    /// Uses the same SSB_FRONT_SOURCE ID as StillStoreInputBus.BusSourceFront, but looks it up in
    /// this device's own State instead of the bus device's.
    /// </summary>
    public IProperty BusSourceFront
    {
        get { return State[E_PID.SSB_FRONT_SOURCE]; }
    }

}
}
