/*
 * Shows one three-part parameter of the selected light as text values and as three knob bindings.
 * The constructor takes the parameter kind, three property IDs and three title suffixes. Update
 * reads the three State entries of the selected light on the master key into Value1 to Value3.
 * UpdateKnobDisplay, run through the base class whenever MasterParam changes, lays out the shared
 * knob panel when this parameter is the selected one. Both end in UpdateKnobProperty, which binds
 * the knobs only while this parameter is checked and a master key exists.
 */
using Devices;
using SharedEnums;
using System.Windows;
using System.Collections.Generic;
using MMS_Master.Pages.iDPM.Common;

namespace MMS_Master.Pages.iDPM.Lighting
{
    public class PositionParamModel : iDPMParameterBaseModel
    {
        private string value3;
        public string Value3
        {
            get { return value3; }
            set
            {
                if (value3 != value)
                {
                    value3 = value;
                    OnPropertyChanged("Value3");
                }
            }
        }

        private ParamType type;
        public override ParamType Type { get { return type; } }

        /// <summary>
        /// Indexes 0, 1 and 2 of pid and title are read, so each list needs at least three entries;
        /// pid[i] and title[i] describe the same knob i.
        /// </summary>
        private List<E_PID> pid;
        private List<string> title;
        public PositionParamModel(ParamType type, List<E_PID> pid, List<string> title, iDPMLighting_ViewModel parent)
        {
            this.pid = pid;
            this.type = type;
            this.title = title;
            this.parent = parent;
            this.parent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        public override void Update()
        {
            if (IsUpdateValid)
            {
                // Indexes Lights by the view model's LightIndex, which its setter keeps in 0..3; a
                // State entry whose Property is null yields a null string here.
                Value1 = GetValueFromProperty(parent.MasterKey.Light.Lights[parent.LightIndex].Light.LightControls.State[pid[0]]);
                Value2 = GetValueFromProperty(parent.MasterKey.Light.Lights[parent.LightIndex].Light.LightControls.State[pid[1]]);
                Value3 = GetValueFromProperty(parent.MasterKey.Light.Lights[parent.LightIndex].Light.LightControls.State[pid[2]]);
                UpdateKnobProperty();
            }
        }

        public override void UpdateKnobDisplay()
        {
            if (IsChecked)
            {
                var knobs = parent.KnobPanel.Knobs;

                for (int i = 0; i < 3; i++)
                {
                    // The title is the selected light's name directly followed by the suffix, with
                    // no separator in between.
                    knobs[i].Title = string.Format("{0}{1}", LightName, title[i]);
                    knobs[i].Interval = 100.0;
                    knobs[i].ValueMax = 2000.0;
                    knobs[i].ValueMin = -2000.0;
                }

                // The hue knob of the colour models sets this to true; here knob 0 gets false.
                knobs[0].IsValueRestart = false;

                // Only three dials are used, so the fourth is collapsed, and UpdateKnobProperty
                // gives it a null Prop.
                knobs[2].IsVisible = Visibility.Visible;
                knobs[3].IsVisible = Visibility.Collapsed;
            }

            UpdateKnobProperty();
        }

        public override E_DID GetDID(iDPMMECommonModel item)
        {
            return item.Light.Lights[parent.LightIndex].Light.LightControls.DID;
        }

        private void UpdateKnobProperty()
        {
            // Without a master key there is no State to bind, so the knobs keep their previous
            // bindings and the panel's enable flag is left unchanged.
            if (IsChecked && IsUpdateValid)
            {
                parent.KnobPanel.IsEnabled = true;

                var knobs = parent.KnobPanel.Knobs;

                knobs[0].Prop = parent.MasterKey.Light.Lights[parent.LightIndex].Light.LightControls.State[pid[0]];
                knobs[1].Prop = parent.MasterKey.Light.Lights[parent.LightIndex].Light.LightControls.State[pid[1]];
                knobs[2].Prop = parent.MasterKey.Light.Lights[parent.LightIndex].Light.LightControls.State[pid[2]];
                knobs[3].Prop = null;
            }
        }
    }
}
