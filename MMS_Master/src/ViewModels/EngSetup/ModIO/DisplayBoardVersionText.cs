/*
 * Maps a bound short value to Visibility, showing the element when the value is positive and
 * hiding it otherwise. Invalid values, and any cast or conversion failure, return
 * Binding.DoNothing so the target keeps its current value.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Globalization;
using LogNut;
using SharedEnums;
namespace MMS_Master.ViewModels.EngSetup.ModIO
{
	public class DisplayBoardVersionText : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				if (Pages.Converters.IsValueValid(value))
				{
					// A true parameter inverts the mapping: value 3 gives Hidden and 0 gives
					// Visible.
					if (System.Convert.ToBoolean(parameter))
					{
						if ((short)value > 0)
						{
							return Visibility.Hidden;
						}
						else
						{
							return Visibility.Visible;
						}
					}
					else
					{
						if ((short)value > 0)
						{
							return Visibility.Visible;
						}
						else
						{
							return Visibility.Hidden;
						}
					}
				}
				else
				{
					return Binding.DoNothing;
				}
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
				return Binding.DoNothing;
			}
		}
		public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
		{
			return Binding.DoNothing;
		}
	}
}
