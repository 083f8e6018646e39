/*
 * Defines the routed commands that the image store viewers and controllers share. Each one is a
 * static RoutedCommand with ImageStoreCommands as its owner type, so every page refers to the same
 * instance. A page handles a command only if it binds it, for example the stills controller binds
 * ImageStoreClick and FeatureClick to its click handlers.
 */
using System.Windows.Input;

namespace MMS_Master.Pages.ImageStore.Image
{
    /// <summary>
    /// Commands the image store viewers and controllers bind their buttons to; each page handles
    /// them in its CommandBindings with the button's model as the parameter.
    /// </summary>
    public static class ImageStoreCommands
    {
        public static readonly RoutedCommand GoToImageID = new RoutedCommand("GoToImageID", typeof(ImageStoreCommands));
        public static readonly RoutedCommand SearchImageDesc = new RoutedCommand("SearchImageDesc", typeof(ImageStoreCommands));
        public static readonly RoutedCommand Delete = new RoutedCommand("Delete", typeof(ImageStoreCommands));
        public static readonly RoutedCommand ThumbnailClick = new RoutedCommand("ThumbnailClick", typeof(ImageStoreCommands));
        public static readonly RoutedCommand ThumbnailView = new RoutedCommand("ThumbnailView", typeof(ImageStoreCommands));
        public static readonly RoutedCommand DescriptionChange = new RoutedCommand("DescriptionChange", typeof(ImageStoreCommands));
        /// <summary>
        /// Distinct from FeatureClick, which the stills controller handles by calling the clicked
        /// feature model's SetValue.
        /// </summary>
        public static readonly RoutedCommand ImageFeature = new RoutedCommand("ImageFeature", typeof(ImageStoreCommands));
        public static readonly RoutedCommand InputSourceCancel = new RoutedCommand("InputSourceCancel", typeof(ImageStoreCommands));
        /// <summary>
        /// The stills and clip controllers handle this one with the clicked output model as the
        /// parameter.
        /// </summary>
        public static readonly RoutedCommand ImageStoreClick = new RoutedCommand("ImageStoreClick", typeof(ImageStoreCommands));
        public static readonly RoutedCommand FeatureClick = new RoutedCommand("FeatureClick", typeof(ImageStoreCommands));
        public static readonly RoutedCommand TimeCodeClick = new RoutedCommand("TimeCodeClick", typeof(ImageStoreCommands));
    }
}
