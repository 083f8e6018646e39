using System.Collections.Generic;
using UIShared.UIUpdate;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// Builds the UI update messages of the file browser's model.
    /// </summary>
    public static class FileBrowserUpdateUIMessageFactory
    {
        /// <summary>
        /// A message that puts the listed items into the model on the UI thread.
        /// </summary>
        public static UIUpdateMessage CreatePopulateItemsMessage(FileBrowserModel model, List<IBrowserItem> items)
        {
            return new FileBrowserModel.PopulateItemsMessage(items) { Model = model };
        }
    }
}
