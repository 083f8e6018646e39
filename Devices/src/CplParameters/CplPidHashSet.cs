namespace Devices.CplParameters
{
    using System.Collections.Generic;
    using System.Linq;
 
    using SharedEnums;
    using SwitcherMenuShared.DataStructures;
 
 
    /// <summary>
    /// A hash set of PIDs, its MC and suite address.  This is used for MC calls, by EMS,
    /// to register for CPL parameters.
    /// </summary>
    public class CplPidHashSet
    {
        /// <summary>
        /// The parameter IDs
        /// </summary>
        private HashSet<Tuple<E_PID, E_DID>> parameterIDs = new HashSet<Tuple<E_PID, E_DID>>();

        /// <summary>
        /// The device IDs
        /// </summary>
        private HashSet<E_DID> deviceIDs = new HashSet<E_DID>();

        /// <summary>
        /// Gets the parameter IDs.
        /// </summary>
        /// <value>
        /// The parameter IDs.
        /// </value>
        internal IEnumerable<Tuple<E_PID, E_DID>> ParameterIDs
        {
            get
            {
                return this.parameterIDs;
            }
        }

        /// <summary>
        /// Gets the device IDs.
        /// </summary>
        /// <value>
        /// The device IDs.
        /// </value>
        internal IEnumerable<E_DID> DeviceIDs
        {
            get
            {
                return this.deviceIDs;
            }
        }

        /// <summary>
        /// Adds a unique PID to the global list.
        /// </summary>
        /// <param name="pid">The pid.</param>
        /// <param name="deviceID">The device ID.</param>
        /// <returns>Returns true if an item was added to the list, else false</returns>
        public bool Add(E_PID pid, E_DID deviceID)
        {
            return this.Add(new Tuple<E_PID, E_DID>(pid, deviceID));
        }

        /// <summary>
        /// Adds unique PIDs to the global list
        /// </summary>
        /// <param name="pidAndDid">The pid and did.</param>
        /// <returns>
        /// Returns true if an item was added to the list, else false
        /// </returns>
        public bool Add(Tuple<E_PID, E_DID> pidAndDid)
        {
            // Both sets are updated on every call; Add is not short-circuited, so the device ID is
            // recorded even when the pair already exists.
            bool pidsAdded = this.parameterIDs.Add(pidAndDid);
            // Returns true if either the PID and device pair or the device ID alone is new; adding
            // a second PID for a known device still returns true.
            return this.deviceIDs.Add(pidAndDid.Item2) || pidsAdded;
        }

        /// <summary>
        /// Adds unique PIDs to the global list for a CPL property.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns>
        /// Returns true if an item was added to the list, else false
        /// </returns>
        public bool Add(IProperty property)
        {
            // property must not be null; its PID and DID are read directly.
            return this.Add(property.PID, property.DID);
        }

        /// <summary>
        /// Adds a range of properties.
        /// </summary>
        /// <param name="properties">The properties.</param>
        /// <returns>
        /// Returns true if an item was added to the list, else false
        /// </returns>
        public bool AddRange(IEnumerable<IProperty> properties)
        {
            bool result = false;
            // The result is OR-ed across all items, so it is true if any property added something;
            // an empty sequence gives false.
            properties.ToList().ForEach(p => result |= this.Add(p));
            return result;
        }

        /// <summary>
        /// Check if hashset contains specific PID.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns>
        /// Returns true if an item exist in the list, else false
        /// </returns>
        public bool Contain(IProperty property)
        {
            bool result = false;
            // Tuple compares by value, so a fresh tuple finds an entry that was added earlier with
            // the same PID and DID.
            Tuple<E_PID, E_DID> NewProperty = new Tuple<E_PID, E_DID>(property.PID, property.DID);

            // Only the pair set is checked; a device that is known without this PID returns false.
            if (this.parameterIDs.Contains(NewProperty))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Clears out the PID list.
        /// </summary>
        public void Clear()
        {
            // Both sets are cleared together so that DeviceIDs never lists a device that has no
            // registered PID.
            this.parameterIDs.Clear();
            this.deviceIDs.Clear();
        }
    }
}
