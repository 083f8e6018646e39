/*
 * Presents the backgrounds of the first eDPM unit as a selectable list for an eDPM tab. The list
 * has one entry per background, followed by two partition entries labelled with the localized
 * primary and secondary global texts. The shared instance is built on first access. Construction
 * sets up the update factory, common model and selection manager, fills the list and then
 * subscribes. After that, each background property change queues a UI message that later re-runs
 * every item's Update through the base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Devices;
using LogNut;
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using SwitcherMenuShared;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using UIShared.ViewModel;

namespace MMS_Master.Pages.eDPM.Common
{
    public class eDPMBackgroundAreaModel : eDPMTabViewModel
    {
        /// <summary>
        /// Display name starts as localized text; the setter below replaces it and raises Name only
        /// when the text differs.
        /// </summary>
        private string name = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/IDPMBackground").InnerText;
        private List<eDPMBusCommonModel> itemList;

        private static eDPMBackgroundAreaModel instance = null;

        public static eDPMBackgroundAreaModel Instance
        {
            get
            {
                if (instance == null)
                {
                    // Created on the first read and reused afterwards; the public constructor can
                    // still create separate instances.
                    instance = new eDPMBackgroundAreaModel();
                }
                return instance;
            }
        }

        public override string Name
        {
            get { return this.name; }
            set
            {
                if (name != value)
                {
                    this.name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        public override List<eDPMBusCommonModel> ItemList
        {
            get { return this.itemList; }
        }

        /// <summary>
        /// Always reports the same content type; values assigned through the setter are discarded.
        /// </summary>
        public override DPMContent ContentType 
        {
            get 
            {
                return DPMContent.IDPMKeyer; 
            }
            set { }
        }

        public eDPMBackgroundAreaModel()
        {
            this.uiUpdateMessageFactory = new UIUpdateMessageFactory(this);
            this.commonModel = eDPMCommonModel.Instance;
            this.selectionManager = new SelectionManager(this);
            this.Initialize();
            this.Subscribe();
        }

        public void Initialize()
        {
            // Marks the first refresh so UpdateItemProperty can select item 0 once, if it is
            // activated.
            this.isInitial = true;

            this.itemList = new List<eDPMBusCommonModel>();
            // Backgrounds take indices 0..Count-1 with one-based labels; with 3 backgrounds the
            // two partitions land at indices 3 and 4.
            for (int i = 0; i < SystemResources.Frame.EDPM[0].Bkgds.Count; i++)
            {
                this.itemList.Add(new eDPMBackgroundModel(i, (i + 1).ToString(), this));
            }

            this.itemList.Add(new eDPMPartitionModel(0, Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/PriGlb").InnerText, this));
            this.itemList.Add(new eDPMPartitionModel(1, Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/SecGlb").InnerText, this));
        }

        /// <summary>
        /// Listens to three flags per background; a change to any of them queues the same full item
        /// refresh.
        /// </summary>
        public override void Subscribe()
        {
            foreach (IBkgd bkgd in SystemResources.Frame.EDPM[0].Bkgds)
            {
                (bkgd.DPM.Crop.Enable as INotifyPropertyChanged).PropertyChanged += OnItemPropertyChanged;
                (bkgd.DPM.EnableFullRoster as INotifyPropertyChanged).PropertyChanged += OnItemPropertyChanged;
                (bkgd.DPM.EnableGlobalAssign as INotifyPropertyChanged).PropertyChanged += OnItemPropertyChanged;
            }
        }

        /// <summary>
        /// Detaches the same handlers Subscribe attached, then resets each background's device
        /// state.
        /// </summary>
        public override void Unsubscribe()
        {
            foreach (IBkgd bkgd in SystemResources.Frame.EDPM[0].Bkgds)
            {
                (bkgd.DPM.Crop.Enable as INotifyPropertyChanged).PropertyChanged -= OnItemPropertyChanged;
                (bkgd.DPM.EnableFullRoster as INotifyPropertyChanged).PropertyChanged -= OnItemPropertyChanged;
                (bkgd.DPM.EnableGlobalAssign as INotifyPropertyChanged).PropertyChanged -= OnItemPropertyChanged;
                (bkgd as Bkgd).State.ResetState();
            }
        }
    }
}
