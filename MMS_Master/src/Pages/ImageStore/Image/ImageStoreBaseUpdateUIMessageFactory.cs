/*
 * Binds the shared UIMessageFactory base to an ImageStore_Base page by handing the control to the
 * base constructor.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore.Image
{
    public class ImageStoreBaseUpdateUIMessageFactory : UIMessageFactory<ImageStore_Base>
    {
        public ImageStoreBaseUpdateUIMessageFactory(ImageStore_Base control) : base(control)
        {
        }
    }
}
