/*
 * Device object for one image store input channel. It exposes the channel's state as properties
 * looked up by PID in the inherited State and sends record, clip record and keep events.
 * Acquisition is read through IsInputAcquired, which caches the last non-null value.
 */
using CplClient;
using Devices.CplParameters;
using Devices.NewtonDotNet;
using SharedEnums;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Devices.ImageStore
{
    public class ImageStoreInput : DeviceBase
    {
        #region Variable
        /// <summary>
        /// Cached result of IsInputAcquired, starting at true until a non-null value is read.
        /// </summary>
        private bool isInputAcquired = true;

        /// <summary>
        /// 0-based position assigned by ImageStore, one less than the channel number used in the
        /// DID.
        /// </summary>
        public int Index
        {
            get;
            private set;
        } 
        #endregion

        #region Property
        public bool IsInputAcquired
        {
            // Re-reads isEnabledProperty on every get. A non-null value is converted and cached; a
            // null value returns the previous cached value.
            get
            {
                var tempP = this.isEnabledProperty;
                if (tempP.Property != null)
                {
                    bool tempValue = System.Convert.ToBoolean(tempP.Property);
                    if (this.isInputAcquired != tempValue)
                    {
                        this.isInputAcquired = tempValue;
                    }
                }

                return isInputAcquired;
            }
        }
        public IProperty FenceSize
        {
            get { return this.State[E_PID.E_PID_ISVideoSize]; }
        }

        public IProperty CaptureKey
        {
            get { return this.State[E_PID.E_PID_ISCaptureKey]; }
        }

        public IProperty CaptureVideo
        {
            get { return this.State[E_PID.E_PID_ISCaptureVideo]; }
        }

        public IProperty CaptureAudio
        {
            get { return this.State[E_PID.E_PID_ISCaptureAudio]; }
        }

        public IProperty ClipLength
        {
            get { return this.State[E_PID.E_PID_ISClipLength]; }
        }
        
        public IProperty RecordStatus
        {
            get { return this.State[E_PID.E_PID_ISRecordStatus]; }
        }

        public IProperty RecordEnable
        {
            get { return this.State[E_PID.E_PID_ISRecordEnable]; }
        }

        public IProperty NormalizeImage
        {
            get { return this.State[E_PID.E_PID_ISNormalizeImage]; }
        }

        public IProperty RecordedClipLength
        {
            get { return this.State[E_PID.E_PID_ISRecordedVideoSize]; }
        }

        public IProperty MonitorDelay
        {
            get { return this.State[E_PID.E_PID_ISMonitorDelay]; }
        }

        public IProperty RecordTimeEnable
        {
            get { return this.State[E_PID.RecordTime_Mask_enable]; }
        }

        public IProperty RecordDuration
        {
            get { return this.State[E_PID.RecordTime_Mask_duration]; }
        }

        public IProperty RecordDurationField
        {
            get { return this.State[E_PID.RecordDuration_Field]; }
        }

        public IProperty RecordModeType
        {
            get { return this.State[E_PID.RecordModeType]; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Hooks suite changes and the acquire-list subscription as soon as the input is created.
        /// </summary>
        public ImageStoreInput(string Name, int index, E_DID DID) : base(Name, DID, true)
        {
            this.Index = index;
            (Frame.Instance.Surface_Global.WhatSuiteAmI as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += OnWhatSuiteAmIPropertyChanged;
            SubscribeToImageStoreInputAcquireList();
        }

        #endregion

        #region Method
        public void Record()
        {
            SendEvent(E_EID.E_StillStoreRecord_Auxvideo_Key_fill);
        }

        public void ClipRecord()
        {
            SendEvent(E_EID.E_ClipRecord_32);
        }

        /// <summary>
        /// Sends E_ClipKeep with a payload of the 4-byte image ID, most significant byte first,
        /// followed by the name in ASCII with a NUL terminator. For ID 258 and name "Logo" the
        /// payload is 00 00 01 02 then 'L' 'o' 'g' 'o' 00, so 9 bytes.
        /// </summary>
        public void Keep(UInt32 imageID, string imageName)
        {
            byte[] imageIDBytes = BitConverter.GetBytes(Convert.ToUInt32(imageID));
            ASCIIEncoding ascii = new ASCIIEncoding();
            // A null name becomes just "\0", giving a 5-byte payload. Non-ASCII characters are
            // encoded as '?', one byte each, so the byte count still matches.
            string imageNameString = imageName + "\0";
            byte[] imageNameBytes = ascii.GetBytes(imageNameString);
            int byteCount = ascii.GetByteCount(imageNameString);

            // Convert.ToInt16 throws OverflowException if the payload would exceed 32767 bytes.
            Int16 event_data_size = Convert.ToInt16(4 + byteCount);
            byte[] event_data = new byte[event_data_size];

            // On a little-endian host BitConverter puts the low byte first, so copying bytes 3
            // down to 0 writes the ID high byte first.
            event_data[0] = imageIDBytes[3];
            event_data[1] = imageIDBytes[2];
            event_data[2] = imageIDBytes[1];
            event_data[3] = imageIDBytes[0];

            int index = 4;
            foreach (byte item in imageNameBytes)
            {
                event_data[index] = item;
                index++;
            }
            imageNameString = null;

            SendEvent(E_EID.E_ClipKeep, event_data, event_data_size);
        }
        #endregion
    }
}
