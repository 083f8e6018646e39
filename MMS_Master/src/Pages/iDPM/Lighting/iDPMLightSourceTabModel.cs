/*
 * Tracks the light type of one of the four lights on the master key and exposes it as four
 * mutually exclusive options. The constructor builds the Off, Point, Bar and Plane options and
 * subscribes to the view model, so each MasterKey change re-runs Update. The view model's
 * UpdateLightSource also calls Update for every tab.
 */
using CplClient;
using Devices;
using MMS_Master.Pages.iDPM.Common;
using SharedEnums;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using UIShared.ViewModel;

namespace MMS_Master.Pages.iDPM.Lighting
{
    public class iDPMLightSourceTabModel : ModelBase
    {
        private Source currMode;
        private iDPMLighting_ViewModel parent;

        public int Index { get; private set; }
        public string Name { get; private set; }
        public Source CurrMode { get { return currMode; } }
        public List<iDPMLightSourceModel> Items { get; private set; }

        public iDPMLightSourceTabModel(int index, string name, iDPMLighting_ViewModel parent)
        {
            Name = name;
            Index = index;
            this.parent = parent;

            Items = new List<iDPMLightSourceModel>()
            {
                new iDPMLightSourceModel(Source.Off,this),
                new iDPMLightSourceModel(Source.Point,this),
                new iDPMLightSourceModel(Source.Bar,this),
                new iDPMLightSourceModel(Source.Plane,this)
            };

            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("MasterKey"))
                Update();
        }

        public void Update()
        {
            // With no master key or no lighting block, the previous mode and checks are kept.
            if (parent.MasterKey != null && parent.MasterKey.Light != null)
            {
                var prop = parent.MasterKey.Light.Lights[Index].Light.LightControls.LightType;
                if (prop.Property != null)
                {
                    // The stored value is converted to a Source, and each option is checked only
                    // when its Mode equals it, so a value that matches none of the four leaves all
                    // of them unchecked. CurrMode itself raises no change notification.
                    currMode = (Source)Convert.ToInt16(prop.Property);

                    foreach (var item in Items)
                        item.IsChecked = (currMode == item.Mode);
                }
            }
        }
    }
}
