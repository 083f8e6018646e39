/*
 * Keyer and background requests go through the same two private lookups. Those lookups read
 * parent.IsDPMSelected on every call, so a tab switch changes where later reads and writes land
 * without rebuilding the setter. Switch reads turn a missing device or property into false, and
 * switch writes to a missing target are dropped. Path-setting writes hand whatever path control
 * the lookup returns to the inherited SetPathControl.
 */
using System;
using Devices;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;

namespace MMS_Master.Pages.iDPM.CornerPinning
{
    /// <summary>
    /// Routes the corner-pinning page's switches and path settings. On the iDPM tab they go to
    /// the DPM's corner pin, crop and corner path; on the resizer tab (parent.IsDPMSelected false)
    /// to the resizer's edge pinning and its path.
    /// </summary>
    public class iDPMCornerSetter : iDPMPropertySetter
    {
        /// <summary>
        /// Read on each call rather than cached, so the DPM/resizer choice always follows the
        /// page's current tab.
        /// </summary>
        private iDPMCornerPinning_ViewModel parent;

        public iDPMCornerSetter(iDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Maps a feature to the property that holds its switch on the chosen device. A null
        /// device, a DPM without CornerPin (for the two corner features), or any feature other than
        /// the three handled all give null.
        /// </summary>
        private IProperty GetFeatureProperty(DPM dpm, Resizer resizer, iDPMFrFeature type)
        {
            if (parent.IsDPMSelected)
            {
                if (dpm == null)
                    return null;
                switch (type)
                {
                    case iDPMFrFeature.CornerPinning: return dpm.CornerPin != null ? dpm.CornerPin.CornerPinOn : null;
                    case iDPMFrFeature.CornerViewThru: return dpm.CornerPin != null ? dpm.CornerPin.CornerPinSeeThroughModeOn : null;
                    case iDPMFrFeature.CropOn: return dpm.Crop.Enable;
                    default: return null;
                }
            }

            // Reached only when the resizer tab is selected, where corner pinning maps to edge
            // pinning and view-through to the edge see-through mode.
            if (resizer == null)
                return null;
            switch (type)
            {
                case iDPMFrFeature.CornerPinning: return resizer.Edge.EdgePinOn;
                case iDPMFrFeature.CornerViewThru: return resizer.Edge.SeeThruModeEnable;
                case iDPMFrFeature.CropOn: return resizer.Crop.ResizerCropOn;
                default: return null;
            }
        }

        /// <summary>
        /// The DPM side uses the corner path's controls and the resizer side its edge path, so the
        /// same knobs drive whichever path belongs to the selected tab.
        /// </summary>
        private PathControl GetPathControl(DPM dpm, Resizer resizer)
        {
            if (parent.IsDPMSelected)
                return dpm != null ? dpm.CornerPath.Path.PathControls : null;
            return resizer != null ? resizer.Edge.PathControl : null;
        }

        /// <summary>
        /// A null property or null value counts as off; otherwise the boxed value goes through
        /// Convert.ToBoolean, so true or a nonzero number reads as on.
        /// </summary>
        private static bool IsOn(IProperty prop)
        {
            return prop != null && prop.Property != null && Convert.ToBoolean(prop.Property);
        }

        #region Key
        public override void SetKeyer(IKeyer key, iDPMFrFeature type, object value)
        {
            IProperty prop = GetFeatureProperty(key.DPM, key.Resizer, type);
            if (prop != null)
                prop.Property = value;
        }

        public override bool GetKeyerFrFeatureValue(IKeyer key, iDPMFrFeature type)
        {
            return IsOn(GetFeatureProperty(key.DPM, key.Resizer, type));
        }

        /// <summary>
        /// The feature type is ignored, because each device has a single path for this page.
        /// </summary>
        public override PathControl GetKeyerPathControl(IKeyer key, iDPMFrFeature type)
        {
            return GetPathControl(key.DPM, key.Resizer);
        }

        public override void SetKeyerPathControl(IKeyer key, E_PID pid, object value, Type dataType)
        {
            // CornerPinning is passed only to fill the parameter; GetKeyerPathControl ignores it.
            this.SetPathControl(dataType, pid, value, GetKeyerPathControl(key, iDPMFrFeature.CornerPinning));
        }
        #endregion

        #region Bkgd
        /// <summary>
        /// Same as SetKeyer, but takes the DPM and resizer from the background.
        /// </summary>
        public override void SetBkgd(Bkgd bkgd, iDPMFrFeature type, object value)
        {
            IProperty prop = GetFeatureProperty(bkgd.DPM, bkgd.Resizer, type);
            if (prop != null)
                prop.Property = value;
        }

        public override bool GetBkgdFrFeatureValue(Bkgd bkgd, iDPMFrFeature type)
        {
            return IsOn(GetFeatureProperty(bkgd.DPM, bkgd.Resizer, type));
        }

        /// <summary>
        /// As with the keyer, the feature type does not affect which path is returned.
        /// </summary>
        public override PathControl GetBkgdPathControl(Bkgd bkgd, iDPMFrFeature type)
        {
            return GetPathControl(bkgd.DPM, bkgd.Resizer);
        }

        public override void SetBkgdPathControl(Bkgd bkgd, E_PID pid, object value, Type dataType)
        {
            this.SetPathControl(dataType, pid, value, GetBkgdPathControl(bkgd, iDPMFrFeature.CornerPinning));
        }
        #endregion
    }
}
