/*
 * Caches PanelDeviceProperty objects by SID and creates missing ones on demand through the
 * AddPanelProperty event. Reading a property through GetProperty or the indexer can have side
 * effects: a new property is stored and AddSubscription is raised. AddSubscription is also raised
 * again while an existing property's Property is still null. GetPropertyToWrite and
 * CheckPropertyAvailability only look in the dictionary and never create or subscribe.
 */
using System.Collections.Generic;

namespace Devices
{
    public class PanelDeviceState
    {
        public delegate PanelDeviceProperty AddPropertyEventHandler(string sid);
        public delegate void AddSubscriptionEventHandler(string sid);


        public event AddSubscriptionEventHandler AddSubscription;
        public event AddPropertyEventHandler AddPanelProperty;

        /// <summary>
        /// Keyed by SID. AddProperty keeps the first entry for a SID, while SetProperty replaces
        /// it.
        /// </summary>
        private Dictionary<string, PanelDeviceProperty> state;


        public PanelDeviceState()
        {
            state = new Dictionary<string, PanelDeviceProperty>();
        }

        /// <summary>
        /// The getter goes through GetProperty, so merely reading can create a property and raise
        /// AddSubscription.
        /// </summary>
        public PanelDeviceProperty this[string sid]
        {
            get { return GetProperty(sid); }//get the property 
            set { SetProperty(sid, value); }//set the new peroperty
        }


        /// <summary>
        /// Looks up the cache. If the SID is missing, asks the AddPanelProperty handler to create
        /// the property, stores it and subscribes. If the SID is present but its Property is null,
        /// only subscribes again.
        /// </summary>
        public PanelDeviceProperty GetProperty(string sid) //<-read state
        {
            PanelDeviceProperty p = null;

            state.TryGetValue(sid, out p);

            if (p == null)//create new property
            {
                // With no AddPanelProperty handler attached, nothing is created or stored and null
                // is returned.
                if (AddPanelProperty != null)
                {
                    p = AddPanelProperty(sid);

                    AddProperty(p); //adding the property

                    if (AddSubscription != null) //subscribe inside the panel
                        AddSubscription(sid);
                }
            }
            else if (p.Property == null) //property exists the rest is not ok
            {
                // The existing entry is kept, and each read repeats the subscription request until
                // its Property is set.
                if (AddSubscription != null) //subscribe inside the panel
                    AddSubscription(sid);
            }

            return p;
        }

        /// <summary>
        /// Plain lookup that returns null for an unknown SID and never triggers creation or
        /// subscription.
        /// </summary>
        internal PanelDeviceProperty GetPropertyToWrite(string sid)
        {
            PanelDeviceProperty p = null;
            state.TryGetValue(sid, out p);
            return p;
        }

        /// <summary>
        /// Overwrites any existing entry. The key is taken from sid, not from property.SID.
        /// </summary>
        public void SetProperty(string sid, PanelDeviceProperty property)
        {
            state[sid] = property;
        }

        /// <summary>
        /// Does nothing when the SID is already stored, so the first property added for a SID wins.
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
        /// Builds a new list on each call, so changing the returned list does not change the stored
        /// state.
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
    }
}
