/*
 * Multi-value converter that turns a keyer's priority word into a localized label followed by a
 * position number from 1 to 6. When values[0] is 1 and the panel type in values[4] is 3 or 4, it
 * reads values[2] with the Sec label; in every other case it reads values[1] with the Pri label.
 * KeyPriorityConverter.DecimalToBase turns the chosen number into a string, which is cut into six
 * four-character groups, and each group is mapped to a keyer name. The keyer named by values[3] is
 * then looked for among those six names, and the first match gives the position. A logged
 * exception yields an empty string, and ConvertBack returns null, so the binding only runs one
 * way.
 */
using System;
using System.Windows;
using System.Windows.Data;
using MMS_Master.Localization;

namespace MMS_Master.Pages
{
	public class PriorityConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			try
			{
				// In the designer the converter returns a fixed placeholder instead of reading the
				// bound values.
				if (SystemResources.IsInDesignMode)
				{
					return "Value";
				}

				// verify that we have everything that's needed to calculate.
				if (values[0] != null && values[1] != null
					&& values[2] != null && values[3] != null && values[4] != null)
				{

					//values[0] = E2P
					//values[3] = KeyerType
					//values[4] = Panel type

					string priStr;
					// k1 to k6 hold the keyer names for positions 1 through 6; whichever branch
					// runs fills them, and the switch below reads them.
					string k1, k2, k3, k4, k5, k6;

					// The as operator yields null when values[0] is not a boxed short, so an E2P
					// of another type returns null rather than throwing.
					short? e2p = values[0] as short?;
					if (!e2p.HasValue)
						return null;

					// (short) unboxes values[4]; if the panel type is boxed as any other type, an
					// InvalidCastException is thrown, caught at the end, and the result is an
					// empty string.
					if (e2p == 1
						&& ((short)values[4] == 3 || (short)values[4] == 4))
					{
						// Unboxing needs values[2] to be a boxed uint exactly; unlike the primary
						// branch, a value of the wrong type throws instead of returning null.
						uint priorityValue = (uint)(values[2]);

						priStr = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Sec").InnerText;

						// The indexing below reads characters 0 through 23, so the returned string
						// must be at least 24 characters long; a shorter one throws and ends in
						// the empty-string result.
						string priHex = KeyPriorityConverter.DecimalToBase(priorityValue);

						// k1 comes from the last four characters and k6 from the first four, so
						// the position numbers count from the end of the string toward its start.
						k1 = KeyPriorityConverter.StringToKeyer(priHex[20].ToString() +
															 priHex[21].ToString() +
															 priHex[22].ToString() +
															 priHex[23].ToString());
						k2 = KeyPriorityConverter.StringToKeyer(priHex[16].ToString() +
															 priHex[17].ToString() +
															 priHex[18].ToString() +
															 priHex[19].ToString());
						k3 = KeyPriorityConverter.StringToKeyer(priHex[12].ToString() +
															 priHex[13].ToString() +
															 priHex[14].ToString() +
															 priHex[15].ToString());
						k4 = KeyPriorityConverter.StringToKeyer(priHex[8].ToString() +
															 priHex[9].ToString() +
															 priHex[10].ToString() +
															 priHex[11].ToString());
						k5 = KeyPriorityConverter.StringToKeyer(priHex[4].ToString() +
															 priHex[5].ToString() +
															 priHex[6].ToString() +
															 priHex[7].ToString());
						k6 = KeyPriorityConverter.StringToKeyer(priHex[0].ToString() +
															 priHex[1].ToString() +
															 priHex[2].ToString() +
															 priHex[3].ToString());
					}

					else if (e2p == 0 || (short)values[4] != 3 || (short)values[4] != 4) //default to primary priority
					{
						// Every case the first branch does not take ends up here and uses
						// values[1]; a value that is not a boxed uint returns null.
						uint? priorityValue = values[1] as uint?;
						if (!priorityValue.HasValue)
							return null;

						priStr = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Pri").InnerText;

						// Same 24-character requirement and the same slicing as in the branch
						// above, applied to the primary value.
						string priHex = KeyPriorityConverter.DecimalToBase(priorityValue.Value);

						k1 = KeyPriorityConverter.StringToKeyer(priHex[20].ToString() +
															 priHex[21].ToString() +
															 priHex[22].ToString() +
															 priHex[23].ToString());
						k2 = KeyPriorityConverter.StringToKeyer(priHex[16].ToString() +
															 priHex[17].ToString() +
															 priHex[18].ToString() +
															 priHex[19].ToString());
						k3 = KeyPriorityConverter.StringToKeyer(priHex[12].ToString() +
															 priHex[13].ToString() +
															 priHex[14].ToString() +
															 priHex[15].ToString());
						k4 = KeyPriorityConverter.StringToKeyer(priHex[8].ToString() +
															 priHex[9].ToString() +
															 priHex[10].ToString() +
															 priHex[11].ToString());
						k5 = KeyPriorityConverter.StringToKeyer(priHex[4].ToString() +
															 priHex[5].ToString() +
															 priHex[6].ToString() +
															 priHex[7].ToString());
						k6 = KeyPriorityConverter.StringToKeyer(priHex[0].ToString() +
															 priHex[1].ToString() +
															 priHex[2].ToString() +
															 priHex[3].ToString());
					}

					else
					{
						// default value
						return null;
					}

					// The cast throws if values[3] is not a string. Each case group compares the
					// six keyer names with one localized keyer label and returns that label's
					// position; for example, with values[3] "ME2Keyer3" and only k4 equal to the
					// K3 text, the result is priStr followed by " 4".
					switch ((string)values[3])
					{
						case "ME1Keyer1":
						case "ME2Keyer1":
						case "ME3Keyer1":
						case "ME4Keyer1":
						case "ME5Keyer1":
						case "EDPM1Channel1":
							{
								// The checks run from k1 to k6, so if two groups name the same
								// keyer, the lower position wins.
								if (k1 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K1").InnerText)
								{
									return (priStr + " 1");
								}
								else if (k2 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K1").InnerText)
								{
									return (priStr + " 2");
								}
								else if (k3 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K1").InnerText)
								{
									return (priStr + " 3");
								}
								else if (k4 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K1").InnerText)
								{
									return (priStr + " 4");
								}
								else if (k5 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K1").InnerText)
								{
									return (priStr + " 5");
								}
								else if (k6 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K1").InnerText)
								{
									return (priStr + " 6");
								}
							}
							// No group matched the keyer, so control falls through to the final
							// return of null.
							break;
						case "ME1Keyer2":
						case "ME2Keyer2":
						case "ME3Keyer2":
						case "ME4Keyer2":
						case "ME5Keyer2":
						case "EDPM1Channel2":
							{
								if (k1 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K2").InnerText)
								{
									return (priStr + " 1");
								}
								else if (k2 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K2").InnerText)
								{
									return (priStr + " 2");
								}
								else if (k3 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K2").InnerText)
								{
									return (priStr + " 3");
								}
								else if (k4 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K2").InnerText)
								{
									return (priStr + " 4");
								}
								else if (k5 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K2").InnerText)
								{
									return (priStr + " 5");
								}
								else if (k6 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K2").InnerText)
								{
									return (priStr + " 6");
								}
							}
							break;
						case "ME1Keyer3":
						case "ME2Keyer3":
						case "ME3Keyer3":
						case "ME4Keyer3":
						case "ME5Keyer3":
						case "EDPM1Channel3":
							{
								if (k1 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K3").InnerText)
								{
									return (priStr + " 1");
								}
								else if (k2 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K3").InnerText)
								{
									return (priStr + " 2");
								}
								else if (k3 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K3").InnerText)
								{
									return (priStr + " 3");
								}
								else if (k4 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K3").InnerText)
								{
									return (priStr + " 4");
								}
								else if (k5 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K3").InnerText)
								{
									return (priStr + " 5");
								}
								else if (k6 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K3").InnerText)
								{
									return (priStr + " 6");
								}
							}
							break;
						case "ME1Keyer4":
						case "ME2Keyer4":
						case "ME3Keyer4":
						case "ME4Keyer4":
						case "ME5Keyer4":
						case "EDPM1Channel4":
							{
								if (k1 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K4").InnerText)
								{
									return (priStr + " 1");
								}
								else if (k2 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K4").InnerText)
								{
									return (priStr + " 2");
								}
								else if (k3 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K4").InnerText)
								{
									return (priStr + " 3");
								}
								else if (k4 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K4").InnerText)
								{
									return (priStr + " 4");
								}
								else if (k5 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K4").InnerText)
								{
									return (priStr + " 5");
								}
								else if (k6 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K4").InnerText)
								{
									return (priStr + " 6");
								}
							}
							break;
						// Keyers 5 and 6 have no EDPM1 channel case, so EDPM1Channel5 or
						// EDPM1Channel6 reach the default and return null.
						case "ME1Keyer5":
						case "ME2Keyer5":
						case "ME3Keyer5":
						case "ME4Keyer5":
						case "ME5Keyer5":
							{
								if (k1 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K5").InnerText)
								{
									return (priStr + " 1");
								}
								else if (k2 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K5").InnerText)
								{
									return (priStr + " 2");
								}
								else if (k3 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K5").InnerText)
								{
									return (priStr + " 3");
								}
								else if (k4 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K5").InnerText)
								{
									return (priStr + " 4");
								}
								else if (k5 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K5").InnerText)
								{
									return (priStr + " 5");
								}
								else if (k6 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K5").InnerText)
								{
									return (priStr + " 6");
								}
							}
							break;
						case "ME1Keyer6":
						case "ME2Keyer6":
						case "ME3Keyer6":
						case "ME4Keyer6":
						case "ME5Keyer6":
							{
								if (k1 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K6").InnerText)
								{
									return (priStr + " 1");
								}
								else if (k2 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K6").InnerText)
								{
									return (priStr + " 2");
								}
								else if (k3 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K6").InnerText)
								{
									return (priStr + " 3");
								}
								else if (k4 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K6").InnerText)
								{
									return (priStr + " 4");
								}
								else if (k5 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K6").InnerText)
								{
									return (priStr + " 5");
								}
								else if (k6 == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K6").InnerText)
								{
									return (priStr + " 6");
								}
							}
							break;
						// Keyer names not listed above also return null.
						default:
							break;
					}
				}
				// Reached when one of the five required values is null or when no group matched
				// the keyer.
				return null;
			}
			catch (Exception ex)
			{
				// A logged exception gives the binding an empty string instead of null.
				LogNut.LogManager.LogException(ex);
			}
			return "";
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			// No conversion back to the source values is done.
			return null;
		}
	}
}
