/*
 * Message types that each carry a payload and, in UpdateUI, forward it to the EMemTimeline view
 * model or to a level model. A data template selector chooses the list template for each timeline
 * level.
 */
using UIShared.UIUpdate;
using Devices;
using UIShared;
using CplClient;
using System.Windows.Controls;

namespace MMS_Master.Pages.EMEMTimeline
{
    public class UpdateSubLevelsMessage : UIUpdateMessage<EMemTimeline>
    {
        public ListSubLevel ListSubLevel { get; set; }

        override public void UpdateUI()
        {
            // The cast to ListBase of SubLevelListDispItem exposes the typed ItemList, which is
            // passed on together with the level ID.
            this.TargetControl.ViewModel.UpdateSubLevel(this.ListSubLevel.EMemLevelID, ((Devices.CplList.ListBase<Devices.ListSubLevel.SubLevelListDispItem>)this.ListSubLevel).ItemList);
        }

        public override int GetHashCode()
        {
            // Mixes the sub-level list's hash into the base hash, so messages that carry different
            // lists usually hash differently.
            return base.GetHashCode() ^ this.ListSubLevel.GetHashCode();
        }
    }

    public class UpdateDefinableSubLevelsMessage : UIUpdateMessage<EMemTimeline>
    {
        public ListDefinableSubLevel ListDefinableSubLevel { get; set; }

        override public void UpdateUI()
        {
            // Mirrors the sub-level message, but casts to the definable sub-level item type.
            this.TargetControl.ViewModel.UpdateDefinableSubLevel(this.ListDefinableSubLevel.EMemLevelID, ((Devices.CplList.ListBase<Devices.ListDefinableSubLevel.SubLevelListDispItem>)this.ListDefinableSubLevel).ItemList);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ this.ListDefinableSubLevel.GetHashCode();
        }
    }

    public class UpdateLevelMessage : UIModelUpdateMessage<EmemLevelModelBase>
    {

        override public void UpdateUI()
        {
            this.Model.Update();
        }
    }

    public class UpdateMasterEmemMessage : UIUpdateMessage<EMemTimeline>
    {
        override public void UpdateUI()
        {
            // All three frame properties must be present before they are cast. If any one is null,
            // the timeline range is left unchanged, but the master level is still updated below.
            if(SystemResources.Frame.MasterEMEMLevel.CurrentEffectDuration.Property != null &&
                SystemResources.Frame.MasterEMEMLevel.EditCursorTime.Property != null && 
                SystemResources.Frame.MasterEMEMLevel.TimeCursorTime.Property != null)
            {
                // Each property is cast to Float and then converted to double for
                // SetTimelineRange.
                double totalLength = (Float)SystemResources.Frame.MasterEMEMLevel.CurrentEffectDuration.Property;
                double editCursorTime = (Float)SystemResources.Frame.MasterEMEMLevel.EditCursorTime.Property;
                double timeCursorTime = (Float)SystemResources.Frame.MasterEMEMLevel.TimeCursorTime.Property;
                this.TargetControl.ViewModel.SetTimelineRange(totalLength, editCursorTime, timeCursorTime);
            }
            this.TargetControl.ViewModel.MasterLevel.Update();
        }
    }

    public class UpdateLevelKeyFramesMessage : UIModelUpdateMessage<EmemLevelModelBase>
    {
        override public void UpdateUI()
        {
            this.Model.UpdateKeyFrames();
        }
    }

    public class RefreshEmemLevelsCollectionMessage : UIUpdateMessage<EMemTimeline>
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.Levels.Refresh();
        }
    }

    public class EmemLevelsDataTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            System.Windows.DataTemplate dataTemplate = null;
            System.Windows.FrameworkElement element = container as System.Windows.FrameworkElement;
            EmemLevelModelBase modelBase = item as EmemLevelModelBase;
            if (element != null && modelBase != null)
            {
                // Levels_ItemTemplate is the default. It covers EmemLevelModel and any other
                // EmemLevelModelBase subtype, while both sub-level kinds get
                // SubLevels_ItemTemplate.
                string templateKey = "Levels_ItemTemplate";
                if (modelBase is EmemLevelModel)
                {
                    templateKey = "Levels_ItemTemplate";
                }
                else if (modelBase is EmemSubLevelModel || modelBase is EmemDefinableSubLevelModel)
                {
                    templateKey = "SubLevels_ItemTemplate";
                }
                // FindResource throws if the key is not found in the element's resource scope.
                dataTemplate = (System.Windows.DataTemplate)element.FindResource(templateKey);
            }

            // The result is null when the container is not a FrameworkElement or the item is not a
            // level model.
            return dataTemplate;
        }
    }
}
