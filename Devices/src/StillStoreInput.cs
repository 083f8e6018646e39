/*
 * Controls one still-store input device. Properties read State entries, and each record command
 * sends a single event ID. Keep first packs an image ID and a name into a byte payload and then
 * sends it. The constructor also subscribes the inherited WhatSuiteAmI handler to the global
 * surface's suite property.
 */
using System;
using System.Text;

using SharedEnums;

namespace Devices
{
public class StillStoreInput :
    Devices.CplParameters.DeviceBase
{
    private int myID;

    public StillStoreInput(string Name, int ID, E_DID DID) : base(Name, DID, true)
    {
        myID = ID;
        (Frame.Instance.Surface_Global.WhatSuiteAmI as Devices.CplParameters.DeviceProperty).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnWhatSuiteAmIPropertyChanged);
    }
    public int ID
    {
        get { return myID; }
    }
    public IProperty ClipLength
    {
        get { return State[E_PID.CLIP_LENGTH]; }
    }
    public IProperty RecordStatus
    {
        get { return State[E_PID.RECORD_STATUS]; }
    }
    public IProperty RecordedClipLength
    {
        get { return State[E_PID.RECORDED_CLIP_LENGTH]; }
    }
    public IProperty FenceSize
    {
        get { return State[E_PID.FENCE_SIZE]; }
    }
    public IProperty MonitorDelay
    {
        get { return State[E_PID.STORE_MONITOR_DELAY]; }
    }
    public IProperty CaptureVideo
    {
        get { return State[E_PID.CAPTURE_VIDEO]; }
    }
    public IProperty CaptureKey
    {
        get { return State[E_PID.CAPTURE_KEY]; }
    }
    public IProperty CaptureAudio
    {
        get { return State[E_PID.CAPTURE_AUDIO]; }
    }

    public void Record()
    {
        SendEvent(E_EID.RECORD);
    }

    public void LoopRecord()
    {
        SendEvent(E_EID.LOOP_RECORD);
    }



    public void StopRecord()
    {
        SendEvent(E_EID.STOP);
    }

    public void Keep(uint imageID, string imageName)
    {
        // The bytes are reversed below, so on a little-endian host the ID goes out most
        // significant byte first.
        byte[] iidbytes = System.BitConverter.GetBytes(Convert.ToUInt32(imageID));
        System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
        // A trailing NUL is appended, and ASCIIEncoding turns characters outside ASCII into '?'.
        string name = imageName + (char)0;
        byte[] bytes = encoding.GetBytes(name);
        int blen = encoding.GetByteCount(name);
        // The payload is 4 ID bytes plus the name bytes: ID 1 with name "AB" gives 00 00 00 01 41
        // 42 00, length 7; a total above 32767 makes Convert.ToInt16 throw.
        Int16 length = Convert.ToInt16(4 + blen);
        byte[] data = new byte[length];
        data[0] = iidbytes[3];
        data[1] = iidbytes[2];
        data[2] = iidbytes[1];
        data[3] = iidbytes[0];
        int p = 4;
        foreach (byte item in bytes)
        {
            data[p] = item;
            p++;
        }
        SendEvent(E_EID.KEEP, data, length);

    }
}
}
