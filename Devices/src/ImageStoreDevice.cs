/*
 * Models an image-store device as an external device of type 5 with id 32+id, paired with an info
 * object. That info reports itself enabled only while its current suite matches the frame's global
 * suite.
 */
using System;

using Devices.CplParameters;

namespace Devices
{
    public class ImageStoreDevice : ExternalDevice
    {
        ImageStoreDeviceInfo extra;

        public ImageStoreDevice(string Name, int id)
            : base(Name, 32 + id, 5 /* IMAGE_STORE */)
        {
            try
            {
                extra = new ImageStoreDeviceInfo(string.Format("ExternalDeviceInfo {0}", id), id);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public override ExternalDeviceInfo Extra
        {
            get { return extra; }
        }
    }

    public class ImageStoreDeviceInfo : ExternalDeviceInfo
    {
        static SharedEnums.E_DID GetDeviceIDFromIdx(int idx) { return (SharedEnums.E_DID)(1040187392 + idx * 16 + 2); }

        /// <summary>
        /// For id 1, both the device and the info use 33, giving the info DID 1040187392 + 528 + 2
        /// = 1040187922.
        /// </summary>
        public ImageStoreDeviceInfo(string Name, int id)
            : base(Name, GetDeviceIDFromIdx(32 + id), 32 + id, 5 /* IMAGE_STORE */)
        {
            isEnabledProperty.Property = true;
        }

        public override IProperty IsEnabled
        {
            get
            {
                IProperty Property;

                // Both suites are compared as Int16. A new DeviceProperty is built on every read
                // instead of the stored isEnabledProperty being returned.
                if (System.Convert.ToInt16(CurrentSuite) == System.Convert.ToInt16(Frame.Instance.Surface_Global.WhatSuiteAmI.Property))
                {
                    Property = new DeviceProperty("IsEnabled", true);
                }
                else
                {
                    Property = new DeviceProperty("IsEnabled", false);
                }

                return Property;
            }
        }
    }
}
