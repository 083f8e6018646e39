/*
 * Concrete parameter groups for the transform page, one per feature, built on a base that maps a
 * group to a fixed list of device parameter IDs. When the parent's MasterParam changes, the
 * matching group becomes checked. It then names the second path-area tab, lays out the five shared
 * knobs from its knob titles, and binds the first knobs to the master key's state entries for its
 * IDs. Update separately copies up to three of those values into the row's text columns. The curve
 * group works differently: its three values come from a path control on the master key chosen by
 * PCMasterParam, and its Update also sets the path-button check boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Devices;
using MMS_Master.Localization;
using MMS_Master.Pages.Shared;
using SharedEnums;

namespace MMS_Master.Pages.iDPM.Transform
{
    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// A transform group of two or three values read from the master key's state under fixed
    /// PIDs, in the same order as Value1 to Value3 and knobs 0 to 2. Knob 3 shows Size when the
    /// group has one (source locate); the rest are collapsed.
    /// </summary>
    public abstract class iDPMPIDParamModel : iDPMParamModel
    {
        /// <summary>
        /// Order matters: ID i feeds Value(i+1) for the first three and knob i when binding, so a
        /// fourth ID is only ever bound to knob 3 and never shown in a column.
        /// </summary>
        protected E_PID[] PIDs;
        /// <summary>
        /// May be longer than the fields array; its length, not the number of IDs, decides how many
        /// knobs are made visible.
        /// </summary>
        protected string[] KnobTitles;

        protected iDPMPIDParamModel(iDPMTranform_ViewModel parent, string name, string[] fields, string[] knobTitles, params E_PID[] pids)
        {
            this.parent = parent;
            Name = name;
            // Field names beyond the third are ignored and missing ones become null; for example,
            // SkewModel passes two, so Field3 is null.
            Field1 = fields.Length > 0 ? fields[0] : null;
            Field2 = fields.Length > 1 ? fields[1] : null;
            Field3 = fields.Length > 2 ? fields[2] : null;
            KnobTitles = knobTitles;
            PIDs = pids;

            IsEnabled = true;
            // Makes IsChecked track MasterParam from here on; it is only updated on later changes,
            // so a new group starts unchecked.
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// Static because subclass constructors call it while building the base-constructor
        /// arguments, before the instance exists; the key is looked up under the Transform section
        /// of the localization data and its inner text returned.
        /// </summary>
        protected static string Loc(string key)
        {
            return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/" + key).InnerText;
        }

        public override void Update()
        {
            if (!IsUpdateValid)
                return;

            // Only the first three IDs are read; a fourth (Size, crop bottom) never reaches the
            // text columns, and a two-ID group leaves Value3 null.
            Value1 = PIDs.Length > 0 ? GetValueFromProperty(parent.MasterKey.State[PIDs[0]]) : null;
            Value2 = PIDs.Length > 1 ? GetValueFromProperty(parent.MasterKey.State[PIDs[1]]) : null;
            Value3 = PIDs.Length > 2 ? GetValueFromProperty(parent.MasterKey.State[PIDs[2]]) : null;

            // A disabled group still reads the device first and then blanks all three columns to
            // empty strings, so one call may raise two notifications per value.
            if (!IsEnabled)
            {
                Value1 = String.Empty; Value2 = String.Empty; Value3 = String.Empty;
            }
        }

        public override void UpdateDisplay()
        {
            if (IsChecked)
            {
                // Index 1 is the second path-area tab, which carries the adjusted parameter's
                // name.
                parent.PathAreaControl[1].Name = Name;
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                List<iDPMKnobModel> var = parent.Knob;

                // Assumes parent.Knob holds at least five entries. Example: SkewModel has two
                // titles, so knobs 0 and 1 are shown and 2 to 4 collapsed; SourceLocaleModel has
                // four, so only knob 4 is collapsed.
                for (int i = 0; i < 5; i++)
                {
                    if (i < KnobTitles.Length)
                    {
                        var[i].Title = KnobTitles[i];
                        var[i].Interval = 0.1;
                        // Double.MinValue to Double.MaxValue leaves transform values effectively
                        // unbounded, stepped by 0.1.
                        var[i].ValueMax = Double.MaxValue;
                        var[i].ValueMin = Double.MinValue;
                        var[i].IsVisible = Visibility.Visible;
                    }
                    else
                    {
                        var[i].IsVisible = Visibility.Collapsed;
                    }
                }

                // Binding runs after the layout so that the knobs just made visible receive their
                // properties.
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobProperty()
        {
            if ((parent.MasterKey != null) && IsChecked)
            {
                // Bounded by both lengths, so only knob controls that exist are touched, and null
                // entries are skipped; the keypad flag follows IsEnabled whether or not binding
                // happens.
                for (int i = 0; i < PIDs.Length && i < parent.KnobControls.Length; i++)
                {
                    if (parent.KnobControls[i] != null)
                        parent.KnobControls[i].KeypadShowIsEnable = IsEnabled;
                }

                // Only an enabled group rebinds the knobs, one per ID, so a four-ID group also
                // binds knob 3.
                if (IsEnabled)
                {
                    List<iDPMKnobModel> var = parent.Knob;
                    for (int i = 0; i < PIDs.Length; i++)
                    {
                        var[i].Prop = parent.MasterKey.State[PIDs[i]];
                    }
                }
            }
        }
    }

    //---------------------------------------------------------------------------------------------

    public class SourceLocaleModel : iDPMPIDParamModel
    {
        public override iDPMFrFeature Type { get { return iDPMFrFeature.TransSrcLocate; } }

        /// <summary>
        /// Four IDs against three column names: Size is reachable only through the fourth knob.
        /// </summary>
        public SourceLocaleModel(iDPMTranform_ViewModel parent)
            : base(parent, Loc("Loc"), new[] { Loc("X"), Loc("Y"), Loc("Z") },
                   new[] { Loc("SrcLocX"), Loc("SrcLocY"), Loc("SrcLocZ"), Loc("Size") },
                   E_PID.dpm_src_locate_x, E_PID.dpm_src_locate_y, E_PID.dpm_src_locate_z, E_PID.kPIDTESize)
        {
        }
    }

    public class SourceLocaleAxisModel : iDPMPIDParamModel
    {
        public override iDPMFrFeature Type { get { return iDPMFrFeature.TransSrcAxis; } }

        public SourceLocaleAxisModel(iDPMTranform_ViewModel parent)
            : base(parent, "Axis", new[] { Loc("X"), Loc("Y"), Loc("Z") },
                   new[] { "SrcAxisX", "SrcAxisY", "SrcAxisZ" },
                   E_PID.dpm_src_axis_x, E_PID.dpm_src_axis_y, E_PID.dpm_src_axis_z)
        {
        }
    }

    public class SourceRotateModel : iDPMPIDParamModel
    {
        public override iDPMFrFeature Type { get { return iDPMFrFeature.TransSrcRotate; } }

        public SourceRotateModel(iDPMTranform_ViewModel parent)
            : base(parent, "Rotate", new[] { Loc("X"), Loc("Y"), Loc("Z") },
                   new[] { Loc("SrcRotX"), Loc("SrcRotY"), Loc("SrcRotZ") },
                   E_PID.dpm_src_rotate_x, E_PID.dpm_src_rotate_y, E_PID.dpm_src_rotate_z)
        {
        }
    }

    public class SourceSpinModel : iDPMPIDParamModel
    {
        public override iDPMFrFeature Type { get { return iDPMFrFeature.TransSrcSpin; } }

        public SourceSpinModel(iDPMTranform_ViewModel parent)
            : base(parent, "Spin", new[] { Loc("X"), Loc("Y"), Loc("Z") },
                   new[] { "SrcSpinX", "SrcSpinY", "SrcSpinZ" },
                   E_PID.dpm_src_spin_x, E_PID.dpm_src_spin_y, E_PID.dpm_src_spin_z)
        {
        }
    }

    public class TargetLocaleModel : iDPMPIDParamModel
    {
        public override iDPMFrFeature Type { get { return iDPMFrFeature.TransTrgLocate; } }

        public TargetLocaleModel(iDPMTranform_ViewModel parent)
            : base(parent, Loc("Loc"), new[] { Loc("X"), Loc("Y"), Loc("Z") },
                   new[] { "TrgLocX", "TrgLocY", "TrgLocZ" },
                   E_PID.dpm_tar_locate_x, E_PID.dpm_tar_locate_y, E_PID.dpm_tar_locate_z)
        {
        }
    }

    public class TargetLocaleAxisModel : iDPMPIDParamModel
    {
        public override iDPMFrFeature Type { get { return iDPMFrFeature.TransTrgAxis; } }

        public TargetLocaleAxisModel(iDPMTranform_ViewModel parent)
            : base(parent, "Axis", new[] { Loc("X"), Loc("Y"), Loc("Z") },
                   new[] { "TrgAxisX", "TrgAxisY", "TrgAxisZ" },
                   E_PID.dpm_tar_axis_x, E_PID.dpm_tar_axis_y, E_PID.dpm_tar_axis_z)
        {
        }
    }

    public class TargetRotateModel : iDPMPIDParamModel
    {
        public override iDPMFrFeature Type { get { return iDPMFrFeature.TransTrgRotate; } }

        public TargetRotateModel(iDPMTranform_ViewModel parent)
            : base(parent, "Rotate", new[] { Loc("X"), Loc("Y"), Loc("Z") },
                   new[] { "TrgRotX", "TrgRotY", "TrgRotZ" },
                   E_PID.dpm_tar_rotate_x, E_PID.dpm_tar_rotate_y, E_PID.dpm_tar_rotate_z)
        {
        }
    }

    public class TargetSpinModel : iDPMPIDParamModel
    {
        public override iDPMFrFeature Type { get { return iDPMFrFeature.TransTrgSpin; } }

        public TargetSpinModel(iDPMTranform_ViewModel parent)
            : base(parent, "Spin", new[] { Loc("X"), Loc("Y"), Loc("Z") },
                   new[] { "TrgSpinX", "TrgSpinY", "TrgSpinZ" },
                   E_PID.dpm_tar_spin_x, E_PID.dpm_tar_spin_y, E_PID.dpm_tar_spin_z)
        {
        }
    }

    public class SkewModel : iDPMPIDParamModel
    {
        public override iDPMFrFeature Type { get { return iDPMFrFeature.TransSkew; } }

        /// <summary>
        /// The only two-value group here: Value3 stays null, and knobs 2 to 4 are collapsed while
        /// it is checked.
        /// </summary>
        public SkewModel(iDPMTranform_ViewModel parent)
            : base(parent, Loc("Skew"), new[] { Loc("X"), Loc("Y") },
                   new[] { Loc("SkewX"), Loc("SkewY") },
                   E_PID.dpm_skew_X, E_PID.dpm_skew_Y)
        {
        }
    }

    public class AspectModel : iDPMPIDParamModel
    {
        public override iDPMFrFeature Type { get { return iDPMFrFeature.TransAspect; } }

        public AspectModel(iDPMTranform_ViewModel parent)
            : base(parent, "Aspect", new[] { Loc("X"), Loc("Y"), "Ratio" },
                   new[] { "AspectX", "AspectY", "AspectRatio" },
                   E_PID.dpm_aspect_X, E_PID.dpm_aspect_Y, E_PID.dpm_aspect_Ratio)
        {
        }
    }

    public class PerspectiveModel : iDPMPIDParamModel
    {
        public override iDPMFrFeature Type { get { return iDPMFrFeature.TransPer; } }

        public PerspectiveModel(iDPMTranform_ViewModel parent)
            : base(parent, Loc("Pers"), new[] { Loc("X"), Loc("Y"), Loc("RatioPers") },
                   new[] { Loc("PersX"), Loc("PersY"), Loc("PersRatio") },
                   E_PID.dpm_perspective_X, E_PID.dpm_perspective_Y, E_PID.dpm_perspective_Ratio)
        {
        }
    }

    public class PostXFormModel : iDPMPIDParamModel
    {
        public override iDPMFrFeature Type { get { return iDPMFrFeature.TransXform; } }

        public PostXFormModel(iDPMTranform_ViewModel parent)
            : base(parent, "Post XForm", new[] { Loc("X"), Loc("Y"), "Scale" },
                   new[] { "PostLocX", "PostLocY", "PostScale" },
                   E_PID.dpm_postlocate_X, E_PID.dpm_postlocate_Y, E_PID.dpm_postlocate_Scale)
        {
        }
    }

    public class ResizerAspectModel : iDPMPIDParamModel
    {
        public override iDPMFrFeature Type { get { return iDPMFrFeature.ResizerAspect; } }

        /// <summary>
        /// Same labels and knob titles as AspectModel but with the resizer's aspect IDs and its own
        /// feature, so the two groups are never checked together.
        /// </summary>
        public ResizerAspectModel(iDPMTranform_ViewModel parent)
            : base(parent, "Aspect", new[] { Loc("X"), Loc("Y"), "Ratio" },
                   new[] { "AspectX", "AspectY", "AspectRatio" },
                   E_PID.kPIDResizerAspectX, E_PID.kPIDResizerAspectY, E_PID.kPIDResizerAspectRatio)
        {
        }
    }

    /// <summary>
    /// The resizer's own position and size: X, Y and Z on knobs 0 to 2 and Size on knob 3.
    /// </summary>
    public class ResizerModel : iDPMPIDParamModel
    {
        public override iDPMFrFeature Type { get { return iDPMFrFeature.ResizerXform; } }

        public ResizerModel(iDPMTranform_ViewModel parent)
            : base(parent, Loc("Loc"), new[] { Loc("X"), Loc("Y"), Loc("Z") },
                   new[] { "LocX", "LocY", "LocZ", Loc("Size") },
                   E_PID.kPIDResizerXPosition, E_PID.kPIDResizerYPosition, E_PID.kPIDResizerZPosition, E_PID.kPIDResizerSize)
        {
        }
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// The four crop edges. The page moves them through GetAllCropEdgePIDList, whose order (left,
    /// right, top, bottom) it relies on: positions 0 and 1 are horizontal, 2 and 3 vertical.
    /// </summary>
    public class CropEdgeModel : iDPMPIDParamModel
    {
        public override iDPMFrFeature Type { get { return iDPMFrFeature.CropEdge; } }

        /// <summary>
        /// Three column names for four IDs: the bottom edge is shown and adjusted only on knob 3.
        /// </summary>
        public CropEdgeModel(iDPMTranform_ViewModel parent)
            : base(parent, "Crop", new[] { "Left", "Right", "Top" },
                   new[] { "CropLeft", "CropRight", "CropTop", "CropBottom" },
                   E_PID.dpm_crop_edge_left, E_PID.dpm_crop_edge_right, E_PID.dpm_crop_edge_top, E_PID.dpm_crop_edge_bottom)
        {
        }

        /// <summary>
        /// Builds a new list on each call, so callers may change it without affecting PIDs; the
        /// order is the one passed to the constructor.
        /// </summary>
        public List<E_PID> GetAllCropEdgePIDList()
        {
            return new List<E_PID>(PIDs);
        }
    }

    public class CropSoftnessModel : iDPMPIDParamModel
    {
        public override iDPMFrFeature Type { get { return iDPMFrFeature.CropSoftness; } }

        public CropSoftnessModel(iDPMTranform_ViewModel parent)
            : base(parent, "Crop Soft", new[] { "Left", "Right", "Top" },
                   new[] { Loc("CropSoftLeft"), Loc("CropSoftRight"), Loc("CropSoftTop"), Loc("CropSoftBot") },
                   E_PID.dpm_crop_soft_left, E_PID.dpm_crop_soft_right, E_PID.dpm_crop_soft_top, E_PID.dpm_crop_soft_bottom)
        {
        }

        /// <summary>
        /// Same copy-on-call behaviour and left, right, top, bottom order as the crop edge list.
        /// </summary>
        public List<E_PID> GetAllCropSoftPIDList()
        {
            return new List<E_PID>(PIDs);
        }
    }

    //---------------------------------------------------------------------------------------------

    /// <summary>
    /// Tension, continuity and bias of the path control of the last non-curve master
    /// (PCMasterParam), on knobs 0 to 2.
    /// </summary>
    public class CurveModel : iDPMParamModel
    {
        /// <summary>
        /// Does not override UpdateDisplay, so checking Curve leaves the second tab's name as the
        /// last checked PID group set it.
        /// </summary>
        public override iDPMFrFeature Type { get { return iDPMFrFeature.Curve; } }

        public CurveModel(iDPMTranform_ViewModel parent)
        {
            this.parent = parent;
            // Labels come from the Common section rather than the Transform section that Loc
            // reads.
            Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Curve").InnerText;
            Field1 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Tension").InnerText;
            Field2 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Continuity").InnerText;
            Field3 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Common/Bias").InnerText;
            IsEnabled = true;
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        /// <summary>
        /// Called only after IsUpdateValid has confirmed a master key; it may still return null,
        /// which callers treat as nothing to show or bind.
        /// </summary>
        private PathControl GetPathControl()
        {
            return parent.MasterKey.GetPathControlByEnum(parent.iDPMHelper, parent.PCMasterParam);
        }

        public override void Update()
        {
            // Unlike the PID groups, IsEnabled is not consulted here: values are always shown when
            // a path control exists.
            if (IsUpdateValid)
            {
                var pathControl = GetPathControl();
                if (pathControl != null)
                {
                    Value1 = GetValueFromProperty(pathControl.Tension);
                    Value2 = GetValueFromProperty(pathControl.Continuity);
                    Value3 = GetValueFromProperty(pathControl.Bias);

                    // For each (feature, on) pair the callback receives, the FeatureList check box
                    // of that feature is set to on, so the path buttons follow the current path
                    // control whenever the curve values are read.
                    DPMPathButtons.Show(pathControl, (feature, on) => parent.FeatureList[feature].IsChecked = on);
                }
            }
        }

        /// <summary>
        /// Fixed three-knob layout rather than one driven by titles: the titles reuse the column
        /// labels, with step 1 and range -9.99 to 9.99, and knobs 3 and 4 collapsed.
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                List<iDPMKnobModel> var = parent.Knob;

                var[0].Title = Field1;
                var[1].Title = Field2;
                var[2].Title = Field3;

                for (int i = 0; i < 3; i++)
                {
                    var[i].Interval = 1;
                    var[i].ValueMax = 9.99;
                    var[i].ValueMin = -9.99;
                    var[i].IsVisible = Visibility.Visible;
                }
                var[3].IsVisible = Visibility.Collapsed;
                var[4].IsVisible = Visibility.Collapsed;

                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobProperty()
        {
            // Needs both a check and a master key; if no path control is found, the knobs keep
            // whatever properties they had before.
            if (IsChecked && IsUpdateValid)
            {
                var pathControl = GetPathControl();
                if (pathControl != null)
                {
                    List<iDPMKnobModel> var = parent.Knob;
                    var[0].Prop = pathControl.Tension;
                    var[1].Prop = pathControl.Continuity;
                    var[2].Prop = pathControl.Bias;
                }
            }
        }
    }
}
