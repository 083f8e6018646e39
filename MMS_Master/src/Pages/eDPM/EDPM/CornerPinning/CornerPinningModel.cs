/*
 * Drives the five shared knobs and the option panels of a corner-pinning and crop page from the
 * state of the parent view model's current master key. Every model keeps a reference to the parent
 * and subscribes to its PropertyChanged event. A "MasterKey" change makes a model read device
 * state into its values or its IsChecked flag. A "MasterParam" change lets a crop model decide
 * whether it owns the knobs; if so, it retitles them, sets their range, step and visibility, and
 * binds each knob to a state property. Edge parameter ids come from one of two tables, chosen by
 * parent.IsDPM. The checkbox models write the inverse of IsChecked back into a bus model when
 * SetValue is called.
 */
using SharedEnums;
using CplClient;
using Devices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MMS_Master.Pages.Shared;

namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
    /// <summary>
    /// Common base for parameter groups that can claim the parent's knob panel. Subclasses must
    /// assign parent before any member here is used, because every member dereferences it.
    /// </summary>
    public abstract class eDPMParamGroupBaseModel : Common.eDPMParamGroupAbstractModel
    {
        protected eDPMCornerPinning_ViewModel parent;
        /// <summary>
        /// The MasterParam value this model answers to; a model counts as checked only when
        /// parent.MasterParam equals it.
        /// </summary>
        public abstract CornerCropParam Type { get; }
        /// <summary>
        /// Copied into parent.PathType when this model takes over the knobs.
        /// </summary>
        public abstract iDPMFrFeature PathType { get; }
        /// <summary>
        /// True only when a master key exists and is shown. Update and UpdateKnobProperty in the
        /// subclasses do nothing while it is false, so no state is read from a hidden or missing
        /// key.
        /// </summary>
        protected bool IsUpdateValid 
        { 
            get
            {
                return (parent.MasterKey != null) && (parent.MasterKey.IsVisible == System.Windows.Visibility.Visible);
            }          
        }

    }

    /// <summary>
    /// Holds the edge-to-parameter-id tables used by the crop models. Each method re-reads
    /// parent.IsDPM on every call, so a change of mode takes effect on the next call without
    /// rebuilding the model.
    /// </summary>
    public abstract class eDPMCropParamModel : eDPMParamGroupBaseModel
    {
        /// <summary>
        /// Logical edges used as keys into the two tables. EdgeTopBottom and EdgeLeftRight exist
        /// only in ResizerEdgeDic, so they may be looked up only when IsDPM is false; iDPMEdgeDic
        /// would throw KeyNotFoundException for them.
        /// </summary>
        protected enum Edge
        {
            EdgeTop,
            EdgeRight,
            EdgeLeft,
            EdgeBottom,
            EdgeTopBottom,
            EdgeLeftRight,
            SoftTop,
            SoftRight,
            SoftLeft,
            SoftBottom,
        }
        /// <summary>
        /// Parameter ids for DPM mode: eight entries, four hard edges and four soft edges, with no
        /// combined axes.
        /// </summary>
        protected Dictionary<Edge, E_PID> iDPMEdgeDic = new Dictionary<Edge, E_PID>()
        {
            {Edge.EdgeTop   , E_PID.ePID_EdgeTop},
            {Edge.EdgeLeft  , E_PID.ePID_EdgeLeft},
            {Edge.EdgeRight , E_PID.ePID_EdgeRight},
            {Edge.EdgeBottom, E_PID.ePID_EdgeBottom},
            {Edge.SoftBottom, E_PID.ePID_EdgeSoftBottom},
            {Edge.SoftLeft  , E_PID.ePID_EdgeSoftLeft},
            {Edge.SoftRight , E_PID.ePID_EdgeSoftRight},
            {Edge.SoftTop   , E_PID.ePID_EdgeSoftTop}
        };

        /// <summary>
        /// Parameter ids for the resizer: the same eight edges plus the two combined axes, ten
        /// entries in all.
        /// </summary>
        protected Dictionary<Edge, E_PID> ResizerEdgeDic = new Dictionary<Edge, E_PID>()
        {
            {Edge.EdgeTop       , E_PID.ePID_ResizerEdgeTop},
            {Edge.EdgeLeft      , E_PID.ePID_ResizerEdgeLeft},
            {Edge.EdgeRight     , E_PID.ePID_ResizerEdgeRight},
            {Edge.EdgeBottom    , E_PID.ePID_ResizerEdgeBottom},
            {Edge.EdgeTopBottom , E_PID.ePID_ResizerEdgeTopBottom},
            {Edge.EdgeLeftRight , E_PID.ePID_ResizerEdgeLeftRight},
            {Edge.SoftBottom , E_PID.ePID_ResizerEdgeSoftBottom},
            {Edge.SoftLeft  , E_PID.ePID_ResizerEdgeSoftLeft},
            {Edge.SoftRight , E_PID.ePID_ResizerEdgeSoftRight},
            {Edge.SoftTop     , E_PID.ePID_ResizerEdgeSoftTop}
        };

        /// <summary>
        /// Returns the four hard-edge ids in the order left, right, bottom, top. The soft list
        /// below uses a different order, so callers must not pair the two lists by index.
        /// </summary>
        public List<E_PID> GetAllCropEdgePidList()
        {
            var EdgeDic = parent.IsDPM ? iDPMEdgeDic : ResizerEdgeDic;
            List<E_PID> list = new List<E_PID>()
            {
                //using PID list can iterate with new E_PIDs
                EdgeDic[Edge.EdgeLeft], 
                EdgeDic[Edge.EdgeRight], 
                EdgeDic[Edge.EdgeBottom], 
                EdgeDic[Edge.EdgeTop] ,
            };

            return list;
        }

        /// <summary>
        /// Returns the four soft-edge ids in the order bottom, left, right, top.
        /// </summary>
        public List<E_PID> GetAllCropSoftPidList()
        {
            var EdgeDic = parent.IsDPM ? iDPMEdgeDic : ResizerEdgeDic;
            List<E_PID> list = new List<E_PID>()
            {
                //using PID list can iterate with new E_PIDs
                EdgeDic[Edge.SoftBottom], 
                EdgeDic[Edge.SoftLeft], 
                EdgeDic[Edge.SoftRight], 
                EdgeDic[Edge.SoftTop] ,
            };

            return list;
        }
        /// <summary>
        /// Horizontal ids differ in count by mode. With IsDPM true the result is [EdgeLeft,
        /// EdgeRight], two ids. With IsDPM false it is the single combined ResizerEdgeLeftRight id.
        /// </summary>
        public List<E_PID> GetPanPidList()
        {
            var EdgeDic = parent.IsDPM ? iDPMEdgeDic : ResizerEdgeDic;
            List<E_PID> list = new List<E_PID>();


            if (parent.IsDPM)
            {
                list.Add(EdgeDic[Edge.EdgeLeft]);
                list.Add(EdgeDic[Edge.EdgeRight]);
            }
            else
                list.Add(EdgeDic[Edge.EdgeLeftRight]);

            return list;
        }

        /// <summary>
        /// Vertical counterpart of GetPanPidList. DPM gives [EdgeTop, EdgeBottom]; the resizer
        /// gives the single ResizerEdgeTopBottom id.
        /// </summary>
        public List<E_PID> GetScanPidList()
        {
            var EdgeDic = parent.IsDPM ? iDPMEdgeDic : ResizerEdgeDic;
            List<E_PID> list = new List<E_PID>();

            if (parent.IsDPM)
            {
                list.Add(EdgeDic[Edge.EdgeTop]);
                list.Add(EdgeDic[Edge.EdgeBottom]);
            }
            else
                list.Add(EdgeDic[Edge.EdgeTopBottom]);

            return list;
        }

    }

    /// <summary>
    /// Represent Iframe's Edge Cropping Parameter
    /// </summary>
    public class eDPMCropEdgeModel : eDPMCropParamModel
    {
        /// <summary>
        /// Shared with the softness model, so both crop models put the same path type on the
        /// parent.
        /// </summary>
        public override iDPMFrFeature PathType
        {
            get { return iDPMFrFeature.CropEdge; }
        }
        public override CornerCropParam Type
        {
            get { return CornerCropParam.CropEdge; }
        }

        /// <summary>
        /// Subscribing here ties the instance to the parent's event. It keeps receiving
        /// notifications for as long as the parent holds the handler.
        /// </summary>
        public eDPMCropEdgeModel(eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                // MasterParam selects which model owns the knobs. Each crop model recomputes
                // IsChecked and then either configures the knobs or, for this model, collapses the
                // crop options.
                this.IsChecked = (parent.MasterParam == Type);
                UpdateKnobDisplay();
            }
        }

        /// <summary>
        /// Value1 to Value4 hold top, right, left and bottom, matching knobs 0, 1, 3 and 4. Knob 2
        /// has no value of its own. Knobs are rebound only if this model is currently checked.
        /// </summary>
        public override void Update()
        {
            if (IsUpdateValid)
            {
                var EdgeDic = parent.IsDPM ? iDPMEdgeDic : ResizerEdgeDic;
                Value1 = GetValueFromProperty(parent.MasterKey.State[EdgeDic[Edge.EdgeTop]]);
                Value2 = GetValueFromProperty(parent.MasterKey.State[EdgeDic[Edge.EdgeRight]]);
                Value3 = GetValueFromProperty(parent.MasterKey.State[EdgeDic[Edge.EdgeLeft]]);
                Value4 = GetValueFromProperty(parent.MasterKey.State[EdgeDic[Edge.EdgeBottom]]);

                UpdateKnobProperty();
            }
        }
        /// <summary>
        /// Order matters here. PathType is set first, then titles, range, step and visibility, and
        /// the properties are bound last. Binding before the range is set could leave a knob
        /// showing a value outside its limits.
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                parent.CropPanel.CropOptionVisibility = System.Windows.Visibility.Visible;
                parent.PathType = this.PathType;

                var knobs = parent.KnobPanel.Knobs;

                // Knob layout is 0 top, 1 right, 2 all, 3 left, 4 bottom, and the softness model
                // uses the same layout.
                knobs[0].Title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CropEdgeTop").InnerText;
                knobs[1].Title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CropEdgeRight").InnerText;
                knobs[2].Title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CropEdgeAll").InnerText;
                knobs[3].Title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CropEdgeLeft").InnerText;
                knobs[4].Title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CropEdgeBottom").InnerText;

                //set common knob property an display
                for (int c = 0; c < 5; c++)
                {
                    // The range is symmetric, so negative edge offsets are accepted down to
                    // -999999.
                    knobs[c].ValueMax = 999999;
                    knobs[c].ValueMin = -999999;
                }
                //it's integer(IPC rule)
                knobs[0].Interval = 1;
                knobs[1].Interval = 1;
                knobs[2].Interval = 1;
                knobs[3].Interval = 1;
                knobs[4].Interval = 1;

                knobs[0].Visibility = System.Windows.Visibility.Visible;
                knobs[1].Visibility = System.Windows.Visibility.Visible;
                knobs[2].Visibility = System.Windows.Visibility.Visible;
                knobs[3].Visibility = System.Windows.Visibility.Visible;
                knobs[4].Visibility = System.Windows.Visibility.Visible;

                // The view-through model disables knob 3 when the path is CornerPinning. PathType
                // was just changed to CropEdge, so the knob is re-enabled explicitly.
                knobs[3].IsEnabled = true;
                // KnobControls is indexed separately from KnobPanel.Knobs. Index 2 here is the
                // all-edges control.
                parent.KnobControls[2].KeypadShowIsEnable = false;   //all edge don't use keypad

                UpdateKnobProperty();

            }
            else//associated with eDPMCropCheckBoxModel and eDPMCornerPinningModel
            {
                // Collapsing the options in the unchecked branch means whichever crop-edge model
                // sees the MasterParam change last decides the final visibility.
                parent.CropPanel.CropOptionVisibility = System.Windows.Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Both guards are needed: IsUpdateValid protects the MasterKey dereference, and IsChecked
        /// keeps this model from overwriting knobs that another model owns.
        /// </summary>
        public override void UpdateKnobProperty()
        {
            if (IsUpdateValid && IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;
                var EdgeDic = parent.IsDPM ? iDPMEdgeDic : ResizerEdgeDic;

                knobs[0].Prop = parent.MasterKey.State[EdgeDic[Edge.EdgeTop]];
                knobs[1].Prop = parent.MasterKey.State[EdgeDic[Edge.EdgeRight]];
                // The all-edges knob is bound to the top-edge property, so it shows and drives the
                // same property as knob 0.
                knobs[2].Prop = parent.MasterKey.State[EdgeDic[Edge.EdgeTop]];
                knobs[3].Prop = parent.MasterKey.State[EdgeDic[Edge.EdgeLeft]];
                knobs[4].Prop = parent.MasterKey.State[EdgeDic[Edge.EdgeBottom]];
            }
        }
    }
    /// <summary>
    /// Represent Iframe's Softness Cropping Parameter
    /// </summary>
    public class eDPMCropSoftnessModel : eDPMCropParamModel
    {
        public override iDPMFrFeature PathType
        {
            get { return iDPMFrFeature.CropEdge; }
        }
        public override CornerCropParam Type
        {
            get { return CornerCropParam.CropSoftness; }
        }

        /// <summary>
        /// Like the edge model, it subscribes for the parent's lifetime and reacts to the same two
        /// property names.
        /// </summary>
        public eDPMCropSoftnessModel(eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                this.IsChecked = (parent.MasterParam == Type);
                UpdateKnobDisplay();
            }
        }

        /// <summary>
        /// Softness values arrive as Percent properties and are stored as fraction strings. A
        /// property that is missing or not a Percent gives null for that slot.
        /// </summary>
        public override void Update()
        {
            if (IsUpdateValid)
            {
                var EdgeDic = parent.IsDPM ? iDPMEdgeDic : ResizerEdgeDic;

                Value1 = GetValueFloatFromProperty(parent.MasterKey.State[EdgeDic[Edge.SoftTop]]);
                Value2 = GetValueFloatFromProperty(parent.MasterKey.State[EdgeDic[Edge.SoftRight]]);
                Value3 = GetValueFloatFromProperty(parent.MasterKey.State[EdgeDic[Edge.SoftLeft]]);
                Value4 = GetValueFloatFromProperty(parent.MasterKey.State[EdgeDic[Edge.SoftBottom]]);

                UpdateKnobProperty();
            }
        }
        /// <summary>
        /// There is no unchecked branch. When another parameter is selected, this model leaves the
        /// crop option visibility as it was and leaves that to the edge model.
        /// </summary>
        public override void UpdateKnobDisplay()
        {
                if (IsChecked)// softness
                {
                    parent.PathType = this.PathType;

                    var knobs = parent.KnobPanel.Knobs;

                    knobs[0].Title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/CropSoftTop").InnerText;
                    knobs[1].Title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/CropSoftRight").InnerText;
                    knobs[2].Title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/CornerPin/CropSoftAll").InnerText;
                    knobs[3].Title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/CropSoftLeft").InnerText;
                    knobs[4].Title = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Transform/CropSoftBot").InnerText;

                    //set common knob property an display
                    for (int c = 0; c < 5; c++)
                    {
                        knobs[c].ValueMax = 999999;
                        knobs[c].ValueMin = -999999;
                    }

                    // Side knobs step by 0.01, while the all-softness knob at index 2 steps by 1,
                    // unlike the edge model where every step is 1.
                    knobs[0].Interval = 0.01;
                    knobs[1].Interval = 0.01;
                    knobs[2].Interval = 1;
                    knobs[3].Interval = 0.01;
                    knobs[4].Interval = 0.01;

                    knobs[0].Visibility = System.Windows.Visibility.Visible;
                    knobs[1].Visibility = System.Windows.Visibility.Visible;
                    knobs[2].Visibility = System.Windows.Visibility.Visible;
                    knobs[3].Visibility = System.Windows.Visibility.Visible;
                    knobs[4].Visibility = System.Windows.Visibility.Visible;

                    knobs[3].IsEnabled = true;
                    UpdateKnobProperty();
                    parent.KnobControls[2].KeypadShowIsEnable = false;
                }
        }
        public override void UpdateKnobProperty()
        {
            // Both IsUpdateValid and IsChecked are tested here, as in the edge model.
            if (IsUpdateValid && IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;
                var EdgeDic = parent.IsDPM ? iDPMEdgeDic : ResizerEdgeDic;
                knobs[0].Prop = parent.MasterKey.State[EdgeDic[Edge.SoftTop]];
                knobs[1].Prop = parent.MasterKey.State[EdgeDic[Edge.SoftRight]];
                // As in the edge model, knob 2 shares the top softness property with knob 0.
                knobs[2].Prop = parent.MasterKey.State[EdgeDic[Edge.SoftTop]];
                knobs[3].Prop = parent.MasterKey.State[EdgeDic[Edge.SoftLeft]];
                knobs[4].Prop = parent.MasterKey.State[EdgeDic[Edge.SoftBottom]];
            }
        }

        /// <summary>
        /// Convert a Percent property value to a Float string.
        /// </summary>
        /// <param name="prop">Property holding the percent value.</param>
        /// <returns>The Float value as string, or null.</returns>
        private string GetValueFloatFromProperty(IProperty prop)
        {
            // prop itself must be non-null because its Property is read without a check. For
            // example, if the Percent converts to 25.0, the result is the Float for 0.25 as a
            // string.
            string output = null;
            if (prop.Property != null)
            {
                if (prop.Property is Percent)
                {
                    var percent = (Percent)prop.Property;
                    var f = new CplClient.Float((double)percent / 100.00);
                    output = f.ToString();
                }
            }

            return output;
        }
    }

    /// <summary>
    /// Checkbox model for the corner-pin enable flag, read from the master key's CornerPin state
    /// rather than from the key's own state.
    /// </summary>
    public class eDPMCornerPinningModel : eDPMChkBoxBaseModel
    {
        public eDPMCornerPinningModel(eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
        }

        public override void Update()
        {
            // Both the key and its CornerPin part must exist. A missing or null property leaves
            // IsChecked and the panels unchanged.
            if (parent.MasterKey != null && parent.MasterKey.CornerPin != null)
            {
                var prop = parent.MasterKey.CornerPin.State[E_PID.ePID_CornerPinEnable];
                if (prop != null && prop.Property != null)
                {
                    // Convert.ToBoolean works on the boxed property value, so it accepts a bool or
                    // a number, where non-zero means true.
                    this.IsChecked = Convert.ToBoolean(prop.Property);
                    CornerUIUpdate();
                }
            }
        }
        /// <summary>
        /// Writes the inverse of the current check state into the given bus model, which acts as a
        /// toggle. IsChecked itself is not changed here.
        /// </summary>
        public override void SetValue(Common.eDPMBusCommonModel model)
        {
            model.CornerPin.State[E_PID.ePID_CornerPinEnable].Property = !IsChecked;

            eDPMParamGroupBaseModel eDPMParam;
            // A fresh parameter model is built for the current MasterParam only to rerun its knob
            // setup. Any value not listed falls back to a TopLeft corner model.
            switch (parent.MasterParam)
            {
                case CornerCropParam.TopLeft:
                    eDPMParam= new eDPMCornerParamModel(CornerCropParam.TopLeft, parent);
                    break;
                case CornerCropParam.TopRight:
                    eDPMParam = new eDPMCornerParamModel(CornerCropParam.TopRight, parent);
                    break;
                case CornerCropParam.BottomLeft:
                    eDPMParam = new eDPMCornerParamModel(CornerCropParam.BottomLeft, parent);
                    break;
                case CornerCropParam.BottomRight:
                    eDPMParam = new eDPMCornerParamModel(CornerCropParam.BottomRight, parent);
                    break;
                case CornerCropParam.All:
                    eDPMParam = new eDPMAllParamModel(parent);
                    break;
                case CornerCropParam.CropSoftness:
                    eDPMParam = new eDPMCropSoftnessModel(parent);
                    break;
                case CornerCropParam.CropEdge:
                    eDPMParam = new eDPMCropEdgeModel(parent);
                    break;
                default:
                    eDPMParam = new eDPMCornerParamModel(CornerCropParam.TopLeft, parent);
                    break;
            }
            // For the two crop cases the Type always matches MasterParam, so the new model reports
            // itself as checked and takes over the knobs.
            eDPMParam.IsChecked = (parent.MasterParam == eDPMParam.Type);
            eDPMParam.UpdateKnobDisplay();
        }

        /// <summary>
        /// The adjust panel and the corner panel follow the check state together. When corner
        /// pinning is off, all five knobs are hidden so no stale controls stay on screen.
        /// </summary>
        private void CornerUIUpdate()
        {
            parent.AdjustPanel.AdjustPanelVisibility = IsChecked ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            parent.CornerPanel.CornerVisibility = parent.AdjustPanel.AdjustPanelVisibility;
            if (parent.CornerPanel.CornerVisibility == System.Windows.Visibility.Collapsed)
            {
                var knobs = parent.KnobPanel.Knobs;
                knobs[0].Visibility = knobs[1].Visibility = knobs[2].Visibility = knobs[3].Visibility = knobs[4].Visibility = System.Windows.Visibility.Collapsed;
            }
        }
    }
    /// <summary>
    /// Checkbox model for the view-through flag, also read from the CornerPin state.
    /// </summary>
    public class eDPMViewThruModel : eDPMChkBoxBaseModel
    {
        public eDPMViewThruModel(eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
        }

        public override void Update()
        {
            if (parent.MasterKey != null && parent.MasterKey.CornerPin != null)
            {
                var prop = parent.MasterKey.CornerPin.State[E_PID.ePID_ViewThroughEnable];
                if (prop != null && prop.Property != null)
                {
                    this.IsChecked = Convert.ToBoolean(prop.Property);
                    // Knob 3 is gated by view-through only while the corner-pinning path is
                    // active. The crop models re-enable it when they take over.
                    if (parent.PathType == iDPMFrFeature.CornerPinning)
                    {
                        parent.KnobPanel.Knobs[3].IsEnabled = IsChecked;
                    }
                }
            }
        }
        /// <summary>
        /// Toggles the view-through flag in the bus model by writing the inverse of IsChecked.
        /// </summary>
        public override void SetValue(Common.eDPMBusCommonModel model)
        {
            model.CornerPin.State[E_PID.ePID_ViewThroughEnable].Property = !IsChecked;
        }

    }

    /// <summary>
    /// Checkbox model for the crop enable flag, which is read from the master key's own state
    /// rather than from CornerPin.
    /// </summary>
    public class eDPMCropModel : eDPMChkBoxBaseModel
    {
        public eDPMCropModel(eDPMCornerPinning_ViewModel parent)
        {
            this.parent = parent;
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
        }

        public override void Update()
        {
            if (parent.MasterKey != null)
            {
                var prop = parent.MasterKey.State[E_PID.ePID_CropHorEnable];
                if (prop != null && prop.Property != null)
                {
                    this.IsChecked = Convert.ToBoolean(prop.Property);
                    parent.CropPanel.Visibility = IsChecked ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

                    // Knob cleanup runs only in DPM mode, when crop was just hidden while the
                    // corner panel is still visible.
                    if (parent.CropPanel.Visibility == System.Windows.Visibility.Collapsed &&
                        parent.CornerPanel.CornerVisibility == System.Windows.Visibility.Visible 
                        &&
                        parent.IsDPM)
                    {
                        UpdateKnobs();
                    }
                }
            }
        }
        /// <summary>
        /// Handles the case where a crop parameter still owns the knobs after cropping is turned
        /// off. For example, with IsDPM true and MasterParam CropSoftness, the knobs are hidden,
        /// MasterParam becomes TopLeft, and a TopLeft corner model redraws its knobs. Corner and
        /// All selections are left untouched.
        /// </summary>
        private void UpdateKnobs()
        {
            if (parent.CropPanel.Visibility == System.Windows.Visibility.Collapsed
                && parent.MasterParam != CornerCropParam.TopLeft
                && parent.MasterParam != CornerCropParam.TopRight
                && parent.MasterParam != CornerCropParam.BottomLeft
                && parent.MasterParam != CornerCropParam.BottomRight
                && parent.MasterParam != CornerCropParam.All
                  )
            {
                // The Edge selection in DPM mode keeps its knobs even after crop is turned off.
                if (parent.IsDPM && parent.MasterParam == CornerCropParam.Edge)
                    return;
                var knobs = parent.KnobPanel.Knobs;

                knobs[0].Visibility = System.Windows.Visibility.Collapsed;
                knobs[1].Visibility = System.Windows.Visibility.Collapsed;
                knobs[2].Visibility = System.Windows.Visibility.Collapsed;
                knobs[3].Visibility = System.Windows.Visibility.Collapsed;
                knobs[4].Visibility = System.Windows.Visibility.Collapsed;

                // update tl/tr/bl/br for request to show one knob
                if (parent.IsDPM)
                {
                    eDPMCornerParamModel cornerParam = new eDPMCornerParamModel(CornerCropParam.TopLeft, parent);
                    // MasterParam is set before IsChecked is computed, so the comparison on the
                    // next line holds and the corner model shows its knobs.
                    parent.MasterParam = CornerCropParam.TopLeft;
                    cornerParam.IsChecked = (parent.MasterParam == cornerParam.Type);
                    cornerParam.UpdateKnobDisplay();
                }
            }
        }
        /// <summary>
        /// Toggles the crop enable flag in the bus model's own state.
        /// </summary>
        public override void SetValue(Common.eDPMBusCommonModel model)
        {
            model.State[E_PID.ePID_CropHorEnable].Property = !IsChecked;
        }
    }
}
