/*
 * Groups the image-store page's sub-models: clip store, image store, image-store input, AES
 * output, background generators and cache. The constructor creates them, registers the first five
 * with the base class before initializing the selection manager, and records itself as the
 * instance that Instance returns. A suite change on this model is pushed down to all six.
 */
using System;
using MMS_Master.Properties;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    public class ImageStoreModel : EngAcquireAreaLogicalPhysicalViewModel
    {
        private static ImageStoreModel _imageStoreModel;

        public override string Name
        { get { return Resources.IMAGESTORE_STORES; } }

        public override EngAcquireArea AreaType
        {
            get { return EngAcquireArea.ImageStore;}
        }

        public ClipStoreViewModel ClipStore { get; private set; }
        public ImageStoreViewModel ImageStore { get; private set; }
        public ImageStoreInputViewModel ImageStoreInput { get; private set; }
        public AESOutputViewModel AESOutput { get; private set; }
        public BackgroundGeneratorViewModel BackgroundGenerators { get; private set; }
        public ImageStoreCacheViewModel ImageStoreCache { get; private set; }

        public ImageStoreModel()
            : base()
        {
            ClipStore = new ClipStoreViewModel();
            Add(ClipStore);

            ImageStore = new ImageStoreViewModel();
            Add(ImageStore);

            ImageStoreInput = new ImageStoreInputViewModel();
            Add(ImageStoreInput);

            AESOutput = new AESOutputViewModel();
            Add(AESOutput);

            BackgroundGenerators = new BackgroundGeneratorViewModel();
            Add(BackgroundGenerators);
            // Runs after the five Add calls; the cache model below is created afterwards and is
            // not added.
            InitializeSelectionManager();

            ImageStoreCache = new ImageStoreCacheViewModel();

            // Each construction replaces the stored instance, so Instance returns the latest
            // model, or null before the first one is built.
            _imageStoreModel = this;
        }

        public static ImageStoreModel Instance()
        {
            return _imageStoreModel;
        }

        public override void Subscribe()
        {
            base.Subscribe();
        }

        public override void Unsubscribe()
        {
            base.Unsubscribe();
        }

        #region Implementation

        protected override void OnCurrentSuiteChanged()
        {
            // The cache model, which is not registered through Add, is set here as well.
            ClipStore.CurrentSuite = CurrentSuite;
            ImageStore.CurrentSuite = CurrentSuite;
            ImageStoreInput.CurrentSuite = CurrentSuite;
            AESOutput.CurrentSuite = CurrentSuite;
            BackgroundGenerators.CurrentSuite = CurrentSuite;
            ImageStoreCache.CurrentSuite = CurrentSuite;
        }

        #endregion

    }
}
