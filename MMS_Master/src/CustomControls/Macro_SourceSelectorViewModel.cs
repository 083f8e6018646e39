/*
 * Keeps the logical source shown by a macro source selector and turns its numeric ID into a
 * display name. The constructor creates the filter model and then calls UpdateLogicalSourceList.
 * SetSelectedID passes an ID to SourceListInstance and then stores it in
 * DisplayedSelectedLogicalSrc. That setter raises change notices for both the ID and the derived
 * name, so bound views re-read the name, which is found by a linear search of
 * LogicalSourceListModel.
 */
using System;
using System.ComponentModel;

namespace MMS_Master.CustomControls
{
    public class Macro_SourceSelectorViewModel : Pages.PageModelBase, INotifyPropertyChanged
    {
        ushort _displayedSelectedLogicalSrc;
        MMS_Knob_Control _MasterKnobControl = null;

        public Macro_SourceSelectorViewModel()
        {
            // initialize models
            LogSrcFilterModel = new Pages.LogSrcFilterViewModel();

            // LogSrcFilterModel is assigned before this call, so it is already set while the list
            // update runs.
            UpdateLogicalSourceList();
        }

        public Pages.LogSrcFilterViewModel LogSrcFilterModel { get; private set; }

        public MMS_Knob_Control MasterKnobControl
        {
            get { return _MasterKnobControl; }
            set
            {
                if (_MasterKnobControl == value)
                    return;
                _MasterKnobControl = value;
                OnPropertyChanged("MasterKnobControl");
            }
        }

        public ushort DisplayedSelectedLogicalSrc
        {
            get { return _displayedSelectedLogicalSrc; }

            set
            {
                if (_displayedSelectedLogicalSrc == value)
                    return;

                _displayedSelectedLogicalSrc = value;
                OnPropertyChanged("DisplayedSelectedLogicalSrc");
                // The name has no setter or field of its own, so raising its notice here is what
                // makes bindings refresh it whenever the ID changes.
                OnPropertyChanged("DisplaySelectedLogicalSrcName");
            }
        }

        public string DisplaySelectedLogicalSrcName
        {
            get
            {
                int id = Convert.ToInt32(DisplayedSelectedLogicalSrc);
                return GetNameFromLogicalSourceListModel(id);
            }
        }

        private string GetNameFromLogicalSourceListModel(int ID)
        {
            foreach (SourceItem s in LogicalSourceListModel)
            {
                if (s.ID == ID)
                    return s.Name;
            }
            // An ID with no matching item gives an empty name, so the view shows blank text rather
            // than failing.
            return "";
        }

        public void SetSelectedID(int id)
        {
            SourceListInstance.SetSelectedID(id);
            // Convert.ToUInt16 throws OverflowException for ids below 0 or above 65535, and that
            // happens after SourceListInstance has already received the id.
            DisplayedSelectedLogicalSrc = Convert.ToUInt16(id);
        }

        //--property change handler------------------------------------------------

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
