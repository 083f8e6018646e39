/*
 * Acquires and releases logical resources against physical ones. Several actions have an overload
 * that takes an isHD flag. Callers can acquire one resource or all of them, release the selected
 * one, its keyer pair or all of them, and point the current logical resource at a physical one. A
 * settable SelectionManager and an IsSelected flag are also exposed.
 */
namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public interface IResourceAssignmentManager
    {
        void AcquireResource(PhysicalResourceViewModel physicalResource);
        void AcquireResource(PhysicalResourceViewModel physicalResource, bool isHD);
        void ReleaseSelectedLogicalResource();
        void ReleaseSelectedLogicalResource(bool isHD);
        void ReleaseSelectedLogicalResourceKeyerPair();
        void AcquireAllResources();
        void AcquireAllResources(bool isHD);
        void ReleaseAllResources();
        void SetCurrentLogicalResourceFromPhysicalResource(PhysicalResourceViewModel physicalResource);
        void SetCurrentLogicalResourceFromPhysicalResource(PhysicalResourceViewModel physicalResource, bool isHD);
        bool IsSelected { get; }
        LogicalPhysicalSelectionManager SelectionManager { get; set; }
    }
}
