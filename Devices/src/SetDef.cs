/*
 * Wraps one set-definition device. Each property returns the State entry for a fixed property ID,
 * and ClearAll writes default values for the device through the shared CPL command channel.
 * ClearAll addresses the inherited DID, which the public ID property can read and reassign, so
 * commands go to whatever DID is current when ClearAll runs.
 */
using SharedEnums;

namespace Devices
{
public class SetDef :
    Devices.CplParameters.DeviceBase
{
    /// <summary>
    /// The constructor is internal, so only code in this assembly creates these; SetDefEng derives
    /// from this class.
    /// </summary>
    internal SetDef(string Name, E_DID DID) : base(Name, DID)
    {

    }
    /// <summary>
    /// Each getter indexes State on every access instead of keeping the IProperty.
    /// </summary>
    public IProperty Enable
    {
        get { return State[E_PID.FC_SET_DEF_ENABLE]; }
    }
    public IProperty Format
    {
        get { return State[E_PID.FC_SET_DEF_FORMAT]; }
    }
    public IProperty CropEnable
    {
        get { return State[E_PID.FC_SET_DEF_CROP_ENABLE]; }
    }
    public IProperty CropRight
    {
        get { return State[E_PID.FC_SET_DEF_CROP_RIGHT]; }
    }
    public IProperty CropLeft
    {
        get { return State[E_PID.FC_SET_DEF_CROP_LEFT]; }
    }
    public IProperty CropTop
    {
        get { return State[E_PID.FC_SET_DEF_CROP_TOP]; }
    }
    public IProperty CropBottom
    {
        get { return State[E_PID.FC_SET_DEF_CROP_BOTTOM]; }
    }
    public IProperty Hue
    {
        get { return State[E_PID.FC_SET_DEF_HUE]; }
    }
    public IProperty Saturation
    {
        get { return State[E_PID.FC_SET_DEF_SATURATION]; }
    }
    public IProperty Brightness
    {
        get { return State[E_PID.FC_SET_DEF_BRIGHTNESS]; }
    }
    public IProperty HorizontalOffset
    {
        get { return State[E_PID.FC_SET_DEF_H_OFFSET]; }
    }
    public IProperty VerticalOffset
    {
        get { return State[E_PID.FC_SET_DEF_V_OFFSET]; }
    }
    public IProperty Licenses
    {
        get { return State[E_PID.FC_SET_DEF_LICENSES]; }
    }
    public IProperty Source
    {
        get { return State[E_PID.FC_SET_DEF_SOURCE]; }
    }
    public IProperty SuiteNumber
    {
        get { return State[E_PID.FC_SET_DEF_SUITE]; }
    }
    public IProperty ScalerLineRate
    {
        get { return State[E_PID.FC_SET_DEF_ENG_SC_LINE_RATE]; }
    }
    /// <summary>
    /// Setting ID changes the inherited DID that ClearAll sends its commands to.
    /// </summary>
    public E_DID ID
    {
        get { return DID; }
        set { DID = value; }
    }
    /// <summary>
    /// Sends ten separate SET_STATE commands, one per property, with no catch, so an exception from
    /// one call skips the calls after it. Enable, Format, Licenses, Source, SuiteNumber and
    /// ScalerLineRate keep their current values.
    /// </summary>
    public void ClearAll()
    {
        // Clear the crop and Offset as well as
        // Hue, Saturation and Brightness
        CplClient.CPLProvider.Instance.Command.SetFloat(
            E_PID.FC_SET_DEF_CROP_RIGHT,
            DID,
            E_Cpl2SetType.SET_STATE,
            0.0f);
        CplClient.CPLProvider.Instance.Command.SetFloat(
            E_PID.FC_SET_DEF_CROP_LEFT,
            DID,
            E_Cpl2SetType.SET_STATE,
            0.0f);
        CplClient.CPLProvider.Instance.Command.SetFloat(
            E_PID.FC_SET_DEF_CROP_TOP,
            DID,
            E_Cpl2SetType.SET_STATE,
            0.0f);
        CplClient.CPLProvider.Instance.Command.SetFloat(
            E_PID.FC_SET_DEF_CROP_BOTTOM,
            DID,
            E_Cpl2SetType.SET_STATE,
            0.0f);
        // The four crop edges are zeroed before cropping is switched off; crop enable is the only
        // boolean value in the set.
        CplClient.CPLProvider.Instance.Command.SetBool(
            E_PID.FC_SET_DEF_CROP_ENABLE,
            DID,
            E_Cpl2SetType.SET_STATE,
            false);
        CplClient.CPLProvider.Instance.Command.SetFloat(
            E_PID.FC_SET_DEF_HUE,
            DID,
            E_Cpl2SetType.SET_STATE,
            0.0f);
        CplClient.CPLProvider.Instance.Command.SetFloat(
            E_PID.FC_SET_DEF_SATURATION,
            DID,
            E_Cpl2SetType.SET_STATE,
            0.0f);
        CplClient.CPLProvider.Instance.Command.SetFloat(
            E_PID.FC_SET_DEF_BRIGHTNESS,
            DID,
            E_Cpl2SetType.SET_STATE,
            0.0f);

        CplClient.CPLProvider.Instance.Command.SetFloat(
            E_PID.FC_SET_DEF_H_OFFSET,
            DID,
            E_Cpl2SetType.SET_STATE,
            0.0f);
        CplClient.CPLProvider.Instance.Command.SetFloat(
            E_PID.FC_SET_DEF_V_OFFSET,
            DID,
            E_Cpl2SetType.SET_STATE,
            0.0f);
    }
}
}
