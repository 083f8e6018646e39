using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using SharedEnums;

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// Model of the macro run page: the macro log of the frame, the entry selected in it, and the
    /// register picked in the register pop-up. The page creates the model; Instance is the one
    /// created last.
    /// </summary>
    public class MacroRunVM : PageModelBase
    {
        private static MacroRunVM instance;
        private int selectedLogIndex;
        private int masterRegisterPopUpNumber;
        private string masterRegisterPopUpName;

        public MacroRunVM()
        {
            MacroLog = new ObservableCollection<MacroLogItem>();
            this.KnobControls = new MMS_Knob_Control[5];
            instance = this;
        }

        public static MacroRunVM Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MacroRunVM();
                }
                return instance;
            }
        }

        #region Properties
        public ObservableCollection<MacroLogItem> MacroLog { get; private set; }

        public int SelectedLogIndex
        {
            get { return selectedLogIndex; }
            set
            {
                selectedLogIndex = value;
                OnPropertyChanged("SelectedLogIndex");
            }
        }

        public int MasterRegisterPopUpNumber
        {
            get { return masterRegisterPopUpNumber; }
            set
            {
                masterRegisterPopUpNumber = value;
                OnPropertyChanged("MasterRegisterPopUpNumber");
            }
        }

        public string MasterRegisterPopUpName
        {
            get { return masterRegisterPopUpName; }
            set
            {
                masterRegisterPopUpName = value;
                OnPropertyChanged("MasterRegisterPopUpName");
            }
        }
        #endregion

        public void Subscribe()
        {
            try
            {
                SystemResources.Frame.ListCollection.MacroLog.ListReady += OnMacroLogReady;
                SystemResources.Frame.ListCollection.MacroLog.Subscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void Unsubscribe()
        {
            try
            {
                SystemResources.Frame.ListCollection.MacroLog.ListReady -= OnMacroLogReady;
                SystemResources.Frame.ListCollection.MacroLog.Unsubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnMacroLogReady(object sender, EventArgs e)
        {
            if (Dispatcher != null && !Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(UpdateMacroLog));
            }
            else
            {
                UpdateMacroLog();
            }
        }

        /// <summary>
        /// Takes the entries of the frame's macro log; the selected entry stays checked.
        /// </summary>
        private void UpdateMacroLog()
        {
            try
            {
                MacroLog.Clear();
                IEnumerable items = SystemResources.Frame.ListCollection.MacroLog.ItemList as IEnumerable;
                if (items == null)
                {
                    return;
                }
                foreach (object o in items)
                {
                    ListMacroStatus.MacroStatusDispItem status = o as ListMacroStatus.MacroStatusDispItem;
                    if (status == null)
                    {
                        continue;
                    }
                    MacroLogItem item = new MacroLogItem();
                    item.Index = status.IndexID;
                    item.MacroID = status.MacroID;
                    item.MacroName = status.MacroName;
                    item.Status = status.Status;
                    item.WhoStartedMacro = status.WhoStartedMacro;
                    item.Date = status.Date;
                    item.IsChecked = (item.Index == SelectedLogIndex);
                    MacroLog.Add(item);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// One entry of the macro log, as the page lists it.
        /// </summary>
        public class MacroLogItem : INotifyPropertyChanged
        {
            private bool isChecked;

            public int Index { get; set; }
            public ushort MacroID { get; set; }
            public string MacroName { get; set; }
            public eMacroStatus Status { get; set; }
            public eMacroRunSource WhoStartedMacro { get; set; }
            public string Date { get; set; }

            public bool IsChecked
            {
                get { return isChecked; }
                set
                {
                    isChecked = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("IsChecked"));
                    }
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
        }
    }
}
