/*
 * Single-value converter that picks the visibility of one area of an aux bus panel. The value is
 * an aux bus source index, and the converter parameter names the area. It looks up that source in
 * SourceOpsAuxBusVM and compares its bus type with the view model's SwitchedPreview and
 * PreviewPrimary types. An unknown area name, an invalid value, a missing list or any exception
 * gives Binding.DoNothing, and ConvertBack returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using LogNut;
using MMS_Master.Models.SourceOps;
using MMS_Master.ViewModels.SourceOps;

namespace MMS_Master.Pages.SourceOps
{
    public class SwPvwAndPvwPriAreaVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(value) && parameter != null)
                {
                    string areaName = parameter.ToString();
                    // The direct cast needs a boxed int; a long or a string throws
                    // InvalidCastException, which is caught.
                    int auxBusSrcIndex = (int)value;

                    if (SourceOpsAuxBusVM.Instance.AuxBusSourceListModel == null)
                        return Binding.DoNothing;

                    // An index outside the list throws here, and the catch returns
                    // Binding.DoNothing.
                    AuxBusSourcesModel auxBusSourceMode = SourceOpsAuxBusVM.Instance.AuxBusSourceListModel[auxBusSrcIndex];
                    switch (areaName)
                    {
                        // The normal source knob and the switched-preview knob are exact
                        // opposites, so exactly one of them is visible for any source.
                        case "SourceNumber_Select_Knob":
                            return auxBusSourceMode.AuxBusType.Equals(SourceOpsAuxBusVM.Instance.SwitchedPreview) ? Visibility.Hidden : Visibility.Visible;
                        case "SourceNumberSwPvw_Select_Knob":
                            return auxBusSourceMode.AuxBusType.Equals(SourceOpsAuxBusVM.Instance.SwitchedPreview) ? Visibility.Visible : Visibility.Hidden;
                        // The transition panel is hidden for both switched-preview and
                        // preview-primary buses, and visible for all other types.
                        case "AuxBusTrans_Panel":
                            return auxBusSourceMode.AuxBusType.Equals(SourceOpsAuxBusVM.Instance.SwitchedPreview) || auxBusSourceMode.AuxBusType.Equals(SourceOpsAuxBusVM.Instance.PreviewPrimary) ? Visibility.Hidden : Visibility.Visible;
                        default:
                            return Binding.DoNothing;
                    }  
                }

                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Returns null rather than Binding.DoNothing, unlike the multi-value converters in this
        /// folder.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
