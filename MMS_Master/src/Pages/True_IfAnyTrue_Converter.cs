/*
 * Multi-value converter that returns true only when the parameter is "MissouriTrue_IfAnyTrue", at
 * least one bound value is true, and the system model read from the frame is Missouri or Montana;
 * otherwise it returns false, or Binding.DoNothing after a logged exception.
 */
using System;
using System.Windows;
using System.Windows.Data;
using CplClient;
using SharedEnums;


namespace MMS_Master.Pages
{
	public class True_IfAnyTrue_Converter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			int trueCount = 0;
			try
			{
				if (Converters.IsValueValid(values) && parameter != null)
				{
					E_SystemModel systemModel = E_SystemModel.SystemModelUnknown;

					// With no model property, the model stays unknown, so the result is false.
					if (SystemResources.Frame.SystemSwitcher_Global.SystemModel.Property != null)
						systemModel = (E_SystemModel)Enum.ToObject(typeof(E_SystemModel), SystemResources.Frame.SystemSwitcher_Global.SystemModel.Property);

					// Each element is cast to bool?; a non-boolean element throws and ends in
					// Binding.DoNothing.
					foreach (bool? aBoolVal in values)
					{
						if (aBoolVal != null && aBoolVal == true)
						{
							trueCount++;
						}
					}

					if ((string)parameter == "MissouriTrue_IfAnyTrue" &&
						trueCount > 0 &&
						(systemModel == E_SystemModel.Missouri || systemModel == E_SystemModel.Montana))
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				else
					return false;
			}
			catch (Exception ex)
			{
				LogNut.LogManager.LogException(ex);
			}
			return Binding.DoNothing;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			return new object[] { Binding.DoNothing };
		}
	}
}
