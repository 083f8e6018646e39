/*
 * Gathers the configuration and live state of one source into plain fields behind get/set
 * properties. Video and key crosspoints come in plain and R-suffixed pairs. The key settings
 * include type, timing, shaping and a high and low clip level. Three strings hold the source name,
 * the router source name and the camera source name. No property relates one field to another or
 * checks a value.
 */
using System;

namespace CplClient
{
    public class EngSourceItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private UInt16 mEngSourceID;
        /// <summary>
        /// These Byte flags, like KeyShaped, ExtDeviceConnected, CameraStatus and Source4k below,
        /// store any value from 0 to 255 as given.
        /// </summary>
        private Byte mIsConfigurable;
        private Byte mIsOnAir;
        /// <summary>
        /// Each crosspoint and its R counterpart are separate fields, so setting one leaves the
        /// other as it was.
        /// </summary>
        private UInt16 mVideoXpt;
        private UInt16 mVideoXptR;
        private UInt16 mKeyXpt;
        private UInt16 mKeyXptR;
        private UInt16 mKeyType;
        private UInt16 mKeyTiming;
        private Byte mKeyShaped;
        /// <summary>
        /// The clip levels are independent Single values. Nothing here keeps KeyClipLo at or below
        /// KeyClipHi, so a caller can store them in either order.
        /// </summary>
        private Single mKeyClipHi;
        private Single mKeyClipLo;
        private UInt16 mSourceInputType;
        private UInt16 mDeviceType;
        private UInt16 mProfileID;
        private Byte mExtDeviceConnected;
        private Byte mCameraStatus;
        /// <summary>
        /// CameraID sits next to CameraSrcName with no link between them, so changing one does not
        /// update the other.
        /// </summary>
        private UInt16 mCameraID;
        private Byte mSource4k;
        /// <summary>
        /// The three names start as null, not empty, until a caller assigns them.
        /// </summary>
        private String mEngSourceName;
        private String mRouterSrcName;
        private String mCameraSrcName;

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public UInt16 EngSourceID { get { return mEngSourceID; } set { mEngSourceID = value; } }
        public Byte IsConfigurable { get { return mIsConfigurable; } set { mIsConfigurable = value; } }
        public Byte IsOnAir { get { return mIsOnAir; } set { mIsOnAir = value; } }
        public UInt16 VideoXpt { get { return mVideoXpt; } set { mVideoXpt = value; } }
        public UInt16 VideoXptR { get { return mVideoXptR; } set { mVideoXptR = value; } }
        public UInt16 KeyXpt { get { return mKeyXpt; } set { mKeyXpt = value; } }
        public UInt16 KeyXptR { get { return mKeyXptR; } set { mKeyXptR = value; } }
        public UInt16 KeyType { get { return mKeyType; } set { mKeyType = value; } }
        public UInt16 KeyTiming { get { return mKeyTiming; } set { mKeyTiming = value; } }
        public Byte KeyShaped { get { return mKeyShaped; } set { mKeyShaped = value; } }
        public Single KeyClipHi { get { return mKeyClipHi; } set { mKeyClipHi = value; } }
        public Single KeyClipLo { get { return mKeyClipLo; } set { mKeyClipLo = value; } }
        public UInt16 SourceInputType { get { return mSourceInputType; } set { mSourceInputType = value; } }
        public UInt16 DeviceType { get { return mDeviceType; } set { mDeviceType = value; } }
        public UInt16 ProfileID { get { return mProfileID; } set { mProfileID = value; } }
        public Byte ExtDeviceConnected { get { return mExtDeviceConnected; } set { mExtDeviceConnected = value; } }
        public Byte CameraStatus { get { return mCameraStatus; } set { mCameraStatus = value; } }
        public UInt16 CameraID { get { return mCameraID; } set { mCameraID = value; } }
        public Byte Source4k { get { return mSource4k; } set { mSource4k = value; } }
        public String EngSourceName { get { return mEngSourceName; } set { mEngSourceName = value; } }
        public String RouterSrcName { get { return mRouterSrcName; } set { mRouterSrcName = value; } }
        public String CameraSrcName { get { return mCameraSrcName; } set { mCameraSrcName = value; } }
    }
}
