/*
 * Turns a bound value into display text. Design mode gets a fixed P1 generator text, and on
 * schooner or slapshot models the U1 and U2 generator texts are cut to one character. The binding
 * is one-way, since ConvertBack returns DoNothing.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

using LogNut;

namespace MMS_Master.Pages
{
	public class LittleBoxDisplayNameConverter : IValueConverter
	{
		public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			try
			{
				if (SystemResources.IsInDesignMode)
				{
					return WipesHelper.GetGeneratorText(WipesHelper.EGeneratorNameType.ET_P1, 0);
				}

				if (Converters.IsValueValid(value))
				{
					String valueString = System.Convert.ToString(value);


                    // If we're a schooner/slapshot, intercept U1 and U2 to show only what we need to
                    if (SystemResources.Frame.ResourceModel.IsSchooner || SystemResources.Frame.ResourceModel.IsSlapshot)
                    {
                        if (String.Compare(valueString, WipesHelper.GetGeneratorText(WipesHelper.EGeneratorNameType.ET_U1, 0), true) == 0 ||
                            String.Compare(valueString, WipesHelper.GetGeneratorText(WipesHelper.EGeneratorNameType.ET_U2, 0), true) == 0)
                        {
                            // The comparison above ignores case, so only a value whose text
                            // matches either generator text is cut down to its first character.
                            return valueString.First().ToString();
                        }

                    }

					return valueString;
				}
				else
				{
					// An invalid value leaves the target unchanged instead of showing empty text.
					return Binding.DoNothing;
				}
			}
			catch(Exception exception)
			{
				// Any failure is logged and handled like an invalid value, so Convert itself never
				// throws.
				LogManager.LogException(exception);

				return Binding.DoNothing;
			}
		}

		public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
		{
			return Binding.DoNothing;
		}
	}
}
