using System;
using System.Collections.Generic;
using System.ComponentModel;
using CplClient;
using LogNut;
using SharedEnums;
using Devices.CplList;

namespace Devices
{
    /// <summary>
    /// Mirrors the camera source assignment list. Each item keeps the camera's values as received,
    /// its place in the list and the camera's effects-memory source device.
    /// </summary>
    public class ListCameraSource : AsynchronousListBase<ListCameraSource.CamSrcItem>
    {
        List<CamSrcItem> camSrcItemList = new List<CamSrcItem>();

        public ListCameraSource()
            : base(E_LID.kLIDCameraSource, E_DID.kDIDCameraSource, (UInt16)1, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq)
        {
            try
            {
                listSub.ReceivedCameraSourceEvent += OnCameraSourceReceived;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        private void OnCameraSourceReceived(object sender, CameraSourceEventArgs e)
        {
            try
            {
                switch (e.Status)
                {
                    case E_ListItemStatusStates.RESET:
                        Clear();
                        break;
                    case E_ListItemStatusStates.LIST_READY:
                        OnListReady();
                        break;
                    case E_ListItemStatusStates.ADD_ITEM:
                        using (DataLock.AcquireLock())
                        {
                            var camSrcItem = new CamSrcItem(camSrcItemList.Count);
                            camSrcItem.AssignFrom(e.Item);
                            camSrcItemList.Add(camSrcItem);
                        }
                        break;
                    case E_ListItemStatusStates.MODIFY_ITEM:
                        using (DataLock.AcquireLock())
                        {
                            camSrcItemList.FindAll(i => i.ItemHandle == e.Item.ItemHandle).ForEach(i => { i.AssignFrom(e.Item); i.Notify(); });
                        }
                        break;
                    case E_ListItemStatusStates.DELETE_ITEM:
                        using (DataLock.AcquireLock())
                        {
                            camSrcItemList.RemoveAll(i => i.ItemHandle == e.Item.ItemHandle);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected override void Clear()
        {
            using (DataLock.AcquireLock())
            {
                camSrcItemList.Clear();
            }
        }

        public override IEnumerable<CamSrcItem> ItemList
        {
            get { return camSrcItemList; }
        }

        #region Nested type: CamSrcItem

        public class CamSrcItem : INotifyPropertyChanged
        {
            private CameraSource ememSource;

            public CamSrcItem(int cameraIndex)
            {
                CameraIndex = cameraIndex;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Place of the camera in the list.
            /// </summary>
            public int CameraIndex { get; private set; }

            public uint ItemHandle { get; private set; }
            public ushort CameraID { get; private set; }
            public string CamName { get; private set; }
            public string HeadType { get; private set; }
            public ushort SuiteID { get; private set; }
            public bool IsConnected { get; private set; }
            public ushort AspectRatio { get; private set; }
            public ushort VideoMode { get; private set; }
            public ushort SceneFile { get; private set; }
            public ushort NDfilter { get; private set; }
            public bool AutoBlackOn { get; private set; }
            public bool AutoIrisOn { get; private set; }
            public bool ColorBarsOn { get; private set; }
            public bool TallyRed { get; private set; }
            public bool TallyGreen { get; private set; }
            public bool TallyYellow { get; private set; }

            /// <summary>
            /// The camera's effects-memory source; its DID follows the camera ID.
            /// </summary>
            public CameraSource EmemSource
            {
                get { return ememSource; }
            }

            public void AssignFrom(CameraSourceItem item)
            {
                ItemHandle = item.ItemHandle;
                CamName = item.CamName;
                HeadType = item.HeadType;
                SuiteID = item.SuiteID;
                IsConnected = item.IsConnected != 0;
                AspectRatio = item.AspectRatio;
                VideoMode = item.VideoMode;
                SceneFile = item.SceneFile;
                NDfilter = item.NDfilter;
                AutoBlackOn = item.AutoBlackOn != 0;
                AutoIrisOn = item.AutoIrisOn != 0;
                ColorBarsOn = item.ColorBarsOn != 0;
                TallyRed = item.TallyRed != 0;
                TallyGreen = item.TallyGreen != 0;
                TallyYellow = item.TallyYellow != 0;
                if (ememSource == null || CameraID != item.CameraID)
                {
                    CameraID = item.CameraID;
                    ememSource = new CameraSource(string.Format("CameraSource {0}", CameraID),
                        (E_DID)((int)E_DID.kDIDCameraSource + CameraID));
                }
            }

            /// <summary>
            /// Tells the views that every value of this camera may have changed.
            /// </summary>
            public void Notify()
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
                }
            }
        }

        #endregion
    }
}
