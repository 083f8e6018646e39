/*
 * Mirrors one ME bank's crossbar state from the frame's device properties so the panel can read it
 * without asking the device each time. Subscribe attaches handlers to every background bus, every
 * keyer and the bank's surface button list. Each bus handler rereads all buses of that kind from
 * Frame.Instance, stores the parsed values in dictionaries keyed by bus and then raises
 * StateChanged. SelectSource writes the other way, to the device only, and relies on the returning
 * notification to refresh the cache. The getters answer -1 or false until a bus has reported,
 * because the caches start empty and fill only from notifications.
 */
namespace Devices.ksp
{
    using CplParameters;
    using LogNut;
    using SharedEnums;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Caches crossbar source selections, on-air states and button assignments for one ME bank from
    /// device property change notifications. Any change raises StateChanged with CrossBar, or with
    /// Config for button mappings.
    /// </summary>
    public class CrossbarManager
    {
        /// <summary>
        /// Serves both as the index into Frame.Instance.ME and as the selector of the button list
        /// in the subscribe switches, and it is fixed for the object's lifetime.
        /// </summary>
        private MEBank me;
        /// <summary>
        /// Written only by OnBkgdBusSourcesUpdate with keys taken through bussArray, and read by
        /// GetSelectedSource. Entries are overwritten in place and never removed, not even by
        /// Unsubscribe, so stale values survive a resubscribe.
        /// </summary>
        private Dictionary<MEBackgroundBus, int> selectedBackgroundSources;
        private Dictionary<MEKeyBus, int> selectedKeyBusSources;
        /// <summary>
        /// Keyed by the frame bus index cast straight to the enum, so its keys can differ from
        /// those of selectedBackgroundSources for the same bus.
        /// </summary>
        private Dictionary<MEBackgroundBus, bool> onAirBackgroundStates;
        private Dictionary<MEKeyBus, bool> onAirKeyBusStates;
        /// <summary>
        /// Maps the value taken from bits 12 to 19 of a button's DID to that button's parsed
        /// assignment value.
        /// </summary>
        private Dictionary<int, int> buttonMappings;

        /// <summary>
        /// Invoked synchronously from inside the property handlers, after the cache has been
        /// updated, so subscribers already read the new values.
        /// </summary>
        public event StateChangeEvent StateChanged;

        /// <summary>
        /// Only allocates empty caches. Nothing is read from the frame and no handler is attached
        /// until Subscribe runs.
        /// </summary>
        public CrossbarManager(MEBank me)
        {
            this.me = me;
            this.selectedBackgroundSources = new Dictionary<MEBackgroundBus, int>();
            this.selectedKeyBusSources = new Dictionary<MEKeyBus, int>();
            this.onAirBackgroundStates = new Dictionary<MEBackgroundBus, bool>();
            this.onAirKeyBusStates = new Dictionary<MEKeyBus, bool>();
            this.buttonMappings = new Dictionary<int, int>();
        }

        /// <summary>
        /// Subscribing twice adds duplicate handlers, so each Subscribe needs a matching
        /// Unsubscribe.
        /// </summary>
        public void Subscribe()
        {
            try
            {
                // The single catch covers all three steps. An exception in the background step
                // skips the keyer and button steps, while the handlers attached before the throw
                // stay attached.
                this.SubscribeToMEBkgdBusProperties();
                this.SubscribeToMEKeyerBusProperties();
                this.SubscribeToBtnAssignIDPropChanged();
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }

        private void SubscribeToMEBkgdBusProperties()
        {
            // If a BusOnAir or ID is not a DeviceProperty, the as cast gives null and the +=
            // throws NullReferenceException, which Subscribe catches and logs. Unsubscribe walks
            // the same bus count, so both calls must see the same set of buses.
            for (int i = 0; i < Frame.Instance.ME[(int) this.me].Bkgds.Count; i++)
            {
                (Frame.Instance.ME[(int) this.me].Bkgds[i].BusOnAir as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(this.OnBkgdBusOnAirUpdate);
                (Frame.Instance.ME[(int) this.me].Bkgds[i].Sources.Near.ID as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(this.OnBkgdBusSourcesUpdate);
            }
        }

        private void SubscribeToBtnAssignIDPropChanged()
        {
            try
            {
                // ME4 reads ListME50. Banks not listed here get no button mapping subscriptions.
                switch (this.me)
                {
                    case MEBank.ME1:
                        // One handler per button in the list. Each button's own property then
                        // arrives as the sender in OnAssigmentPropertyChange.
                        foreach (SurfacePanelMappingButton button in Frame.Instance.SurfacePanelMappingButtons.CrossBar15Button.ListME1)
                        {
                            (button.ButtonAssignmentID as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(this.OnAssigmentPropertyChange);
                        }
                        break;

                    case MEBank.ME2:
                        foreach (SurfacePanelMappingButton button2 in Frame.Instance.SurfacePanelMappingButtons.CrossBar15Button.ListME2)
                        {
                            (button2.ButtonAssignmentID as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(this.OnAssigmentPropertyChange);
                        }
                        break;

                    case MEBank.ME3:
                        foreach (SurfacePanelMappingButton button3 in Frame.Instance.SurfacePanelMappingButtons.CrossBar15Button.ListME3)
                        {
                            (button3.ButtonAssignmentID as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(this.OnAssigmentPropertyChange);
                        }
                        break;

                    case MEBank.ME4:
                        foreach (SurfacePanelMappingButton button4 in Frame.Instance.SurfacePanelMappingButtons.CrossBar15Button.ListME50)
                        {
                            (button4.ButtonAssignmentID as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(this.OnAssigmentPropertyChange);
                        }
                        break;

                    case MEBank.PGM:
                        // The PGM bank reads ListMEPgmPst.
                        foreach (SurfacePanelMappingButton button5 in Frame.Instance.SurfacePanelMappingButtons.CrossBar15Button.ListMEPgmPst)
                        {
                            (button5.ButtonAssignmentID as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(this.OnAssigmentPropertyChange);
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }

        private void UnSubscribeToBtnAssignIDPropChanged()
        {
            try
            {
                // Picks the same list per bank as SubscribeToBtnAssignIDPropChanged, so each
                // handler is removed from the properties it was added to.
                switch (this.me)
                {
                    case MEBank.ME1:
                        foreach (SurfacePanelMappingButton button in Frame.Instance.SurfacePanelMappingButtons.CrossBar15Button.ListME1)
                        {
                            (button.ButtonAssignmentID as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(this.OnAssigmentPropertyChange);
                        }
                        break;

                    case MEBank.ME2:
                        foreach (SurfacePanelMappingButton button2 in Frame.Instance.SurfacePanelMappingButtons.CrossBar15Button.ListME2)
                        {
                            (button2.ButtonAssignmentID as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(this.OnAssigmentPropertyChange);
                        }
                        break;

                    case MEBank.ME3:
                        foreach (SurfacePanelMappingButton button3 in Frame.Instance.SurfacePanelMappingButtons.CrossBar15Button.ListME3)
                        {
                            (button3.ButtonAssignmentID as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(this.OnAssigmentPropertyChange);
                        }
                        break;

                    case MEBank.ME4:
                        foreach (SurfacePanelMappingButton button4 in Frame.Instance.SurfacePanelMappingButtons.CrossBar15Button.ListME50)
                        {
                            (button4.ButtonAssignmentID as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(this.OnAssigmentPropertyChange);
                        }
                        break;

                    case MEBank.PGM:
                        foreach (SurfacePanelMappingButton button5 in Frame.Instance.SurfacePanelMappingButtons.CrossBar15Button.ListMEPgmPst)
                        {
                            (button5.ButtonAssignmentID as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(this.OnAssigmentPropertyChange);
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }

        private void SubscribeToMEKeyerBusProperties()
        {
            // Mirrors the background loop: one on-air handler and one near fill source handler per
            // keyer.
            for (int i = 0; i < Frame.Instance.ME[(int) this.me].Keyers.Count; i++)
            {
                (Frame.Instance.ME[(int) this.me].Keyers[i].BusOnAir as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(this.OnKeyerBusOnAirUpdate);
                (Frame.Instance.ME[(int) this.me].Keyers[i].Sources.Near.Fill.ID as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(this.OnKeyerBusSourcesUpdate);
            }
        }

        private void UnSubscribeToMEBkgdBusProperties()
        {
            for (int i = 0; i < Frame.Instance.ME[(int) this.me].Bkgds.Count; i++)
            {
                (Frame.Instance.ME[(int) this.me].Bkgds[i].BusOnAir as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(this.OnBkgdBusOnAirUpdate);
                (Frame.Instance.ME[(int) this.me].Bkgds[i].Sources.Near.ID as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(this.OnBkgdBusSourcesUpdate);
            }
        }

        private void UnSubscribeToMEKeyerBusProperties()
        {
            for (int i = 0; i < Frame.Instance.ME[(int) this.me].Keyers.Count; i++)
            {
                (Frame.Instance.ME[(int) this.me].Keyers[i].BusOnAir as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(this.OnKeyerBusOnAirUpdate);
                (Frame.Instance.ME[(int) this.me].Keyers[i].Sources.Near.Fill.ID as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(this.OnKeyerBusSourcesUpdate);
            }
        }

        /// <summary>
        /// Only the button step has its own catch. An exception in the background or keyer step
        /// reaches the caller and skips the steps after it.
        /// </summary>
        public void Unsubscribe()
        {
            this.UnSubscribeToMEBkgdBusProperties();
            this.UnSubscribeToMEKeyerBusProperties();
            this.UnSubscribeToBtnAssignIDPropChanged();
        }

        /// <summary>
        /// Every notification rereads all background buses of this bank, not only the one that
        /// changed, so the cache always matches the frame after any change.
        /// </summary>
        private void OnBkgdBusSourcesUpdate(object sender, PropertyChangedEventArgs e)
        {
            // The sender is only checked for its type. Which property fired does not matter,
            // because the loop rescans every background bus.
            if (sender is DeviceProperty)
            {
                for (int i = 0; i < Frame.Instance.ME[(int) this.me].Bkgds.Count; i++)
                {
                    // A null property means the bus has not reported yet. Its cached entry, if
                    // there is one, is kept as it is.
                    if (Frame.Instance.ME[(int) this.me].Bkgds[i].Sources.Near.ID.Property != null)
                    {
                        // Throws a FormatException if the property text is not an integer, and the
                        // exception escapes this handler.
                        int sourceId = int.Parse(Frame.Instance.ME[(int) this.me].Bkgds[i].Sources.Near.ID.Property.ToString());
                        MEBackgroundBus b = 0;
                        // Maps the frame bus index i back to the enum through bussArray, checking
                        // values 0 to 5. When several match, the last one wins. When none match,
                        // the value goes under enum value 0.
                        for (MEBackgroundBus bus2 = MEBackgroundBus.A; ((int) bus2) < 6; bus2 = (MEBackgroundBus) (((int) bus2) + 1))
                        {
                            if (MEBkgdBus.bussArray[(int) bus2] == i)
                            {
                                b = bus2;
                            }
                        }
                        MEBackgroundBus key = b;
                        if (!this.selectedBackgroundSources.ContainsKey(key))
                        {
                            this.selectedBackgroundSources.Add(key, sourceId);
                        }
                        else
                        {
                            this.selectedBackgroundSources[key] = sourceId;
                        }
                    }
                }
                // Raised once per notification after the whole rescan, even when no value changed
                // or every property was null.
                if (this.StateChanged != null)
                {
                    this.StateChanged(this, CPLStateEventType.CrossBar);
                }
            }
        }

        private void OnBkgdBusOnAirUpdate(object sender, PropertyChangedEventArgs e)
        {
            if (sender is DeviceProperty)
            {
                for (int i = 0; i < Frame.Instance.ME[(int) this.me].Bkgds.Count; i++)
                {
                    if (Frame.Instance.ME[(int) this.me].Bkgds[i].BusOnAir.Property != null)
                    {
                        // bool.Parse accepts only True or False text, ignoring case and
                        // surrounding whitespace. Any other text throws FormatException out of
                        // this handler.
                        bool isOnAir = bool.Parse(Frame.Instance.ME[(int) this.me].Bkgds[i].BusOnAir.Property.ToString());
                        // On-air state uses i directly as the enum value, unlike source updates
                        // above, which go through bussArray.
                        MEBackgroundBus key = (MEBackgroundBus) i;
                        if (!this.onAirBackgroundStates.ContainsKey(key))
                        {
                            this.onAirBackgroundStates.Add(key, isOnAir);
                        }
                        else
                        {
                            this.onAirBackgroundStates[key] = isOnAir;
                        }
                    }
                }
                if (this.StateChanged != null)
                {
                    this.StateChanged(this, CPLStateEventType.CrossBar);
                }
            }
        }

        private void OnKeyerBusOnAirUpdate(object sender, PropertyChangedEventArgs e)
        {
            if (sender is DeviceProperty)
            {
                for (int i = 0; i < Frame.Instance.ME[(int) this.me].Keyers.Count; i++)
                {
                    if (Frame.Instance.ME[(int) this.me].Keyers[i].BusOnAir.Property != null)
                    {
                        bool isOnAir = bool.Parse(Frame.Instance.ME[(int) this.me].Keyers[i].BusOnAir.Property.ToString());
                        // The keyer index is cast straight to MEKeyBus here and in SelectSource,
                        // so reads and writes use the same numbering.
                        MEKeyBus key = (MEKeyBus) i;
                        if (!this.onAirKeyBusStates.ContainsKey(key))
                        {
                            this.onAirKeyBusStates.Add(key, isOnAir);
                        }
                        else
                        {
                            this.onAirKeyBusStates[key] = isOnAir;
                        }
                    }
                }
                if (this.StateChanged != null)
                {
                    this.StateChanged(this, CPLStateEventType.CrossBar);
                }
            }
        }

        private void OnAssigmentPropertyChange(object sender, PropertyChangedEventArgs e)
        {
            // Unlike the bus handlers, this one uses the sender itself, so only the button that
            // changed is processed.
            DeviceProperty property = sender as DeviceProperty;
            if (property != null)
            {
                this.ProcessButtonMapping(property.DID, property.Property);
            }
        }

        private void OnKeyerBusSourcesUpdate(object sender, PropertyChangedEventArgs e)
        {
            if (sender is DeviceProperty)
            {
                for (int i = 0; i < Frame.Instance.ME[(int) this.me].Keyers.Count; i++)
                {
                    if (Frame.Instance.ME[(int) this.me].Keyers[i].Sources.Near.Fill.ID.Property != null)
                    {
                        // The same parse rule as for background sources applies: non-integer text
                        // throws FormatException out of the handler.
                        int sourceId = int.Parse(Frame.Instance.ME[(int) this.me].Keyers[i].Sources.Near.Fill.ID.Property.ToString());
                        MEKeyBus key = (MEKeyBus) i;
                        if (!this.selectedKeyBusSources.ContainsKey(key))
                        {
                            this.selectedKeyBusSources.Add(key, sourceId);
                        }
                        else
                        {
                            this.selectedKeyBusSources[key] = sourceId;
                        }
                    }
                }
                if (this.StateChanged != null)
                {
                    this.StateChanged(this, CPLStateEventType.CrossBar);
                }
            }
        }

        /// <summary>
        /// Returns -1 for a bus that has not reported a source since subscribing.
        /// </summary>
        public int GetSelectedSource(MEBackgroundBus bus)
        {
            if (this.selectedBackgroundSources.ContainsKey(bus))
            {
                return this.selectedBackgroundSources[bus];
            }
            return -1;
        }

        /// <summary>
        /// The same -1 rule as the background overload applies to a key bus with no report since
        /// subscribing.
        /// </summary>
        public int GetSelectedSource(MEKeyBus bus)
        {
            if (this.selectedKeyBusSources.ContainsKey(bus))
            {
                return this.selectedKeyBusSources[bus];
            }
            return -1;
        }

        /// <summary>
        /// An unknown bus reads as off air.
        /// </summary>
        public bool IsBusOnAir(MEBackgroundBus bus)
        {
            // The && short-circuits, so the indexer is reached only when the key is present.
            return (this.onAirBackgroundStates.ContainsKey(bus) && this.onAirBackgroundStates[bus]);
        }

        public bool IsBusOnAir(MEKeyBus bus)
        {
            // A key bus with no on-air report reads as off air.
            return (this.onAirKeyBusStates.ContainsKey(bus) && this.onAirKeyBusStates[bus]);
        }

        /// <summary>
        /// Writes to the device only. The cache updates when the change notification comes back.
        /// </summary>
        public void SelectSource(MEBackgroundBus bus, int source)
        {
            // bus is cast straight to a frame index here. The reverse mapping in
            // OnBkgdBusSourcesUpdate uses bussArray instead.
            Frame.Instance.ME[(int) this.me].Bkgds[(int) bus].Sources.Near.ID.Property = source;
        }

        /// <summary>
        /// Near and far fill are set to the same source.
        /// </summary>
        public void SelectSource(MEKeyBus bus, int source)
        {
            Frame.Instance.ME[(int) this.me].Keyers[(int) bus].Sources.Near.Fill.ID.Property = source;
            // The cache tracks only near fill, so this far fill write is not reflected by any
            // handler in this class.
            Frame.Instance.ME[(int) this.me].Keyers[(int) bus].Sources.Far.Fill.ID.Property = source;
        }

        private void ProcessButtonMapping(E_DID DID, object value)
        {
            try
            {
                // If value is null, ToString throws. That error and any parse failure are caught
                // below and logged, and the mapping and the event are left untouched.
                int num = int.Parse(value.ToString());
                // Bits 12 to 19 of the DID form the key. For example, a DID of 0x2A345 gives
                // (0x2A345 & 0xFF000) >> 12 = 0x2A = 42.
                int key = (((int) DID) & 0xFF000) >> 12;
                if (!this.buttonMappings.ContainsKey(key))
                {
                    this.buttonMappings.Add(key, num);
                }
                else
                {
                    this.buttonMappings[key] = num;
                }
                // Raised as Config, a type separate from the CrossBar the bus handlers raise.
                // CPLManager's queue can therefore hold one of each pending at the same time.
                if (this.StateChanged != null)
                {
                    this.StateChanged(this, CPLStateEventType.Config);
                }
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// This returns the live dictionary, not a copy, so callers see later updates and can
        /// change it.
        /// </summary>
        public Dictionary<int, int> ButtonMappings
        {
            get
            { return this.buttonMappings; }
        }

        /// <summary>
        /// Takes the sender and one event type, which matches the StateObject_StateChanged handler
        /// CPLManager attaches to its managers.
        /// </summary>
        public delegate void StateChangeEvent(object sender, CPLStateEventType type);
    }
}
