/*
 * Holds one ExtDeviceSrcMap per switcher source, numbered 1 to 146, in an observable collection
 * that is built during construction. Calling Subscribe again rebuilds it.
 */
using System;
using System.Collections.ObjectModel;

namespace Devices
{
    public sealed class ExtDeviceSrcMaps
    {
        private ObservableCollection<ExtDeviceSrcMap> list = new ObservableCollection<ExtDeviceSrcMap>();

        public ExtDeviceSrcMaps()
        {
            try
            {
                Subscribe();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        public void Subscribe()
        {
            // Each map's handler is detached before Clear. Otherwise the global WhatSuiteAmI
            // property would keep references to the discarded maps.
            if (list.Count > 0)
            {
                foreach (ExtDeviceSrcMap map in list)
                {
                    map.RemovePropertyChangedEventHandler();
                }
                list.Clear();
            }

            // Sources are 1-based and all use device type 2 and instance 0. For example, source 3
            // is named ExtDeviceSrcMap_3.
            for (int srcIdx = 1; srcIdx <= 146; srcIdx++)
            {
                ExtDeviceSrcMap e = new ExtDeviceSrcMap(string.Format("ExtDeviceSrcMap_{0}", srcIdx), srcIdx, 2, 0);
                list.Add(e);
            }
        }

        public ObservableCollection<ExtDeviceSrcMap> List
        {
            get { return list; }
        }
    }
}
