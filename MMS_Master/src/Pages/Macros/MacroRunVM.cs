/*
 * Keeps a UI-bound copy of the frame's macro log and passes macro-name readiness on to the
 * copy/swap model. Subscribe attaches ListReady handlers to the frame's macro log and macro name
 * list and then subscribes both lists, and Unsubscribe undoes those steps in the same order. When
 * the log is ready, UpdateMacroLog runs on the model's dispatcher thread, rebuilds MacroLog and
 * checks the entry whose index equals SelectedLogIndex. When the name list is ready, an
 * UpdateMacroNamesMessage for MacroCopySwapModel.Instance goes onto UIUpdater's queue.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// Model of the macro run page: the macro log of the frame, the entry selected in it, and the
    /// register picked in the register pop-up. The page creates the model; Instance is the one
    /// created last.
    /// </summary>
    public class MacroRunVM : PageModelBase
    {
        /// <summary>
        /// Set by every constructor call, so Instance returns the most recently constructed model
        /// and only constructs one itself when none exists yet.
        /// </summary>
        private static MacroRunVM instance;
        /// <summary>
        /// Compared with each entry's Index only while UpdateMacroLog rebuilds the log; setting it
        /// does not re-check the entries already shown.
        /// </summary>
        private int selectedLogIndex;
        private int masterRegisterPopUpNumber;
        private string masterRegisterPopUpName;

        public MacroRunVM()
        {
            MacroLog = new ObservableCollection<MacroLogModel>();
            // Five empty knob slots; they stay null until the page assigns its knob controls.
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
        public ObservableCollection<MacroLogModel> MacroLog { get; private set; }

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
                // The handler is attached before the list subscribes, so a ListReady raised during
                // Subscribe itself still reaches it.
                SystemResources.Frame.ListCollection.MacroLog.ListReady += OnMacroLogReady;
                SystemResources.Frame.ListCollection.MacroLog.Subscribe();
                // The register pop-up lists the macro names as the copy/swap page reads them.
                SystemResources.Frame.ListCollection.MacroNameList.ListReady += OnMacroNamesReady;
                SystemResources.Frame.ListCollection.MacroNameList.Subscribe();
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, and the steps after the failing one are
                // skipped; if the macro log's Subscribe throws, for example, the name list is
                // never subscribed.
                LogManager.LogException(ex);
            }
        }

        public void Unsubscribe()
        {
            try
            {
                // Removing a handler that was never attached is a no-op, so calling this without a
                // matching Subscribe does not fail on the -= steps.
                SystemResources.Frame.ListCollection.MacroLog.ListReady -= OnMacroLogReady;
                SystemResources.Frame.ListCollection.MacroLog.Unsubscribe();
                SystemResources.Frame.ListCollection.MacroNameList.ListReady -= OnMacroNamesReady;
                SystemResources.Frame.ListCollection.MacroNameList.Unsubscribe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnMacroLogReady(object sender, EventArgs e)
        {
            // Dispatcher is the UI dispatcher captured when the model was built; BeginInvoke
            // queues the rebuild, so off the UI thread this handler returns before MacroLog
            // changes, and with no dispatcher the rebuild runs inline.
            if (Dispatcher != null && !Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(UpdateMacroLog));
            }
            else
            {
                UpdateMacroLog();
            }
        }

        private void OnMacroNamesReady(object sender, EventArgs e)
        {
            // This model is left untouched; the queued message makes the copy/swap model reload
            // its macro items.
            UIUpdater.Instance.MessageQueue.Add(new UpdateMacroNamesMessage { Model = MacroCopySwapModel.Instance });
        }

        /// <summary>
        /// Takes the entries of the frame's macro log; the selected entry stays checked. An entry
        /// reads as its date, register, name, run source and state.
        /// </summary>
        private void UpdateMacroLog()
        {
            try
            {
                // The log is cleared first, so it stays empty when the frame's ItemList is not
                // enumerable.
                MacroLog.Clear();
                IEnumerable items = SystemResources.Frame.ListCollection.MacroLog.ItemList as IEnumerable;
                if (items == null)
                {
                    return;
                }
                foreach (object o in items)
                {
                    // Items of any other type are skipped.
                    ListMacroStatus.MacroStatusDispItem status = o as ListMacroStatus.MacroStatusDispItem;
                    if (status == null)
                    {
                        continue;
                    }
                    // The log's macro IDs count from 0, the registers from 1.
                    MacroModel macro = new MacroModel(status.IndexID, status.MacroID + 1, status.WhoStartedMacro, status.MacroName, status.Status);
                    // Fields are joined by two spaces; for example, a status with MacroID 4 shows
                    // 5 as its second field.
                    MacroLogModel item = new MacroLogModel(macro.Index, string.Format("{0}  {1}  {2}  {3}  {4}", status.Date, macro.ID, macro.Name, macro.GetMacroType(), macro.StateString));
                    // Every entry whose Index equals SelectedLogIndex is checked, so duplicate
                    // indexes would be checked together.
                    item.IsChecked = (item.Index == SelectedLogIndex);
                    MacroLog.Add(item);
                }
            }
            catch (Exception ex)
            {
                // An exception stops the rebuild and leaves only the entries added before it.
                LogManager.LogException(ex);
            }
        }
    }
}
