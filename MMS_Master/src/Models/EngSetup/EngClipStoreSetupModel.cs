using System;
using System.Collections.ObjectModel;
using Devices;
using LogNut;
using UIShared.ViewModel;

namespace MMS_Master.Models.EngSetup
{
    /// <summary>
    /// Model of the engineering clip store setup page: one channel model per enabled clip store
    /// channel. Changes are made in the clip store's configuration and take effect when the
    /// configuration is sent to the clip store and it restarts.
    /// </summary>
    public class EngClipStoreSetupModel : ModelBase
    {
        private readonly ClipStore clipStore;

        public EngClipStoreSetupModel(ClipStore clipStore)
        {
            this.clipStore = clipStore;
            Channels = new ObservableCollection<ClipStoreChannelModel>();
        }

        public ObservableCollection<ClipStoreChannelModel> Channels { get; private set; }

        public bool IsConnected
        {
            get { return clipStore.IsConnected; }
        }

        /// <summary>
        /// Reads every channel's settings from the clip store.
        /// </summary>
        public void Update()
        {
            if (Channels.Count != clipStore.NumOfEnabledClipStore)
            {
                Channels.Clear();
                for (int i = 0; i < clipStore.NumOfEnabledClipStore; i++)
                {
                    Channels.Add(new ClipStoreChannelModel(clipStore, i));
                }
            }
            foreach (ClipStoreChannelModel channel in Channels)
            {
                channel.Update();
            }
            OnPropertyChanged("IsConnected");
        }

        /// <summary>
        /// Sends the edited configuration to the clip store once the clip store accepts it and
        /// restarts the clip store, which applies it (and ejects its clips); false when it was
        /// refused. The channels read the new values once the clip store is connected again.
        /// </summary>
        public bool SendToClipStore()
        {
            try
            {
                string xml = clipStore.XmlConfigurationManager.Document.OuterXml;
                return clipStore.ValidateConfigXml(xml) && clipStore.SetConfigXml(xml) && clipStore.SystemRestart();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return false;
            }
        }
    }

    /// <summary>
    /// One clip store channel: the values the clip store reports, and the edits made in its
    /// configuration.
    /// </summary>
    public class ClipStoreChannelModel : ModelBase
    {
        private readonly ClipStore clipStore;
        private int vitcLine1;
        private int vitcLine2;
        private int lineOffset;
        private int sampleOffset;
        private int stillMode;
        private int aspectRatioConvMode;
        private bool testMode;
        private bool referencePresent;
        private bool referenceLocked;

        public ClipStoreChannelModel(ClipStore clipStore, int index)
        {
            this.clipStore = clipStore;
            Index = index;
        }

        public int Index { get; private set; }

        /// <summary>
        /// The channel's number as the page shows it, from 1.
        /// </summary>
        public int Number
        {
            get { return Index + 1; }
        }

        public int VitcLine1 { get { return vitcLine1; } private set { if (vitcLine1 != value) { vitcLine1 = value; OnPropertyChanged("VitcLine1"); } } }
        public int VitcLine2 { get { return vitcLine2; } private set { if (vitcLine2 != value) { vitcLine2 = value; OnPropertyChanged("VitcLine2"); } } }
        public int LineOffset { get { return lineOffset; } private set { if (lineOffset != value) { lineOffset = value; OnPropertyChanged("LineOffset"); } } }
        public int SampleOffset { get { return sampleOffset; } private set { if (sampleOffset != value) { sampleOffset = value; OnPropertyChanged("SampleOffset"); } } }
        public int StillPlayMode { get { return stillMode; } private set { if (stillMode != value) { stillMode = value; OnPropertyChanged("StillPlayMode"); } } }
        public int AspectRatioMode { get { return aspectRatioConvMode; } private set { if (aspectRatioConvMode != value) { aspectRatioConvMode = value; OnPropertyChanged("AspectRatioMode"); } } }
        public bool TestMode { get { return testMode; } private set { if (testMode != value) { testMode = value; OnPropertyChanged("TestMode"); } } }
        public bool ReferencePresent { get { return referencePresent; } private set { if (referencePresent != value) { referencePresent = value; OnPropertyChanged("ReferencePresent"); } } }
        public bool ReferenceLocked { get { return referenceLocked; } private set { if (referenceLocked != value) { referenceLocked = value; OnPropertyChanged("ReferenceLocked"); } } }

        public void Update()
        {
            try
            {
                VitcLine1 = clipStore.GetVITCLine1(Index);
                VitcLine2 = clipStore.GetVITCLine2(Index);
                LineOffset = clipStore.GetVideoLineOffset(Index);
                SampleOffset = clipStore.GetVideoSampleOffset(Index);
                StillPlayMode = clipStore.GetStillPlayMode(Index);
                AspectRatioMode = clipStore.GetAspectRatioConvMode(Index);
                TestMode = clipStore.GetTestMode(Index);
                ReferencePresent = clipStore.GetReferencePresentStatus(Index);
                ReferenceLocked = clipStore.GetReferenceLockedStatus(Index);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public bool SetVitcLine1(int line) { return clipStore.SetVITCLine1(Index, line); }
        public bool SetVitcLine2(int line) { return clipStore.SetVITCLine2(Index, line); }
        public bool SetLineOffset(int offset) { return clipStore.SetVideoLineOffset(Index, offset); }
        public bool SetSampleOffset(int offset) { return clipStore.SetVideoSampleOffset(Index, offset); }
        public bool SetStillMode(StillMode mode) { return clipStore.SetStillPlayMode(Index, (int)mode); }
        public bool SetAspectRatioConvMode(AspectRatioConvMode mode) { return clipStore.SetAspectRatioConvMode(Index, (int)mode); }
        public bool SetTestMode(bool on) { return clipStore.SetTestMode(Index, on); }
    }
}
