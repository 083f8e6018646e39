/*
 * Groups the image store viewer's sub-models into one object exposed through read-only properties,
 * all created once in the constructor. Every sub-model except FreezePanel receives the same parent
 * view model, so they share its state; CacheInfo, for example, reads the parent's ClipList.
 */
using System.Windows.Controls;
using UIShared.ViewModel;


namespace MMS_Master.Pages.ImageStore.Image
{
   public class ViewerControllerModel : ModelBase
   {
       private ImageStore_ViewModel parent;

       public DeleteModel Delete { get; private set; }
       public SearchModel Search { get; private set; }
       public ThumbnailViewModel View { get; private set; }
       public ChangeDescModel Modifier { get; private set; }
       public CacheInformationModel CacheInfo { get; private set; }
       public ThumbnailViewController ViewerType { get; private set; }
       public FreezePanelModel FreezePanel { get; private set; }   

       //Constructor
       public ViewerControllerModel(ImageStore_ViewModel parent)
       {
           this.parent = parent;
           Delete = new DeleteModel(parent);
           Search = new SearchModel(parent);
           View = new ThumbnailViewModel(parent);
           Modifier = new ChangeDescModel(parent);
           CacheInfo = new CacheInformationModel(parent);
           ViewerType = new ThumbnailViewController(parent);
           FreezePanel = new FreezePanelModel();
       }
   }
}
