/*
 * Models one selectable logical source for an aux bus view model, holding its index, display name
 * and alias ID and raising change notifications through ModelBase. The constructor subscribes to
 * the parent's PropertyChanged, so each time the parent's SelectedLogicalSource changes, this row
 * recomputes IsChecked. Normally the row whose alias matches the selection is checked. When the
 * selection equals the preview primary ID, the result also depends on the IsPreviewPrimaryActive
 * flag read from SystemResources.
 */
using System;
using UIShared.ViewModel;
using MMS_Master.ViewModels.SourceOps;

namespace MMS_Master.Models.SourceOps
{
    public class AuxBusLogicalSrcModel : ModelBase
    {
        #region Member Variables
        private SourceOpsAuxBusVM parent;
        private string name;
        private int sourceAliasID;
        public bool isChecked;
        #endregion

        #region Constructors
        public AuxBusLogicalSrcModel(int index, SourceOpsAuxBusVM parent)
        {
            LogicalSourceIndex = index;
            this.parent = parent;
            // The parent must be non-null here. After this subscription, the row reacts to
            // selection changes without any further wiring.
            parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }
        #endregion

        #region Properties
        public int LogicalSourceIndex { get; private set; }
        public string Name
        {
            get { return name; }
            set
            {
                if(name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        public int SourceAliasID
        {
            get { return sourceAliasID; }
            set
            {
                if(sourceAliasID != value)
                {
                    sourceAliasID = value;
                    OnPropertyChanged("SourceAliasID");
                }
            }
        }
        #endregion
        #region CallbackMethods
        void OnParentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedLogicalSource", StringComparison.Ordinal))
            {
                // Ordinary selection: if 5 is selected, the row with alias 5 is checked and every
                // other row is unchecked.
                if (parent.SelectedLogicalSource != SourceOpsAuxBusVM.Instance.PreviewPrimaryID)
                {
                    IsChecked = (SourceAliasID == parent.SelectedLogicalSource);
                }
                else
                {
                    // If this flag is false, no row ends up checked. The preview-primary row is
                    // forced false, and the other rows fail the equality test.
                    bool isPreviewPrimary = Convert.ToBoolean(SystemResources.Frame.FileIO.IsPreviewPrimaryActive.Property);
                    if (!isPreviewPrimary)
                    {
                        if (SourceAliasID != SourceOpsAuxBusVM.Instance.PreviewPrimaryID)
                        {
                            IsChecked = (SourceAliasID == parent.SelectedLogicalSource);
                        }
                        else
                        {
                            IsChecked = false;
                        }
                    }
                    else
                    {
                        // If the flag is true, only the row whose alias equals the preview primary
                        // ID is checked.
                        if (SourceAliasID == SourceOpsAuxBusVM.Instance.PreviewPrimaryID)
                        {
                            IsChecked = isPreviewPrimary;
                        }
                        else
                        {
                            IsChecked = false;
                        }
                        
                    }
                }

            }
        }
        #endregion

        #region #INotifyCallbackMethod
        public bool IsChecked
        {
            get { return isChecked; }
            set 
            { 
                // Notifies only on a real change, so a recomputation with the same result sends no
                // IsChecked event.
                if(isChecked != value)
                {
                    isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
        #endregion
    }
}
