/*
 * Builds the state behind a border editing page from the parent view model's MasterKey border
 * State, which is keyed by E_PID. The width, softness and opacity parameter models turn selected
 * PIDs into display strings. When a model's ParamType matches the parent's MasterParam, that model
 * retitles and rebinds a shared panel of five knobs. A mode selector marks the active BorderMode
 * and hides the parameter panel when the border is Off. Every model holds the same parent and
 * reacts to its "MasterKey", "MasterParam" and, for width and softness, "SeparateEdge"
 * notifications. A factory wraps the target control in message objects whose UpdateUI calls back
 * into that control's view model to refresh one area.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using UIShared.ViewModel;
using System.ComponentModel;
using Devices;
using SharedEnums;
using MMS_Master.Localization;
using UIShared.UIUpdate;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;

namespace MMS_Master.Pages.iDPM.Border
{
    /// <summary>
    /// Width parameter: shows the four border width PIDs as strings and, while selected, binds them
    /// to the five knobs. The constructor wires it to the parent, so it receives notifications from
    /// the moment it is created.
    /// </summary>
    public class iDPMWidthParamModel : iDPMParameterBaseModel
    {
        /// <summary>
        /// Order matters because Update and UpdateKnobProperty pick PIDs by index (0 Left, 1 Right,
        /// 2 All, 3 Bottom). The opacity model also passes this list to IsSameValueForAll, so
        /// reordering or shrinking it changes which width each value and knob shows.
        /// </summary>
        private List<E_PID> list = new List<E_PID> { E_PID.BorderWidthLeft, E_PID.BorderWidthRight, E_PID.BorderWidthAll, E_PID.BorderWidthBottom };

        public iDPMWidthParamModel(iDPMBorder_ViewModel parent)
        {
            this.parent = parent;

            // From here on every parent property change reaches OnParentPropertyChanged, which
            // filters by property name.
            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private string value2;
        /// <summary>
        /// Value2 to Value4 extend the base Value1 so a view can show all four widths at once. Each
        /// setter raises PropertyChanged only when the string actually changes.
        /// </summary>
        public string Value2
        {
            get { return this.value2; }
            set
            {
                if (this.value2 != value)
                {
                    this.value2 = value;
                    OnPropertyChanged("Value2");
                }
            }
        }

        private string value3;
        public string Value3
        {
            get { return this.value3; }
            set
            {
                if (this.value3 != value)
                {
                    this.value3 = value;
                    OnPropertyChanged("Value3");
                }
            }
        }

        private string value4;
        public string Value4
        {
            get { return this.value4; }
            set
            {
                if (this.value4 != value)
                {
                    this.value4 = value;
                    OnPropertyChanged("Value4");
                }
            }
        }

        public override List<E_PID> PIDList
        {
            get { return this.list; }
        }

        public override ParamType Type
        {
            get { return ParamType.Width; }
        }

        /// <summary>
        /// Update parameter
        /// </summary>
        public override void Update()
        {
            // When IsUpdateValid is false the whole refresh is skipped, including the knob
            // rebinding, and the displayed strings keep their previous values.
            if (IsUpdateValid)
            {
                // Value1 shows the All width, Value2 Right, Value3 Left and Value4 Bottom, taken
                // through PIDList indexes 2, 1, 0 and 3. The knob binding is refreshed afterwards
                // so the panel follows the same State.
                Value1 = GetValueFromProperty(parent.MasterKey.OutsideBorder.State[PIDList[2]]);
                Value2 = GetValueFromProperty(parent.MasterKey.OutsideBorder.State[PIDList[1]]);
                Value3 = GetValueFromProperty(parent.MasterKey.OutsideBorder.State[PIDList[0]]);
                Value4 = GetValueFromProperty(parent.MasterKey.OutsideBorder.State[PIDList[3]]);
                UpdateKnobProperty();
            }
        }

        /// <summary>
        /// Configures the knob panel only when this parameter is the selected one. The closing call
        /// to UpdateKnobProperty is gated on its own, so calling this while unselected changes
        /// nothing.
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                // Assumes the panel holds five knobs and that KnobControls has at least four
                // entries, since both are indexed directly.
                List<iDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
                // The titles put the All control on knob 2 and the individual edges on knobs 0, 1,
                // 3 and 4.
                knobs[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Border/BorderSizeTop").InnerText;
                knobs[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Border/BorderSizeRight").InnerText;
                knobs[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Border/BorderSizeAll").InnerText;
                knobs[3].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Border/BorderSizeLeft").InnerText;
                knobs[4].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Border/BorderSizeBottom").InnerText;
                // Each knob moves in steps of 5 within 0 to 100, so a knob at 95 reaches 100 in
                // one step.
                for (int i = 0; i < 5; i++)
                {
                    knobs[i].Interval = 5;
                    knobs[i].ValueMax = 100;
                    knobs[i].ValueMin = 0;
                }
                knobs[0].IsVisible = Visibility.Visible;
                knobs[1].IsVisible = Visibility.Visible;
                knobs[2].IsVisible = Visibility.Visible;
                knobs[3].IsVisible = Visibility.Visible;
                knobs[4].IsVisible = Visibility.Visible;
                knobs[0].IsValueRestart = false;
                // KnobControls is indexed separately from Knobs. Control 2 hides its keypad and
                // control 3 shows it, and both drop the grey display that the opacity mode turns
                // on.
                parent.KnobControls[2].KeypadShowIsEnable = false;
                parent.KnobControls[3].KeypadShowIsEnable = true;
                parent.KnobControls[2].GreyDisplayIsEnable = false;
                parent.KnobControls[3].GreyDisplayIsEnable = false;
            }
            // Runs even when unselected, but it does nothing unless IsChecked and IsUpdateValid
            // both hold.
            UpdateKnobProperty();
        }

        /// <summary>
        /// Update the focused knob property to bind proper value
        /// </summary>
        private void UpdateKnobProperty()
        {
            // Needs both selection and IsUpdateValid because it reads
            // MasterKey.OutsideBorder.State. It also re-enables the knob panel, overriding any
            // earlier SeparateEdge-based disable until the next SeparateEdge notification.
            if (IsChecked && IsUpdateValid)
            {
                parent.KnobPanel.IsEnabled = true;
                List<iDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
                // Knob Props are IProperty instances taken from State by PIDList index. Prop
                // always raises PropertyChanged, so rebinding the same instance still refreshes
                // the view.
                knobs[0].Prop = parent.MasterKey.OutsideBorder.State[PIDList[2]];
                knobs[1].Prop = parent.MasterKey.OutsideBorder.State[PIDList[1]];
                knobs[2].Prop = parent.MasterKey.OutsideBorder.State[PIDList[2]];
                knobs[3].Prop = parent.MasterKey.OutsideBorder.State[PIDList[0]];
                knobs[4].Prop = parent.MasterKey.OutsideBorder.State[PIDList[3]];
            }
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new MasterKey rereads all four strings and rebinds the knobs through Update.
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();

            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                // IsChecked must be set before UpdateKnobDisplay, which reads it. For example,
                // switching MasterParam from Width to Softness clears IsChecked here, so this
                // model leaves the knobs alone and the softness model takes them over.
                IsChecked = (parent.MasterParam == Type);
                UpdateKnobDisplay();
            }
            else if (e.PropertyName.Equals("SeparateEdge"))
            {
                if (IsChecked)
                {
                    // While width is selected, the panel is enabled exactly when SeparateEdge is
                    // true.
                    parent.KnobPanel.IsEnabled = parent.SeparateEdge;
                }
            }
        }
    }

    /// <summary>
    /// Softness parameter: follows the same pattern as the width model for the four border softness
    /// PIDs. It adds four localized edge labels in Field1 to Field4.
    /// </summary>
    public class iDPMSoftnessParamModel : iDPMParameterBaseModel
    {
        /// <summary>
        /// This list order differs from the width list (0 Bottom, 1 Left, 2 Right, 3 All), so the
        /// indexes in Update and UpdateKnobProperty differ too.
        /// </summary>
        private List<E_PID> list = new List<E_PID> { E_PID.BorderSoftBottom, E_PID.BorderSoftLeft, E_PID.BorderSoftRight, E_PID.BorderSoftAll };

        public iDPMSoftnessParamModel(iDPMBorder_ViewModel parent)
        {
            this.parent = parent;

            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private string value2;
        public string Value2
        {
            get { return this.value2; }
            set
            {
                if (this.value2 != value)
                {
                    this.value2 = value;
                    OnPropertyChanged("Value2");
                }
            }
        }

        private string value3;
        public string Value3
        {
            get { return this.value3; }
            set
            {
                if (this.value3 != value)
                {
                    this.value3 = value;
                    OnPropertyChanged("Value3");
                }
            }
        }

        private string value4;
        public string Value4
        {
            get { return this.value4; }
            set
            {
                if (this.value4 != value)
                {
                    this.value4 = value;
                    OnPropertyChanged("Value4");
                }
            }
        }

        private string field1;
        /// <summary>
        /// Field1 to Field4 hold label text set by UpdateKnobDisplay. They raise PropertyChanged
        /// only when the localized string changes.
        /// </summary>
        public string Field1
        {
            get { return this.field1; }
            set
            {
                if (this.field1 != value)
                {
                    this.field1 = value;
                    OnPropertyChanged("Field1");
                }
            }
        }

        private string field2;
        public string Field2
        {
            get { return this.field2; }
            set
            {
                if (this.field2 != value)
                {
                    this.field2 = value;
                    OnPropertyChanged("Field2");
                }
            }
        }

        private string field3;
        public string Field3
        {
            get { return this.field3; }
            set
            {
                if (this.field3 != value)
                {
                    this.field3 = value;
                    OnPropertyChanged("Field3");
                }
            }
        }

        private string field4;
        public string Field4
        {
            get { return this.field4; }
            set
            {
                if (this.field4 != value)
                {
                    this.field4 = value;
                    OnPropertyChanged("Field4");
                }
            }
        }

        public override List<E_PID> PIDList
        {
            get { return this.list; }
        }

        public override ParamType Type
        {
            get { return ParamType.Softness; }
        }

        /// <summary>
        /// Update the prameter
        /// </summary>
        public override void Update()
        {
            // Skipped entirely when IsUpdateValid is false, exactly as in the width model.
            if (IsUpdateValid)
            {
                // Indexes 3, 2, 1 and 0 give Value1 All, Value2 Right, Value3 Left and Value4
                // Bottom, the same layout the width model uses.
                Value1 = GetValueFromProperty(parent.MasterKey.OutsideBorder.State[PIDList[3]]);
                Value2 = GetValueFromProperty(parent.MasterKey.OutsideBorder.State[PIDList[2]]);
                Value3 = GetValueFromProperty(parent.MasterKey.OutsideBorder.State[PIDList[1]]);
                Value4 = GetValueFromProperty(parent.MasterKey.OutsideBorder.State[PIDList[0]]);
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            // The edge labels are refreshed on every call, selected or not, so they stay localized
            // while another parameter owns the knobs.
            Field1 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/Top").InnerText;
            Field2 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/Right").InnerText;
            Field3 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/Left").InnerText;
            Field4 = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Keyer/Borderline/Bot").InnerText;

            if (IsChecked)
            {
                List<iDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
                // Same knob setup as the width model: five titled, visible knobs, a 0 to 100 range
                // in steps of 5, a keypad only on control 3 and no grey display.
                knobs[0].IsValueRestart = false;
                knobs[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Border/BorderSoftnessTop").InnerText;
                knobs[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Border/BorderSoftnessRight").InnerText;
                knobs[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Border/BorderSoftnessAll").InnerText;
                knobs[3].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Border/BorderSoftnessLeft").InnerText;
                knobs[4].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Border/BorderSoftnessBottom").InnerText;
                knobs[0].IsVisible = Visibility.Visible;
                knobs[1].IsVisible = Visibility.Visible;
                knobs[2].IsVisible = Visibility.Visible;
                knobs[3].IsVisible = Visibility.Visible;
                knobs[4].IsVisible = Visibility.Visible;
                for (int i = 0; i < 5; i++)
                {
                    knobs[i].Interval = 5;
                    knobs[i].ValueMax = 100;
                    knobs[i].ValueMin = 0;
                }
                parent.KnobControls[2].KeypadShowIsEnable = false;
                parent.KnobControls[3].KeypadShowIsEnable = true;
                parent.KnobControls[2].GreyDisplayIsEnable = false;
                parent.KnobControls[3].GreyDisplayIsEnable = false;
            }
            // Gated internally, so this rebinding only happens while softness is selected and
            // updates are valid.
            UpdateKnobProperty();
        }

        /// <summary>
        /// Update the focused knob property to bind proper value
        /// </summary>
        private void UpdateKnobProperty()
        {
            if (IsChecked && IsUpdateValid)
            {
                parent.KnobPanel.IsEnabled = true;
                List<iDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
                // The indexes 3, 2, 3, 1 and 0 resolve through this list to the same PIDs per knob
                // position that the width model binds.
                knobs[0].Prop = parent.MasterKey.OutsideBorder.State[PIDList[3]];
                knobs[1].Prop = parent.MasterKey.OutsideBorder.State[PIDList[2]];
                knobs[2].Prop = parent.MasterKey.OutsideBorder.State[PIDList[3]];
                knobs[3].Prop = parent.MasterKey.OutsideBorder.State[PIDList[1]];
                knobs[4].Prop = parent.MasterKey.OutsideBorder.State[PIDList[0]];
            }
        }

        /// <summary>
        /// Handles MasterKey, MasterParam and SeparateEdge the same way the width model does.
        /// </summary>
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                IsChecked = (parent.MasterParam == Type);
                UpdateKnobDisplay();
            }
            else if (e.PropertyName.Equals("SeparateEdge"))
            {
                if (IsChecked)
                {
                    parent.KnobPanel.IsEnabled = parent.SeparateEdge;
                }
            }
        }
    }

    /// <summary>
    /// Opacity parameter: shows alpha together with the shared All width and All softness, and
    /// drives knobs 2 to 4 as combined controls. It reads the width and softness PID lists through
    /// the parent's BorderPanel.Params.
    /// </summary>
    public class iDPMOpacityParamModel : iDPMParameterBaseModel
    {
        public iDPMOpacityParamModel(iDPMBorder_ViewModel parent)
        {
            this.parent = parent;

            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        /// <summary>
        /// Value2 holds the combined softness text and Value3 holds the alpha, both filled by
        /// Update.
        /// </summary>
        private string value2;
        public string Value2
        {
            get { return this.value2; }
            set
            {
                if (this.value2 != value)
                {
                    this.value2 = value;
                    OnPropertyChanged("Value2");
                }
            }
        }

        private string value3;
        public string Value3
        {
            get { return this.value3; }
            set
            {
                if (this.value3 != value)
                {
                    this.value3 = value;
                    OnPropertyChanged("Value3");
                }
            }
        }

        private string field1;
        public string Field1
        {
            get { return this.field1; }
            set
            {
                if (this.field1 != value)
                {
                    this.field1 = value;
                    OnPropertyChanged("Field1");
                }
            }
        }

        private string field2;
        public string Field2
        {
            get { return this.field2; }
            set
            {
                if (this.field2 != value)
                {
                    this.field2 = value;
                    OnPropertyChanged("Field2");
                }
            }
        }

        private string field3;
        public string Field3
        {
            get { return this.field3; }
            set
            {
                if (this.field3 != value)
                {
                    this.field3 = value;
                    OnPropertyChanged("Field3");
                }
            }
        }

        public override ParamType Type
        {
            get { return ParamType.Opacity; }
        }

        /// <summary>
        /// Update the prameter
        /// </summary>
        public override void Update()
        {
            // Value3 always shows alpha. Value1 and Value2 show the All width and All softness
            // only when all four edges agree, and an empty string otherwise. For example, widths
            // 10, 10, 10, 10 fill Value1 from BorderWidthAll, while widths 10, 20, 10, 10 give "".
            if (IsUpdateValid)
            {
                Value3 = GetValueFromProperty(parent.MasterKey.OutsideBorder.State[E_PID.BorderAlpha]);
                // Relies on parent.BorderPanel.Params containing Width and Softness, which
                // iDPMBorderFeaturePanel registers. A missing key would throw
                // KeyNotFoundException.
                if (IsSameValueForAll(parent.BorderPanel.Params[ParamType.Width].PIDList))
                {
                    Value1 = GetValueFromProperty(parent.MasterKey.OutsideBorder.State[E_PID.BorderWidthAll]);
                }
                else
                {
                    Value1 = "";
                }

                if (IsSameValueForAll(parent.BorderPanel.Params[ParamType.Softness].PIDList))
                {
                    Value2 = GetValueFromProperty(parent.MasterKey.OutsideBorder.State[E_PID.BorderSoftAll]);
                }
                else
                {
                    Value2 = "";
                }

                UpdateKnobProperty();
            }
        }

        /// <summary>
        /// Knobs 0 and 1 are collapsed, and knobs 2 to 4 are reused for size, softness and opacity.
        /// Only knobs 2 to 4 get the 0 to 100 range in steps of 5 here.
        /// </summary>
        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                List<iDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
                knobs[2].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Border/Size").InnerText;
                knobs[3].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Border/Softness").InnerText;
                knobs[4].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/iDPM/Border/Opacity").InnerText;
                for (int i = 2; i < 5; i++)
                {
                    knobs[i].Interval = 5;
                    knobs[i].ValueMax = 100;
                    knobs[i].ValueMin = 0;
                }
                knobs[0].IsValueRestart = false;
                knobs[0].IsVisible = Visibility.Collapsed;
                knobs[1].IsVisible = Visibility.Collapsed;
                knobs[2].IsVisible = Visibility.Visible;
                // The softness knob is collapsed when Frame.Instance.IsMocha is true, but its Prop
                // is still bound in UpdateKnobProperty.
                if (!Frame.Instance.IsMocha)
                {
                    knobs[3].IsVisible = Visibility.Visible;
                }
                else
                {
                    knobs[3].IsVisible = Visibility.Collapsed;
                }
                knobs[4].IsVisible = Visibility.Visible;
            }
            UpdateKnobProperty();
        }

        /// <summary>
        /// Update the focused knob property to bind proper value
        /// </summary>
        private void UpdateKnobProperty()
        {
            // Binds the three combined knobs and clears knobs 0 and 1 so they hold no State.
            // Controls 2 and 3 switch on grey display.
            if (IsChecked && IsUpdateValid)
            {
                parent.KnobPanel.IsEnabled = true;
                List<iDPMKnobBaseModel> knobs = parent.KnobPanel.Knobs;
                knobs[3].Prop = parent.MasterKey.OutsideBorder.State[E_PID.BorderSoftAll];
                // The keypad follows whether the edges agree. Softness 30, 30, 30, 30 enables it
                // on control 3, while any differing or null edge disables it.
                parent.KnobControls[3].KeypadShowIsEnable = IsSameValueForAll(parent.BorderPanel.Params[ParamType.Softness].PIDList);
                knobs[2].Prop = parent.MasterKey.OutsideBorder.State[E_PID.BorderWidthAll];
                knobs[4].Prop = parent.MasterKey.OutsideBorder.State[E_PID.BorderAlpha];
                knobs[0].Prop = null;
                knobs[1].Prop = null;
                parent.KnobControls[2].KeypadShowIsEnable = IsSameValueForAll(parent.BorderPanel.Params[ParamType.Width].PIDList);
                parent.KnobControls[2].GreyDisplayIsEnable = true;
                parent.KnobControls[3].GreyDisplayIsEnable = true;
            }
        }

        /// <summary>
        /// Check if the parameters defined in PIDList have the same value for all.
        /// </summary>
        /// <param name="pidList">PIDList</param>
        private bool IsSameValueForAll(List<E_PID> pidList)
        {
            // Compares ToString forms, so values count as equal when their text matches. Any null
            // Property ends the check with false before comparing. For example, "5","5","5","5"
            // gives true and "5","5","0","5" gives false.
            List<string> valueList = new List<string>();
            foreach (E_PID pid in pidList)
            {
                if (parent.MasterKey.OutsideBorder.State[pid].Property != null)
                {
                    valueList.Add(parent.MasterKey.OutsideBorder.State[pid].Property.ToString());
                }
                else//not all the value are valid to show
                {
                    return false;
                }
            }
            // Indexing valueList[0] assumes a non-empty pidList, because an empty list reaches
            // this point with no entries and throws ArgumentOutOfRangeException. Both callers pass
            // four-entry lists.
            string value = valueList[0];

            return valueList.TrueForAll((x) => x.Equals(value));
        }

        /// <summary>
        /// Handles only MasterKey and MasterParam. SeparateEdge does not reach this model.
        /// </summary>
        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
            else if (e.PropertyName.Equals("MasterParam"))
            {
                IsChecked = (parent.MasterParam == Type);
                UpdateKnobDisplay();
            }
        }
    }

    /// <summary>
    /// Border mode selector: three items for Off, Square and Round. Their IsChecked follows the
    /// BorderModel PID, and the parameter panel is hidden when the mode is Off.
    /// </summary>
    public class iDPMBorderPanel : ModelBase
    {
        private iDPMBorder_ViewModel parent;

        public List<iDPMBorderModeModel> Items { get; private set; }

        public iDPMBorderPanel(iDPMBorder_ViewModel parent)
        {
            this.parent = parent;
            // Item order here is the order the view receives. Each item gets the parent so it can
            // work with the same MasterKey.
            this.Items = new List<iDPMBorderModeModel> { new iDPMBorderModeModel(BorderMode.Off, parent), 
                new iDPMBorderModeModel(BorderMode.Square, parent), 
                new iDPMBorderModeModel(BorderMode.Round, parent)};

            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
        }

        /// <summary>
        /// Does nothing when MasterKey is null, so the items keep their last checked state.
        /// </summary>
        public void Update()
        {
            if (parent.MasterKey != null)
            {
                // A null Property leaves both the item checks and the panel visibility as they
                // were.
                IProperty prop = parent.MasterKey.OutsideBorder.State[E_PID.BorderModel];
                if (prop.Property != null)
                {
                    // Convert.ToInt16 throws OverflowException for a value outside the Int16
                    // range. The cast to BorderMode is not range checked, so an integer matching
                    // none of the three items leaves every item unchecked while the panel stays
                    // visible, since the mode is not Off.
                    BorderMode currentMode = (BorderMode)Convert.ToInt16(prop.Property);
                    foreach (iDPMBorderModeModel item in Items)
                    {
                        item.IsChecked = (item.Mode == currentMode);
                    }

                    // parent.BorderPanel is the object whose Params the parameter models read, so
                    // this toggles the parameter area rather than this selector.
                    parent.BorderPanel.IsVisible = (currentMode == BorderMode.Off) ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }
    }

    /// <summary>
    /// Holds the four parameter models keyed by ParamType. It starts collapsed and collapses itself
    /// again when MasterKey becomes null.
    /// </summary>
    public class iDPMBorderFeaturePanel : ModelBase
    {
        private iDPMBorder_ViewModel parent;

        private Visibility isVisible = Visibility.Collapsed;

        public Visibility IsVisible
        {
            get { return isVisible; }
            set
            {
                if (isVisible != value)
                {
                    isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        public Dictionary<ParamType, iDPMParameterBaseModel> Params { get; private set; }

        public iDPMBorderFeaturePanel(iDPMBorder_ViewModel parent)
        {
            this.parent = parent;
            // Creating the models here also subscribes each one to the parent. The keys must stay
            // distinct, because the collection initializer calls Add and a duplicate key throws
            // ArgumentException.
            this.Params = new Dictionary<ParamType, iDPMParameterBaseModel> { { ParamType.BorderColor, new iDPMBorderColorParamModel(parent) }, 
                { ParamType.Width, new iDPMWidthParamModel(parent) }, 
                { ParamType.Softness, new iDPMSoftnessParamModel(parent) }, 
                { ParamType.Opacity, new iDPMOpacityParamModel(parent) } };

            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
            {
                Update();
            }
        }

        /// <summary>
        /// With a MasterKey, every parameter refreshes itself, each gated by its own IsUpdateValid.
        /// Without one, the panel only collapses and the parameters keep their old strings.
        /// </summary>
        public void Update()
        {
            if (parent.MasterKey != null)
            {
                foreach (KeyValuePair<ParamType, iDPMParameterBaseModel> kvp in Params)
                {
                    kvp.Value.Update();
                }
            }
            else
            {
                IsVisible = Visibility.Collapsed;
            }
        }
    }

    /// <summary>
    /// Holds one knob's display settings and its bound IProperty. The parameter models write all of
    /// these, and this class only stores them and raises change notifications.
    /// </summary>
    public class iDPMKnobBaseModel : ModelBase
    {
        private Visibility isVisible = Visibility.Collapsed;

        private bool isValueRestart = false;

        private iDPMBorder_ViewModel parent;

        private IProperty prop;

        public iDPMKnobBaseModel(iDPMBorder_ViewModel parent)
        {
            this.parent = parent;
        }

        private string title;
        public string Title
        {
            get { return title; }
            set
            {
                if (title != value)
                {
                    title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        /// <summary>
        /// ValueMax, ValueMin and Interval are set together by the parameter models, always to 100,
        /// 0 and 5 in the shown code.
        /// </summary>
        private double valueMax;
        public double ValueMax
        {
            get { return valueMax; }
            set
            {
                if (valueMax != value)
                {
                    valueMax = value;
                    OnPropertyChanged("ValueMax");
                }
            }
        }

        private double valueMin;
        public double ValueMin
        {
            get { return valueMin; }
            set
            {
                if (valueMin != value)
                {
                    valueMin = value;
                    OnPropertyChanged("ValueMin");
                }
            }
        }

        private double interval;
        public double Interval
        {
            get { return interval; }
            set
            {
                if (interval != value)
                {
                    interval = value;
                    OnPropertyChanged("Interval");
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, there is no equality check. Assigning the same IProperty
        /// again, as UpdateKnobProperty does on every refresh, still raises PropertyChanged. Null
        /// is allowed and is used for the knobs the opacity mode hides.
        /// </summary>
        public IProperty Prop
        {
            get { return prop; }
            set
            {
                prop = value;
                OnPropertyChanged("Prop");
            }
        }

        public Visibility IsVisible
        {
            get { return isVisible; }
            set
            {
                if (isVisible != value)
                {
                    isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        public bool IsValueRestart
        {
            get { return isValueRestart; }
            set
            {
                if (isValueRestart != value)
                {
                    isValueRestart = value;
                    OnPropertyChanged("IsValueRestart");
                }
            }
        }

    }

    /// <summary>
    /// Owns the five knobs shared by every parameter model, indexed 0 to 4 throughout, and
    /// re-enables itself whenever MasterParam changes.
    /// </summary>
    public class iDPMKnobPanelModel : ModelBase
    {
        private bool isEnabled;
        private Visibility isVisible;

        private iDPMBorder_ViewModel parent;

        public iDPMKnobPanelModel(iDPMBorder_ViewModel parent)
        {
            this.parent = parent;
            // The list always has five entries, and the parameter models index it directly up to
            // knob 4.
            this.Knobs = new List<iDPMKnobBaseModel> { new iDPMKnobBaseModel(parent), 
                new iDPMKnobBaseModel(parent), 
                new iDPMKnobBaseModel(parent), 
                new iDPMKnobBaseModel(parent), 
                new iDPMKnobBaseModel(parent)};

            this.parent.PropertyChanged += OnParentPropertyChanged;
        }

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        public Visibility IsVisible
        {
            get { return isVisible; }
            set
            {
                if (isVisible != value)
                {
                    isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        public List<iDPMKnobBaseModel> Knobs { get; private set; }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Selecting a new parameter turns the panel back on, even if a SeparateEdge change had
            // disabled it.
            if (e.PropertyName.Equals("MasterParam"))
            {
                IsEnabled = true;
            }
        }
    }

    /// <summary>
    /// Keeps no state: each method wraps the target control, plus any payload, in a new message
    /// whose UpdateUI later calls into that control's view model.
    /// </summary>
    public class iDPMBorderUIUpdateMessageFactory
    {
        public UIUpdateMessage CreateAdjustPathMessage(iDPMBorder control)
        {
            return new UpdateAdjustPathMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreatePathControlMessage(iDPMBorder control)
        {
            return new UpdatePathControlMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateTabChangedMessage(iDPMBorder control, DPMContent tabIndex)
        {
            return new UpdateTabChangedMessage() { TargetControl = control, TabIndex = tabIndex };
        }

        public UIUpdateMessage CreateBorderModeMessage(iDPMBorder control)
        {
            return new UpdateBorderModeMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateBorderColorMessage(iDPMBorder control)
        {
            return new UpdateBorderColorMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateBorderWidthMessage(iDPMBorder control)
        {
            return new UpdateBorderWidthMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateBorderSoftnessMessage(iDPMBorder control)
        {
            return new UpdateBorderSoftnessMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateBorderOpacityMessage(iDPMBorder control)
        {
            return new UpdateBorderOpacityMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateMasterKeyMessage(iDPMBorder control, iDPMMECommonModel masterKey)
        {
            return new UpdateMasterKeyMessage() { TargetControl = control, MasterKey = masterKey };
        }

        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(iDPMBorder control, List<iDPMMECommonModel> assignedList)
        {
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }
    }

    /// <summary>
    /// Each message below reaches the view model through TargetControl, so TargetControl must be
    /// set, as every factory method does.
    /// </summary>
    public class UpdateAdjustPathMessage : UIUpdateMessage<iDPMBorder>
    {
        /// <summary>
        /// Update adjustpath.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAdjustPath();
        }
    }

    public class UpdatePathControlMessage : UIUpdateMessage<iDPMBorder>
    {
        /// <summary>
        /// Update true path.
        /// </summary>
        public override void UpdateUI()
        {
            // Refreshes only the curve parameter, leaving the border parameters untouched.
            TargetControl.ViewModel.CurveParam.Update();
        }
    }

    public class UpdateTabChangedMessage : UIUpdateMessage<iDPMBorder>
    {
        public DPMContent TabIndex { get; set; }

        /// <summary>
        /// Update tab selection of border.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateTabSelection(TabIndex);
        }

        /// <summary>
        /// Mixes TabIndex into the base hash, so two tab messages with the same base hash and
        /// different tabs hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ TabIndex.GetHashCode();
        }
    }

    public class UpdateBorderModeMessage : UIUpdateMessage<iDPMBorder>
    {
        /// <summary>
        /// Update border mode.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.BorderModelPanel.Update();
        }
    }

    public class UpdateMasterKeyMessage : UIUpdateMessage<iDPMBorder>
    {
        public iDPMMECommonModel MasterKey { get; set; }

        /// <summary>
        /// Update lastest master key.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateMasterKey(MasterKey);
        }

        /// <summary>
        /// Uses the master key's DID when one is present. A null MasterKey falls back to the base
        /// hash, so DID is never read on null.
        /// </summary>
        public override int GetHashCode()
        {
            if (MasterKey != null)
            {
                return base.GetHashCode() ^ MasterKey.DID.GetHashCode();
            }
            else
            {
                return base.GetHashCode();
            }
        }
    }

    public class UpdateBorderColorMessage : UIUpdateMessage<iDPMBorder>
    {
        /// <summary>
        /// Update border color.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.BorderPanel.Params[ParamType.BorderColor].Update();
        }
    }

    /// <summary>
    /// Opacity is refreshed as well, because its combined size value and keypad state depend on
    /// whether all widths match.
    /// </summary>
    public class UpdateBorderWidthMessage : UIUpdateMessage<iDPMBorder>
    {
        /// <summary>
        /// Update border width.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.BorderPanel.Params[ParamType.Width].Update();
            TargetControl.ViewModel.BorderPanel.Params[ParamType.Opacity].Update();
        }
    }

    /// <summary>
    /// Opacity is refreshed as well, because its combined softness value and keypad state depend on
    /// whether all softness values match.
    /// </summary>
    public class UpdateBorderSoftnessMessage : UIUpdateMessage<iDPMBorder>
    {
        /// <summary>
        /// Update border softness.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.BorderPanel.Params[ParamType.Softness].Update();
            TargetControl.ViewModel.BorderPanel.Params[ParamType.Opacity].Update();
        }
    }

    /// <summary>
    /// Refreshes only the opacity model; the width and softness strings are left as they are.
    /// </summary>
    public class UpdateBorderOpacityMessage : UIUpdateMessage<iDPMBorder>
    {
        /// <summary>
        /// Update opacity.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.BorderPanel.Params[ParamType.Opacity].Update();
        }
    }

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<iDPMBorder>
    {
        public List<iDPMMECommonModel> AssignedList { get; set; }

        /// <summary>
        /// Update assigned list effect state.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateEffectState(AssignedList);
        }

        /// <summary>
        /// List&lt;T&gt; does not override GetHashCode, so this mixes in the list's reference
        /// identity, and two lists with equal contents usually hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            if (AssignedList != null)
            {
                return base.GetHashCode() ^ AssignedList.GetHashCode();
            }
            else
            {
                return base.GetHashCode();
            }
        }
    }
}
