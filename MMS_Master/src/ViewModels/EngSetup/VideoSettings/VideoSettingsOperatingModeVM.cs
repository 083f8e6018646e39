/*
 * Provides WPF binding converters that look up frame-mode entries by numeric index. CheckConverter
 * reads the checked flag of an entry in the OperatingModeVM singleton's FrameModes. EnumConverter
 * picks an entry from a list passed in as the first bound value. Both are one-way, and both turn
 * exceptions into a logged Binding.DoNothing.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using Devices;
using LogNut;
using MMS_Master.ViewModels;
using MMS_Master.Localization;
using SharedEnums;
using UIShared;
using MMS_Master.Pages;

namespace MMS_Master.ViewModels.EngSetup.VideoSettings
{
    #region CheckConverter
    public class CheckConverter : IValueConverter
    {
        /// <summary>
        /// Treats the bound value as an index into FrameModes. For example, with five modes, 3
        /// returns FrameModes[3].IsChecked, while 7 returns null, as does a null FrameModes.
        /// </summary>
        public object Convert(object value,
                            Type targetType,
                            object parameter,
                            System.Globalization.CultureInfo culture)
        {
            try
            {
                // Returning Binding.DoNothing here leaves the target property unchanged instead of
                // setting it to null.
                if (!Converters.IsValueValid(value))
                    return Binding.DoNothing;

                if (OperatingModeVM.Instance.FrameModes != null)
                {
                    int InPutType = System.Convert.ToInt32(value);

                    // Only the upper bound is checked; a negative index goes on to the indexer,
                    // and any exception it raises is logged by the catch below.
                    if (InPutType < OperatingModeVM.Instance.FrameModes.Count)
                    {
                        return OperatingModeVM.Instance.FrameModes[InPutType].IsChecked;
                    }
                }
                return null;

            }
            catch (Exception exp)
            {
                LogNut.LogManager.LogException(exp);
                return Binding.DoNothing;
            }
        }
        public object ConvertBack(object value,
                                Type targetTypes,
                                object parameter,
                                System.Globalization.CultureInfo culture)
        {
            // The binding never writes back through this converter; a check change has to reach
            // the models by some other path.
            return null;
        }
    }
    #endregion CheckConverter

    #region EnumConverter
    public class EnumConverter : IMultiValueConverter
    {
        #region Convert
        public object Convert(object[] values,
                            Type targetType,
                            object parameter,
                            System.Globalization.CultureInfo culture)
        {
            try
            {
                if (!Converters.IsValueValid(values))
                    return Binding.DoNothing;

                // If the first value is not a List<FrameOperationModel>, the cast yields null, and
                // the Count access below throws, so the catch logs the error and returns
                // DoNothing.
                List<FrameOperationModel> TestKeyList = values[0] as List<FrameOperationModel>;
                int InPutType = System.Convert.ToInt32(values[1]);


                if (InPutType < TestKeyList.Count)
                {
                    // The second bound value picks the entry, so a value of 2 returns the third
                    // model in the list.
                    return TestKeyList[InPutType];
                }

                return null;

            }
            catch (Exception exp)
            {
                LogNut.LogManager.LogException(exp);
                return Binding.DoNothing;
            }
        }
        #endregion Convert

        #region ConvertBack
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // A one-element array of DoNothing leaves the bound sources unchanged.
            return new object[1]{ Binding.DoNothing };
        }
        #endregion ConvertBack

        #region createList
        public IList createList(Type myType)
        {
            Type genericListType = typeof(List<>).MakeGenericType(myType);
            // Builds an empty List<T> for a type known only at run time.
            return (IList)Activator.CreateInstance(genericListType);
        }
        #endregion createList
    }
    #endregion EnumConverter
}
