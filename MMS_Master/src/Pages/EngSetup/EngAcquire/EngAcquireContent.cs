using UIShared.ContentManager;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// The physical resource view of an acquire area, which the Acquire Resources page shows for
    /// the selected area; its ViewModel is the area's view model.
    /// </summary>
    public interface IPhysicalResourceContent : IUIContent
    {
    }

    /// <summary>
    /// The logical resource view of an acquire area, shown beside its physical view.
    /// </summary>
    public interface ILogicalResourceContent : IUIContent
    {
    }
}
