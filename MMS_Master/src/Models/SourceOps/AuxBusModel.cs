/*
 * Singleton view model that exposes the master AUX bus selection and the controls that follow it
 * to bound pages through property-change notifications. Setting MasterAuxBus turns the bus ID into
 * a zero-based index and re-points the crosspoint node and four clip-store selectors at that bus.
 * UpdateAuxClipStore replaces the shared clip-store table with the edit or on-air one, then
 * re-reads the selectors for the current bus. MasterAuxBus reads whichever table is loaded at the
 * time. Most members catch exceptions and log them through LogManager instead of throwing them.
 */
using System;
using System.Collections.ObjectModel;

using LogNut;
using Devices;
using MMS_Master.CustomControls;
using MMS_Master.Pages;
using SharedEnums;
using AuxSource = Devices.AuxBus.AuxSource;
using AuxVVK = Devices.AuxBus.AuxVVK;
using SourceDispItem = Devices.ListSrcAliasNames.SourceDispItem;

namespace MMS_Master.Models.SourceOps
{
    public class AuxBusModel : PageModelBase
    {
        // backing fields
        private AuxSource masterAuxBus;
        private bool isAutoScroll;
        private ObservableCollection<SourceDispItem> logicalSourcesList;
        private AuxVVK masterAuxVVK;
        private string masterProcGrpYUV;
        private string masterProcGrpRGB;
        private string masterAuxNearFar;
        /// <summary>
        /// Outer index is the zero-based AUX bus and inner index is the clip-store channel, so each
        /// inner array needs at least four entries. The constructor and UpdateAuxClipStore both
        /// replace this initial empty collection.
        /// </summary>
        private ObservableCollection<AuxBusClipStoreChannel[]> auxBusCSList = new ObservableCollection<AuxBusClipStoreChannel[]>();
        /// <summary>
        /// These four selectors hold the AuxClipStoreSelect property of channels 0 to 3 of the
        /// current bus, in the current suite table.
        /// </summary>
        private IProperty auxClipStore1;
        private IProperty auxClipStore2;
        private IProperty auxClipStore3;
        private IProperty auxClipStore4;

        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static AuxBusModel instance = null;

        /// <summary>
        /// If any step throws, the remaining assignments are skipped and the exception is logged.
        /// For example, a clip-store row with fewer than four channels leaves KnobControls
        /// unassigned.
        /// </summary>
        protected AuxBusModel()
        {
            try
            {
                // Index 0 is bus 1, which matches the AuxBusID - 1 mapping used by the setter and
                // by UpdateAuxClipStore.
                this.masterAuxBus = SystemResources.Frame.AuxBus.Sources[0];  // master is AUX bus 1
                // The as cast gives null rather than throwing if ItemList is another collection
                // type.
                this.logicalSourcesList = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<SourceDispItem>;

                this.isAutoScroll = true;

                this.masterAuxVVK = SystemResources.Frame.AuxBus.AuxBusesVVK[0];  // master is crosspoint node for AUX bus 1
                this.masterProcGrpYUV = "Proc Amp Gain";
                this.masterProcGrpRGB = "Red";

                this.masterAuxNearFar = "Near";  // master crosspoint node knob control near / far steps

                // set the AuxClipStoreChannel
                this.auxBusCSList = SystemResources.Frame.AuxClipStoreChannel[0];
                // Table 0 is the one UpdateAuxClipStore picks for the edit suite. These
                // assignments go to the fields directly, so no change notifications are raised
                // during construction.
                this.auxClipStore1 = this.auxBusCSList[0][0].AuxClipStoreSelect;
                this.auxClipStore2 = this.auxBusCSList[0][1].AuxClipStoreSelect;
                this.auxClipStore3 = this.auxBusCSList[0][2].AuxClipStoreSelect;
                this.auxClipStore4 = this.auxBusCSList[0][3].AuxClipStoreSelect;
                // The array starts with five null entries, and the master knob starts cleared.
                this.KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public static AuxBusModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AuxBusModel();
                }
                return instance;
            }
        }

        public AuxSource MasterAuxBus
        {
            get { return this.masterAuxBus; }
            // The bus change is announced before the crosspoint node and clip stores are switched.
            // A null value is stored first and then throws on AuxBusID, so the error is logged and
            // the dependent controls keep the old bus.
            set
            {
                try
                {
                    this.masterAuxBus = value;
                    base.OnPropertyChanged("MasterAuxBus");
                    // update master crosspoint AUX bus index and controls
                    int auxIndex = this.masterAuxBus.AuxBusID - 1;
                    // For example, AuxBusID 3 gives auxIndex 2, which selects AuxBusesVVK[2]. If
                    // the constructor left masterAuxVVK null, this guard means the crosspoint node
                    // is never updated.
                    if (this.masterAuxVVK != null)
                    {
                        this.MasterAuxVVK = SystemResources.Frame.AuxBus.AuxBusesVVK[auxIndex];
                    }
                    // update the AuxClipStore group

                    this.AuxClipStore1 = this.auxBusCSList[auxIndex][0].AuxClipStoreSelect;
                    // Reads from whichever suite table auxBusCSList currently holds. An
                    // out-of-range auxIndex throws here, and any selectors already assigned keep
                    // their new values.
                    this.AuxClipStore2 = this.auxBusCSList[auxIndex][1].AuxClipStoreSelect;
                    this.AuxClipStore3 = this.auxBusCSList[auxIndex][2].AuxClipStoreSelect;
                    this.AuxClipStore4 = this.auxBusCSList[auxIndex][3].AuxClipStoreSelect;

                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
        }

        public ObservableCollection<SourceDispItem> LogicalSourcesList
        {
            get { return this.logicalSourcesList; }
            set
            {
                try
                {
                    this.logicalSourcesList = value;
                    base.OnPropertyChanged("LogicalSourcesList");
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
        }

        public bool IsAutoScroll
        {
            get
            {
                return this.isAutoScroll;
            }
            set
            {
                try
                {
                    this.isAutoScroll = value;
                    base.OnPropertyChanged("IsAutoScroll");
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
        }

        public AuxVVK MasterAuxVVK
        {
            get { return this.masterAuxVVK; }
            set
            {
                try
                {
                    this.masterAuxVVK = value;
                    base.OnPropertyChanged("MasterAuxVVK");
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
        }

        public string MasterProcGrpYUV
        {
            get { return this.masterProcGrpYUV; }
            set
            {
                try
                {
                    this.masterProcGrpYUV = value;
                    base.OnPropertyChanged("MasterProcGrpYUV");
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
        }

        public string MasterProcGrpRGB
        {
            get { return this.masterProcGrpRGB; }
            set
            {
                try
                {
                    this.masterProcGrpRGB = value;
                    base.OnPropertyChanged("MasterProcGrpRGB");
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
        }

        public string MasterAuxNearFar
        {
            get { return this.masterAuxNearFar; }
            set
            {
                try
                {
                    this.masterAuxNearFar = value;
                    base.OnPropertyChanged("MasterAuxNearFar");
                }
                catch (Exception ex)
                {
                    LogManager.LogException(ex);
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, these four have no try/catch, so exceptions from listeners
        /// reach the caller. A notification is raised even when the value is unchanged.
        /// </summary>
        public IProperty AuxClipStore1
        {
            get { return this.auxClipStore1; }
            set
            {
                this.auxClipStore1 = value;
                base.OnPropertyChanged("AuxClipStore1");
            }
        }

        public IProperty AuxClipStore2
        {
            get { return this.auxClipStore2; }
            set
            {
                this.auxClipStore2 = value;
                base.OnPropertyChanged("AuxClipStore2");
            }
        }

        public IProperty AuxClipStore3
        {
            get { return this.auxClipStore3; }
            set
            {
                this.auxClipStore3 = value;
                base.OnPropertyChanged("AuxClipStore3");
            }
        }

        public IProperty AuxClipStore4
        {
            get { return this.auxClipStore4; }
            set
            {
                this.auxClipStore4 = value;
                base.OnPropertyChanged("AuxClipStore4");
            }
        }

        /// <summary>
        /// Call this after the suite changes so the four selectors follow the matching table for
        /// the current bus.
        /// </summary>
        public void UpdateAuxClipStore()
        {
            try
            {
                // get MMS suite: Edit (0) or On - Air (1)
                int whatSuiteIndex = (int)SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property;
                // The (int) cast unboxes the property value, so a value that is not a boxed int
                // throws and is logged. Enum.ToObject does not check the result, so an undefined
                // suite number matches neither branch and nothing changes.
                SuiteIDType whatSuite = (SuiteIDType)System.Enum.ToObject(typeof(SuiteIDType), whatSuiteIndex);
                int auxIndex = this.masterAuxBus.AuxBusID - 1;   // AUX bus index
                // For example, edit suite with AuxBusID 2 gives table 0, row 1, channels 0 to 3.
                if (whatSuite == SuiteIDType.Edit)
                {
                    this.auxBusCSList = SystemResources.Frame.AuxClipStoreChannel[0];
                    this.AuxClipStore1 = this.auxBusCSList[auxIndex][0].AuxClipStoreSelect;
                    this.AuxClipStore2 = this.auxBusCSList[auxIndex][1].AuxClipStoreSelect;
                    this.AuxClipStore3 = this.auxBusCSList[auxIndex][2].AuxClipStoreSelect;
                    this.AuxClipStore4 = this.auxBusCSList[auxIndex][3].AuxClipStoreSelect;

                }
                else if (whatSuite == SuiteIDType.OnAir)
                {
                    // On-air uses table 1 with the same bus index. Later changes to MasterAuxBus
                    // keep reading this table until the suite changes again.
                    this.auxBusCSList = SystemResources.Frame.AuxClipStoreChannel[1];
                    this.AuxClipStore1 = this.auxBusCSList[auxIndex][0].AuxClipStoreSelect;
                    this.AuxClipStore2 = this.auxBusCSList[auxIndex][1].AuxClipStoreSelect;
                    this.AuxClipStore3 = this.auxBusCSList[auxIndex][2].AuxClipStoreSelect;
                    this.AuxClipStore4 = this.auxBusCSList[auxIndex][3].AuxClipStoreSelect;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
