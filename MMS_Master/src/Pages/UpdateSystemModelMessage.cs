/*
 * Applies a system model value to the target page's model. When run, it sets one flag per model
 * family, combined flags built from those, key-count flags and a flag for whether the model
 * differs from the current one, then passes the model to the page model's own update. The combined
 * flags read single flags written earlier in the same call, so those assignments must come first.
 */
using System;
using SharedEnums;
using UIShared;

namespace MMS_Master.Pages
{
    public class UpdateSystemModelMessage : UIShared.UIUpdate.UIUpdateMessage<PageBase>
    {
        public SharedEnums.E_SystemModel SystemModel { get; set; }

        public override void UpdateUI()
        {
            // Returns early when PageModel is null, leaving every flag untouched.
            if (TargetControl.PageModel == null) return;
            TargetControl.PageModel.IsEnchilada = SystemModel == E_SystemModel.SpiritAndPassion ||
                                                  SystemModel == E_SystemModel.Spirit;
            TargetControl.PageModel.IsSchooner = SystemModel == E_SystemModel.CatalystSS ||
                                                 SystemModel == E_SystemModel.MaestroSS;
            TargetControl.PageModel.IsSlapshot = SystemModel == E_SystemModel.SlapShot; 
            // Reads the IsSlapshot and IsSchooner values set just above; moving this line earlier
            // would combine stale values from a previous update.
            TargetControl.PageModel.IsSlapshotOrSchooner = TargetControl.PageModel.IsSlapshot || TargetControl.PageModel.IsSchooner;
            TargetControl.PageModel.IsMustang = SystemModel == E_SystemModel.Mustang;
            TargetControl.PageModel.IsSalsa = SystemModel == E_SystemModel.Salsa;
            TargetControl.PageModel.IsMocha = SystemModel == E_SystemModel.Mocha; 
            TargetControl.PageModel.IsEnchiladaOrMustang = TargetControl.PageModel.IsEnchilada ||
                                                                  TargetControl.PageModel.IsMustang;
            TargetControl.PageModel.IsEnchiladaOrMustangOrSalsa = (TargetControl.PageModel.IsEnchilada || TargetControl.PageModel.IsMustang) ||
                                                                  TargetControl.PageModel.IsSalsa;
            TargetControl.PageModel.IsSlapshotOrMustang = (TargetControl.PageModel.IsSlapshot ||
                                                           TargetControl.PageModel.IsMustang);
            TargetControl.PageModel.IsMustangOrSalsa = TargetControl.PageModel.IsMustang ||
                                                       TargetControl.PageModel.IsSalsa;
            TargetControl.PageModel.IsSlapshotMustangOrSalsa = TargetControl.PageModel.IsMustangOrSalsa ||
                                                               TargetControl.PageModel.IsSlapshot;
            // The comparison must come before CurrentSystemModel is assigned. A repeated message
            // with the same model clears IsNewSystemModelDetected, while Salsa arriving after
            // Mocha sets it and stores Salsa.
            if (!TargetControl.PageModel.CurrentSystemModel.Equals(SystemModel))
            {
                TargetControl.PageModel.IsNewSystemModelDetected = true;
                TargetControl.PageModel.CurrentSystemModel = SystemModel;
            }
            else
            {
                TargetControl.PageModel.IsNewSystemModelDetected = false;
            }

            // SlapShot, CatalystSS and MaestroSS give four keys. SpiritAndPassion, Spirit, Mustang
            // and Mocha give six, and Salsa gives eight. Any other model leaves all three false.
            TargetControl.PageModel.IsFourKeySystem = TargetControl.PageModel.IsSlapshot || TargetControl.PageModel.IsSchooner;
            TargetControl.PageModel.IsSixKeySystem = TargetControl.PageModel.IsEnchilada || TargetControl.PageModel.IsMustang || TargetControl.PageModel.IsMocha;
            TargetControl.PageModel.IsEightKeySystem = TargetControl.PageModel.IsSalsa;
           
            
            TargetControl.PageModel.UpdateSystemModel(SystemModel);
            
        }

        public override int GetHashCode() 
        {
            // Mixes the base hash with the model, so messages that differ only in SystemModel
            // usually hash differently.
            return base.GetHashCode() ^ SystemModel.GetHashCode();
        }
    }
}
