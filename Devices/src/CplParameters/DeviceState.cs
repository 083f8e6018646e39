/*
 * Holds the live parameter values of one device. Each PID asked for gets a DeviceProperty from the
 * shared property factory, which is stored in a dictionary and subscribed on the device's CPL
 * subscription. Incoming subscription messages update the matching stored property. Reset drops
 * all subscriptions and resubscribes every stored PID, while ResetState drops them and forgets the
 * properties. The constructor hooks the receive handler only outside design mode, so in the
 * designer no values arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CplClient;
using CsLib;
using LogNut;
using SharedEnums;

namespace Devices.CplParameters
{
    public class DeviceState
    {
        /// <summary>
        /// Only PIDs present here get updates; OnCplSubscriptionReceived drops a message for any
        /// other PID.
        /// </summary>
        Dictionary<E_PID, DeviceProperty> stateDictionary;

        /// <summary>
        /// Reading an index subscribes to that PID on first use, with FIRST_REQD_REST_EXCEPT.
        /// </summary>
        public IProperty this[E_PID pid]
        {
            get { return FindOrCreateProperty(pid); }
        }

        public IEnumerable<IProperty> Properties
        {
            get { return this.stateDictionary.Values.Select(p => p as IProperty); }
        }

        CPLSubscription cplSubscription;

        /// <summary>
        /// Afterwards the dictionary is empty, so later lookups create and subscribe properties
        /// again.
        /// </summary>
        public void ResetState()
        {
            try
            {
                cplSubscription.Unsubscribe();
                stateDictionary.Clear();
            }
            catch (Exception E)
            {
                LogManager.LogException(E);
                throw;
            }
        }

        public E_DID DID { get; private set; }

        public DeviceState(E_DID deviceID)
        {
            // Records the last step reached (0 to 4), so the logged message shows where
            // construction failed.
            int tracker = 0;

            try
            {
                DID = deviceID;
                tracker = 1;
                stateDictionary = new Dictionary<E_PID, DeviceProperty>();
                tracker = 2;
                cplSubscription = CPLProvider.Instance.CreateSubscription();
                tracker = 3;
                if (!CsLib.DesignerProperties.IsInDesignMode)
                {
                    cplSubscription.Receive += OnCplSubscriptionReceived;
                    tracker = 4;
                }
            }
            catch (Exception E)
            {
                LogManager.LogException("in DeviceState(" + deviceID.ToString() + "), " + tracker, E);
                throw;

            }
        }

        void OnCplSubscriptionReceived(object sender, CplClient.EventNameEventArgs e)
        {
            DeviceProperty property;

            if (this.stateDictionary.TryGetValue(e.PID, out property))
            {
                property.ModifyProperty(e.Value);
            }
        }

        void SetProperty(E_PID pid, DeviceProperty property)
        {
            this.stateDictionary[pid] = property;
        }

        public DeviceProperty FindOrCreateProperty(E_PID pid)
        {
            return FindOrCreateProperty(pid, E_SubscribeFlags.FIRST_REQD_REST_EXCEPT);
        }

        public DeviceProperty FindOrCreateProperty(E_PID pid, E_SubscribeFlags flag)
        {
            DeviceProperty property = null;
            try
            {
                // A PID already stored is returned as is and the flag is ignored, so a second call
                // with another flag does not resubscribe.
                if (this.stateDictionary.TryGetValue(pid, out property) == false)
                {
                    property = CplPidManager.Instance.DevicePropertyFactory.FindOrCreate(pid, DID);
                    SubscribeAndSetProperty(property, pid, flag);
                }
            }
            catch (Exception E)
            {
                LogManager.LogException("in DeviceState.FindOrCreateProperty(" + pid.ToString() + ",)", E);
                throw;
            }

            return property;
        }

        internal void SubscribeAndSetProperty(DeviceProperty property, E_PID pid, E_SubscribeFlags flag)
        {
            // default(E_PID) is neither stored nor subscribed, but FindOrCreateProperty still
            // returns the property for it.
            if (pid != default(E_PID))
            {
                // Stored before the subscription, so a value the frame reports at once finds it.
                SetProperty(pid, property);
                cplSubscription.Subscribe(pid, DID, flag);
            }
        }

        public void Reset()
        {
            try
            {
                // Unsubscribe drops every subscription. Each stored property is then subscribed
                // again with the default flag, whatever flag it was first given. With nothing
                // stored, nothing is sent.
                if (stateDictionary.Count > 0)
                {
                    cplSubscription.Unsubscribe();
                    foreach (var p in stateDictionary.Values)
                    {
                        cplSubscription.Subscribe(p.PID, DID, E_SubscribeFlags.FIRST_REQD_REST_EXCEPT);
                    }
                }
            }
            catch (Exception E)
            {
                LogManager.LogException(E);
                throw;
            }
        }

        //Method will overwrite an already existing EVENT PID subscription and create another one, causing the value to be streamed back more often.
        public void RequestLatestPIDValue(E_PID pid)
        {
            DeviceProperty property = null;
            try
            {
                // Only a PID already stored is re-requested; an unknown PID is ignored rather than
                // created.
                if (this.stateDictionary.TryGetValue(pid, out property))
                {
                    SubscribeAndSetProperty(property, pid, E_SubscribeFlags.SINGLE_SHOT);
                }
            }
            catch (Exception E)
            {
                LogManager.LogException("in DeviceState.RequestLatestPIDValue(" + pid.ToString() + ",)", E);
                throw;
            }
        }
    }
}
