/*
 * Holds the fixed set of twelve toggles on the calculation-enable panel: four suite feature items
 * followed by eight calculator items, all bound to the same EngSwitcherTallyVM. When the parent
 * reports that the selected tally group, colour group or MV suite has changed, every item reloads
 * its state through UpdateValue. The panel therefore reflects the device block the parent
 * currently points at. Visibility is a plain notifying property for the view.
 */
using System.Collections.Generic;
using System.Linq;
using UIShared.ViewModel;
using MMS_Master.Localization;
using System.Windows;
using System.ComponentModel;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class CalcEnablePanelModel : ModelBase
    {
        private EngSwitcherTallyVM parent = null;
        public List<FeatureBaseModel> ItemList { get; private set; }

        private Visibility visibility;
        public Visibility Visibility
        {
            get { return visibility; }
            set
            {
                if (visibility != value)
                {
                    visibility = value;
                    OnPropertyChanged("Visibility");
                }
            }
        }

        public CalcEnablePanelModel(EngSwitcherTallyVM parent)
        {
            this.parent = parent;
            // Calculator items are interleaved 1, 8, 2, 9, 3, 10, 4, 11. This list order is the
            // order in which items are refreshed and the order a binding enumerates them.
            ItemList = new List<FeatureBaseModel>()
            {
                new SuiteOneFeatureModel(parent),
                new SuiteThreeFeatureModel(parent),
                new SuiteTwoFeatureModel(parent),
                new SuiteFourFeatureModel(parent),
                new CalcOnFeatureModel(1, parent),
                new CalcOnFeatureModel(8, parent),
                new CalcOnFeatureModel(2, parent),
                new CalcOnFeatureModel(9, parent),
                new CalcOnFeatureModel(3, parent),
                new CalcOnFeatureModel(10, parent),
                new CalcOnFeatureModel(4, parent),
                new CalcOnFeatureModel(11, parent)
            };

            // The subscription is never removed, so the parent's event keeps this panel reachable
            // for as long as the parent lives.
            this.parent.PropertyChanged += new PropertyChangedEventHandler(OnParentPropertyChanged);
        }

        void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedTGIndex") ||
                e.PropertyName.Equals("SelectedColorGroup") ||
                e.PropertyName.Equals("SelectedMVSuite"))
            {
                Update();
            }
        }

        public void Update()
        {
            ItemList.ToList().ForEach(a => a.UpdateValue());
        }
    }
}
