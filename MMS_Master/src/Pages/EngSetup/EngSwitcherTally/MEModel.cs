/*
 * One option in an exclusive level choice. It is checked when its Index matches the parent's
 * MEIndex. Choosing it writes that Index, as a short, as the calc level of every tally type in the
 * parent's current calculator.
 */
using MMS_Master.Localization;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class MEModel : FeatureBaseModel
    {
        public MEModel(int index, string name, EngSwitcherTallyVM parent)
        {
            this.Name = name;
            this.Index = index;
            this.parent = parent;
        }

        public override void SetValue()
        {
            int type = (int)parent.TallyType;
            for (int i = 0; i < SystemResources.Frame.TallyCalculator[parent.CalcIndex].TallyType.Count; i++)
            {
                SystemResources.Frame.TallyCalculator[parent.CalcIndex].TallyType[i].CalcLevel.Property = (short)Index;
            }
        }

        public override void UpdateValue()
        {
            IsChecked = Index == parent.MEIndex ? true : false;

            // Index 5 is enabled only when the parent's LA panel is disabled or none of its items
            // is checked. Other indices keep their enabled state.
            if (Index == 5)
            {
                IsEnabled = (!parent.LAPanel.IsEnabled || parent.LAPanel.ItemList.Find(a => a.IsChecked == true) == null) ? true : false;
            }
        }
    }
}
