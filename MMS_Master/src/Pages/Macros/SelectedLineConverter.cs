/*
 * Picks the background brush for a macro line from two bound values: the line's own 1-based number
 * and the master line number. The master line gets SelectedButtonColor. Executed-pause lines get
 * purple or orange. Lines that FeatureSupportIdentifier rejects get HistoryColor, except comments
 * and list elements. Every other line gets null, meaning no recolor. Invalid input or an exception
 * yields false instead of a brush.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using LogNut;
using SharedEnums;

namespace MMS_Master.Pages.Macros
{
	public sealed class SelectedLineConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (Converters.IsValueValid(values))
			{
				try
				{
					int selLine = System.Convert.ToInt32(values[0]);
					int masterLine = System.Convert.ToInt32(values[1]);

					if (selLine == masterLine)
						return App.GetSolidColorBrushResource("SelectedButtonColor", "#FF00A7EC");
					else
					{
						// Guards the 1-based to 0-based index; a line number beyond the list
						// returns null.
						if (MacroMgr.Instance.MacroLines.Count > selLine - 1)
						{
							MacroLineInfo x = MacroMgr.Instance.MacroLines[selLine - 1].MacroLineInfo;

							#region Executed Pause Color Handling
							if (x.NPid == System.Convert.ToInt32(E_EID.ExecutedPause))
							{
								// Exact ordinal comparison, including the leading space; any other
								// pause text gets orange.
								if (x.DataValue.CompareTo(" User Pause") == 0)
									return new SolidColorBrush(Colors.Purple);

								else
									return new SolidColorBrush(Colors.Orange);
							}
							#endregion

							#region Unsupported Line Color Handling
							if (x.ECplToken == E_CplToken.Comment)
							{
								// Do Nothing for comments.
							}
							else if ((x.ECplToken == E_CplToken.Event) && (x.NPid == System.Convert.ToInt32(E_EID.ExecutedPause)))
							{
							}
							else if (x.ECplToken == E_CplToken.SetListElement) // List Manager handling of unsupported.
							{
							}
							else if (!FeatureSupportIdentifier.Instance.IsSupportEditor(x))
								return App.GetSolidColorBrushResource("HistoryColor", "#FFB3A577");
							#endregion

							// Catch All
							return null;  // Don't recolor
						}
						return null;
					}
				}
				catch (Exception ex)
				{
					LogManager.LogException(ex);

					// Returns false, not a brush, so the bound property receives a value that is
					// not a Brush.
					return false;   // If any sort of error, catch and fault gracefully.
				}
			}

			return false;
		}

		/// <summary>
		/// One-way only; Binding.DoNothing leaves the source untouched.
		/// </summary>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			return new object[] { Binding.DoNothing };
		}

	}
}
