/*
 * Builds and runs the keyer tabs of iDPM for a span of frame MEs. Initialize makes one MEBusModel
 * row per ME, holding its keyer items, padding dummies and two partition slots. Subscribe wires
 * the ME and keyer DPM device properties to the base class handlers and queues one UI update per
 * ME, and Unsubscribe removes the same handlers. UpdateMEProperty and SelectGlobalDelegation
 * translate frame ME indices into row positions. Lazily built singletons split the frame at
 * BMEStartIndex into an ME tab and a B ME tab, for keyers and for keyer resizers.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Devices;
using Devices.CplParameters;
using MMS_Master.Localization;
using MMS_Master.Pages.Shared;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.Common
{
    /// <summary>
    /// View model for the iDPM keyer tab of a range of MEs (start index up to, not including, the
    /// end index). Each ME row holds its keyers, dummies up to NumberOfMEKeyer, then the primary
    /// and secondary partitions.
    /// </summary>
    public class iDPMKeyerAreaModel : iDPMTabViewModel
    {
        /// <summary>
        /// Replaced as a whole by each Initialize call.
        /// </summary>
        private ObservableCollection<MEBusModel> meBusList;

        public override ObservableCollection<MEBusModel> MEBusList
        {
            get { return this.meBusList; }
        }

        private string name;

        public override string Name
        {
            get { return this.name; }
            set
            {
                if (this.name != value)
                {
                    this.name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Keyer content by default. The constructor sets the value each subclass passes.
        /// </summary>
        private DPMContent contentType = DPMContent.IDPMKeyer;

        public override DPMContent ContentType
        {
            get { return this.contentType; }
            set
            {
                if (this.contentType != value)
                {
                    this.contentType = value;
                    OnPropertyChanged("ContentType");
                }
            }
        }

        /// <summary>
        /// MEStartIndex is the first frame ME index of the tab. MEListCount is the end index, not a
        /// count: a tab built with 0 and 5 covers indices 0 to 4.
        /// </summary>
        protected int MEStartIndex;
        protected int MEListCount;

        /// <summary>
        /// Dummies added to the last ME row to pad its keyers to NumberOfMEKeyer; the partitions
        /// follow them.
        /// </summary>
        public int numDummyKeyerModels;

        /// <summary>
        /// The order matters. The selection manager must exist before Initialize, because every
        /// item constructor subscribes to it, and the message factory must exist before Subscribe,
        /// which queues one update per ME.
        /// </summary>
        public iDPMKeyerAreaModel(int meStartIndex, int meListCount, DPMContent contentType, string name)
        {
            MEStartIndex = meStartIndex;
            MEListCount = meListCount;

            this.ContentType = contentType;
            this.Name = name;
            this.uiUpdateMessageFactory = new iDPMTabViewModel.UIUpdateMessageFactory(this);
            this.commonModel = iDPMCommonModel.Instance;
            this.selectionManager = new SelectionManager(this);
            Initialize();
            Subscribe();
        }

        /// <summary>
        /// Sets isInitial and builds fresh rows and item models, and each new item subscribes to
        /// the selection manager again.
        /// </summary>
        public void Initialize()
        {
            isInitial = true;
            meBusList = new ObservableCollection<MEBusModel>();

            int meid = 0;
            // i counts rows from zero while meIndex walks frame indices. On a frame with 3 MEs,
            // the B ME tab (5 up to 3) gets no rows.
            for (int i = 0, meIndex = MEStartIndex; meIndex < MEListCount; i++, meIndex++)
            {
                // The row is labelled by the ME ID derived from the ME's DID, not by the frame
                // index. MEBusModel shows that ID one-based.
                CPLHelper.GetMEID(SystemResources.Frame.ME[meIndex].DID, out meid, true);
                meBusList.Add(new MEBusModel(meid, this));
                meBusList[i].Items = new ObservableCollection<iDPMMECommonModel>();
                for (int j = 0; j < SystemResources.Frame.ME[meIndex].Keyers.Count; j++)
                {
                    // Keyers are labelled 1, 2 and so on by position, and j is kept as their bus
                    // index into ME.Keyers.
                    meBusList[i].Items.Add(new iDPMKeyerModel(meIndex, j, (j + 1).ToString(), this));
                }
                // Reset for each row, so after the loop the field holds the count for the last ME
                // only. For an ME with 2 keyers and a NumberOfMEKeyer of 4, it is 2.
                numDummyKeyerModels = 0;
                while (meBusList[i].Items.Count < Devices.Frame.Instance.ResourceModel.NumberOfMEKeyer)
                {
                    meBusList[i].Items.Add(new iDPMKeyerDummyModel(this));
                    numDummyKeyerModels++;
                }
                // The primary partition is always added, so its position in Items equals the keyer
                // count plus the dummies.
                meBusList[i].Items.Add(new iDPMPartitionModel(meIndex, 0, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/PriGlb").InnerText, this));
                if (SystemResources.Frame.ME[meIndex].Partitions.Count > 1)
                {
                    meBusList[i].Items.Add(new iDPMPartitionModel(meIndex, 1, LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/SecGlb").InnerText, this));
                }
                else
                {
                    // The item model hides and disables an unnamed secondary partition, but the
                    // slot keeps every row the same length, so the columns line up across MEs.
                    meBusList[i].Items.Add(new iDPMPartitionModel(meIndex, 1, string.Empty, this));
                }
            }
        }

        /// <summary>
        /// Each call adds the handlers again, and C# events keep duplicate handlers, so Subscribe
        /// and Unsubscribe must stay paired.
        /// </summary>
        public override void Subscribe()
        {
            for (int n = MEStartIndex; n < MEListCount; n++)
            {
                DeviceProperty isEnabled = SystemResources.Frame.ME[n].IsEnabled as DeviceProperty;
                isEnabled.PropertyChanged += OnMEEnabledPropertyChanged;
                (SystemResources.Frame.ME[n].Mode as INotifyPropertyChanged).PropertyChanged += OnMEModePropertyChanged;

                // Only the three keyer DPM properties that iDPMKeyerModel.Update reads are
                // watched.
                for (int i = 0; i < SystemResources.Frame.ME[n].Keyers.Count; i++)
                {
                    (SystemResources.Frame.ME[n].Keyers[i].DPM.EnableInternal as INotifyPropertyChanged).PropertyChanged += OnItemPropertyChanged;
                    (SystemResources.Frame.ME[n].Keyers[i].DPM.Crop.Enable as INotifyPropertyChanged).PropertyChanged += OnItemPropertyChanged;
                    (SystemResources.Frame.ME[n].Keyers[i].DPM.EnableGlobalAssign as INotifyPropertyChanged).PropertyChanged += OnItemPropertyChanged;
                }
                (SystemResources.Frame.ME[n].MEAvatar as INotifyPropertyChanged).PropertyChanged += OnMEEnabledPropertyChanged;

                // Applies the values already known instead of waiting for the first change.
                UIUpdater.Instance.MessageQueue.Add(uiUpdateMessageFactory.CreateUpdateMEMessage(this, n));
            }
            // Runs the item handler once, with null sender and arguments, after every ME has been
            // wired.
            OnItemPropertyChanged(null, null);
        }

        /// <summary>
        /// Removes exactly the handlers that Subscribe added, over the same frame indices. Nothing
        /// is queued here.
        /// </summary>
        public override void Unsubscribe()
        {
            for (int n = MEStartIndex; n < MEListCount; n++)
            {
                DeviceProperty isEnabled = SystemResources.Frame.ME[n].IsEnabled as DeviceProperty;
                isEnabled.PropertyChanged -= OnMEEnabledPropertyChanged;
                (SystemResources.Frame.ME[n].Mode as INotifyPropertyChanged).PropertyChanged -= OnMEModePropertyChanged;

                for (int i = 0; i < SystemResources.Frame.ME[n].Keyers.Count; i++)
                {
                    (SystemResources.Frame.ME[n].Keyers[i].DPM.EnableInternal as INotifyPropertyChanged).PropertyChanged -= OnItemPropertyChanged;
                    (SystemResources.Frame.ME[n].Keyers[i].DPM.Crop.Enable as INotifyPropertyChanged).PropertyChanged -= OnItemPropertyChanged;
                    (SystemResources.Frame.ME[n].Keyers[i].DPM.EnableGlobalAssign as INotifyPropertyChanged).PropertyChanged -= OnItemPropertyChanged;
                }
                (SystemResources.Frame.ME[n].MEAvatar as INotifyPropertyChanged).PropertyChanged -= OnMEEnabledPropertyChanged;
            }
        }

        /// <summary>
        /// MEBusList rows start at MEStartIndex, so the frame ME index is shifted to the row.
        /// </summary>
        public override void UpdateMEProperty(int index)
        {
            // On the B ME tab, which starts at 5, frame index 6 maps to row 1. Indices outside
            // this tab's rows are ignored.
            int row = index - MEStartIndex;
            if (row < 0 || row >= MEBusList.Count)
            {
                return;
            }
            DeviceProperty enabled = SystemResources.Frame.ME[index].IsEnabled as DeviceProperty;
            // A null value reads as disabled.
            MEBusList[row].IsEnabled = (enabled.Property != null) && Convert.ToBoolean(enabled.Property);
        }

        /// <summary>
        /// A keyer or partition becomes master when its ME row is enabled and the item is
        /// activated; anything else clears the selection.
        /// </summary>
        public override void SelectGlobalDelegation(int meIndex, int busIndex, METype meType = default(METype))
        {
            // meType defaults to Keyer, the enum's zero value. busIndex is a position in the row's
            // Items, so the partitions come after the keyers and dummies: with four keyer slots,
            // index 4 is the primary partition.
            int row = meIndex - MEStartIndex;
            if ((meType == METype.Keyer || meType == METype.Partition || meType == METype.DME)
                && row >= 0 && row < MEBusList.Count && busIndex >= 0 && busIndex < MEBusList[row].Items.Count
                && MEBusList[row].IsEnabled && MEBusList[row].Items[busIndex].IsActivated)
            {
                selectionManager.SetMasterKey(MEBusList[row].Items[busIndex]);
            }
            else
            {
                selectionManager.ClearAll();
            }
        }
    }

    /// <summary>
    /// The keyer tab of the MEs (index 0 to 4).
    /// </summary>
    public class iDPMKeyerAreaModelME : iDPMKeyerAreaModel
    {
        private static iDPMKeyerAreaModelME instance = null;

        /// <summary>
        /// Built on first access, and the base constructor subscribes to the device at that moment.
        /// </summary>
        public static iDPMKeyerAreaModelME Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new iDPMKeyerAreaModelME();
                }
                return instance;
            }
        }

        /// <summary>
        /// Ends at the B ME start or at the frame's ME count, whichever is lower, so a frame with
        /// fewer MEs is not indexed past its last one.
        /// </summary>
        private iDPMKeyerAreaModelME()
            : base(0, Math.Min(iDPMAreaRanges.BMEStartIndex, SystemResources.Frame.ME.Count), DPMContent.IDPMKeyer,
                   LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Keyer").InnerText)
        {
        }
    }

    /// <summary>
    /// The keyer tab of the B MEs (index 5 on).
    /// </summary>
    public class iDPMKeyerAreaModelBME : iDPMKeyerAreaModel
    {
        private static iDPMKeyerAreaModelBME instance = null;

        public static iDPMKeyerAreaModelBME Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new iDPMKeyerAreaModelBME();
                }
                return instance;
            }
        }

        /// <summary>
        /// Starts at the B ME start and runs to the frame's last ME.
        /// </summary>
        private iDPMKeyerAreaModelBME()
            : base(iDPMAreaRanges.BMEStartIndex, SystemResources.Frame.ME.Count, DPMContent.IDPMKeyerBME,
                   LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Keyer").InnerText)
        {
        }
    }

    /// <summary>
    /// The resizer tab of the MEs (index 0 to 4).
    /// </summary>
    public class ResizerKeyerAreaModelME : ResizerKeyerAreaModel
    {
        private static ResizerKeyerAreaModelME instance = null;

        public static ResizerKeyerAreaModelME Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ResizerKeyerAreaModelME();
                }
                return instance;
            }
        }

        /// <summary>
        /// Uses the same range as the ME keyer tab, with the keyer resizer content and label.
        /// </summary>
        private ResizerKeyerAreaModelME()
            : base(0, Math.Min(iDPMAreaRanges.BMEStartIndex, SystemResources.Frame.ME.Count), DPMContent.ResizerKeyer,
                   LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/KeyerResizer").InnerText)
        {
        }
    }

    /// <summary>
    /// The resizer tab of the B MEs (index 5 on).
    /// </summary>
    public class ResizerKeyerAreaModelBME : ResizerKeyerAreaModel
    {
        private static ResizerKeyerAreaModelBME instance = null;

        public static ResizerKeyerAreaModelBME Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ResizerKeyerAreaModelBME();
                }
                return instance;
            }
        }

        private ResizerKeyerAreaModelBME()
            : base(iDPMAreaRanges.BMEStartIndex, SystemResources.Frame.ME.Count, DPMContent.ResizerKeyerBME,
                   LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/KeyerResizer").InnerText)
        {
        }
    }

    /// <summary>
    /// The B MEs start at frame ME index 5 (the first ME whose DID is above 0x2000004, where the
    /// resizer tab's subscription stops).
    /// </summary>
    internal static class iDPMAreaRanges
    {
        /// <summary>
        /// The tab pairs split the frame's MEs here: the ME tabs end before this index and the B ME
        /// tabs start at it.
        /// </summary>
        public const int BMEStartIndex = 5;
    }
}
