/*
 * Toggle for a single calculator's CalcOn flag. SetValue stores the inverse of IsChecked into that
 * calculator. UpdateValue reloads IsChecked from it, but only while the item is enabled and the
 * stored value is non-null.
 */
namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class CalcOnModel : FeatureBaseModel
    {
        public CalcOnModel(int index, EngSwitcherTallyVM parent)
        {
            Index = index;
            this.parent = parent;
        }

        public override void SetValue()
        {
            SystemResources.Frame.TallyCalculator[Index].CalcOn.Property = !this.IsChecked;
        }

        public override void UpdateValue()
        {
            if (IsEnabled && SystemResources.Frame.TallyCalculator[Index].CalcOn.Property != null)
            {
                IsChecked = System.Convert.ToBoolean(SystemResources.Frame.TallyCalculator[Index].CalcOn.Property);
            }
        }
    }
}
