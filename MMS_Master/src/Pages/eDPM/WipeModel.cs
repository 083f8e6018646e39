/*
 * Builds and hands out a single shared wipe model for the eDPM page. On construction it creates,
 * for each ME, a list of keyer wipe entries and a list of partition-transition wipe entries. Each
 * entry's Wipe and MixWipe are bound to the frame's pattern source through converters, and the
 * first PTW of the first ME becomes the master entry. GetInstance builds the model once; on later
 * calls it refreshes each keyer entry's generator and split-assign references. GetGeneratorText
 * maps a source enum value to a short label.
 */
using System;
using System.Windows;
using System.Windows.Data;
using MMS_Master.CustomControls;
using Devices;
using LogNut;
using SharedEnums;

namespace MMS_Master.Pages.eDPM
{
    public class WipeModel : WipeModelBase
    {
        /// <summary>
        /// The one instance returned by every GetInstance call after the first.
        /// </summary>
        private static WipeModel _instance = null;

        /// <summary>
        /// The base constructor runs first and calls the overridden CreateWipePOUs, so wipepouMEs
        /// is already filled when the next line reads it. If no ME or no PTW was created, that
        /// index throws. The exception is logged and the rest of the body is skipped, so the knob
        /// array stays unset.
        /// </summary>
        public WipeModel()
        {
            try
            {
                masterWipePOU = wipepouMEs[0].PTWs[0];
                masterWipePOUType = "PTW";
                MasterParameterGroup = "Pattern";
                masterME = SystemResources.Frame.EDPM[0];
                isSeparateSides = false;
                KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The first call constructs the model. Every later call returns the same object, but first
        /// re-reads the generator and split-assign references for the keyer entries.
        /// </summary>
        public static WipeModel GetInstance()
        {
            if (_instance == null)
                _instance = new WipeModel();
            else
                _instance.ReassignWipePOUProperties();

            return _instance;
        }

        public override void CreateWipePOUs()
        {
            try
            {
                // One converter of each kind is shared by all the bindings created below.
                var keyerPresetPatternSourceToWipeConverter = new KeyerPresetPatternSourceToWipeConverter();
                var ptwPresetPatternSourceToWipeConverter = new PTWPresetPatternSourceToWipeConverter();
                var keyerPresetPatternSourceToMixWipeConverter = new KeyerPresetPatternSourceToMixWipeConverter();
                var ptwPresetPatternSourceToMixWipeConverter = new PTWPresetPatternSourceToMixWipeConverter();

                // One WipePOUME is built per ME reported by the resource model. It is added to the
                // collection only after both of its lists are filled.
                for (int i = 0; i < SystemResources.Frame.ResourceModel.NumberOfMEPerFrame; i++)
                {
                    var wipePouME = new WipePOUME();

                    for (int k = 0; k < SystemResources.Frame.ResourceModel.NumberOfMEKeyer; k++)
                    {
                        for (int j = 0; j < SystemResources.Frame.ResourceModel.NumberOfPartition; j++)
                        {
                            var wipePOU = new WipePOU();
                            // The keyer entry's DID is taken from the keyer wipe pattern of
                            // partition j on channel k.
                            wipePOU.DID = ((KeyerBase)SystemResources.Frame.EDPM[0].Channel[k]).KeyerWipe[j].Pattern.DID;

                            // For example, with i = 1 and k = 0, the path is
                            // ME[1].Channel[0].PresetPatternSource.Property, resolved against
                            // SystemResources.Frame.
                            string bindingPath = "ME[" + i + "].Channel[" + k + "].PresetPatternSource.Property";
                            var wipeBinding = new Binding(bindingPath);
                            wipeBinding.Source = SystemResources.Frame;
                            wipeBinding.Converter = keyerPresetPatternSourceToWipeConverter;
                            // The Wipe converter receives the channel's Wipe object as its
                            // parameter, while the MixWipe converter below receives the ME index.
                            wipeBinding.ConverterParameter = ((KeyerBase)SystemResources.Frame.EDPM[0].Channel[k]).Wipe;
                            BindingOperations.SetBinding(wipePOU, WipePOU.WipeProperty, wipeBinding);
                            var mixWipeBinding = new Binding(bindingPath);
                            mixWipeBinding.Source = SystemResources.Frame;
                            mixWipeBinding.Converter = keyerPresetPatternSourceToMixWipeConverter;
                            mixWipeBinding.ConverterParameter = i;
                            BindingOperations.SetBinding(wipePOU, WipePOU.MixWipeProperty, mixWipeBinding);
                            wipePOU.E_WipeGenerator = ((KeyerBase)SystemResources.Frame.EDPM[0].Channel[k]).PresetPatternSource;
                            wipePOU.POU = ((KeyerBase)SystemResources.Frame.EDPM[0].Channel[k]).POU;
                            wipePOU.Mask = ((KeyerBase)SystemResources.Frame.EDPM[0].Channel[k]).Mask;
                            wipePOU.KeyerSplitAssign = ((KeyerBase)SystemResources.Frame.EDPM[0].Channel[k]).SplitAssign;
                            // Entries are added keyer-major. With 2 partitions, keyer 1 partition
                            // 0 lands at Keyers[2]. ReassignWipePOUProperties relies on this order
                            // when it maps slot k back to channel k / NumberOfPartition.
                            wipePouME.Keyers.Add(wipePOU);
                        }
                    }
                    // PTW entries are added partition-major, at index j *
                    // NumberOfPartitionTransWipe + k. With 2 wipes per partition, partition 1 wipe
                    // 0 lands at PTWs[2].
                    for (int j = 0; j < SystemResources.Frame.ResourceModel.NumberOfPartition; j++)
                    {
                        for (int k = 0; k < SystemResources.Frame.ResourceModel.NumberOfPartitionTransWipe; k++)
                        {
                            var wipePOU = new WipePOU();
                            wipePOU.DID = ((Devices.CplParameters.DeviceBase)((MixEffectBase)SystemResources.Frame.EDPM[0]).Partitions[j].PartitionTransitionWipes[k]).DID;

                            string bindingPath = "ME[" + i + "].Partitions[" + j + "].PartitionTransitionWipes[" + k + "].eWipeTransitionSource.Property";
                            var wipeBinding = new Binding(bindingPath);
                            wipeBinding.Source = SystemResources.Frame;
                            wipeBinding.Converter = ptwPresetPatternSourceToWipeConverter;
                            // Both PTW converters receive the ME index as their parameter.
                            wipeBinding.ConverterParameter = i;
                            BindingOperations.SetBinding(wipePOU, WipePOU.WipeProperty, wipeBinding);
                            var mixWipeBinding = new Binding(bindingPath);
                            mixWipeBinding.Source = SystemResources.Frame;
                            mixWipeBinding.Converter = ptwPresetPatternSourceToMixWipeConverter;
                            mixWipeBinding.ConverterParameter = i;
                            BindingOperations.SetBinding(wipePOU, WipePOU.MixWipeProperty, mixWipeBinding);
                            wipePOU.E_WipeGenerator = ((MixEffectBase)SystemResources.Frame.EDPM[0]).Partitions[j].PartitionTransitionWipes[k].eWipeTransitionSource;
                            wipePOU.POU = ((MixEffectBase)SystemResources.Frame.EDPM[0]).Partitions[j].PartitionTransitionWipes[k].POU;
                            // PTW entries carry no mask or split assign, so both are left null.
                            wipePOU.Mask = null;
                            wipePOU.KeyerSplitAssign = null;
                            wipePouME.PTWs.Add(wipePOU);
                        }
                    }
                    wipepouMEs.Add(wipePouME);
                }
            }
            catch (Exception ex)
            {
                // A failure part way through leaves wipepouMEs with only the MEs completed before
                // it. The ME under construction is discarded.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Walks a fixed grid of 5 MEs by 4 keyer slots. Slot k maps to channel k /
        /// NumberOfPartition, so with 2 partitions, slots 0 and 1 use channel 0 and slots 2 and 3
        /// use channel 1. Only E_WipeGenerator and KeyerSplitAssign are refreshed; bindings, DID,
        /// POU and Mask stay as they were created. If there are fewer entries than the grid, the
        /// exception is logged and the slots already visited keep their new values.
        /// </summary>
        private void ReassignWipePOUProperties()
        {
            try
            {
                for (int j = 0; j < 5; j++)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        WipePOU wipePOU = MEs[j].Keyers[k];

                        wipePOU.E_WipeGenerator = ((KeyerBase)SystemResources.Frame.EDPM[0].Channel[k / SystemResources.Frame.ResourceModel.NumberOfPartition]).PresetPatternSource;
                        wipePOU.KeyerSplitAssign = ((KeyerBase)SystemResources.Frame.EDPM[0].Channel[k / SystemResources.Frame.ResourceModel.NumberOfPartition]).SplitAssign;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Any type other than exactly "Keyer" (the comparison is case-sensitive) is read as a wipe
        /// transition source. A state that matches no listed member returns an empty string,
        /// because Enum.ToObject accepts undefined values.
        /// </summary>
        public static string GetGeneratorText(string type, int state)
        {
            if (type.Equals("Keyer"))
            {
                var eKeyerSource = (eKeyerPstPttnSource)Enum.ToObject(typeof(eKeyerPstPttnSource), state);

                if (eKeyerSource == eKeyerPstPttnSource.PATTERN_1)
                    return "P1";
                else if (eKeyerSource == eKeyerPstPttnSource.PATTERN_2)
                    return "P2";
                else if (eKeyerSource == eKeyerPstPttnSource.KEYER_WIPE_1)
                {
                    // Only keyer sources have the KeyerWipe1, KeyerWipe2 and Box labels. The
                    // transition branch below has no equivalents.
                    return "KeyerWipe1";
                }
                else if (eKeyerSource == eKeyerPstPttnSource.KEYER_WIPE_2)
                {
                    return "KeyerWipe2";
                }
                else if (eKeyerSource == eKeyerPstPttnSource.BOX)
                    return "Box";
                else if (eKeyerSource == eKeyerPstPttnSource.USER_1)
                    return "U1";
                else if (eKeyerSource == eKeyerPstPttnSource.USER_2)
                    return "U2";
                else if (eKeyerSource == eKeyerPstPttnSource.SAT_1)
                    return "S1";
                else if (eKeyerSource == eKeyerPstPttnSource.SAT_2)
                    return "S2";
                else
                    return "";
            }
            else
            {
                var eWipeSource = (eWipeTransitionSource)Enum.ToObject(typeof(eWipeTransitionSource), state);

                if (eWipeSource == eWipeTransitionSource.PATTERN_1)
                    return "P1";
                else if (eWipeSource == eWipeTransitionSource.PATTERN_2)
                    return "P2";
                else if (eWipeSource == eWipeTransitionSource.USER_1)
                    return "U1";
                else if (eWipeSource == eWipeTransitionSource.USER_2)
                    return "U2";
                else if (eWipeSource == eWipeTransitionSource.SAT_1)
                    return "S1";
                else if (eWipeSource == eWipeTransitionSource.SAT_2)
                    return "S2";
                else
                    return "";
            }
        }
    }
}
