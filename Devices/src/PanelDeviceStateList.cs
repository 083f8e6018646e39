/*
 * Caches PanelDeviceProperty objects by SID and creates missing ones through the AddPanelProperty
 * event. Unlike PanelDeviceState, reading never subscribes. The subscription has to be requested
 * separately through SubscribeSID, which raises AddSubscription. Lookups through
 * GetPropertyToWrite and CheckPropertyAvailability only consult the dictionary.
 */
using System.Collections.Generic;

namespace Devices
{
    public class PanelDeviceStateList
    {
        public delegate PanelDeviceProperty AddPropertyEventHandler(string sid);
        public delegate void AddSubscriptionEventHandler(string sid);

        public event AddSubscriptionEventHandler AddSubscription;
        public event AddPropertyEventHandler AddPanelProperty;

        /// <summary>
        /// Keyed by SID. AddProperty keeps the first entry for a SID, and SetProperty overwrites
        /// it.
        /// </summary>
        private Dictionary<string, PanelDeviceProperty> state;


        public PanelDeviceStateList()
        {
            state = new Dictionary<string, PanelDeviceProperty>();
        }

        /// <summary>
        /// The getter goes through GetProperty, so reading an unknown SID can create and store a
        /// property.
        /// </summary>
        public PanelDeviceProperty this[string sid]
        {
            get { return GetProperty(sid); }//get the property 
            set { SetProperty(sid, value); }//set the new peroperty
        }


        /// <summary>
        /// On a miss, creates the property through the AddPanelProperty handler and stores it. No
        /// subscription is raised here. Without a handler, null is returned and nothing is stored.
        /// </summary>
        public PanelDeviceProperty GetProperty(string sid) //<-read state
        {
            PanelDeviceProperty p = null;

            state.TryGetValue(sid, out p);

            if (p == null)//create new property
            {
                if (AddPanelProperty != null)
                {
                    p = AddPanelProperty(sid);

                    AddProperty(p); //adding the property
                }
            }
            return p;
        }

        /// <summary>
        /// Lookup only; it returns null for an unknown SID and creates nothing.
        /// </summary>
        internal PanelDeviceProperty GetPropertyToWrite(string sid)
        {
            PanelDeviceProperty p = null;
            state.TryGetValue(sid, out p);
            return p;
        }

        public void SetProperty(string sid, PanelDeviceProperty property)
        {
            state[sid] = property;
        }

        /// <summary>
        /// An existing entry for property.SID is left untouched.
        /// </summary>
        public void AddProperty(PanelDeviceProperty property)
        {
            PanelDeviceProperty p = null;
            if (!state.TryGetValue(property.SID, out p))
            {
                state[property.SID] = property;
            }
        }

        public bool CheckPropertyAvailability(string sid)
        {
            PanelDeviceProperty p = null;
            if (state.TryGetValue(sid, out p))
                return true;
            
            return false;
        }

        public void RemoveProperty(string sid)
        {
            state.Remove(sid);
        }

        /// <summary>
        /// Returns a new list each call, so the caller can change it without affecting the cache.
        /// </summary>
        public List<PanelDeviceProperty> GetAllProperties() 
        {
            List<PanelDeviceProperty> properties = new List<PanelDeviceProperty>();
            foreach (KeyValuePair<string, PanelDeviceProperty> kvp in state) 
            {
                properties.Add(kvp.Value);
            }
            return properties;
        }

        /// <summary>
        /// Raises AddSubscription directly with no null check, so a handler must be attached before
        /// this is called.
        /// </summary>
        public void SubscribeSID(string sid)
        {
            AddSubscription(sid);
        }
    }
}
