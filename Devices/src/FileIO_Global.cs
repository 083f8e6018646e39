/*
 * Tracks the FileIO device's disk status values for each storage area, plus a status message, and
 * keeps a locally owned copy of each in step with the device state. The constructor builds
 * thirteen local DeviceProperty objects, then subscribes one handler to the PropertyChanged event
 * of each matching State entry. That handler picks the local copy by the sender's PID and writes
 * the new value into it. State comes from the global device state factory through
 * CreateDeviceState, and it is reset whenever the surface's WhatSuiteAmI property changes. The
 * class also sends one event that releases DPM effects.
 */
using System;
using System.ComponentModel;
using Devices.CplParameters;
using LogNut;
using SharedEnums;
using EID = SharedEnums.E_EID;
using PID = SharedEnums.E_PID;

namespace Devices
{
    public class FileIO_Global : DeviceBase
    {
        /// <summary>
        /// Locally owned mirrors, exposed through the public properties without the Property
        /// suffix, such as SystemConfigDiskStatus. The public properties that do end in Property
        /// return the State entries these fields mirror, so the field names match the other set of
        /// accessors.
        /// </summary>
        private DeviceProperty           systemConfigDiskStatusProperty;
        private DeviceProperty           suiteConfigDiskStatusProperty;
        private DeviceProperty           eMemDiskStatusProperty;
        private DeviceProperty           edpmDiskStatusProperty;
        private DeviceProperty           sourceMemDiskStatusProperty;
        private DeviceProperty           rMemDiskStatusProperty;
        private DeviceProperty           eventListDiskStatusProperty;
        private DeviceProperty           macroDiskStatusProperty;
        private DeviceProperty           panelConfigDiskStatusProperty;
        private DeviceProperty           cMemDiskStatusProperty;
        private DeviceProperty           sourceRulesDiskStatusProperty;
        private DeviceProperty           sourceTableDiskStatusProperty;
        /// <summary>
        /// This is the only string-valued mirror; each of the other twelve holds a 16-bit status
        /// value.
        /// </summary>
        private DeviceProperty           diskStatusMessageProperty;


        /// <summary>
        /// Uses the fixed name FileIO and the device ID E_DID_FILEIO, and one try block covers all
        /// setup.
        /// </summary>
        public FileIO_Global() : base("FileIO", E_DID.E_DID_FILEIO)
        {
            // All mirrors are created before any subscription, so they exist even if a later step
            // throws. Each as DeviceProperty cast gives null if the State entry is another
            // IProperty type, and the following += then throws. The catch logs that exception, and
            // every subscription after that point is skipped, which leaves those mirrors at their
            // defaults.
            try
            {
                // Typed as Int16 so the mirrors start with the same type the handler later writes,
                // a short: each status starts at 0 and the message starts as an empty string.
                Int16 a_default = 0;
                systemConfigDiskStatusProperty      = new DeviceProperty("SystemConfigDiskStatus",     a_default);
                suiteConfigDiskStatusProperty       = new DeviceProperty("SuiteConfigDiskStatus",      a_default);
                eMemDiskStatusProperty              = new DeviceProperty("EMemDiskStatus",             a_default);
                edpmDiskStatusProperty              = new DeviceProperty("EdpmDiskStatus",             a_default);
                sourceMemDiskStatusProperty         = new DeviceProperty("SourceMemDiskStatus",        a_default);
                rMemDiskStatusProperty              = new DeviceProperty("RMemDiskStatus",             a_default);
                eventListDiskStatusProperty         = new DeviceProperty("EventListDiskStatus",        a_default);
                macroDiskStatusProperty             = new DeviceProperty("MacroDiskStatus",            a_default);
                panelConfigDiskStatusProperty       = new DeviceProperty("PanelConfigDiskStatus",      a_default);
                cMemDiskStatusProperty              = new DeviceProperty("CMemDiskStatus",             a_default);
                sourceRulesDiskStatusProperty       = new DeviceProperty("SourceRulesDiskStatus",      a_default);
                sourceTableDiskStatusProperty       = new DeviceProperty("SourceTableDiskStatus",      a_default);
                diskStatusMessageProperty           = new DeviceProperty("DiskStatusMessage",          string.Empty);


                (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged += OnWhatSuiteAmIChanged;

                (SystemConfigDiskStatusProperty    as DeviceProperty).PropertyChanged += OnDiskStatusPropertyChanged;
                (SuiteConfigDiskStatusProperty     as DeviceProperty).PropertyChanged += OnDiskStatusPropertyChanged;
                (EMemDiskStatusProperty            as DeviceProperty).PropertyChanged += OnDiskStatusPropertyChanged;
                (EdpmDiskStatusProperty            as DeviceProperty).PropertyChanged += OnDiskStatusPropertyChanged;
                (SourceMemDiskStatusProperty       as DeviceProperty).PropertyChanged += OnDiskStatusPropertyChanged;
                (RMemDiskStatusProperty            as DeviceProperty).PropertyChanged += OnDiskStatusPropertyChanged;
                (EventListDiskStatusProperty       as DeviceProperty).PropertyChanged += OnDiskStatusPropertyChanged;
                (MacroDiskStatusProperty           as DeviceProperty).PropertyChanged += OnDiskStatusPropertyChanged;
                (PanelConfigDiskStatusProperty     as DeviceProperty).PropertyChanged += OnDiskStatusPropertyChanged;
                (CMemDiskStatusProperty            as DeviceProperty).PropertyChanged += OnDiskStatusPropertyChanged;
                (SourceRulesDiskStatusProperty     as DeviceProperty).PropertyChanged += OnDiskStatusPropertyChanged;
                (SourceTableDiskStatusProperty     as DeviceProperty).PropertyChanged += OnDiskStatusPropertyChanged;
                (DiskStatusMessageProperty         as DeviceProperty).PropertyChanged += OnDiskStatusPropertyChanged;
            }
            catch (Exception ex)
            {
                // Construction still completes after a failure, so the object exists but may be
                // only partly wired to State.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Supplies the base class with this device's state by looking it up by DID in the global
        /// factory held by CplPidManager.
        /// </summary>
        protected override DeviceState CreateDeviceState()
        {
            try
            {
                return CplPidManager.Instance.GlobalDeviceStateFactory.Find(DID);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // On any exception the failure is logged and null is returned instead of being
                // rethrown.
                return null;
            }
        }

        /// <summary>
        /// Copies a changed State value into its local mirror. For example, when the State entry
        /// for E_PID_MACRO_DISK_STATUS_INT changes to 3, macroDiskStatusProperty receives
        /// ModifyProperty(3). A sender whose PID matches no case is ignored.
        /// </summary>
        void OnDiskStatusPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender must be an IProperty, or prop is null and reading PID throws. This method
            // has no try/catch, so that exception, or one from a cast below, reaches whatever
            // raised the event.
            var prop = sender as IProperty;

            switch (prop.PID)
            {
                case PID.E_PID_SYSTEM_CONFIG_DISK_STATUS_INT:
                    // Casting the boxed value to short succeeds only if it was boxed as a short. A
                    // boxed int, for instance, throws InvalidCastException even when its value
                    // fits in 16 bits.
                    systemConfigDiskStatusProperty.ModifyProperty((short)prop.Property);
                    break;
                case PID.E_PID_SUITE_CONFIG_DISK_STATUS_INT:
                    suiteConfigDiskStatusProperty.ModifyProperty((short)prop.Property);
                    break;
                case PID.E_PID_E_MEM_DISK_STATUS_INT:
                    eMemDiskStatusProperty.ModifyProperty((short)prop.Property);
                    break;
                case PID.E_PID_EDPM_DISK_STATUS_INT:
                    edpmDiskStatusProperty.ModifyProperty((short)prop.Property);
                    break;
                case PID.E_PID_SOURCE_MEM_DISK_STATUS_INT:
                    sourceMemDiskStatusProperty.ModifyProperty((short)prop.Property);
                    break;
                case PID.E_PID_R_MEM_DISK_STATUS_INT:
                    rMemDiskStatusProperty.ModifyProperty((short)prop.Property);
                    break;
                case PID.E_PID_EVENT_LIST_DISK_STATUS_INT:
                    eventListDiskStatusProperty.ModifyProperty((short)prop.Property);
                    break;
                case PID.E_PID_MACRO_DISK_STATUS_INT:
                    macroDiskStatusProperty.ModifyProperty((short)prop.Property);
                    break;
                case PID.E_PID_PANEL_CONFIG_DISK_STATUS_INT:
                    panelConfigDiskStatusProperty.ModifyProperty((short)prop.Property);
                    break;
                case PID.E_PID_C_MEM_DISK_STATUS_INT:
                    cMemDiskStatusProperty.ModifyProperty((short)prop.Property);
                    break;
                case PID.E_PID_SOURCE_RULES_DISK_STATUS_INT:
                    sourceRulesDiskStatusProperty.ModifyProperty((short)prop.Property);
                    break;
                case PID.E_PID_SOURCE_TABLE_DISK_STATUS_INT:
                    sourceTableDiskStatusProperty.ModifyProperty((short)prop.Property);
                    break;
                case PID.E_PID_DISK_STATUS_MESSAGE_STRING:
                    // The message is converted with ToString, so a value of any type is accepted
                    // here, but a null value throws.
                    diskStatusMessageProperty.ModifyProperty(prop.Property.ToString());
                    break;
            }
        }

        /// <summary>
        /// Subscribed in the constructor to the WhatSuiteAmI property on
        /// Frame.Instance.Surface_Global. Each change resets this device's State, and any exception
        /// is logged rather than passed back to the event source.
        /// </summary>
        private void OnWhatSuiteAmIChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // Resets the whole State rather than single entries; the local mirrors are not
                // touched here directly.
                State.Reset();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// These State-backed accessors look up State by PID on every read. The constructor reads
        /// them to attach the change handler, so they must resolve as soon as State is available.
        /// </summary>
        public IProperty SystemConfigDiskStatusProperty
        {
            get { return State[PID.E_PID_SYSTEM_CONFIG_DISK_STATUS_INT]; }
        }

        public IProperty SuiteConfigDiskStatusProperty
        {
            get { return State[PID.E_PID_SUITE_CONFIG_DISK_STATUS_INT]; }
        }

        public IProperty EMemDiskStatusProperty
        {
            get { return State[PID.E_PID_E_MEM_DISK_STATUS_INT]; }
        }

        public IProperty EdpmDiskStatusProperty
        {
            get { return State[PID.E_PID_EDPM_DISK_STATUS_INT]; }
        }

        public IProperty SourceMemDiskStatusProperty
        {
            get { return State[PID.E_PID_SOURCE_MEM_DISK_STATUS_INT]; }
        }

        public IProperty RMemDiskStatusProperty
        {
            get { return State[PID.E_PID_R_MEM_DISK_STATUS_INT]; }
        }

        public IProperty EventListDiskStatusProperty
        {
            get { return State[PID.E_PID_EVENT_LIST_DISK_STATUS_INT]; }
        }

        public IProperty MacroDiskStatusProperty
        {
            get { return State[PID.E_PID_MACRO_DISK_STATUS_INT]; }
        }

        public IProperty PanelConfigDiskStatusProperty
        {
            get { return State[PID.E_PID_PANEL_CONFIG_DISK_STATUS_INT]; }
        }

        public IProperty CMemDiskStatusProperty
        {
            get { return State[PID.E_PID_C_MEM_DISK_STATUS_INT]; }
        }

        public IProperty SourceRulesDiskStatusProperty
        {
            get { return State[PID.E_PID_SOURCE_RULES_DISK_STATUS_INT]; }
        }

        public IProperty SourceTableDiskStatusProperty
        {
            get { return State[PID.E_PID_SOURCE_TABLE_DISK_STATUS_INT]; }
        }

        public IProperty DiskStatusMessageProperty
        {
            get { return State[PID.E_PID_DISK_STATUS_MESSAGE_STRING]; }
        }




        /// <summary>
        /// SystemConfigDiskStatus 
        /// </summary>
        public IProperty SystemConfigDiskStatus
        {
            // Returns the local mirror, not the State entry; OnDiskStatusPropertyChanged updates
            // it when the matching State entry changes.
            get { return systemConfigDiskStatusProperty; }
        }

        /// <summary>
        /// SuiteConfigDiskStatus 
        /// </summary>
        public IProperty SuiteConfigDiskStatus
        {
            get { return suiteConfigDiskStatusProperty; }
        }

        /// <summary>
        /// EMemDiskStatus 
        /// </summary>
        public IProperty EMemDiskStatus
        {
            get { return eMemDiskStatusProperty; }
        }

        /// <summary>
        /// EdpmDiskStatus 
        /// </summary>
        public IProperty EdpmDiskStatus
        {
            get { return edpmDiskStatusProperty; }
        }

        /// <summary>
        /// SourceMemDiskStatus 
        /// </summary>
        public IProperty SourceMemDiskStatus
        {
            get { return sourceMemDiskStatusProperty; }
        }

        /// <summary>
        /// RMemDiskStatus 
        /// </summary>
        public IProperty RMemDiskStatus
        {
            get { return rMemDiskStatusProperty; }
        }

        /// <summary>
        /// EventListDiskStatus 
        /// </summary>
        public IProperty EventListDiskStatus
        {
            get { return eventListDiskStatusProperty; }
        }

        /// <summary>
        /// MacroDiskStatus 
        /// </summary>
        public IProperty MacroDiskStatus
        {
            get { return macroDiskStatusProperty; }
        }

        /// <summary>
        /// PanelConfigDiskStatus 
        /// </summary>
        public IProperty PanelConfigDiskStatus
        {
            get { return panelConfigDiskStatusProperty; }
        }

        /// <summary>
        /// CMemDiskStatus 
        /// </summary>
        public IProperty CMemDiskStatus
        {
            get { return cMemDiskStatusProperty; }
        }

        /// <summary>
        /// SourceRulesDiskStatus 
        /// </summary>
        public IProperty SourceRulesDiskStatus
        {
            get { return sourceRulesDiskStatusProperty; }
        }

        /// <summary>
        /// SourceTableDiskStatus 
        /// </summary>
        public IProperty SourceTableDiskStatus
        {
            get { return sourceTableDiskStatusProperty; }
        }

        /// <summary>
        /// DiskStatusMessage 
        /// </summary>
        public IProperty DiskStatusMessage
        {
            get { return diskStatusMessageProperty; }
        }






        /// <summary>
        /// Sends E_EID_RELEASE_DPM_EFFECTS_SEND through the base SendEvent; nothing in this class
        /// changes as a result.
        /// </summary>
        public void ReleaseDpmEffectsSend()
        {
            SendEvent(EID.E_EID_RELEASE_DPM_EFFECTS_SEND);
        }
    }
}
