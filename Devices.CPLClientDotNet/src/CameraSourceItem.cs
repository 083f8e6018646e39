/*
 * Holds the state of one camera source as a flat set of fields behind get/set properties. Nothing
 * here converts, checks or links the values, and each property reads or writes exactly one field.
 * Numbers start at zero, and the two strings stay null until assigned.
 */
using System;

namespace CplClient
{
    public class CameraSourceItem
    {
        private UInt32 mItemHandle;
        private UInt32 mNewDataHandle;
        private UInt16 mItemStatus;
        private UInt16 mItemSize;
        private UInt16 mCameraID;
        private String mCamName;
        private String mHeadType;
        private UInt16 mAspectRatio;
        private UInt16 mVideoMode;
        /// <summary>
        /// These on/off states, and the tally fields below, are Byte rather than bool. Any value
        /// from 0 to 255 is stored as given, so readers decide for themselves how a nonzero value
        /// counts.
        /// </summary>
        private Byte mIsConnected;
        private Byte mColorBarsOn;
        private Byte mAutoIrisOn;
        private Byte mAutoBlackOn;
        private UInt16 mNDfilter;
        private UInt16 mSceneFile;
        /// <summary>
        /// Red, yellow and green tally are three independent fields. Setting one never clears the
        /// others, so any combination can be held at once.
        /// </summary>
        private Byte mTallyRed;
        private Byte mTallyYellow;
        private Byte mTallyGreen;
        private UInt16 mSuiteID;

        public UInt32 ItemHandle { get { return mItemHandle; } set { mItemHandle = value; } }
        public UInt32 NewDataHandle { get { return mNewDataHandle; } set { mNewDataHandle = value; } }
        public UInt16 ItemStatus { get { return mItemStatus; } set { mItemStatus = value; } }
        public UInt16 ItemSize { get { return mItemSize; } set { mItemSize = value; } }
        public UInt16 CameraID { get { return mCameraID; } set { mCameraID = value; } }
        /// <summary>
        /// CamName and HeadType can be null or empty, and nothing here substitutes a default.
        /// </summary>
        public String CamName { get { return mCamName; } set { mCamName = value; } }
        public String HeadType { get { return mHeadType; } set { mHeadType = value; } }
        public UInt16 AspectRatio { get { return mAspectRatio; } set { mAspectRatio = value; } }
        public UInt16 VideoMode { get { return mVideoMode; } set { mVideoMode = value; } }
        public Byte IsConnected { get { return mIsConnected; } set { mIsConnected = value; } }
        public Byte ColorBarsOn { get { return mColorBarsOn; } set { mColorBarsOn = value; } }
        public Byte AutoIrisOn { get { return mAutoIrisOn; } set { mAutoIrisOn = value; } }
        public Byte AutoBlackOn { get { return mAutoBlackOn; } set { mAutoBlackOn = value; } }
        public UInt16 NDfilter { get { return mNDfilter; } set { mNDfilter = value; } }
        public UInt16 SceneFile { get { return mSceneFile; } set { mSceneFile = value; } }
        public Byte TallyRed { get { return mTallyRed; } set { mTallyRed = value; } }
        public Byte TallyYellow { get { return mTallyYellow; } set { mTallyYellow = value; } }
        public Byte TallyGreen { get { return mTallyGreen; } set { mTallyGreen = value; } }
        public UInt16 SuiteID { get { return mSuiteID; } set { mSuiteID = value; } }
    }
}
