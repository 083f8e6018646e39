using System;
using System.Collections.ObjectModel;
using CplClient;
using UIShared.ViewModel;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    /// <summary>
    /// The flows the IO flow page lists, one FlowModel per flow of the frame's flow status list,
    /// in the order the frame reported them.
    /// </summary>
    public class FlowFilterViewModel : ModelBase
    {
        private MochaIOConfigVM parent;

        public FlowFilterViewModel(MochaIOConfigVM parent)
        {
            this.parent = parent;
            FlowDispItemList = new ObservableCollection<FlowModel>();
        }

        public ObservableCollection<FlowModel> FlowDispItemList { get; private set; }

        /// <summary>
        /// Numbers the rows again after an add or a delete: FlowItemIndex is the row's position
        /// (what the page's SelectedFlow is compared with) and DisplayedIndex shows it from 1.
        /// </summary>
        public void Refresh()
        {
            for (int i = 0; i < FlowDispItemList.Count; i++)
            {
                FlowDispItemList[i].FlowItemIndex = i;
                FlowDispItemList[i].DisplayedIndex = i + 1;
            }
            OnPropertyChanged("FlowDispItemList");
        }

        public void AddFlowModelItem(FlowItem item)
        {
            int index = FlowDispItemList.Count;
            FlowModel flowModel = new FlowModel(index, index + 1, parent);
            flowModel.ItemHandle = item.ItemHandle;
            CopyFlowItem(flowModel, item);
            FlowDispItemList.Add(flowModel);
        }

        public void ModifyFlowModelItem(int index, FlowItem item)
        {
            CopyFlowItem(FlowDispItemList[index], item);
        }

        public void DoDeleteFlowItem(int index)
        {
            FlowDispItemList.RemoveAt(index);
            Refresh();
        }

        /// <summary>
        /// Takes the values FlowModel.IsEqual compares.
        /// </summary>
        private static void CopyFlowItem(FlowModel flowModel, FlowItem item)
        {
            flowModel.Alias = item.Alias;
            flowModel.Name = item.Name;
            flowModel.SystemName = item.SystemName;
            flowModel.Input = item.Input;
            flowModel.Identifier = item.Identifier;
            flowModel.FabricId = item.FabricId;
            flowModel.IsAssigned = item.IsAssigned;
            flowModel.IsAvailable = item.IsAvailable;
            flowModel.IsValid = item.IsValid;
            flowModel.IsFixedSrc = item.IsFixedSrc;
        }
    }
}
