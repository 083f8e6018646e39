/*
 * Desired-devices list for the encoded machine id ORed with AS_DESIRED, exposing three of its
 * IsDesired groups by name.
 */
using Devices.ResourceAcquisition;
using LogNut;
using SharedEnums;
using System.Collections.Generic;
using Devices.CPLClientDotNet;

namespace Devices.ResourceAcquisition
{
    public class MachineControlLogicalDeviceList : DesiredSuiteDeviceList
    {
        public MachineControlLogicalDeviceList() : base(CPLHelper.EncodeDIDMachineID() | (E_DID)E_SuiteMachineIDAcquisitionStatus.AS_DESIRED)
        {
        }

        /// <summary>
        /// Group 1 from GetItemsByID, created empty if absent. The live list is returned, so
        /// callers see later contents and can change them; the two properties below do the same for
        /// groups 2 and 3.
        /// </summary>
        public IList<DesiredSuiteDeviceListItem> ExternalDevices
        {
            get
            {
                return GetItemsByID(1);
            }
        }
        public IList<DesiredSuiteDeviceListItem> ClipStoreDevices
        {
            get
            {
                return GetItemsByID(2);
            }
        }
        public IList<DesiredSuiteDeviceListItem> ImageStoreDevices
        {
            get
            {
                return GetItemsByID(3);
            }
        }

    }
}
