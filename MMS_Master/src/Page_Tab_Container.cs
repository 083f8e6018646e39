/*
 * Stores tab descriptors keyed by integer index so callers can fetch them by slot. Each descriptor
 * holds an identifier, a sub-page identifier and a label, all fixed at construction.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using UIShared;
using MMS_Master.Pages;

namespace MMS_Master
{
    #region DropTabContainers

	public class DropTabContainerCollection
	{
		public void AddDropTabContainer (int index, DropTabContainer container)
        {
            // Indexer assignment replaces whatever was stored at that index instead of throwing on
            // a repeat.
            _dropTabContainers[index] = container;
        }

		public DropTabContainer GetDropTabContainer (int index)
        {
            DropTabContainer container;

            // An empty index leaves container null, which is returned as is.
            _dropTabContainers.TryGetValue(index, out container);
            return container;
        }

        private Dictionary<int, DropTabContainer> _dropTabContainers = new Dictionary<int, DropTabContainer>();
	}

    public class DropTabContainer
    {
        public DropTabContainer (string id, string subPageID, string label)
        {
            ID = id;
            SubPageID = subPageID;
            Label = label;
        }

        public string ID { get; private set; }

        public string SubPageID { get; private set; }

        public string Label { get; private set; }
    }

	#endregion
}
