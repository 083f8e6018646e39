/*
 * Machine-control assignment list on list number 1 for eSUITE_IDS ORed with the graphic-control
 * command id.
 */
using SharedEnums;
using LogNut;

namespace Devices.ResourceAcquisition
{
    public class GraphicControlAssignmentList : MachineControlAssignmentList
    {
        public GraphicControlAssignmentList() : base(E_DID.eSUITE_IDS | (E_DID)eSuiteIDs.GRAPHIC_CONTROL_CMDS, 1)
        {
        }
    }
}
