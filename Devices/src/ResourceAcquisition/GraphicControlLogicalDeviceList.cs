/*
 * Desired-devices list for the graphic-control suite id, the same id GraphicControlAssignmentList
 * uses.
 */
using Devices.ResourceAcquisition;
using LogNut;
using SharedEnums;
using System.Collections.Generic;
using Devices.CPLClientDotNet;


namespace Devices.ResourceAcquisition
{
    public class GraphicControlLogicalDeviceList : DesiredSuiteDeviceList
    {
        public GraphicControlLogicalDeviceList() : base(E_DID.eSUITE_IDS | (E_DID)eSuiteIDs.GRAPHIC_CONTROL_CMDS)
        {
        }
        /// <summary>
        /// Live group 1 from GetItemsByID, created empty if it is absent.
        /// </summary>
        public IList<DesiredSuiteDeviceListItem> GraphicDevices
        {
            get
            {
                return GetItemsByID(1);
            }
        }
    }
}
