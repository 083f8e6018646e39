/*
 * Binds a checkbox-style "select all" state in WPF and queues a UI refresh for the source-rules
 * control. The converter returns true only when every flagged index has two rules in the bound
 * collection: the one at that index and the one five positions later. The factory wraps the
 * control in a message whose UpdateUI asks the shared controller to update.
 */
using System.Windows.Data;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Devices;

using LogNut;

namespace MMS_Master.Pages
{
    public class SelectAllMEsConverter : IMultiValueConverter
    {
        #region Implementation of IMultiValueConverter

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    // The "as" casts give null on a type mismatch; the Count access then throws
                    // and the catch block handles it.
                    var select = values[0] as List<bool>;
                    var source = values[1] as ObservableCollection<ListSourceRules>;

                    // An empty flag list or an empty collection counts as not all selected.
                    if (select.Count == 0 || source.Count == 0)
                    {
                        return false;
                    }

                    for (var i = 0; i < select.Count; i++)
                    {
                        if (select[i])
                        {
                            // For example, if select[1] is true, both Sources[1] and Sources[6]
                            // must be present.
                            if (!source.Contains(SystemResources.Frame.SourceRule.Sources[i]) ||
                                !source.Contains(SystemResources.Frame.SourceRule.Sources[i + 5]))
                            {
                                return false;
                            }
                        }
                    }

                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                // DoNothing leaves the bound target at its current value instead of showing an
                // error.
                return Binding.DoNothing;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The binding is one-way in effect, so the sources are never written back.
            return new object[] { Binding.DoNothing };
        }

        #endregion

    }

    public class SourceRulesUpdateUIMessageFactory
    {
        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateMEMessage(SourceOps_SourceRules control)
        {
            var message = new UpdateMEsEnabledMessage
                              {
                                  TargetControl = control
                              };
            return message;
        }
    }

    public class UpdateMEsEnabledMessage : UIShared.UIUpdate.UIUpdateMessage<SourceOps_SourceRules>
    {
        #region Overrides of UIUpdateMessage

        public override void UpdateUI()
        {
            SourceRulesController.Instance.UpdateME();
        }

        #endregion
    }


}
