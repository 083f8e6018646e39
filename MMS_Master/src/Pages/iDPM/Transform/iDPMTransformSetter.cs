/*
 * Maps each transform feature of the page to a member of a DPM object, so that each keyer or
 * background override comes down to a single lookup. GetFeatureProperty finds the on/off property
 * of a check-box feature, and GetPath finds the path of a path feature. GetFeatureValue,
 * SetFeature and GetPathControl wrap those lookups with null checks, so the keyer and background
 * regions only have to pick which DPM to pass. The only state is the parent view model, which is
 * read on each call for the spin axis and the master parameter. Their values at the moment of the
 * call therefore decide which path the call reaches.
 */
using System;
using Devices;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;

namespace MMS_Master.Pages.iDPM.Transform
{
    /// <summary>
    /// Routes the transform page's check boxes and path settings to the DPM of a keyer or a
    /// background. The spin groups have one path per axis, chosen by the page's SpinAxisType
    /// (Z when no single axis is chosen).
    /// </summary>
    public class iDPMTransformSetter : iDPMPropertySetter
    {
        /// <summary>
        /// Set once in the constructor; its SpinAxisType and PCMasterParam are looked up anew on
        /// every call rather than cached.
        /// </summary>
        private iDPMTranform_ViewModel parent;

        public iDPMTransformSetter(iDPMTranform_ViewModel parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The on/off property of a check-box feature; null for a feature without one.
        /// </summary>
        private IProperty GetFeatureProperty(DPM dpm, iDPMFrFeature type)
        {
            // Features with no on/off switch, such as the path features, fall to the default and
            // give null, which the callers treat as nothing to read or set.
            switch (type)
            {
                case iDPMFrFeature.CropOn: return dpm.Crop.Enable;
                case iDPMFrFeature.TransFrtHRev: return dpm.EnableFrontHorizontalReverse;
                case iDPMFrFeature.TransBckHRev: return dpm.EnableBackHorizontalReverse;
                case iDPMFrFeature.TransFrtVRev: return dpm.EnableFrontVerticalReverse;
                case iDPMFrFeature.TransBckVRev: return dpm.EnableBackVerticalReverse;
                case iDPMFrFeature.TransGlobal: return dpm.EnableGlobalAssign;
                case iDPMFrFeature.TransEasyCube: return dpm.EnableEasyCube;
                default: return null;
            }
        }

        private Path GetPath(DPM dpm, iDPMFrFeature type)
        {
            switch (type)
            {
                case iDPMFrFeature.TransSrcLocate: return dpm.Source.Locate.Path;
                case iDPMFrFeature.TransSrcAxis: return dpm.Source.Axis.Path;
                case iDPMFrFeature.TransSrcRotate: return dpm.Source.Rotate.Path;
                // Example: with SpinAxisType X this gives PathSX, and any value other than X or Y
                // gives PathSZ.
                case iDPMFrFeature.TransSrcSpin:
                    switch (parent.SpinAxisType)
                    {
                        case iDPMSpinAxis.X: return dpm.Source.Spin.PathSX;
                        case iDPMSpinAxis.Y: return dpm.Source.Spin.PathSY;
                        default: return dpm.Source.Spin.PathSZ;
                    }
                case iDPMFrFeature.TransTrgLocate: return dpm.Target.Locate.Path;
                case iDPMFrFeature.TransTrgAxis: return dpm.Target.Axis.Path;
                case iDPMFrFeature.TransTrgRotate: return dpm.Target.Rotate.Path;
                case iDPMFrFeature.TransTrgSpin:
                    switch (parent.SpinAxisType)
                    {
                        case iDPMSpinAxis.X: return dpm.Target.Spin.PathTX;
                        case iDPMSpinAxis.Y: return dpm.Target.Spin.PathTY;
                        default: return dpm.Target.Spin.PathTZ;
                    }
                case iDPMFrFeature.TransSkew: return dpm.SkewPath.Path;
                case iDPMFrFeature.TransAspect: return dpm.Aspect.Path;
                case iDPMFrFeature.TransPer: return dpm.Perspective.Path;
                case iDPMFrFeature.TransXform: return dpm.PostLocate.Path;
                // Edge and softness fall through to the same crop path, so both edit one
                // PathControls object.
                case iDPMFrFeature.CropEdge:
                case iDPMFrFeature.CropSoftness: return dpm.CropPath.Path;
                default: return null;
            }
        }

        /// <summary>
        /// Null when the DPM is null or the feature has no path, as with the check-box features.
        /// </summary>
        private PathControl GetPathControl(DPM dpm, iDPMFrFeature type)
        {
            if (dpm == null)
                return null;
            Path path = GetPath(dpm, type);
            return path != null ? path.PathControls : null;
        }

        private bool GetFeatureValue(DPM dpm, iDPMFrFeature type)
        {
            IProperty prop = dpm != null ? GetFeatureProperty(dpm, type) : null;
            // False when there is no property or its value is null; otherwise Convert.ToBoolean
            // decides, so a boxed true or a nonzero number gives true.
            return (prop != null && prop.Property != null) && Convert.ToBoolean(prop.Property);
        }

        private void SetFeature(DPM dpm, iDPMFrFeature type, object value)
        {
            IProperty prop = dpm != null ? GetFeatureProperty(dpm, type) : null;
            // A null DPM or a feature without a switch makes the call do nothing, with no error.
            if (prop != null)
            {
                prop.Property = value;
            }
        }

        #region Key
        public override void SetKeyer(IKeyer key, iDPMFrFeature type, object value)
        {
            SetFeature(key.DPM, type, value);
        }

        public override PathControl GetKeyerPathControl(IKeyer key, iDPMFrFeature type)
        {
            return GetPathControl(key.DPM, type);
        }

        public override bool GetKeyerFrFeatureValue(IKeyer key, iDPMFrFeature type)
        {
            return GetFeatureValue(key.DPM, type);
        }

        /// <summary>
        /// Path settings go to the path of the last non-curve master parameter.
        /// </summary>
        public override void SetKeyerPathControl(IKeyer key, E_PID pid, object value, Type dataType)
        {
            // The target path comes from parent.PCMasterParam, so the same pid reaches different
            // paths as that parameter changes, and a master parameter with no path passes a null
            // PathControl.
            this.SetPathControl(dataType, pid, value, GetKeyerPathControl(key, parent.PCMasterParam));
        }
        #endregion

        #region Bkgd
        public override void SetBkgd(Bkgd bkgd, iDPMFrFeature type, object value)
        {
            SetFeature(bkgd.DPM, type, value);
        }

        public override PathControl GetBkgdPathControl(Bkgd bkgd, iDPMFrFeature type)
        {
            return GetPathControl(bkgd.DPM, type);
        }

        public override bool GetBkgdFrFeatureValue(Bkgd bkgd, iDPMFrFeature type)
        {
            return GetFeatureValue(bkgd.DPM, type);
        }

        public override void SetBkgdPathControl(Bkgd bkgd, E_PID pid, object value, Type dataType)
        {
            // As in the keyer case, the path is picked by parent.PCMasterParam, not by the caller.
            this.SetPathControl(dataType, pid, value, GetBkgdPathControl(bkgd, parent.PCMasterParam));
        }
        #endregion
    }
}
