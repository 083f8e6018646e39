/*
 * A WPF multi-value converter that turns a resource state, a bypass flag and a mode value into
 * display text. When the resource is online it looks up the board mode name, stores both the name
 * and the mode on the ModIOConfigVM_2 singleton's model, and returns the name. Otherwise it
 * returns localized crop-on or crop-off text, or empty when the scaler mode is off. Invalid input
 * or any exception yields Binding.DoNothing, so the target keeps its value.
 */
namespace MMS_Master.ViewModels.EngSetup
{
    using System;
    using System.Windows.Data;
    using System.Globalization;
    using LogNut;
    using SharedEnums;

    public class EnchiladaParamGrpCropField2Converter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Pages.Converters.IsValueValid(values))
                {
                    ePhysicalResourceState physicalResourceState = (ePhysicalResourceState)(values[0]);

                    if (physicalResourceState == ePhysicalResourceState.eOnline)
                    {
                        // values[2] is read as a board mode here but as a scaler mode below; this
                        // unboxing cast needs a boxed Int32, and anything else throws and is
                        // caught.
                        Int32 i32Mode = (Int32)values[2];
                        string str = ModIOConfigVM_2.Instance.FetchBoardMode(i32Mode);
                        // Each time the binding re-evaluates, this writes to the singleton's
                        // model.
                        ModIOConfigVM_2.Instance.MasterModIOConfigModel.BoardModeName = str;
                        ModIOConfigVM_2.Instance.MasterModIOConfigModel.BoardMode = i32Mode;
                        return str;
                    }
                    else
                    {
                        bool isBypassed = System.Convert.ToBoolean(values[1]);
                        // Enum.ToObject accepts any boxed integral type, unlike the strict cast in
                        // the online branch.
                        eScalerModeID ScalerMode = (eScalerModeID)Enum.ToObject(typeof(eScalerModeID), values[2]);

                        if (ScalerMode == eScalerModeID.eOFF) return string.Empty;

                        if (isBypassed == true) return Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/CropOn").InnerText;
                        else return Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/Conversion/CropOff").InnerText;
                    }
                }
                else
                {
                    return Binding.DoNothing;
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Binding is one-way, so nothing is pushed back to the sources.
            return new object[1] { Binding.DoNothing };
        }
    }
}
