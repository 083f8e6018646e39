using System;
using System.Collections.Generic;
using MMS_Master.Pages.iDPM.Common;
using Devices;
using SharedEnums;
using MMS_Master.Pages.Shared;

namespace MMS_Master.Pages.iDPM.Kurl
{
    /// <summary>
    /// Routes curl-mode and page-roll writes for keyers and backgrounds to their Kurl path
    /// controls.
    /// </summary>
    public class iDPMKurlSetter : iDPMPropertySetter
    {
        private iDPMKurl_ViewModel parent;
        //map Kurl Mode to value in hardware
        public Dictionary<KurlMode, short> kurlEnumToValue = new Dictionary<KurlMode, short>()
        {
            {KurlMode.Off, 0},
            {KurlMode.PageTurn, 1},
            {KurlMode.PosSize, 2},
            {KurlMode.Ripple, 3},
            {KurlMode.Slits, 4},
            {KurlMode.Sphere, 5}
        };

        /// <summary>
        /// Each page-roll option is written through its own device parameter rather than as a coded
        /// value, unlike the curl modes above.
        /// </summary>
        public Dictionary<PageRollMode, E_PID> pageRollPIDDic = new Dictionary<PageRollMode, E_PID>()
        {
            {PageRollMode.HorizSplit, E_PID.eKurlPage_HorizSplit},
            {PageRollMode.VerticalSplit,E_PID.eKurlPage_VertSplit},
            {PageRollMode.BackIsMatte, E_PID.eKurlPage_BackIsMatte},
            {PageRollMode.PageType,E_PID.eKurlPage_PageType},
            {PageRollMode.FoldType,E_PID.eKurlPage_FoldType},

        };

        public iDPMKurlSetter(iDPMKurl_ViewModel parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// using external Property Setter, this should be Kurl
        /// </summary>
        /// <param name="key"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public override PathControl GetKeyerPathControl(IKeyer key, iDPMFrFeature type)
        {
            // The feature argument is ignored, so every keyer call lands on the Kurl path controls
            // whatever feature is passed.
            return key.DPM.KurlPath.Path.PathControls;
        }

        /// <summary>
        /// using external Property Setter, this should be Kurl
        /// </summary>
        /// <param name="bkgd"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public override PathControl GetBkgdPathControl(Bkgd bkgd, iDPMFrFeature type)
        {
            // As with keyers, the feature argument is ignored and the background's Kurl path
            // controls are always returned.
            return bkgd.DPM.KurlPath.Path.PathControls;
        }

        /// <summary>
        /// This method call KeyerPathControl to set value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="pid"></param>
        /// <param name="value"></param>
        /// <param name="dataType"></param>
        public override void SetKeyerPathControl(IKeyer key, E_PID pid, object value, Type dataType)
        {
            // The feature passed here has no effect on the result, because the override above
            // always resolves to the Kurl path.
            PathControl pathCon = this.GetKeyerPathControl(key, iDPMFrFeature.KurlPath);
            SetPathControl(dataType, pid, value, pathCon);
        }

        /// <summary>
        /// This method call BkgdPathControl to set value
        /// </summary>
        /// <param name="bkgd"></param>
        /// <param name="pid"></param>
        /// <param name="value"></param>
        /// <param name="dataType"></param>
        public override void SetBkgdPathControl(Bkgd bkgd, E_PID pid, object value, Type dataType)
        {
            PathControl pathCon = GetBkgdPathControl(bkgd, iDPMFrFeature.KurlPath);
            SetPathControl(dataType, pid, value, pathCon);
            
        }
    }
}
