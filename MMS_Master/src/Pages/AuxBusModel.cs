/*
 * Holds the single shared selection state for the aux bus page: the master aux source, its
 * matching VVK entry, the four clip store selections for that aux, the logical source list for the
 * dropdown, and three text selections. Setting MasterAuxBus turns the source's AuxBusID into a
 * zero-based index. That index picks the VVK entry and the four clip store slots, so they stay
 * aligned with the master. UpdateAuxClipStore reloads the clip store table for the current suite
 * type and applies the same index again. Every setter raises PropertyChanged, and most setters log
 * and swallow exceptions instead of throwing.
 */
using System;
using System.Collections.ObjectModel;
using Devices;
using MMS_Master.CustomControls;
using UIShared.ViewModel;
using SourceDispItem = Devices.ListSrcAliasNames.SourceDispItem;
using AuxSource = Devices.AuxBus.AuxSource;
using AuxVVK = Devices.AuxBus.AuxVVK;


namespace MMS_Master.Pages
{
    public class AuxBusModel : PageModelBase
    {
        #region Singleton

        /// <summary>
        /// Created by Instance on the first read and reused after that; nothing here resets it.
        /// </summary>
        private static AuxBusModel instance = null;

        /// <summary>
        /// Starts on aux source 0, VVK entry 0 and row 0 of clip store table 0. If any lookup
        /// throws, the exception is logged and every field not yet assigned keeps its default, so
        /// the instance can exist only partly set up.
        /// </summary>
        protected AuxBusModel()
        {
            try
            {
                this.masterAuxBus = SystemResources.Frame.AuxBus.Sources[0];
                // The as cast gives null instead of throwing when the shared list is not an
                // ObservableCollection of SourceDispItem, so the dropdown list can be null.
                this.logicalSourcesList = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<SourceDispItem>;
                isAutoScroll = true;
                masterAuxVVK = SystemResources.Frame.AuxBus.AuxBusesVVK[0];
                // Initial text selections are plain literals and are not read from localization.
                masterProcGrpYUV = "Proc Amp Gain";
                masterProcGrpRGB = "Red";
                masterAuxNearFar = "Near";

                // Row 0 is taken directly, without consulting the master's AuxBusID. Slots 0 to 3
                // are read from it, so a row with fewer than four channels throws into the catch
                // below.
                this.auxBusCSList = SystemResources.Frame.AuxClipStoreChannel[0];
                this.auxClipStore1 = this.auxBusCSList[0][0].AuxClipStoreSelect;
                this.auxClipStore2 = this.auxBusCSList[0][1].AuxClipStoreSelect;
                this.auxClipStore3 = this.auxBusCSList[0][2].AuxClipStoreSelect;
                this.auxClipStore4 = this.auxBusCSList[0][3].AuxClipStoreSelect;

                // Five empty knob control slots and no master knob control to start.
                this.KnobControls = new MMS_Knob_Control[5];
                this.MasterKnobControl = null;
            }
            catch(Exception exp)
            {
                LogNut.LogManager.LogException(exp);
            }
        }
        #endregion
        #region Properties
        public static AuxBusModel Instance
        {
            get
            {
                if (AuxBusModel.instance == null)
                {
                    AuxBusModel.instance = new AuxBusModel();
                }

                return AuxBusModel.instance;
            }
        }

        public AuxSource MasterAuxBus
        {
            get => masterAuxBus;
            // The field is stored and announced before the dependent lookups. If a lookup throws,
            // the new master stays set while the VVK and clip stores keep the previous aux's
            // values.
            set
            {
                try
                {
                    this.masterAuxBus = value;
                    OnPropertyChanged("MasterAuxBus");
                    // AuxBusID is one-based. Example: an aux with AuxBusID 3 gives index 2, which
                    // selects VVK entry 2 and row 2 of whichever clip store table was last loaded
                    // into auxBusCSList.
                    int index = masterAuxBus.AuxBusID - 1;
                    // The VVK is followed only when one is already held. If the constructor failed
                    // before assigning it, it stays null and is never picked up here.
                    if (this.masterAuxVVK != null)
                    {
                        MasterAuxVVK = SystemResources.Frame.AuxBus.AuxBusesVVK[index];
                    }
                    // Goes through the public setters so that each of the four slots raises its
                    // own PropertyChanged.
                    this.AuxClipStore1 = this.auxBusCSList[index][0].AuxClipStoreSelect;
                    this.AuxClipStore2 = this.auxBusCSList[index][1].AuxClipStoreSelect;
                    this.AuxClipStore3 = this.auxBusCSList[index][2].AuxClipStoreSelect;
                    this.AuxClipStore4 = this.auxBusCSList[index][3].AuxClipStoreSelect;
                }
                catch (Exception exc)
                {
                    LogNut.LogManager.LogException(exc);
                }
            }
        }

        /// <summary>
        /// No equality guard: assigning the same collection again still notifies, as with the other
        /// setters in this class.
        /// </summary>
        public ObservableCollection<SourceDispItem> LogicalSourcesList
        {
            get => logicalSourcesList;
            set
            {
                try
                {
                    logicalSourcesList = value;
                    OnPropertyChanged("LogicalSourcesList");
                }
                catch (Exception exc)
                {
                    LogNut.LogManager.LogException(exc);
                }
            }
        }

        public bool IsAutoScroll
        {
            get => isAutoScroll;
            set
            {
                try
                {
                    isAutoScroll = value;
                    OnPropertyChanged("IsAutoScroll");
                }
                catch (Exception exc)
                {
                    LogNut.LogManager.LogException(exc);
                }
            }
        }

        /// <summary>
        /// Replaced from MasterAuxBus whenever the master changes. Setting it directly does not
        /// change the master aux.
        /// </summary>
        public AuxVVK MasterAuxVVK
        {
            get => this.masterAuxVVK;
            set
            {
                try
                {
                    this.masterAuxVVK = value;
                    OnPropertyChanged("MasterAuxVVK");
                }
                catch (Exception exc)
                {
                    LogNut.LogManager.LogException(exc);
                }
            }
        }

        /// <summary>
        /// These three strings only record selections; nothing in this class reads them back or
        /// checks them against a fixed set of values.
        /// </summary>
        public string MasterProcGrpYUV
        {
            get => masterProcGrpYUV;
            set
            {
                try
                {
                    this.masterProcGrpYUV = value;
                    OnPropertyChanged("MasterProcGrpYUV");
                }
                catch (Exception exc)
                {
                    LogNut.LogManager.LogException(exc);
                }
            }
        }       

        public string MasterProcGrpRGB
        {
            get => masterProcGrpRGB;
            set
            {
                try
                {
                    this.masterProcGrpRGB = value;
                    OnPropertyChanged("MasterProcGrpRGB");
                }
                catch (Exception exc)
                {
                    LogNut.LogManager.LogException(exc);
                }
            }
        }   

        public string MasterAuxNearFar
        {
            get => masterAuxNearFar;
            set
            {
                try
                {
                    this.masterAuxNearFar = value;
                    OnPropertyChanged("MasterAuxNearFar");
                }
                catch (Exception exc)
                {
                    LogNut.LogManager.LogException(exc);
                }
            }
        }

        /// <summary>
        /// The four clip store properties hold AuxClipStoreSelect from slots 0 to 3 of the current
        /// aux row. They have no try block, and they notify on every assignment.
        /// </summary>
        public IProperty AuxClipStore1
        {
            get => auxClipStore1;
            set
            {
                this.auxClipStore1 = value;
                OnPropertyChanged("AuxClipStore1");
            }
        }

        public IProperty AuxClipStore2
        {
            get => auxClipStore2;
            set
            {
                this.auxClipStore2 = value;
                OnPropertyChanged("AuxClipStore2");
            }
        }

        public IProperty AuxClipStore3
        {
            get => auxClipStore3;
            set
            {
                this.auxClipStore3 = value;
                OnPropertyChanged("AuxClipStore3");
            }
        }

        public IProperty AuxClipStore4
        {
            get => auxClipStore4;
            set
            {
                this.auxClipStore4 = value;
                OnPropertyChanged("AuxClipStore4");
            }
        }
        #endregion
        #region Private Fields

        /// <summary>
        /// AuxBusID minus one, taken from this source, indexes both the VVK list and the clip store
        /// rows.
        /// </summary>
        private AuxSource masterAuxBus;

        private ObservableCollection<SourceDispItem> logicalSourcesList;
            //Local collection of the sourcelist for the dropdown menu

        private bool isAutoScroll;

        private AuxVVK masterAuxVVK;

        private string masterProcGrpYUV;
        private string masterProcGrpRGB;
        private string masterAuxNearFar;

        /// <summary>
        /// One array of clip store channels per aux row, taken from the table chosen for the suite
        /// type. The empty initial collection is replaced in the constructor.
        /// </summary>
        private ObservableCollection<AuxBusClipStoreChannel[]> auxBusCSList = new ObservableCollection<AuxBusClipStoreChannel[]>();

        private IProperty auxClipStore1;
        private IProperty auxClipStore2;
        private IProperty auxClipStore3;
        private IProperty auxClipStore4;

        #endregion

        /// <summary>
        /// Uses table 0 for SuiteID_2110_DESKTOP and table 1 for SuiteID_2410_OLIVE, then reloads
        /// the four slots for the current master aux. For any other suite type nothing changes, and
        /// auxBusCSList keeps the table loaded earlier, which later MasterAuxBus changes continue
        /// to index.
        /// </summary>
        public void UpdateAuxClipStore()
        {
            try
            {
                // Enum.ToObject accepts an integral value that has no named member, so an unknown
                // suite value matches neither branch instead of throwing.
                SharedEnums.SuiteIDType suiteId = (SharedEnums.SuiteIDType) Enum.ToObject(typeof (SharedEnums.SuiteIDType), SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property);
                // Same one-based to zero-based mapping as in MasterAuxBus: AuxBusID 1 reads row 0.
                int auxIndex = this.masterAuxBus.AuxBusID - 1;

                if (suiteId == SharedEnums.SuiteIDType.SuiteID_2110_DESKTOP)
                {
                    this.auxBusCSList = SystemResources.Frame.AuxClipStoreChannel[0];
                    this.AuxClipStore1 = this.auxBusCSList[auxIndex][0].AuxClipStoreSelect;
                    this.AuxClipStore2 = this.auxBusCSList[auxIndex][1].AuxClipStoreSelect;
                    this.AuxClipStore3 = this.auxBusCSList[auxIndex][2].AuxClipStoreSelect;
                    this.AuxClipStore4 = this.auxBusCSList[auxIndex][3].AuxClipStoreSelect;
                }
                else if (suiteId == SharedEnums.SuiteIDType.SuiteID_2410_OLIVE)
                {
                    this.auxBusCSList = SystemResources.Frame.AuxClipStoreChannel[1];
                    this.AuxClipStore1 = this.auxBusCSList[auxIndex][0].AuxClipStoreSelect;
                    this.AuxClipStore2 = this.auxBusCSList[auxIndex][1].AuxClipStoreSelect;
                    this.AuxClipStore3 = this.auxBusCSList[auxIndex][2].AuxClipStoreSelect;
                    this.AuxClipStore4 = this.auxBusCSList[auxIndex][3].AuxClipStoreSelect;
                }
            }
            catch (Exception exc)
            {
                LogNut.LogManager.LogException(exc);
            }
        }
    }
}
