/*
 * Builds the seven area models in the order of the page's tabs, a list of the four suites paired
 * with their display names, and a current suite that starts at this surface's suite. Setting
 * CurrentSuite pushes the value into every area. Subscribe and Unsubscribe pair the frame's
 * acquire-resource subscription with each area's own, in reverse order on the way out.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SharedEnums;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// Page model of the Acquire Resources page: one area per EngAcquireArea, in its order, and the
    /// suite being configured, which every area follows.
    /// </summary>
    public class Eng_Acquire_ViewModel : PageModelBase
    {
        /// <summary>
        /// Starting at None lets the constructor's assignment pass the change check and reach every
        /// area, unless the surface itself reports None.
        /// </summary>
        private SuiteIDType currentSuite = SuiteIDType.None;

        public Eng_Acquire_ViewModel()
        {
            // This order is the tab order, and the page selects the first entry on load.
            Areas = new ObservableCollection<EngAcquireAreaViewModel>
            {
                new EffectStoresViewersModel(),
                new ImageStoreModel(),
                new EngAcquire_PBus_ViewModel(),
                new DevicesPBusModel(),
                new CameraControlModel(),
                new RouterDestinationModel(),
                new GPIOutputModel()
            };
            Suites = new List<KeyValuePair<SuiteIDType, string>>();
            foreach (SuiteIDType suite in new[] { SuiteIDType.Suite1, SuiteIDType.Suite2, SuiteIDType.Suite3, SuiteIDType.Suite4 })
            {
                Suites.Add(new KeyValuePair<SuiteIDType, string>(suite, PageHelper.GetSuiteName(suite)));
            }
            // The page opens on the suite of this surface.
            object surfaceSuite = SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property;
            // The property is converted with Convert.ToInt32 before the cast to SuiteIDType; when
            // it is null, the page falls back to Suite1.
            CurrentSuite = surfaceSuite != null ? (SuiteIDType)Convert.ToInt32(surfaceSuite) : SuiteIDType.Suite1;
        }

        public ObservableCollection<EngAcquireAreaViewModel> Areas { get; private set; }

        public List<KeyValuePair<SuiteIDType, string>> Suites { get; private set; }

        public SuiteIDType CurrentSuite
        {
            get { return currentSuite; }
            set
            {
                // Setting the same suite again does nothing, so the areas are not notified again.
                if (currentSuite != value)
                {
                    currentSuite = value;
                    foreach (EngAcquireAreaViewModel area in Areas)
                    {
                        area.CurrentSuite = value;
                    }
                    OnPropertyChanged("CurrentSuite");
                }
            }
        }

        /// <summary>
        /// The desired-device and board-state lists the areas read are subscribed while the page is
        /// shown, with the areas' own subscriptions.
        /// </summary>
        public override void Subscribe()
        {
            // The frame's subscription is made before the areas subscribe, and Unsubscribe drops
            // it only after they have unsubscribed.
            SystemResources.Frame.ResourceAcquisition.SubscribeAcquireResource();
            foreach (EngAcquireAreaViewModel area in Areas)
            {
                area.Subscribe();
            }
        }

        public override void Unsubscribe()
        {
            foreach (EngAcquireAreaViewModel area in Areas)
            {
                area.Unsubscribe();
            }
            SystemResources.Frame.ResourceAcquisition.UnsubscribeAcquireResource();
        }

        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            foreach (EngAcquireAreaViewModel area in Areas)
            {
                // Each area copies from this page model through CopySystemModel.
                EngAcquireAreaViewModel.CopySystemModel(this, area);
            }
        }
    }
}
