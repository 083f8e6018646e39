/*
 * Base for the selectable tabs of the switcher tally page, with a bindable Name and IsSelected and
 * an abstract Update. TallyTabModel adds calculator and group labels. Its UpdateGroupValue sums
 * up, as letters, which relay blocks or camera colour groups currently include a given calculator
 * slot. It chooses the relay or colour store from the parent's relay selection.
 */
using System;
using System.Linq;
using System.Text;
using UIShared.ViewModel;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public abstract class TabModel : ModelBase
    {
        string name;
        bool isSelected;
        /// <summary>
        /// Subclasses must assign this before UpdateGroupValue runs, because it reads
        /// IsRelaySelected from it.
        /// </summary>
        protected EngSwitcherTallyVM parent;

        public abstract void Update();

        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }
    }

    public abstract class TallyTabModel : TabModel
    {
        string calcName;
        string groupTitle;
        string groupValue;

        /// <summary>
        /// Each tab supplies its own calculator title.
        /// </summary>
        public abstract string CalcTitle { get; }
        public string CalcName
        {
            get { return calcName; }
            set
            {
                if (calcName != value)
                {
                    calcName = value;
                    OnPropertyChanged("CalcName");
                }
            }
        }

        public string GroupTitle
        {
            get { return groupTitle; }
            set
            {
                if (groupTitle != value)
                {
                    groupTitle = value;
                    OnPropertyChanged("GroupTitle");
                }
            }
        }

        public string GroupValue
        {
            get { return groupValue; }
            set
            {
                if (groupValue != value)
                {
                    groupValue = value;
                    OnPropertyChanged("GroupValue");
                }
            }
        }

        /// <summary>
        /// Builds one letter per relay block or colour group whose CalculationContrib at this
        /// calculator index is true. For example, blocks 0 and 2 enabled give "AC", and none
        /// enabled gives the localized None text.
        /// </summary>
        public void UpdateGroupValue(int index)
        {
            StringBuilder sb=new StringBuilder();
            // The relay path scans NumberOfTallyRelayBlk relay blocks; the other path scans
            // NumberOfTallyRelayColor camera colour groups, each with its own localized title.
            if (parent.IsRelaySelected)
            {
                GroupTitle = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/GroupsEnabled").InnerText;
                for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfTallyRelayBlk; i++)
                {
                    var prop = SystemResources.Frame.TallyRelayBlks[i].RelayInstance[index].CalculationContrib;
                    if (prop.Property != null && Convert.ToBoolean(prop.Property))
                    {
                        // 65 is the character code of 'A', so block 0 becomes 'A' and block 1
                        // becomes 'B'.
                        sb.Append(Convert.ToChar(i + 65));
                    }
                }
            }
            else
            {
                GroupTitle = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/ColorsEnabled").InnerText;
                for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfTallyRelayColor; i++)
                {
                    var prop = SystemResources.Frame.TallyCameraColor[i].Calc[index].CalculationContrib;
                    // Unset (null) contributions count as not enabled, the same as false.
                    if (prop.Property != null && Convert.ToBoolean(prop.Property))
                    {
                        sb.Append(Convert.ToChar(i + 65));
                    }
                }
            }

            GroupValue = sb.Length == 0 ? Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Tally/None").InnerText : sb.ToString();
        }
    }
}
