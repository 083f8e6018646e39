/*
 * Multi-binding converter that decides whether an aux bus button is shown, from four bound values:
 * bus type, pairing flag, video/key flag and bus name. B-type buses ("BKey", "BVideo") are
 * collapsed unless paired, and also when the key flag does not match the bus kind; every other
 * type stays visible. As a side effect, when the bound name matches the model's MasterAuxBus, the
 * type is not "A" and the bus is unpaired, it replaces MasterAuxBus with an entry of the frame's
 * aux bus source list. Design mode returns Visible, and a null or unset input or any exception
 * returns Binding.DoNothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using MMS_Master.Models.SourceOps;
using LogNut;
using Devices;

namespace MMS_Master.Pages.SourceOps
{
    public class AuxBusVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (SystemResources.IsInDesignMode)
                {
                    return Visibility.Visible;
                }

                // All four values must be present and set; a binding that supplies fewer than four
                // throws, and the catch returns Binding.DoNothing.
                if ((values[0] != null) && values[0] != DependencyProperty.UnsetValue && values[1] != null
                    && values[1] != DependencyProperty.UnsetValue && values[2] != null && values[2] != DependencyProperty.UnsetValue
                    && values[3] != null && values[3] != DependencyProperty.UnsetValue)
                {
                    // Starts visible, so any type other than "BKey" or "BVideo" always ends up
                    // Visible.
                    bool status1 = true;
                    string auxBusType = System.Convert.ToString(values[0]);
                    bool statusPair = System.Convert.ToBoolean(values[1]);
                    bool statusVideKey = System.Convert.ToBoolean(values[2]);
                    string auxBusName = System.Convert.ToString(values[3]);
                    //if the left button is a or b type pair
                    if (auxBusType == "BKey" || auxBusType == "BVideo")
                    {
                        //if not paired
                        if (statusPair == false)
                        {
                            status1 = false;
                        }
                        // paired, it is a b key bus, but has no key
                        else if (auxBusType == "BKey" && statusVideKey ==  false)
                        {
                            status1 = false;
                        }
                        //paired, it's a b-video, but has key
                        else if (auxBusType == "BVideo" && statusVideKey == true)
                        {
                            status1 = false;
                        }
                    }

                    // This block changes shared model state during conversion, so it runs every
                    // time the binding re-evaluates while these conditions hold.
                    if (auxBusName == MMS_Master.Models.SourceOps.AuxBusModel.Instance.MasterAuxBus.Name)
                    {
                        if (auxBusType != "A")
                        {
                            int auxBusId = MMS_Master.Models.SourceOps.AuxBusModel.Instance.MasterAuxBus.AuxBusID;

                            if (statusPair == false)
                            {
                                // Example: auxBusId 5 gives 5*2 + (5-3) = 12, and auxBusId 3 gives
                                // 6; an id small enough to make the index negative, or too large
                                // for the list, throws, and the catch returns Binding.DoNothing.
                                int psudoIndex = auxBusId * 2 + (auxBusId - 3);

                                MMS_Master.Models.SourceOps.AuxBusModel.Instance.MasterAuxBus = SystemResources.Frame.AuxBus.Sources[psudoIndex];
                            }
                        }
                    }
                    // BooleanToVisibilityConverter maps true to Visible and false to Collapsed, so
                    // a hidden button takes no layout space.
                    BooleanToVisibilityConverter converter = new BooleanToVisibilityConverter();
                    
                    return converter.Convert(status1, null, null, null);
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new object[] { Binding.DoNothing };
        }
    }
}
