/*
 * Picks the name shown for an output from three bound values: the output origin, a direct name,
 * and a collection of aux mappings. Source and switched-preview outputs use values[1] as it is.
 * Aux bus and aux pair outputs use the mapping at the index given as ConverterParameter. An empty
 * name shows as "---".
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Collections.ObjectModel;
using CplClient;
using Devices.CPLClientDotNet;

using System.Windows.Markup;
using LogNut;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs {
    public class OutputNameConverter : IMultiValueConverter {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {

            try {
                if (Converters.IsValueValid(values)) {
                    string outputName = "";

                    // Enum.Parse works on the text of values[0], so the source may supply the enum
                    // value or its name; unknown text throws and gives Binding.DoNothing.
                    E_OutputOrigin so = (E_OutputOrigin)Enum.Parse(typeof(E_OutputOrigin), values[0].ToString());

                    ObservableCollection<EMEMPrefModel.OutputMappings> outputMappings = (ObservableCollection<EMEMPrefModel.OutputMappings>)values[2];

                    switch (so) {
                        case E_OutputOrigin.kOutputSource:
                        case E_OutputOrigin.kOutputSwitchedPreview:
                            outputName = values[1].ToString();
                            break;
                        case E_OutputOrigin.kOutputAuxBus:
                        case E_OutputOrigin.kOutputAuxBusPair:
                            // With no mappings loaded, aux outputs show "---" instead of indexing.
                            // An index past the end throws and gives Binding.DoNothing.
                            if (outputMappings.Count == 0)
                                return ("---");
                            outputName = outputMappings[System.Convert.ToInt32(parameter)].AuxName.Property.ToString();
                            break;
                    }

                    // Origins not handled above leave outputName empty, so they also show "---".
                    if (string.IsNullOrEmpty(outputName))
                        outputName = "---";

                    return outputName;
                }
            }
            catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
                return Binding.DoNothing;
            }

            // Rejected values give Binding.DoNothing, which leaves the displayed text unchanged.
            return Binding.DoNothing;

        }


        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {

            return new object[] { Binding.DoNothing };

        }


    }
}
