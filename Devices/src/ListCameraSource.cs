/*
 * Keeps a local copy of the switcher's camera source list, built from the add, modify, delete and
 * reset messages that listSub delivers, and sends one-value changes back to the switcher. The
 * event handler changes camSrcItemList only while holding DataLock. The Set methods read a
 * camera's values under the same lock, copy them into a CameraSourceItem, change one field and
 * send it. The local copy then changes only when the matching modify message comes back. Each
 * CamSrcItem also keeps a CameraSource object for its camera ID and raises one catch-all change
 * notice when it is modified.
 */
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
        /// <summary>
        /// Items in arrival order; CameraIndex of each is its position at the time it was added.
        /// </summary>
        List<CamSrcItem> camSrcItemList = new List<CamSrcItem>();

        /// <summary>
        /// The list number 1 passed here is the same one SetItem sends with each modified item.
        /// </summary>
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
                // Rethrown after logging, so a failed subscription makes construction fail.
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
                        // The item's index is the count before it is added: the first item gets 0,
                        // the third gets 2.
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
                            // Every item with this handle is updated, then its views are told; a
                            // handle with no match changes nothing.
                            camSrcItemList.FindAll(i => i.ItemHandle == e.Item.ItemHandle).ForEach(i => { i.AssignFrom(e.Item); i.Notify(); });
                        }
                        break;
                    case E_ListItemStatusStates.DELETE_ITEM:
                        using (DataLock.AcquireLock())
                        {
                            // Later items keep their CameraIndex: deleting index 1 of three leaves
                            // items holding 0 and 2.
                            camSrcItemList.RemoveAll(i => i.ItemHandle == e.Item.ItemHandle);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logged and not rethrown, so an error in one message does not reach the event's
                // raiser.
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
            // Hands out the list object itself, the same one the handler changes under DataLock,
            // not a copy.
            get { return camSrcItemList; }
        }

        public void SetColorBarsOnItem(bool colorBarsOn, int cameraID)
        {
            // Convert.ToByte turns true into 1 and false into 0; the other flag setters below do
            // the same.
            SetItem(cameraID, item => item.ColorBarsOn = Convert.ToByte(colorBarsOn));
        }

        /// <summary>
        /// "Black" sets the auto black flag; any other type sets the auto iris flag.
        /// </summary>
        public void SetAutoIrisBlackOnItem(bool on, int cameraID, string type)
        {
            // The match is exact and case-sensitive, so "black" sets the auto iris flag.
            if (type == "Black")
            {
                SetItem(cameraID, item => item.AutoBlackOn = Convert.ToByte(on));
            }
            else
            {
                SetItem(cameraID, item => item.AutoIrisOn = Convert.ToByte(on));
            }
        }

        public void SetNDFilterItem(int ndFilter, int cameraID)
        {
            // The int is narrowed to ushort, so only values from 0 to 65535 go out as given.
            SetItem(cameraID, item => item.NDfilter = (ushort)ndFilter);
        }

        public void SetSceneFileItem(int sceneFile, int cameraID)
        {
            SetItem(cameraID, item => item.SceneFile = (ushort)sceneFile);
        }

        public void SetSuiteIDItem(int suiteID, int cameraID)
        {
            SetItem(cameraID, item => item.SuiteID = (ushort)suiteID);
        }

        public void SetTallyRedItem(bool on, int cameraID)
        {
            SetItem(cameraID, item => item.TallyRed = Convert.ToByte(on));
        }

        public void SetTallyGreenItem(bool on, int cameraID)
        {
            SetItem(cameraID, item => item.TallyGreen = Convert.ToByte(on));
        }

        public void SetTallyYellowItem(bool on, int cameraID)
        {
            SetItem(cameraID, item => item.TallyYellow = Convert.ToByte(on));
        }

        /// <summary>
        /// Sends the camera's item to the switcher with one value changed; the local item changes
        /// only when the modify echo arrives. A camera ID not in the list sends nothing.
        /// </summary>
        private void SetItem(int cameraID, Action<CameraSourceItem> change)
        {
            try
            {
                CamSrcItem camSrcItem;
                using (DataLock.AcquireLock())
                {
                    // Only the first item with this camera ID is found; the lock is held just for
                    // the search.
                    camSrcItem = camSrcItemList.Find(i => i.CameraID == cameraID);
                }

                if (camSrcItem != null)
                {
                    CameraSourceItem item = camSrcItem.ToItem();
                    // The status is marked modified before the change is applied, and whatever the
                    // change sets is what goes out.
                    item.ItemStatus = (ushort)E_ListItemStatusStates.ItemModified;
                    change(item);
                    // The same DID, LID and list number given to the base constructor address the
                    // switcher's list.
                    listSub.SetCameraSourceItem(base.DID, base.LID, (ushort)1, item);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region Nested type: CamSrcItem

        public class CamSrcItem : INotifyPropertyChanged
        {
            /// <summary>
            /// Built in AssignFrom; it stays null for an item made with the parameterless
            /// constructor.
            /// </summary>
            private CameraSource ememSource;

            /// <summary>
            /// An empty item, standing for no camera.
            /// </summary>
            public CamSrcItem()
            {
            }

            public CamSrcItem(int cameraIndex)
            {
                // CameraIndex is set only here; AssignFrom never touches it.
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
            public byte IsConnected { get; private set; }
            public ushort AspectRatio { get; private set; }
            public ushort VideoMode { get; private set; }
            public ushort SceneFile { get; private set; }
            public ushort NDFilter { get; private set; }
            public byte AutoBlackOn { get; private set; }
            public byte AutoIrisOn { get; private set; }
            public byte ColorBarsOn { get; private set; }
            public byte TallyRed { get; private set; }
            public byte TallyGreen { get; private set; }
            public byte TallyYellow { get; private set; }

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
                IsConnected = item.IsConnected;
                AspectRatio = item.AspectRatio;
                VideoMode = item.VideoMode;
                SceneFile = item.SceneFile;
                NDFilter = item.NDfilter;
                AutoBlackOn = item.AutoBlackOn;
                AutoIrisOn = item.AutoIrisOn;
                ColorBarsOn = item.ColorBarsOn;
                TallyRed = item.TallyRed;
                TallyGreen = item.TallyGreen;
                TallyYellow = item.TallyYellow;
                // The CameraSource is rebuilt only on the first assign or when the camera ID
                // changes. On other modifies it is kept, so anything bound to it stays valid.
                // CameraID is compared before it is updated, which is why it is assigned inside
                // this branch.
                if (ememSource == null || CameraID != item.CameraID)
                {
                    CameraID = item.CameraID;
                    // For camera ID 3 the name is "CameraSource 3" and the DID is kDIDCameraSource
                    // plus 3.
                    ememSource = new CameraSource(string.Format("CameraSource {0}", CameraID),
                        (E_DID)((int)E_DID.kDIDCameraSource + CameraID));
                }
            }

            /// <summary>
            /// The item as the switcher's list holds it, to send back modified.
            /// </summary>
            internal CameraSourceItem ToItem()
            {
                // ItemStatus is left unset here; SetItem fills it in before sending.
                CameraSourceItem item = new CameraSourceItem();
                item.ItemHandle = ItemHandle;
                item.CameraID = CameraID;
                item.CamName = CamName;
                item.HeadType = HeadType;
                item.SuiteID = SuiteID;
                item.IsConnected = IsConnected;
                item.AspectRatio = AspectRatio;
                item.VideoMode = VideoMode;
                item.SceneFile = SceneFile;
                item.NDfilter = NDFilter;
                item.AutoBlackOn = AutoBlackOn;
                item.AutoIrisOn = AutoIrisOn;
                item.ColorBarsOn = ColorBarsOn;
                item.TallyRed = TallyRed;
                item.TallyGreen = TallyGreen;
                item.TallyYellow = TallyYellow;
                return item;
            }

            /// <summary>
            /// Tells the views that every value of this camera may have changed.
            /// </summary>
            public void Notify()
            {
                // With no subscribers, nothing is raised.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
                }
            }
        }

        #endregion
    }
}
