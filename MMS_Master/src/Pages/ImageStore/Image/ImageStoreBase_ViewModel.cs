/*
 * Keeps the page's area view models in a dictionary keyed by ImageStoreArea. The constructor
 * creates three of them, AddClipEditViewModel adds the fourth later, and Areas returns them in a
 * fixed tab order. Both the late add and a newly detected system model raise an "Areas" change, so
 * listeners read the list again.
 */
using System.Collections.Generic;
using MMS_Master.CustomControls;
using MMS_Master.Pages.ImageStore.Image.Clips;
using MMS_Master.Pages.ImageStore.Image.ClipsEdit;
using MMS_Master.Pages.ImageStore.Image.EnchiladaStills;
using SharedEnums;

namespace MMS_Master.Pages.ImageStore.Image
{
    public class ImageStoreBase_ViewModel : PageModelBase
    {

        # region Areas
        private Dictionary<ImageStoreArea, ImageStoreBaseAreaViewModel> areas = null;

        public IEnumerable<ImageStoreBaseAreaViewModel> Areas
        {
            get
            {
                if (areas != null)
                {
                    yield return areas[ImageStoreArea.EnchiladaStills];
                    yield return areas[ImageStoreArea.Clips];
                    yield return areas[ImageStoreArea.ClipRecord];

                    // The ClipEdit entry exists only after AddClipEditViewModel has run; before
                    // that Count is 3, and indexing ClipEdit would throw KeyNotFoundException.
                    if (areas.Count > 3) //prevents from being double loaded
                        yield return areas[ImageStoreArea.ClipEdit];
                }
            }
        }

        public void AddClipEditViewModel()
        {
            // When IsMocha is true, no ClipEdit area is added and no change is raised. A second
            // Add under the same key would throw ArgumentException.
            if (!IsMocha)
            {
                areas.Add(ImageStoreArea.ClipEdit, new ImageStore_ClipEdit_ViewModel());
                OnPropertyChanged("Areas");
            }
        }

        #endregion

        public ImageStoreBase_ViewModel()
        {
            // Creates four knob slots, all null at this point.
            KnobControls = new MMS_Knob_Control[4];
            
            areas = new Dictionary<ImageStoreArea, ImageStoreBaseAreaViewModel>
            {
                { ImageStoreArea.EnchiladaStills, new ImageStore_ImageStill_ViewModel() },
                { ImageStoreArea.Clips, new ImageStore_Clips_ViewModel() },
                { ImageStoreArea.ClipRecord, new ImageStore_ClipRecord_ViewModel() }
            };
        }

        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            // Raising "Areas" makes a bound tab list fetch the enumeration again.
            if (IsNewSystemModelDetected)
            {
                OnPropertyChanged("Areas");
            }
        }
    }
}
