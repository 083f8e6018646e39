/*
 * Represents one still-store output. Most members return State entries or send one transport
 * event, and an Image object is kept in step with the DISPLAYED_IMAGE property through a change
 * handler. The constructor wires two subscriptions, the inherited suite handler on the global
 * surface and the local displayed-image handler, and stores the ID last.
 */
using System;
using System.Text;

using SharedEnums;

namespace Devices
{
public class StillStoreOutput :
    Devices.CplParameters.DeviceBase
{
    private int myID;
    private Image image;
    public StillStoreOutput(string Name, int ID, E_DID DID) : base(Name, DID, true)
    {
        (Frame.Instance.Surface_Global.WhatSuiteAmI as Devices.CplParameters.DeviceProperty).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnWhatSuiteAmIPropertyChanged);

        #region Image
        // The Image is created before the DisplayImageID subscription, so the handler always finds
        // an Image to update.
        image = new Image();
        (DisplayImageID as Devices.CplParameters.DeviceProperty).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnDisplayImageIDChanged);
        #endregion

        myID = ID;
    }

    #region Image Class
    /// <summary>
    /// Copies the new displayed-image value into image.ImageID, and a null value becomes 0. A
    /// sender that isn't an IProperty, or a value Convert.ToUInt32 rejects, ends in a logged
    /// exception and leaves the old ID in place.
    /// </summary>
    private void OnDisplayImageIDChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        try
        {
            IProperty p = sender as IProperty;
            image.ImageID = Convert.ToUInt32(p.Property);
        }
        catch (Exception ex)
        {
            LogNut.LogManager.LogException(ex);
        }
    }
    #endregion

    public int ID
    {
        get { return myID; }
    }
    public IProperty DisplayImageID
    {
        get { return State[E_PID.DISPLAYED_IMAGE]; }
    }
    public IProperty VideoKeyMode
    {
        get { return State[E_PID.SSOUTPUT_VIDEO_KEY_MODE]; }
    }
    /// <summary>
    /// The crop and position entries use this output's own STORE_ IDs, distinct from the
    /// set-definition crop IDs in SetDef.
    /// </summary>
    public IProperty CropLeft
    {
        get { return State[E_PID.STORE_CROP_LEFT]; }
    }
    public IProperty CropRight
    {
        get { return State[E_PID.STORE_CROP_RIGHT]; }
    }
    public IProperty CropTop
    {
        get { return State[E_PID.STORE_CROP_TOP]; }
    }
    public IProperty CropBottom
    {
        get { return State[E_PID.STORE_CROP_BOTTOM]; }
    }
    public IProperty PositionVert
    {
        get { return State[E_PID.STORE_POSITION_VERT]; }
    }
    public IProperty PositionHoriz
    {
        get { return State[E_PID.STORE_POSITION_HORIZ]; }
    }
    public IProperty Speed
    {
        get { return State[E_PID.FRAME_RATE_CC]; }
    }
    public IProperty MarksDisabled
    {
        get { return State[E_PID.STORE_DISABLE_PLAYBACK_MARKS]; }
    }
    public IProperty PresetImageID
    {
        get { return State[E_PID.STORE_PRESET_IMAGE_ID]; }
    }
    public IProperty Position
    {
        get { return State[E_PID.CURRENT_POSITION_CC]; }
    }
    public IProperty OutputStatus
    {
        get { return State[E_PID.OUTPUT_STATUS]; }
    }
    public IProperty Mute
    {
        get { return State[E_PID.SS_MUTE_ON]; }
    }
    public IProperty EmemPlay
    {
        get { return State[E_PID.SS_EMEM_PLAY]; }
    }
    public IProperty SourceOnAir
    {
        get { return State[E_PID.STORE_SRC_ON_AIR]; }
    }
    /// <summary>
    /// Returns the same Image instance created in the constructor; only its ImageID changes.
    /// </summary>
    public Image Image
    {
        get { return image; }
    }

    public void Jog(short frame)
    {
        byte[] frames = BitConverter.GetBytes(frame);
        byte[] direction = new byte[2] { frames[1], frames[0] };
    }

    /// <summary>
    /// Play, Pause, Stop, Advance and the aperture and reset methods each send one event with no
    /// payload; Stop uses the same event ID as StillStoreInput.StopRecord.
    /// </summary>
    public void Play()
    {
        SendEvent(E_EID.PLAY);
    }
    public void Pause()
    {
        SendEvent(E_EID.PAUSE);
    }

    public void Stop()
    {
        SendEvent(E_EID.STOP);
    }

    public void Advance()
    {
        SendEvent(E_EID.ADVANCE);
    }
    public void CleanAperture()
    {
        SendEvent(E_EID.STORE_CLEAN_APERTURE);
    }
    public void ProductionAperture()
    {
        SendEvent(E_EID.STORE_PRODUCTION_APERTURE);
    }
    public void ResetPosition()
    {
        SendEvent(E_EID.STORE_RESET_POSITION);
    }
}
}
