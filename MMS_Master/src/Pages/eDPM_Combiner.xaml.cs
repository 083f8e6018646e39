/*
 * Drives the eDPM combiner page: three routed commands take a keyer or a short text code from the
 * view and write new values into device properties, and two converters turn those properties back
 * into button states. SecAssign and KeyerVisibleOnPartition change the LevelAssign and SplitAssign
 * values of one keyer, while PGMToggle flips one channel bit in a program-output Enable mask.
 * EDPMBitConverter reads that same mask bit for display, and both it and PGMToggle pick a width of
 * eight or six bits from the system model so they decode alike. Resubscribe and CleanUpResources
 * attach and detach change handlers on each channel's assignment properties of the first EDPM, and
 * the page model is one shared instance.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using System.Windows.Data;
using System.ComponentModel;

using SharedEnums;
using Devices;
using LogNut;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages
{
    public partial class eDPM_Combiner : PageBase
    {
        /// <summary>
        /// Any exception from loading the markup, getting the model or subscribing is logged and
        /// swallowed, so the page can still be created with the later steps skipped.
        /// </summary>
        public eDPM_Combiner()
        {
            try
            {
                InitializeComponent();
                PageModel = EDPMCombinerModel.GetInstance();
                SubscribeToSystemModel();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public static RoutedCommand SecAssign = new RoutedCommand("SecAssign", typeof(eDPM_Combiner));

        /// <summary>
        /// Flips the keyer's LevelAssign between 0 and 1; any other value is left as it is. A
        /// parameter that is not an IKeyer gives a null key, and the exception that follows is only
        /// logged.
        /// </summary>
        protected void ExecuteSecAssign(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                Devices.IKeyer currentKey = args.Parameter as Devices.IKeyer;

                // get the out put level property for the current key
                Devices.IProperty prop = currentKey.LevelAssign;

                int tempProperty = Convert.ToInt16(prop.Property);

                if (tempProperty == 0)
                {
                    prop.Property = 1;
                }
                else if (tempProperty == 1)
                {
                    prop.Property = 0;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Sets the priority properties of keyers when attempting  to set Keyer out to ProgramCleanFeed.
        /// </summary>
        public static RoutedCommand KeyerVisibleOnPartition = new RoutedCommand("KeyerVisibleOnPartition", typeof(eDPM_Combiner));

        /// <summary>
        /// Cycles SplitAssign: from 0 or 1 it goes to 2, and from 2 it returns to the keyer's
        /// LevelAssign value. For example, a keyer on level 1 that starts at 0 goes to 2 and then
        /// to 1, while one on level 0 goes 0, 2, 0. Nothing changes when either property holds any
        /// other value.
        /// </summary>
        protected void ExecuteKeyerVisibleOnPartition(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // get the out put level property for the current key
                Devices.IKeyer currentKey = args.Parameter as Devices.IKeyer;

                Devices.IProperty keyerProg = currentKey.SplitAssign;
                Devices.IProperty keyerLevel = currentKey.LevelAssign;

                int keyerProgramState = Convert.ToInt16(keyerProg.Property);
                int keyerssecLevel = Convert.ToInt16(keyerLevel.Property);

                // if key is to sec
                if (keyerssecLevel == 0)
                {
                    if (keyerProgramState == 0)
                    {
                        keyerProg.Property = 2;
                    }
                    else if (keyerProgramState == 1)
                    {
                        keyerProg.Property = 2;
                    }
                    else if (keyerProgramState == 2)
                    {
                        keyerProg.Property = 0;
                    }
                }
                // if key is to pri
                else if (keyerssecLevel == 1)
                {
                    if (keyerProgramState == 0)
                    {
                        keyerProg.Property = 2;
                    }
                    else if (keyerProgramState == 1)
                    {
                        keyerProg.Property = 2;
                    }
                    else if (keyerProgramState == 2)
                    {
                        keyerProg.Property = 1;
                    }
                }
            }
            catch(Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Toggles the PGM, Pri Clean Feed outputs for primary and secondary channels.
        /// </summary>
        public static RoutedCommand PGMToggle = new RoutedCommand("PGMToggle", typeof(eDPM_Combiner));

        public void ExecutePGMToggle(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // The parameter is a letter and a single digit, such as "B3": the letter picks the
                // output and partition, and the digit is the 1-based channel, so only channels 1
                // to 9 can be addressed.
                string parameter = args.Parameter.ToString();
                string output = parameter[0].ToString();
                int channel = Convert.ToInt16(parameter[1].ToString());

                int channelIndex = channel - 1;

                int outputType;
                int partition;

                // A is output 0 and B output 1 of partition 0, C is output 0 of partition 1, and
                // any other letter falls through to output 1 of partition 1.
                if (output.Equals("A"))
                {
                    outputType = 0;
                    partition = 0;
                }
                else if (output.Equals("B"))
                {
                    outputType = 1;
                    partition = 0;
                }
                else if (output.Equals("C"))
                {
                    outputType = 0;
                    partition = 1;
                }
                else
                {
                    outputType = 1;
                    partition = 1;
                }

                // EDPM  has 0 and 1 switchers
                Devices.IProperty outputStates = ((Devices.MixEffectBase)SystemResources.Frame.EDPM[0]).Partitions[partition].PGMOutputs[outputType].Enable;

                // The Enable value is a bit mask with one bit per channel, channel 1 in bit 0.
                int states = Convert.ToInt16(outputStates.Property);

                int totalKeyers = 6;
                // The width of the mask depends on the system model. Eight channels are decoded
                // when the system model reports eight keyers, otherwise six. Channels 7 and 8
                // on a six-channel frame always read as clear, so toggling them always adds their
                // bit.
                if (MMS_Window_Model.GetInstance().SystemModel == E_SystemModel.Salsa) 
                    totalKeyers = 8;
                // Subtracting or adding 2 raised to the channel index clears or sets just that
                // bit. For "B3" with a mask of 5 (bits 0 and 2), bit 2 reads as set and the new
                // mask is 5 - 4 = 1.
                bool bitSet = EDPMBitConverter.BitConverterHelper(states, channelIndex, totalKeyers);

                if (bitSet)
                    outputStates.Property = states - (int)Math.Pow(2, channelIndex);
                else
                    outputStates.Property = states + (int)Math.Pow(2, channelIndex);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Base resubscription runs first, then the system model, then LevelAssign and SplitAssign
        /// of each of the NumberOfMEKeyer channels of EDPM[0]. If a property is not a
        /// DeviceProperty the cast yields null, the exception is logged and the remaining channels
        /// stay unsubscribed.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                base.Resubscribe();

                SubscribeToSystemModel();

                for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfMEKeyer; i++)
                {
                    (SystemResources.Frame.EDPM[0].Channel[i].LevelAssign as Devices.CplParameters.DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(eDPM_Combiner_PropertyChanged);
                    (SystemResources.Frame.EDPM[0].Channel[i].SplitAssign as Devices.CplParameters.DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(eDPM_Combiner_PropertyChanged);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Removing with a fresh delegate works because delegates compare equal when they name the
        /// same method on the same target. Channel states are reset only after the handlers are
        /// removed.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // Unsubscribe to global model
                UnsubscribeToSystemModel();

                for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfMEKeyer; i++)
                {
                    (SystemResources.Frame.EDPM[0].Channel[i].LevelAssign as Devices.CplParameters.DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(eDPM_Combiner_PropertyChanged);
                    (SystemResources.Frame.EDPM[0].Channel[i].SplitAssign as Devices.CplParameters.DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(eDPM_Combiner_PropertyChanged);
                }

                // Clear channel properties
                ResetChannelStates();
            }
            catch(Exception e)
            {
                LogManager.LogException(e);
            }
        }

        void eDPM_Combiner_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }

    public class EDPMCombinerModel : PageModelBase
    {
        private static EDPMCombinerModel _instance = null;

        /// <summary>
        /// The instance is created on the first call and the same object is returned afterwards, so
        /// every construction of the page shares one model.
        /// </summary>
        public static EDPMCombinerModel GetInstance()
        {
            if (_instance == null)
                _instance = new EDPMCombinerModel();

            return _instance;
        }

        public EDPMCombinerModel()
        {
        }
    }

    public class EDPMBitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                // A null bound value leaves the target unchanged rather than showing false.
                if (value == null)
                    return Binding.DoNothing;

                // Power is indexed the same as Tag
                string num = parameter.ToString();
                // The parameter has the same letter-and-digit form as PGMToggle and only its
                // second character is read, so "A3" and "C3" both test bit 2.
                int number = System.Convert.ToInt16(num[1].ToString());

                int power = number - 1;

                // This width comes from the system model, the same test the toggle command uses,
                // so the displayed state and the toggle logic decode the same width.
                int totalChannels = MMS_Window_Model.GetInstance().SystemModel == E_SystemModel.Salsa ? 8 : 6;

                int intValue = System.Convert.ToInt16(value);

                // check power of the bit - EDPM has 0 and 1 switchers
                if (BitConverterHelper(intValue, power, totalChannels))
                    return true;

                return false;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
                // Parameters or values that cannot be converted are logged and leave the target
                // unchanged.
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Nothing is written back to the device through this converter.
            return Binding.DoNothing;
        }

        /// <summary>
        /// This is a Brute force binary conversion method used to set/unset bits in properties to get their channel states.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="power"></param>
        /// <param name="totalBit"></param>
        /// <returns></returns>
        public static bool BitConverterHelper(int value, int power, int totalBit)
        {
            try
            {
		        // Bits are peeled from the highest weight down: each weight that fits into what is
		        // left is marked and subtracted. For 6 with a width of 6, 4 and then 2 are taken,
		        // marking bits 2 and 1.
		        bool[] outputStates = new bool[totalBit];

                for (int i = 0; i < totalBit; i++)
                {
                    outputStates[i] = false;
                }

                // check power from top to bottom
                for (int j = totalBit - 1; j >= 0; j--)
                {
                    int power2 = (int)Math.Pow(2, j);

                    if (value >= power2)
                    {
                        // When the starting value fits in totalBit bits, the remainder after
                        // higher bits are removed is below twice this weight, so one of these two
                        // tests holds whenever the weight fits.
                        if (value == power2 || (value % power2) >= 1)
                        {
                            outputStates[j] = true;

                            value -= power2;
                        }
                    }
                }

                // return requested power bit from Me 1 - total # of keyers: matte, key1, key2,...key#
                if (power < outputStates.Length)
                {
                    return outputStates[power];
                } else {
					// An index at or beyond the width reads as clear.
					return false;
				}
            }
            catch (Exception e)
            {
                // A negative index throws on the array access and lands here, so it is logged and
                // read as clear.
                LogManager.LogException(e);

                return false;
            }
        }
    }

    /// <summary>
    /// Converter specifically for the Enabled Prog buttons
    /// </summary>
    public class PriKeyEnabled_Converter : IMultiValueConverter
    {

        /// <summary>
        /// values[0] is the keyer's visibility and values[1] its assignment, with -1 meaning none;
        /// the parameter "sec" marks the secondary button and any other text the primary. With an
        /// assignment, the result is true only when visibility matches the button kind: a visible
        /// keyer enables the secondary button and a hidden one the primary.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values) && parameter != null)
                {
                    bool visible = System.Convert.ToBoolean(values[0]);
                    int assign = System.Convert.ToInt32(values[1]);
                    bool secChan = parameter.ToString() == "sec";

                    if (assign == -1) //No assign
                    {
                        return false;
                    }
                    else if (!secChan && visible || secChan && !visible)
                    {
                        return false;
                    }
                    else
                        return true;
                }
                // Values rejected by Converters.IsValueValid, or a null parameter, leave the
                // target unchanged.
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
            // A single DoNothing element is returned whatever the number of target types, so no
            // source is updated.
            return new object[] { Binding.DoNothing };
        }
    }
}
