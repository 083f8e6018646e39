using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Pages.DevicePages;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// Page model of the panel source colors page: the logical sources (with the four shift/delegate
    /// buttons as IDs -1 to -4), the system colors a source can take, the five user colors and the
    /// selection the page's knobs and keypad work on.
    /// </summary>
    public class UserSetups_PPSourceColors_ViewModel : PageModelBase
    {
        private static UserSetups_PPSourceColors_ViewModel _instance;
        private static readonly object syncLock = new object();

        private string selectedColor;
        private UserColorModel masterColor;
        private PanelColor masterUserColor;
        private bool isMultiSelectChecked;

        /// <summary>
        /// Set once the knob user colors were filled from a non-empty color list.
        /// </summary>
        public bool initializedUserColorUpdate;

        public UserSetups_PPSourceColors_ViewModel()
        {
            try
            {
                // The page builds one instance for its DataContext and then reads Instance, so the
                // last built instance is the one Instance returns.
                _instance = this;

                KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;

                MasterLogical = new indexProperty(1, (int)SDNInvertID.FourthShiftSndInvert, short.MaxValue);
                SelectedIndexList = new List<int>();
                User1List = new List<int>();
                User2List = new List<int>();
                User3List = new List<int>();
                User4List = new List<int>();
                User5List = new List<int>();
                LogicalSourceList = new ObservableCollection<LogicalIDModel>();
                LogicalSourceDic = new Dictionary<int, LogicalIDModel>();

                SystemColorList = new ObservableCollection<SourceColorModel>();
                UserColorList = new ObservableCollection<UserColorModel>();
                foreach (E_SystemUserColors color in Enum.GetValues(typeof(E_SystemUserColors)))
                {
                    SystemColorList.Add(new SourceColorModel(color, color.ToString(), this));
                    if (color >= E_SystemUserColors.USER1 && color <= E_SystemUserColors.USER5)
                        UserColorList.Add(new UserColorModel(color, color.ToString(), this));
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public static UserSetups_PPSourceColors_ViewModel Instance
        {
            get
            {
                lock (syncLock)
                {
                    return _instance ?? (_instance = new UserSetups_PPSourceColors_ViewModel());
                }
            }
        }

        #region Properties

        /// <summary>
        /// Logical ID of the selected source, driven by the Logical ID knob and keypad.
        /// </summary>
        public IProperty MasterLogical { get; private set; }

        public ObservableCollection<LogicalIDModel> LogicalSourceList { get; private set; }

        /// <summary>
        /// The entries of LogicalSourceList keyed by their logical ID.
        /// </summary>
        public Dictionary<int, LogicalIDModel> LogicalSourceDic { get; private set; }

        public ObservableCollection<SourceColorModel> SystemColorList { get; private set; }

        public ObservableCollection<UserColorModel> UserColorList { get; private set; }

        /// <summary>
        /// The five user colors (UserColorList), as the page's user color column lists them.
        /// </summary>
        public ObservableCollection<UserColorModel> UserColors
        {
            get { return UserColorList; }
        }

        /// <summary>
        /// Logical IDs currently selected; the color and invert commands apply to all of them.
        /// </summary>
        public List<int> SelectedIndexList { get; private set; }

        public List<int> User1List { get; private set; }
        public List<int> User2List { get; private set; }
        public List<int> User3List { get; private set; }
        public List<int> User4List { get; private set; }
        public List<int> User5List { get; private set; }

        /// <summary>
        /// Color name of the selected source; the color models check themselves against it.
        /// </summary>
        public string SelectedColor
        {
            get { return selectedColor; }
            set
            {
                if (selectedColor != value)
                {
                    selectedColor = value;
                    OnPropertyChanged("SelectedColor");
                }
            }
        }

        public UserColorModel MasterColor
        {
            get { return masterColor; }
            set
            {
                if (masterColor != value)
                {
                    masterColor = value;
                    OnPropertyChanged("MasterColor");
                }
            }
        }

        /// <summary>
        /// Panel user color the red, green and blue knobs and keypad change.
        /// </summary>
        public PanelColor MasterUserColor
        {
            get { return masterUserColor; }
            set
            {
                if (masterUserColor != value)
                {
                    masterUserColor = value;
                    OnPropertyChanged("MasterUserColor");
                }
            }
        }

        public bool IsMultiSelectChecked
        {
            get { return isMultiSelectChecked; }
            set
            {
                if (isMultiSelectChecked != value)
                {
                    isMultiSelectChecked = value;
                    OnPropertyChanged("IsMultiSelectChecked");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Selects a logical ID. With multi-select on, a click adds or removes the ID; a knob or
        /// keypad entry, or any selection with multi-select off, makes it the only selected ID.
        /// </summary>
        public void ManageSelection(int logicalID, bool isFromKnob)
        {
            try
            {
                if (IsMultiSelectChecked && !isFromKnob)
                {
                    if (!SelectedIndexList.Remove(logicalID))
                        SelectedIndexList.Add(logicalID);
                }
                else
                {
                    SelectedIndexList.Clear();
                    SelectedIndexList.Add(logicalID);
                }
                // The logical ID models recheck themselves on this name.
                OnPropertyChanged("SelectionChanged");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UpdateKnobControl()
        {
            if (KnobControls[0] != null)
                KnobControls[0].KnobProperty = MasterLogical;
        }

        /// <summary>
        /// Adds the shift/delegate buttons and every logical source not listed yet, then refreshes
        /// names, colors and inverts.
        /// </summary>
        public void UpdateLogicalSourceList()
        {
            try
            {
                AddLogicalID((int)SDNInvertID.DelegateSndInvert, "Delegate");
                AddLogicalID((int)SDNInvertID.SecondShiftSndInvert, "Shift_2nd");
                AddLogicalID((int)SDNInvertID.ThirdShiftSndInvert, "Shift_3rd");
                AddLogicalID((int)SDNInvertID.FourthShiftSndInvert, "Shift_4th");

                ObservableCollection<ListSrcAliasNames.SourceDispItem> items = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<ListSrcAliasNames.SourceDispItem>;
                if (items != null)
                {
                    foreach (ListSrcAliasNames.SourceDispItem item in items)
                    {
                        LogicalIDModel model = AddLogicalID(item.SourceAliasID, null);
                        model.SourceName = item.SourceAliasName;
                        model.SourceDisplayName = item.Name;
                        model.SourcePanelName = item.SourceAliasNickname;
                        model.SourceOLEDName = item.SourceAliasModuleName;
                        model.SourceMenuName = item.SourceAliasMenuName;
                    }
                }
                UpdateUserColorList();
                UpdateSDNProperties();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Reads the color and invert of every logical source and rebuilds the user color lists.
        /// </summary>
        public void UpdateUserColorList()
        {
            try
            {
                ObservableCollection<ListSrcAliasNames.SourceDispItem> items = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<ListSrcAliasNames.SourceDispItem>;
                if (items == null)
                    return;
                User1List.Clear();
                User2List.Clear();
                User3List.Clear();
                User4List.Clear();
                User5List.Clear();
                foreach (ListSrcAliasNames.SourceDispItem item in items)
                {
                    LogicalIDModel model;
                    if (!LogicalSourceDic.TryGetValue(item.SourceAliasID, out model))
                        continue;
                    model.SourceAliasColor = item.SourceColor;
                    model.IsInverted = item.Invert;
                    AddToUserList(item.SourceColor, item.SourceAliasID);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Reads the color and invert of the four shift/delegate buttons from the surface.
        /// </summary>
        public void UpdateSDNProperties()
        {
            try
            {
                UpdateSDN(SDNInvertID.DelegateSndInvert, SystemResources.Frame.Surface.DelegateColor, SystemResources.Frame.Surface.DelegateSndInvert);
                UpdateSDN(SDNInvertID.SecondShiftSndInvert, SystemResources.Frame.Surface.SecondShiftSndColor, SystemResources.Frame.Surface.SecondShiftSndInvert);
                UpdateSDN(SDNInvertID.ThirdShiftSndInvert, SystemResources.Frame.Surface.ThirdShiftSndColor, SystemResources.Frame.Surface.ThirdShiftSndInvert);
                UpdateSDN(SDNInvertID.FourthShiftSndInvert, SystemResources.Frame.Surface.FourthShiftSndColor, SystemResources.Frame.Surface.FourthShiftSndInvert);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Copies the red, green and blue values of the panel's user colors into UserColorList.
        /// The first fill also makes the first user color the one the color knobs change.
        /// </summary>
        public void UpdateKnobUserColorList(bool isFirstUpdate)
        {
            try
            {
                int i = 0;
                foreach (PanelColor ud in Devices.Panel.Instance.UserColors)
                {
                    if (i < UserColorList.Count && ud.HiTally.Property != null)
                    {
                        string tsid = ud.HiTally.Property.ToString();
                        UserColorList[i].RedColorAgrb = PageHelper.GetPanelUserColorRed(tsid).ToString();
                        UserColorList[i].GreenColorAgrb = PageHelper.GetPanelUserColorGreen(tsid).ToString();
                        UserColorList[i].BlueColorAgrb = PageHelper.GetPanelUserColorBlue(tsid).ToString();
                        UserColorList[i].SwatchColor = PageHelper.GetPanelUserSwatchColor(tsid);
                    }
                    i++;
                }
                if (isFirstUpdate && MasterUserColor == null && UserColorList.Count > 0)
                    UserColorList[0].IsChecked = true;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private LogicalIDModel AddLogicalID(int logicalID, string localizedName)
        {
            LogicalIDModel model;
            if (!LogicalSourceDic.TryGetValue(logicalID, out model))
            {
                model = new LogicalIDModel(logicalID, this);
                if (localizedName != null)
                {
                    string name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/PanelPrefs/" + localizedName).InnerText;
                    model.SourceName = name;
                    model.SourceDisplayName = name;
                }
                model.IsChecked = SelectedIndexList.Contains(logicalID);
                LogicalSourceDic[logicalID] = model;
                LogicalSourceList.Add(model);
            }
            return model;
        }

        private void UpdateSDN(SDNInvertID id, IProperty color, IProperty invert)
        {
            LogicalIDModel model;
            if (!LogicalSourceDic.TryGetValue((int)id, out model))
                return;
            if (color.Property != null)
                model.SourceAliasColor = color.Property.ToString();
            if (invert.Property != null)
                model.IsInverted = Convert.ToBoolean(invert.Property);
        }

        private void AddToUserList(string color, int logicalID)
        {
            switch (color)
            {
                case "USER1": User1List.Add(logicalID); break;
                case "USER2": User2List.Add(logicalID); break;
                case "USER3": User3List.Add(logicalID); break;
                case "USER4": User4List.Add(logicalID); break;
                case "USER5": User5List.Add(logicalID); break;
            }
        }

        #endregion
    }
}
