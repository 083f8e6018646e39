using System.ComponentModel;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// A page model whose ME and aux rows follow its selected row (IsSelectME) and its 8-keyer
    /// display; the shift preferences and DPOP preferences pages share these rows.
    /// </summary>
    public interface ISelectMEPageModel : INotifyPropertyChanged
    {
        int IsSelectME { get; }
        bool Display8Keyers { get; }
    }

    /// <summary>
    /// ME row of the DPOP preferences page: the shift preferences row over the DPOP view model.
    /// </summary>
    public class SurfaceMEModel : MEShiftModel
    {
        public SurfaceMEModel(int index, UserSetups_PPDPOPPrefs_ViewModel parent)
            : base(index, parent)
        {
        }
    }

    /// <summary>
    /// Local aux row of the DPOP preferences page.
    /// </summary>
    public class SurfaceAuxModel : AuxShiftModel
    {
        public SurfaceAuxModel(int index, UserSetups_PPDPOPPrefs_ViewModel parent)
            : base(index, parent)
        {
        }
    }

    /// <summary>
    /// Messages of the DPOP preferences page. Each carries the target page and the DID (or index)
    /// and applies it later through the page's view model in UpdateUI.
    /// </summary>
    public class DPOPPrefsUpdateUIMessageFactory
    {
        public UIUpdateMessage CreateUpdateSurfaceMEMessage(UserSetups_PPDPOPPrefs control, int did)
        {
            return new UpdateDPOPSurfaceMEMessage { TargetControl = control, Index = did };
        }

        public UIUpdateMessage CreateUpdateSurfaceAuxMessage(UserSetups_PPDPOPPrefs control, int did)
        {
            return new UpdateDPOPSurfaceAuxMessage { TargetControl = control, Index = did };
        }

        public UIUpdateMessage CreateUpdateBusesMessage(UserSetups_PPDPOPPrefs control, int index)
        {
            return new UpdateDPOPBusesMessage { TargetControl = control, Index = index };
        }

        public UIUpdateMessage CreateUpdatE_PanelTypeMessage(UserSetups_PPDPOPPrefs control)
        {
            return new UpdateDPOPPanelTypeMessage { TargetControl = control };
        }
    }

    public abstract class DPOPPrefsIndexMessage : UIUpdateMessage<UserSetups_PPDPOPPrefs>
    {
        public int Index { get; set; }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ this.Index.GetHashCode();
        }
    }

    public class UpdateDPOPSurfaceMEMessage : DPOPPrefsIndexMessage
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateSurfaceME(this.Index);
        }
    }

    public class UpdateDPOPSurfaceAuxMessage : DPOPPrefsIndexMessage
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateSurfaceAux(this.Index);
        }
    }

    public class UpdateDPOPBusesMessage : DPOPPrefsIndexMessage
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateBuses(this.Index);
        }
    }

    public class UpdateDPOPPanelTypeMessage : UIUpdateMessage<UserSetups_PPDPOPPrefs>
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdatE_PanelType();
        }
    }
}
