/*
 * Binds the physical resource assignment list base to the encoded router source, passing 1.
 */
namespace Devices.ResourceAcquisition
{
    public class RouterAssignmentList : PhysicalResourceAssignmentList
    {
        public RouterAssignmentList() : base(CPLHelper.EncodeDIDRouterSource(), 1)
        {            
        }
    }
}
