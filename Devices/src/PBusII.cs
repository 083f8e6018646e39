/*
 * Models one PBusII device. The constructor stores its ID, attaches OnWhatSuiteAmIPropertyChanged
 * to the global WhatSuiteAmI property, and fills Triggers with one Trigger for each count in
 * ResourceModel.NumberOfTrigger, building each trigger's name and E_DID from ID and the trigger
 * index. The other properties read entries of the inherited State table by E_PID.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

using Devices.CplParameters;

using SharedEnums;
using LogNut;

namespace Devices
{
    public class PBusII : DeviceBase, IPortNumDevice, INotifyPropertyChanged
    {
        public PBusII(string name, int id, E_DID did)
            : base(name, did, true)
        {
            // ID must be set first, because CreateTriggers builds every trigger name and encoded
            // id from it. The subscription below needs WhatSuiteAmI to be a DeviceProperty: the
            // as-cast would otherwise give null.
            ID = id;

            (Frame.Instance.Surface_Global.WhatSuiteAmI as Devices.CplParameters.DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnWhatSuiteAmIPropertyChanged);
            
            triggers = new ObservableCollection<Trigger>();
            // A count of zero or less leaves Triggers empty.
            CreateTriggers(Frame.Instance.ResourceModel.NumberOfTrigger);        
        }

        private ObservableCollection<Trigger> triggers;
        public ObservableCollection<Trigger> Triggers
        {
            get { return triggers; }
        }

        /// <summary>
        /// Loops i from 1 to numTriggers inclusive. The name uses ID and i as they stand, while
        /// Encode gets both reduced by one. For example, ID 2 and i 3 give the name PBus2Trigger3
        /// and Encode(1, 2).
        /// </summary>
        private void CreateTriggers(int numTriggers)
        {
            for (int i = 1; i <= numTriggers; ++i)
            {
                String trigName = String.Format("PBus{0}Trigger{1}", ID, i);
                E_DID trigDid = (E_DID)CPLClientDotNet.CPLDeviceIdEncoder.Encode(
                    (ePBus2DeviceConfigNumberType)(ID - 1),
                    (ePBus2Trigger)(i - 1)); //0 based

                Trigger trigger = new Trigger(trigName, trigDid);
                triggers.Add(trigger);
            }
        }

        public int ID { get; private set; }

        /// <summary>
        /// Each of these getters indexes State on every read and keeps no copy.
        /// </summary>
        public IProperty DeviceName
        {
            get
            {
                return State[E_PID.ePBus2DeviceName_0];
            }
        }//DeviceName
        public IProperty TriggerName
        {
            get
            {
                return State[E_PID.ePBus2TriggerName_0];
            }
        }//TriggerName
        public IProperty TriggerPoint
        {
            get
            {
                return State[E_PID.ePBus2_TriggerPoint];
            }
        }//TriggerPoint
        public IProperty DeviceAddress
        {
            get
            {
                return State[E_PID.ePBus2ConfigAddress_0];
            }
        }//ConfigAddress
        public IProperty RemDestinationType
        {
            get
            {
                return State[E_PID.ePBus2RemDestinationType_0];
            }
        }//RemDestinationType
        public IProperty CtrlSurfaceNumber  
        {
            get
            {
                return State[E_PID.eCtrlSurfaceNumber_0];
            }
        }//CtrlSurfaceNumber
        
        public IProperty SerialPortNum
        {
            get
            {
                return State[E_PID.ePBus2SerialPortNumber_0];
            }
        }//SerialPortNum

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the delegate to a local first, so a subscriber removed between the null check and
        /// the call cannot leave a null to invoke.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

    }
}
