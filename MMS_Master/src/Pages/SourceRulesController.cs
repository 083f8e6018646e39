using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Devices;
using Devices.CplParameters;
using LogNut;
using MMS_Master.CustomControls;

using SourceRulesDispElem = Devices.ListSourceRules.SourceRulesDispElem;
using SourceRulesPatternDispElem = Devices.ListSourceRulesPattern.SourceRulesPatternDispElem;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Controller of the source rules page. The rules of an ME partition are a list of sources,
    /// each with one rule per keyer. The page picks a master ME partition and assigns more beside
    /// it; a keyer rule or a stored pattern is then written to the selected source (or to every
    /// source) in all assigned lists. Six patterns can be stored by name. One shared instance is
    /// served by Instance.
    /// </summary>
    public class SourceRulesController : PageModelBase
    {
        /// <summary>
        /// The keyer whose rule a button changes. Key1 to Key6 also name the six pattern slots.
        /// </summary>
        public enum KeyerIndex
        {
            Key1 = 0,
            Key2,
            Key3,
            Key4,
            Key5,
            Key6,
            Key7,
            Key8
        }

        /// <summary>
        /// Names the source alias ID to scroll to.
        /// </summary>
        public class SelectionIndexEventArg : EventArgs
        {
            public SelectionIndexEventArg(int index)
            {
                Index = index;
            }

            public int Index { get; private set; }
        }

        /// <summary>
        /// A stored pattern as the store buttons show it.
        /// </summary>
        public class FavoritePattern
        {
            public string Name { get; set; }

            public ushort[] Rules { get; set; }
        }

        private static SourceRulesController instance;
        private ListSourceRules masterSourceRule;
        private SourceRules.MERulesHold masterSourcesRulesHold;
        private bool isFixedSource;
        private bool isAllSourcesSelected;

        protected SourceRulesController()
        {
            try
            {
                AssignedSourceRules = new ObservableCollection<ListSourceRules>();
                AssignedSourceRulesHold = new List<SourceRules.MERulesHold>();
                SourceList = new ObservableCollection<SourceRulesDispElem>();
                MEsEnabled = new List<bool>();
                SelectedSourceID = new DeviceProperty("SelectedSourceID", (ushort)1);
                this.KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public static SourceRulesController Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SourceRulesController();
                }
                return instance;
            }
        }

        /// <summary>
        /// Asks the page to scroll the source with the alias ID into view.
        /// </summary>
        public event EventHandler<SelectionIndexEventArg> BringSourceIntoView;

        #region Properties
        /// <summary>
        /// The rules list of the master ME partition; null when none is chosen.
        /// </summary>
        public ListSourceRules MasterSourceRule
        {
            get { return masterSourceRule; }
            set
            {
                masterSourceRule = value;
                OnPropertyChanged("MasterSourceRule");
                UpdateSourceList();
            }
        }

        public SourceRules.MERulesHold MasterSourcesRulesHold
        {
            get { return masterSourcesRulesHold; }
            set
            {
                masterSourcesRulesHold = value;
                OnPropertyChanged("MasterSourcesRulesHold");
            }
        }

        /// <summary>
        /// The rules lists written to, the master's among them.
        /// </summary>
        public ObservableCollection<ListSourceRules> AssignedSourceRules { get; private set; }

        public List<SourceRules.MERulesHold> AssignedSourceRulesHold { get; private set; }

        /// <summary>
        /// The sources of the master rules list, as the page lists them.
        /// </summary>
        public ObservableCollection<SourceRulesDispElem> SourceList { get; private set; }

        /// <summary>
        /// The enable state of each ME of the frame.
        /// </summary>
        public List<bool> MEsEnabled { get; private set; }

        /// <summary>
        /// Alias ID (a ushort) of the selected source.
        /// </summary>
        public IProperty SelectedSourceID { get; private set; }

        /// <summary>
        /// True shows the fixed (not configurable) sources, false the configurable ones.
        /// </summary>
        public bool IsFixedSource
        {
            get { return isFixedSource; }
            set
            {
                isFixedSource = value;
                OnPropertyChanged("IsFixedSource");
            }
        }

        /// <summary>
        /// True writes rules and patterns to every source instead of the selected one.
        /// </summary>
        public bool IsAllSourcesSelected
        {
            get { return isAllSourcesSelected; }
            set
            {
                isAllSourcesSelected = value;
                OnPropertyChanged("IsAllSourcesSelected");
            }
        }

        /// <summary>
        /// The number of configurable logical sources; their alias IDs run from 1 to it.
        /// </summary>
        public int TotalLogicalSources
        {
            get
            {
                int count = 0;
                IEnumerable items = SystemResources.Frame.ListCollection.LogicalSources.ItemList as IEnumerable;
                if (items != null)
                {
                    foreach (object o in items)
                    {
                        ListSrcAliasNames.SourceDispItem item = o as ListSrcAliasNames.SourceDispItem;
                        if (item != null && item.IsConfigurable)
                        {
                            count++;
                        }
                    }
                }
                return count;
            }
        }

        public FavoritePattern Fav1 { get { return GetPattern(KeyerIndex.Key1); } }
        public FavoritePattern Fav2 { get { return GetPattern(KeyerIndex.Key2); } }
        public FavoritePattern Fav3 { get { return GetPattern(KeyerIndex.Key3); } }
        public FavoritePattern Fav4 { get { return GetPattern(KeyerIndex.Key4); } }
        public FavoritePattern Fav5 { get { return GetPattern(KeyerIndex.Key5); } }
        public FavoritePattern Fav6 { get { return GetPattern(KeyerIndex.Key6); } }
        #endregion

        #region Assignment
        public void AddAssignedSourceRules(ListSourceRules sourceRules)
        {
            if (!AssignedSourceRules.Contains(sourceRules))
            {
                AssignedSourceRules.Add(sourceRules);
            }
            PropertyChangedAssignSource();
        }

        public void RemoveAssignedSourceRules(ListSourceRules sourceRules)
        {
            AssignedSourceRules.Remove(sourceRules);
            PropertyChangedAssignSource();
        }

        public void AddAssignedSourceRulesHold(SourceRules.MERulesHold rulesHold)
        {
            if (!AssignedSourceRulesHold.Contains(rulesHold))
            {
                AssignedSourceRulesHold.Add(rulesHold);
            }
            OnPropertyChanged("AssignedSourceRulesHold");
        }

        public void RemoveAssignedSourceRulesHold(SourceRules.MERulesHold rulesHold)
        {
            AssignedSourceRulesHold.Remove(rulesHold);
            OnPropertyChanged("AssignedSourceRulesHold");
        }

        /// <summary>
        /// Tells the bindings that the assigned lists changed.
        /// </summary>
        public void PropertyChangedAssignSource()
        {
            OnPropertyChanged("AssignedSourceRules");
            OnPropertyChanged("AssignedSourceRulesHold");
        }
        #endregion

        #region Sources
        /// <summary>
        /// Takes the sources of the master rules list and scrolls to the selected one.
        /// </summary>
        public void UpdateSourceList()
        {
            try
            {
                SourceList.Clear();
                if (MasterSourceRule != null)
                {
                    foreach (SourceRulesDispElem item in MasterSourceRule.ItemList)
                    {
                        SourceList.Add(item);
                    }
                }
                OnPropertyChanged("SourceList");
                OnPropertyChanged("TotalLogicalSources");

                if (BringSourceIntoView != null)
                {
                    BringSourceIntoView(this, new SelectionIndexEventArg(Convert.ToInt32(SelectedSourceID.Property)));
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Re-reads which MEs are enabled.
        /// </summary>
        public void UpdateME()
        {
            try
            {
                MEsEnabled = new List<bool>();
                foreach (MixEffectBase me in SystemResources.Frame.ME)
                {
                    MEsEnabled.Add(Convert.ToBoolean(me.IsEnabled.Property));
                }
                OnPropertyChanged("MEsEnabled");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void SelectItem(SourceRulesDispElem item)
        {
            SelectedSourceID.Property = item.SourceAliasID;
            OnPropertyChanged("SelectedSourceID");
        }

        /// <summary>
        /// Selects every source (true) or only the selected one again (false).
        /// </summary>
        public void SetAllSources(bool state)
        {
            IsAllSourcesSelected = state;
        }
        #endregion

        #region Rules and patterns
        /// <summary>
        /// Writes the keyer rule to the target sources of every assigned rules list.
        /// </summary>
        public void ChangeKeyerValue(KeyerIndex keyer, ushort value)
        {
            try
            {
                foreach (ListSourceRules sourceRules in AssignedSourceRules)
                {
                    foreach (int aliasID in TargetSources(sourceRules))
                    {
                        sourceRules.SetSourceRule((int)keyer, value, aliasID);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Writes the rules of the stored pattern to the target sources of every assigned list.
        /// </summary>
        public void ApplyPattern(KeyerIndex slot)
        {
            try
            {
                FavoritePattern pattern = GetPattern(slot);
                if (pattern == null || pattern.Rules == null)
                {
                    return;
                }
                foreach (ListSourceRules sourceRules in AssignedSourceRules)
                {
                    foreach (int aliasID in TargetSources(sourceRules))
                    {
                        sourceRules.SetSourceRules(pattern.Rules, aliasID);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Stores the rules of the master's selected source as the pattern of the slot, under the
        /// name.
        /// </summary>
        public void SavePattern(KeyerIndex slot, string name)
        {
            try
            {
                SourceRulesDispElem source = FindSource(MasterSourceRule, Convert.ToInt32(SelectedSourceID.Property));
                if (source == null)
                {
                    return;
                }
                ushort[] rules = new ushort[source.RulesAr.Length];
                Array.Copy(source.RulesAr, rules, rules.Length);
                SystemResources.Frame.SourceRule.sourceRulesPattern.SetSourceRulesPattern(PatternNumber(slot), rules, name);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        #region Helpers
        private static int PatternNumber(KeyerIndex slot)
        {
            return (int)slot + 1;
        }

        private FavoritePattern GetPattern(KeyerIndex slot)
        {
            IEnumerable patterns = SystemResources.Frame.SourceRule.sourceRulesPattern.ItemList as IEnumerable;
            if (patterns != null)
            {
                foreach (SourceRulesPatternDispElem item in patterns)
                {
                    if (item.SourceAliasID == PatternNumber(slot))
                    {
                        return new FavoritePattern { Name = item.PatternName, Rules = item.RulesAr };
                    }
                }
            }
            return new FavoritePattern { Name = string.Empty };
        }

        /// <summary>
        /// The alias IDs a change goes to in one rules list: all its sources, or the selected one.
        /// </summary>
        private List<int> TargetSources(ListSourceRules sourceRules)
        {
            List<int> aliasIDs = new List<int>();
            if (IsAllSourcesSelected)
            {
                foreach (SourceRulesDispElem item in sourceRules.ItemList)
                {
                    aliasIDs.Add(item.SourceAliasID);
                }
            }
            else
            {
                aliasIDs.Add(Convert.ToInt32(SelectedSourceID.Property));
            }
            return aliasIDs;
        }

        private static SourceRulesDispElem FindSource(ListSourceRules sourceRules, int aliasID)
        {
            if (sourceRules != null)
            {
                foreach (SourceRulesDispElem item in sourceRules.ItemList)
                {
                    if (item.SourceAliasID == aliasID)
                    {
                        return item;
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
