/*
 * Applies split-mirror path settings to keyers and to the background by routing every request to
 * the SplitMirrorsPath path control of the target's DPM. The getters find that path control, and
 * the setters fetch it and hand the value, its property id and data type to the inherited
 * SetPathControl. Dic maps each split feature to the device property id that controls it.
 */
using System;
using System.Collections.Generic;
using Devices;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;

namespace MMS_Master.Pages.iDPM.SplitMirror
{
    public class iDPMSplitSetter : iDPMPropertySetter
    {
        /// <summary>
        /// One entry per split feature, for example MirrorLeft maps to KYDPM_SpltMr_Mir_Left; a
        /// feature not listed here has no entry, and a lookup by indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<FrSplitFeature, E_PID> Dic = new Dictionary<FrSplitFeature, E_PID>
        {
            { FrSplitFeature.DoubleImage, E_PID.KYDPM_SpltMr_Dbl_Image},
            { FrSplitFeature.MirrorBottom, E_PID.KYDPM_SpltMr_Mir_Bottom },
            { FrSplitFeature.MirrorLeft, E_PID.KYDPM_SpltMr_Mir_Left },
            { FrSplitFeature.MirrorRight, E_PID.KYDPM_SpltMr_Mir_Right },
            { FrSplitFeature.MirrorTop, E_PID.KYDPM_SpltMr_Mir_Top },
            { FrSplitFeature.SlitsOn, E_PID.KYDPM_SpltMrOn }   
        };

        private iDPMSplitMirror_ViewModel parent;

        public iDPMSplitSetter(iDPMSplitMirror_ViewModel parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Get Key PathControl object by specified iDPMFrFeature
        /// </summary>
        public override PathControl GetKeyerPathControl(IKeyer key, iDPMFrFeature type)
        {
            // The feature type is ignored: every request returns the split-mirror path controls.
            return key.DPM.SplitMirrorsPath.Path.PathControls;
        }

        /// <summary>
        /// Get Bkgd PathControl object by specified iDPMFrFeature
        /// </summary>
        public override PathControl GetBkgdPathControl(Bkgd bkgd, iDPMFrFeature type)
        {
            // Same as for keyers: the type argument does not change the result.
            return bkgd.DPM.SplitMirrorsPath.Path.PathControls;
        }

        /// <summary>
        /// Set Key PathControl
        /// </summary>
        public override void SetKeyerPathControl(IKeyer key, E_PID pid, object value, Type dataType)
        {
            // The feature is fixed to SplitMirrorPath, so only the pid chooses which setting on
            // the path control changes.
            var pathControl = this.GetKeyerPathControl(key, iDPMFrFeature.SplitMirrorPath);
            this.SetPathControl(dataType, pid, value, pathControl);
        }

        /// <summary>
        /// Set Bkgd PathControl
        /// </summary>
        public override void SetBkgdPathControl(Bkgd bkgd, E_PID pid, object value, Type dataType)
        {
            var pathControl = this.GetBkgdPathControl(bkgd, iDPMFrFeature.SplitMirrorPath);
            // Same flow as for keyers, using the background's split-mirror path control.
            this.SetPathControl(dataType, pid, value, pathControl);
        }
    }
}
