/*
 * Base for devices whose enabled state follows the frame's resource acquisition lists. A derived
 * class calls one or more Subscribe methods. Each of these marks its kind in subscribeState, hooks
 * a ListReady event and runs the handler once at once, so the state is current. A handler looks in
 * the matching acquired list, under that list's lock, for an item with this device's DID and the
 * current suite, and sets isEnabledProperty from the result. When CurrentSuite changes, one
 * subscribed handler is rerun. SendEvent overloads forward events for the device through the CPL
 * command channel.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using CplClient;
using CsLib;
using LogNut;
using SharedEnums;
using SwitcherMenuShared.DataStructures;

namespace Devices.CplParameters
{
    public abstract class DeviceBase
    {
        /// <summary>
        /// Written through CurrentSuite, so a change reruns a list handler.
        /// </summary>
        private SuiteIDType currentSuite;
        private bool _checkPhysicalAcquiredState;
        protected DeviceProperty isEnabledProperty;
        protected DeviceProperty isEnabledPresentProperty;

        /// <summary>
        /// Holds one flag per E_SubscribeType, all false until the matching Subscribe method runs;
        /// nothing in this class sets one back to false. Every enum member needs an entry here,
        /// because the indexer reads in OnCurrentSuiteChanged throw KeyNotFoundException for a type
        /// with no entry.
        /// </summary>
        private Dictionary<E_SubscribeType, bool> subscribeState = new Dictionary<E_SubscribeType, bool>
        {
            { E_SubscribeType.ME, false },
            { E_SubscribeType.EDPM, false },
            { E_SubscribeType.BackgroundGen, false },
            { E_SubscribeType.ImageStore, false },
            { E_SubscribeType.ImageStoreInput, false },
            { E_SubscribeType.Devices, false },
            { E_SubscribeType.PBUS, false },
            { E_SubscribeType.Router, false },
            { E_SubscribeType.GPIOutput, false },
            { E_SubscribeType.GfxDevice, false },
            { E_SubscribeType.AESOutput, false },
        };

        //
        // Fields
        //
        #region Fields

        //
        // Properties
        //
        #region DeviceBase

        public string Name { get; set; }
        /// <summary>
        /// The setter is protected because OnMEAcquiredListResourcesReady rewrites it from
        /// DID_EDPM_ME1 to DID_DMEPP. Every later lookup and SendEvent call uses the new value.
        /// </summary>
        public E_DID DID { get; protected set; }
        /// <summary>
        /// Comes from the device state factory by DID; it is null if that lookup threw.
        /// </summary>
        public DeviceState State { get; private set; }

        public SuiteIDType CurrentSuite
        {
            get { return currentSuite; }
            // Setting an equal suite does nothing; a different one is stored first and then reruns
            // a list handler through OnCurrentSuiteChanged.
            set
            {
                if (currentSuite != value) {
                    this.currentSuite = value;
                    OnCurrentSuiteChanged();
                }
            }
        }

        public IProperty IsEnabledPresent
        {
            // Returns isEnabledPresentProperty, which is a separate property from the
            // isEnabledProperty that the list handlers update.
            get { return this.isEnabledPresentProperty; }
        }

        #endregion DeviceBase

        #region Creation/Destruction
        protected DeviceBase(String name, E_DID deviceID, bool checkState)
        {
            try {
                
                Name = name;
                DID = deviceID;
                // State is assigned before the IsEnabled properties exist, so an override of
                // CreateDeviceState runs while they are still null.
                State = CreateDeviceState();
                _checkPhysicalAcquiredState = checkState;
                this.isEnabledProperty = new DeviceProperty("IsEnabled", deviceID, true); //IsEnabled inherently means IsPresent.
                this.isEnabledPresentProperty = new DeviceProperty("IsEnabledPresent", true);

                // Reads the suite from the frame's global surface. Every subscribeState flag is
                // still false here, so the resulting CurrentSuite change runs no handler; the
                // Subscribe methods sync later with this suite.
                this.OnWhatSuiteAmIPropertyChanged(null, null);
           
            }
            catch (Exception ex)
            {
                LogManager.LogException("in DeviceBase(" + StringLib.AsNonNullString(name) + ", " + deviceID + ", " + checkState.ToString() + ")", ex);
                throw;
            }

        }

        protected DeviceBase(String name, E_DID did)
            : this(name, did, false) 
        {
            
        }

        protected virtual DeviceState CreateDeviceState()
        {
 
            // Looked up from the factory pool by DID. Any exception is logged and yields a null
            // State instead of failing construction.
            try
            {
                 DeviceState deviceState;
                deviceState = CplPidManager.Instance.DeviceStateFactory.Find(DID);
                return deviceState;
            }
            catch (Exception E)
            {
                LogManager.LogException(E);
                return null;
            }
        }
        #endregion Creation/Destruction

        #region Control resource lists

        /// <summary>
        /// Each Subscribe method sets its flag before hooking the event, then calls the handler
        /// directly with null arguments, so isEnabledProperty reflects the list as it is now rather
        /// than waiting for the next ListReady. Calling one twice adds the handler twice, so it
        /// then runs twice per ListReady.
        /// </summary>
        protected void SubscribeToMEAcquireList()
        {
            this.subscribeState[E_SubscribeType.ME] = true;
            Frame.Instance.ResourceAcquisition.MixEffects.ListReady += OnMEAcquiredListResourcesReady;
            OnMEAcquiredListResourcesReady(null, null);
        }

        protected void SubscribeToEDPMMEAcquireList()
        {
            // EDPM devices use the ME list. Setting the ME flag too makes a suite change rerun the
            // ME handler, since OnCurrentSuiteChanged never tests the EDPM flag.
            this.subscribeState[E_SubscribeType.EDPM] = true;
            this.subscribeState[E_SubscribeType.ME] = true;
            Frame.Instance.ResourceAcquisition.MixEffects.ListReady += OnMEAcquiredListResourcesReady;
            OnMEAcquiredListResourcesReady(null, null);
        }

        protected void SubscribeToBackgroundGenAcquireList()
        {
            this.subscribeState[E_SubscribeType.BackgroundGen] = true;
            Frame.Instance.ResourceAcquisition.BackgroundGenerators.ListReady += OnBackgroundGeneratorAcquiredListResourcesReady;
            OnBackgroundGeneratorAcquiredListResourcesReady(null, null);
        }

        protected void SubscribeToImageStoreAcquireList()
        {
            this.subscribeState[E_SubscribeType.ImageStore] = true;
            Frame.Instance.ResourceAcquisition.ImageStoreChannels.ListReady += OnImageStoreAcquiredListResourcesReady;
            OnImageStoreAcquiredListResourcesReady(null, null);
        }

        /// <summary>
        /// Raised by the image store input handler after each update of isEnabledProperty,
        /// including the first call made while subscribing.
        /// </summary>
        public event EventHandler InputAcquisitionChange;
        protected void SubscribeToImageStoreInputAcquireList()
        {
            this.subscribeState[E_SubscribeType.ImageStoreInput] = true;
            Frame.Instance.ResourceAcquisition.ImageStoreInputResources.ListReady += OnImageStoreInputAcquiredListResourcesReady;
            OnImageStoreInputAcquiredListResourcesReady(null, null);
        }

        protected void SubscribeToAESOutputAcquireList()
        {
            this.subscribeState[E_SubscribeType.AESOutput] = true;
            Frame.Instance.ResourceAcquisition.AESOutputResources.ListReady += OnAESOutputAcquiredListResourcesReady;
            OnAESOutputAcquiredListResourcesReady(null, null);
        }

        protected void SubscribeToExternalDeviceAcquireList()
        {
            this.subscribeState[E_SubscribeType.Devices] = true;
            // Both lists feed one handler that checks both of them, so a change in either list
            // refreshes the state.
            Frame.Instance.ResourceAcquisition.ExternalDevices.ListReady += OnExternalDeviceAcquiredListResourcesReady;
            Frame.Instance.ResourceAcquisition.ClipStoreChannels.ListReady += OnExternalDeviceAcquiredListResourcesReady;
            OnExternalDeviceAcquiredListResourcesReady(null, null);
        }

        protected void SubscribeToGraphicControlAcquireList()
        {
            this.subscribeState[E_SubscribeType.GfxDevice] = true;
            Frame.Instance.ResourceAcquisition.GraphicChannels.ListReady += OnGraphicControlAcquiredListResourcesReady;
            OnGraphicControlAcquiredListResourcesReady(null, null);
        }

        protected void SubscribeToPBusDeviceAcquireList()
        {
            this.subscribeState[E_SubscribeType.PBUS] = true;
            Frame.Instance.ResourceAcquisition.PBuses.ListReady += OnPbusAcquiredListResourcesReady;
            OnPbusAcquiredListResourcesReady(null, null);
        }

        protected void SubscribeToRouterAcquireList()
        {
            this.subscribeState[E_SubscribeType.Router] = true;
            Frame.Instance.ResourceAcquisition.Routers.ListReady += OnRouterAcquiredListResourcesReady;
            OnRouterAcquiredListResourcesReady(null, null);
        }

        protected void SubscribeToGPIOutputAcquireList()
        {
            this.subscribeState[E_SubscribeType.GPIOutput] = true;
            Frame.Instance.ResourceAcquisition.GPIOutputList.ListReady += OnGPIOutputAcquiredListResourcesReady;
            OnGPIOutputAcquiredListResourcesReady(null, null);
        }

        virtual protected void OnMEAcquiredListResourcesReady(object sender, EventArgs e)
        {
            var meList = Frame.Instance.ResourceAcquisition.MixEffects;
            // Each handler holds the list's DataLock while it copies ItemList with ToList and
            // searches the copy. The using block releases the lock even if the search throws.
            using (meList.DataLock.AcquireLock())
            {
				var items = meList.ItemList.ToList();

                // The mapping takes effect on the first run; after that, DID already equals
                // DID_DMEPP and this test fails.
                if (this.DID == E_DID.DID_EDPM_ME1)
                {
					DID = E_DID.DID_DMEPP;
                }

                // A match needs both the same logical device id and the same suite. For example,
                // with DID D in suite 2, an item for D in suite 1 leaves the device disabled.
                var item = items.Find(a => a.LogicalDeviceID == this.DID && this.CurrentSuite == a.Suite);
					
                // ModifyProperty receives true when an item was found and false when none was,
                // which includes an empty list.
                this.isEnabledProperty.ModifyProperty(item != null);
            }
        }

        protected virtual void  OnBackgroundGeneratorAcquiredListResourcesReady(object sender, EventArgs e)
        {
            var backgroundGeneratorList = Frame.Instance.ResourceAcquisition.BackgroundGenerators;
            using (backgroundGeneratorList.DataLock.AcquireLock())
            {
				var items = backgroundGeneratorList.ItemList.ToList();
				var item = items.Find(a => a.LogicalDeviceID == this.DID && this.CurrentSuite == a.Suite);

                this.isEnabledProperty.ModifyProperty(item != null);
            }
        }

        virtual protected void OnImageStoreAcquiredListResourcesReady(object sender, EventArgs e)
        {
            var meList = Frame.Instance.ResourceAcquisition.ImageStoreChannels;
            using (meList.DataLock.AcquireLock())
            {
				var items = meList.ItemList.ToList();
				var item = items.Find(a => a.LogicalDeviceID == this.DID && this.CurrentSuite == a.Suite);
					
                this.isEnabledProperty.ModifyProperty(item != null);
            }
        }

        virtual protected void OnImageStoreInputAcquiredListResourcesReady(object sender, EventArgs e)
        {
            var meList = Frame.Instance.ResourceAcquisition.ImageStoreInputResources;
            using (meList.DataLock.AcquireLock())
            {
				var items = meList.ItemList.ToList();

				// Matches on suite alone: any acquired image store input in the current suite
				// enables this device, whatever its logical id.
				var item = items.Find(a => this.CurrentSuite == a.Suite);
					
                this.isEnabledProperty.ModifyProperty(item != null);

                //External listeners may want to know about this change.
                if (this.InputAcquisitionChange != null)
                {
                    // Raised while the list lock is still held, so listeners run inside it.
                    this.InputAcquisitionChange(this, EventArgs.Empty);
                }
            }
        }

        virtual protected void OnAESOutputAcquiredListResourcesReady(object sender, EventArgs e)
        {
            var meList = Frame.Instance.ResourceAcquisition.AESOutputResources;
            using (meList.DataLock.AcquireLock())
            {
				var items = meList.ItemList.ToList();
				var item = items.Find(a => a.LogicalDeviceID == this.DID && this.CurrentSuite == a.Suite);
					
                this.isEnabledProperty.ModifyProperty(item != null);
            }
        }

        virtual protected void OnGraphicControlAcquiredListResourcesReady(object sender, EventArgs e)
        {
            var meList = Frame.Instance.ResourceAcquisition.GraphicChannels;
            using (meList.DataLock.AcquireLock())
            {
				var items = meList.ItemList.ToList();
				var item = items.Find(a => a.LogicalDeviceID == this.DID && this.CurrentSuite == a.Suite);
					
                this.isEnabledProperty.ModifyProperty(item != null);
            }
        }

        virtual protected void OnExternalDeviceAcquiredListResourcesReady(object sender, EventArgs e)
        {
            bool present = false;
            var meList = Frame.Instance.ResourceAcquisition.ExternalDevices;
            using (meList.DataLock.AcquireLock())
            {
				var items = meList.ItemList.ToList();
				var item = items.Find(a => a.LogicalDeviceID == this.DID && this.CurrentSuite == a.Suite);

                // The first lock is released before the clip store list is locked, so the two
                // locks are never held together.
                present = (item != null);
            }
            // ClipStoreChannels is checked only when ExternalDevices had no match.
            // isEnabledProperty is set once, after both checks.
            if (!present)
            {
                meList = Frame.Instance.ResourceAcquisition.ClipStoreChannels;
                using (meList.DataLock.AcquireLock())
                {
    				var items = meList.ItemList.ToList();
					var item = items.Find(a => a.LogicalDeviceID == this.DID && this.CurrentSuite == a.Suite);

                    present = (item != null);
                }
            }
            this.isEnabledProperty.ModifyProperty(present);
        }

        virtual protected void OnPbusAcquiredListResourcesReady(object sender, EventArgs e)
        {
            var meList = Frame.Instance.ResourceAcquisition.PBuses;
            using (meList.DataLock.AcquireLock())
            {
				var items = meList.ItemList.ToList();
				var item = items.Find(a => a.LogicalDeviceID == this.DID && this.CurrentSuite == a.Suite);

                this.isEnabledProperty.ModifyProperty(item != null);
            }
        }

        virtual protected void OnRouterAcquiredListResourcesReady(object sender, EventArgs e)
        {
            var meList = Frame.Instance.ResourceAcquisition.Routers;
            using (meList.DataLock.AcquireLock())
            {
				var items = meList.ItemList.ToList();
				var item = items.Find(a => a.LogicalDeviceID == this.DID && this.CurrentSuite == a.Suite);
					
                this.isEnabledProperty.ModifyProperty(item != null);
            }
        }

        virtual protected void OnGPIOutputAcquiredListResourcesReady(object sender, EventArgs e)
        {
            var meList = Frame.Instance.ResourceAcquisition.GPIOutputList;
            using (meList.DataLock.AcquireLock())
            {
				var items = meList.ItemList.ToList();
				var item = items.Find(a => a.LogicalDeviceID == this.DID && this.CurrentSuite == a.Suite);
					
                this.isEnabledProperty.ModifyProperty(item != null);
            }
        }
        #endregion Control resource lists

        virtual protected void OnWhatSuiteAmIPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // The suite is left as is when the global surface or its WhatSuiteAmI value is
                // missing. Otherwise the value is cast to int and converted to the SuiteIDType
                // member with that number.
                if (Frame.Instance.Surface_Global != null && Frame.Instance.Surface_Global.WhatSuiteAmI.Property != null)
                    this.CurrentSuite = (SuiteIDType)Enum.ToObject(typeof(SuiteIDType), (int)Frame.Instance.Surface_Global.WhatSuiteAmI.Property);

            }
            catch (Exception E)
            {
                LogManager.LogException(E);
                // Failures are logged and rethrown. When this runs from the constructor, creation
                // of the object aborts, after the constructor's own catch logs the exception
                // again.
                throw;
            }
        }

        /// <summary>
        /// Reruns only the first subscribed kind in this fixed order: ME, BackgroundGen, Devices,
        /// PBUS, Router, ImageStore, ImageStoreInput, GPIOutput, GfxDevice, AESOutput. A device
        /// subscribed to two kinds therefore refreshes just the earlier one on a suite change.
        /// </summary>
        private void OnCurrentSuiteChanged()
        {
            if (this.subscribeState[E_SubscribeType.ME])
            {
                OnMEAcquiredListResourcesReady(null, null);
            }
            else if (this.subscribeState[E_SubscribeType.BackgroundGen])
            {
                OnBackgroundGeneratorAcquiredListResourcesReady(null, null);
            }
            else if (this.subscribeState[E_SubscribeType.Devices])
            {
                OnExternalDeviceAcquiredListResourcesReady(null, null);
            }
            else if (this.subscribeState[E_SubscribeType.PBUS])
            {
                OnPbusAcquiredListResourcesReady(null, null);
            }
            else if (this.subscribeState[E_SubscribeType.Router])
            {
                OnRouterAcquiredListResourcesReady(null, null);
            }
            else if (this.subscribeState[E_SubscribeType.ImageStore])
            {
                OnImageStoreAcquiredListResourcesReady(null, null);
            }
            else if (this.subscribeState[E_SubscribeType.ImageStoreInput])
            {
                OnImageStoreInputAcquiredListResourcesReady(null, null);
            }
            else if (this.subscribeState[E_SubscribeType.GPIOutput])
            {
                OnGPIOutputAcquiredListResourcesReady(null, null);
            }
            else if (this.subscribeState[E_SubscribeType.GfxDevice])
            {
                OnGraphicControlAcquiredListResourcesReady(null, null);
            }
            else if (this.subscribeState[E_SubscribeType.AESOutput])
            {
                OnAESOutputAcquiredListResourcesReady(null, null);
            }
        }

        /// <summary>
        /// Every overload sends through CPLProvider's command channel and logs and rethrows any
        /// failure. The overloads without a did argument address this device's DID.
        /// </summary>
        protected void SendEvent(E_EID EID)
        {
            try
            {
                CPLProvider.Instance.Command.SetEvent(EID, DID, 0, 0); // even integer 0 will be sent
            }
            catch (Exception sendExcept)
            {
                LogManager.LogException(sendExcept);
                throw;
            }
        }

        protected void SendEvent(E_EID EID, object data)
        {
            try
            {
                CPLProvider.Instance.Command.SetEvent(EID, DID, data, 0);  
            }
            catch (Exception sendExcept)
            {
                LogManager.LogException(sendExcept);
                throw;
            }
        }

        protected void SendEvent(E_EID EID, object data, short dataSize)
        {
            try
            {
                CPLProvider.Instance.Command.SetEvent(EID, DID, data, dataSize);
            }
            catch (Exception sendExcept)
            {
                LogManager.LogException(sendExcept);
                throw;
            }
        }

        /// <summary>
        /// Lets a caller address a device other than this one.
        /// </summary>
        protected void SendEvent(E_EID EID, E_DID did, object data, short dataSize)
        {
            try
            {
                CPLProvider.Instance.Command.SetEvent(EID, did, data, dataSize);
            }
            catch (Exception sendExcept)
            {
                LogManager.LogException(sendExcept);
                throw;
            }
        }
        #endregion Fields

        /// <summary>
        /// These are the keys of subscribeState. A member added here needs an entry there, and a
        /// branch in OnCurrentSuiteChanged if it should be refreshed on a suite change.
        /// </summary>
        public enum E_SubscribeType
        {
            ME,
            EDPM,
            BackgroundGen,
            ImageStore,
            ImageStoreInput,
            Devices,
            PBUS,
            Router,
            GPIOutput,
            GfxDevice,
            AESOutput
        }
    }
}
