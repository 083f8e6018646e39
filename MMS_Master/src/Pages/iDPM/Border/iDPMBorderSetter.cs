/*
 * Routes border property writes to a keyer's or background's outside border path. Each getter
 * picks the DPM or Resizer outside border from the parent's IsDPMSelected at call time, and each
 * setter fetches that path through a getter and passes it to the inherited SetPathControl.
 */
using System;
using Devices;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;


namespace MMS_Master.Pages.iDPM.Border
{
    public class iDPMBorderSetter : iDPMPropertySetter
    {
        /// <summary>
        /// Owner view model, read on every call, so changes to IsDPMSelected take effect on the
        /// next write.
        /// </summary>
        private iDPMBorder_ViewModel _parent;

        public iDPMBorderSetter(iDPMBorder_ViewModel parent)
        {
            _parent = parent;
        }
        
        /// <summary>
        /// The feature type argument does not affect the choice; only IsDPMSelected does.
        /// </summary>
        public override PathControl GetKeyerPathControl(IKeyer key, iDPMFrFeature type)
        {
            if (_parent.IsDPMSelected)
            {
                return key.DPM.OutsideBorder.BorderPath;
            }
            else
            {
                return key.Resizer.OutsideBorder.BorderPath;
            }
        }
        
        public override PathControl GetBkgdPathControl(Bkgd bkgd, iDPMFrFeature type)
        {
            if (_parent.IsDPMSelected)
            {
                return bkgd.DPM.OutsideBorder.BorderPath;
            }
            else
            {
                return bkgd.Resizer.OutsideBorder.BorderPath;
            }
        }
        
        public override void SetKeyerPathControl(IKeyer key, E_PID pid, object value, Type dataType)
        {
            PathControl pc = GetKeyerPathControl(key, _parent.PathControlType);
            SetPathControl(dataType, pid, value, pc);
        }

        public override void SetBkgdPathControl(Bkgd bkgd, E_PID pid, object value, Type dataType)
        {
            PathControl pc = GetBkgdPathControl(bkgd, _parent.PathControlType);
            SetPathControl(dataType, pid, value, pc);
        }

        /// <summary>
        /// Uses the same getter as SetKeyerPathControl, so with IsDPMSelected true this writes to
        /// the DPM border, not the Resizer one.
        /// </summary>
        public override void SetKeyerResizerPathControl(IKeyer key, E_PID pid, object value, Type dataType)
        {
            PathControl pc = GetKeyerPathControl(key, _parent.PathControlType);
            SetPathControl(dataType, pid, value, pc);            
        }

        public override void SetBkgdResizerPathControl(Bkgd bkgd, E_PID pid, object value, Type dataType)
        {
            PathControl pc = GetBkgdPathControl(bkgd, _parent.PathControlType);
            SetPathControl(dataType, pid, value, pc);
        }
    }
}
