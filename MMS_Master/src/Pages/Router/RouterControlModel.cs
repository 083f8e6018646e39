using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Devices;
using LogNut;
using MMS_Master.CustomControls;

using NameIntDispItem = Devices.ListNamePlus.NameIntDispItem;

namespace MMS_Master.Pages.Router
{
    /// <summary>
    /// Model of the router control page: the router destinations (the switcher's router sources
    /// with their suite preferences), the destination the page acts on, and the router source the
    /// knob has picked for it. One shared instance is served by Instance.
    /// </summary>
    public class RouterControlModel : PageModelBase
    {
        /// <summary>
        /// Name given for an index no router source has.
        /// </summary>
        public const string NoSource = "NOSRC";

        private static RouterControlModel instance;
        private RouterDestItem masterRouterDestItem;
        private string masterRouterSrcName;
        private int masterRouterSrcID;
        private bool isKnobScrolled;
        private bool isAutoScroll = true;

        protected RouterControlModel()
        {
            try
            {
                RouterDestItems = new ObservableCollection<RouterDestItem>();
                this.KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public static RouterControlModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new RouterControlModel();
                }
                return instance;
            }
        }

        #region Properties
        public ObservableCollection<RouterDestItem> RouterDestItems { get; private set; }

        public RouterDestItem MasterRouterDestItem
        {
            get { return masterRouterDestItem; }
            set
            {
                masterRouterDestItem = value;
                OnPropertyChanged("MasterRouterDestItem");
            }
        }

        /// <summary>
        /// Name of the router source picked for the master destination (by knob or by the frame).
        /// The knob's value, MasterRouterSrcID, follows it, so a turn starts from the source shown.
        /// </summary>
        public string MasterRouterSrcName
        {
            get { return masterRouterSrcName; }
            set
            {
                masterRouterSrcName = value;
                OnPropertyChanged("MasterRouterSrcName");
                MasterRouterSrcID = (int)SearchIndexFromRouterSource(value);
            }
        }

        public int MasterRouterSrcID
        {
            get { return masterRouterSrcID; }
            set
            {
                masterRouterSrcID = value;
                OnPropertyChanged("MasterRouterSrcID");
            }
        }

        /// <summary>
        /// True while the source shown comes from the knob and has not been written yet.
        /// </summary>
        public bool IsKnobScrolled
        {
            get { return isKnobScrolled; }
            set
            {
                isKnobScrolled = value;
                OnPropertyChanged("IsKnobScrolled");
            }
        }

        /// <summary>
        /// While on, the checked router source is scrolled into view.
        /// </summary>
        public bool IsAutoScroll
        {
            get { return isAutoScroll; }
            set
            {
                isAutoScroll = value;
                OnPropertyChanged("IsAutoScroll");
            }
        }
        #endregion

        /// <summary>
        /// Builds one destination per router source of the frame, paired with the suite preference
        /// at the same place. The master keeps its place by switcher source ID.
        /// </summary>
        public void UpdateRouterDestItems()
        {
            try
            {
                int masterID = (MasterRouterDestItem != null) ? MasterRouterDestItem.SwitcherSourceID : 0;
                RouterDestItems.Clear();
                for (int i = 0; i < SystemResources.Frame.RtrSource.Count; i++)
                {
                    RouterDestItem item = new RouterDestItem();
                    item.SwitcherSourceID = i + 1;
                    item.RtrSource = SystemResources.Frame.RtrSource[i];
                    if (i < SystemResources.Frame.RtrSuitePrefSuite.Count)
                    {
                        item.RtrSuitePref = SystemResources.Frame.RtrSuitePrefSuite[i];
                    }
                    RouterDestItems.Add(item);
                    if (item.SwitcherSourceID == masterID)
                    {
                        MasterRouterDestItem = item;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The name of the router source with the given index, or NOSRC.
        /// </summary>
        public string SearchRouterSourceFromIndex(uint index)
        {
            foreach (NameIntDispItem item in RouterSources())
            {
                if (item.IntValue == index)
                {
                    return item.Name;
                }
            }
            return NoSource;
        }

        /// <summary>
        /// The index of the router source with the given name, or 0 when none has it.
        /// </summary>
        public uint SearchIndexFromRouterSource(string name)
        {
            foreach (NameIntDispItem item in RouterSources())
            {
                if (item.Name == name)
                {
                    return (uint)item.IntValue;
                }
            }
            return 0;
        }

        private static IEnumerable RouterSources()
        {
            IEnumerable items = SystemResources.Frame.ListCollection.RouterSources.ItemList as IEnumerable;
            return items ?? new NameIntDispItem[0];
        }

        /// <summary>
        /// One router destination: the switcher's router source, its suite preference (protection
        /// level) and the router source it is set to.
        /// </summary>
        public class RouterDestItem : INotifyPropertyChanged
        {
            private RouterSource rtrSource;

            public int SwitcherSourceID { get; set; }

            public RouterSource RtrSource
            {
                get { return rtrSource; }
                set
                {
                    rtrSource = value;
                    OnPropertyChanged("RtrSource");
                    OnPropertyChanged("RouterSourceName");
                }
            }

            public RouterSuitePref RtrSuitePref { get; set; }

            /// <summary>
            /// Name of the router source this destination is set to; null before the frame tells.
            /// </summary>
            public string RouterSourceName
            {
                get
                {
                    if (rtrSource == null || rtrSource.RouterName.Property == null)
                    {
                        return null;
                    }
                    return rtrSource.RouterName.Property.ToString();
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
            private void OnPropertyChanged(string name)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
            }
        }
    }
}
