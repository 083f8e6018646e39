/*
 * Builds and keeps one shared wipe page model that mirrors every wipe point of use on the frame.
 * The base constructor runs first and calls the CreateWipePOUs override, so the per-ME collections
 * exist before this constructor picks its defaults from them. CreateWipePOUs makes one WipePOU per
 * keyer and partition, and one per partition transition wipe, for each ME. It binds each WipePOU's
 * Wipe and MixWipe to the frame's pattern-source property through converters. GetInstance creates
 * the model on first use, then on later calls refreshes the generator and split-assign references
 * from the frame.
 */
using System;
using UIShared.ViewModel;
using Devices;
using SharedEnums;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages
{
    public class WipeModel : WipeModelBase
    {
        /// <summary>
        /// Filled by GetInstance; later calls reuse this object instead of rebuilding the bindings.
        /// </summary>
        private static WipeModel _instance = null;
        public WipeModel()
        {
            // wipepouMEs is already populated here because the base constructor has run
            // CreateWipePOUs, so the defaults point at ME 0's first transition wipe. If no ME,
            // partition or transition wipe exists, the index throws and is logged, and the
            // remaining defaults stay unset.
            try
            {
                masterWipePOU = wipepouMEs[0].PTWs[0];
                masterWipePOUType = "PTW";
                MasterParameterGroup = "Pattern";
                masterME = SystemResources.Frame.ME[0];
                isSeparateSides = false;
                // Five empty slots; this constructor assigns no control to any of them.
                KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
            }
            catch(Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// The first call constructs the model. Every later call instead re-reads E_WipeGenerator
        /// and KeyerSplitAssign from the frame into the existing WipePOUs.
        /// </summary>
        public static WipeModel GetInstance()
        {
            if(_instance == null)
                _instance = new WipeModel();
            else
                _instance.ReassignWipePOUProperties();
            
            return _instance;
        }

        /// <summary>
        /// Runs from the base constructor, before this class's constructor body. An exception stops
        /// the build part-way and is only logged, so the MEs, Keyers and PTWs lists can end up
        /// shorter than the frame.
        /// </summary>
        public override void CreateWipePOUs()
        {
            try
            {
                KeyerPresetPatternSourceToWipeConverter keyerToStandardConverter = new KeyerPresetPatternSourceToWipeConverter();
                PTWPresetPatternSourceToWipeConverter ptwToStandardConverter = new PTWPresetPatternSourceToWipeConverter();

                KeyerPresetPatternSourceToMixWipeConverter keyerToStandardMixConverter = new KeyerPresetPatternSourceToMixWipeConverter();
                PTWPresetPatternSourceToMixWipeConverter ptwToStandardMixConverter = new PTWPresetPatternSourceToMixWipeConverter();

                // Both loop orders fix the list indices. Keyers is keyer-major, so keyer k,
                // partition p sits at k*NumberOfPartition+p, and ReassignWipePOUProperties depends
                // on that layout. PTWs is partition-major in the same way.
                for (int me = 0; me < SystemResources.Frame.ResourceModel.NumberOfMEPerFrame; me++)
                {
                    WipePOUME wipepouME = new WipePOUME();

                    for (int keyer = 0; keyer < SystemResources.Frame.ResourceModel.NumberOfMEKeyer; keyer++)
                    {
                        for (int partition = 0; partition < SystemResources.Frame.ResourceModel.NumberOfPartition; partition++)
                        {
                            WipePOU keyerwipewipepou = new WipePOU();
                            keyerwipewipepou.DID = SystemResources.Frame.ME[me].Keyers[keyer].KeyerWipe[partition].Pattern.DID;
                            // Every partition of one keyer binds to the same keyer-level property
                            // path and differs only by DID.
                            string path = "ME[" + me + "].Keyers[" + keyer + "].PresetPatternSource.Property";
                            System.Windows.Data.Binding wipeBinding = new System.Windows.Data.Binding(path);
                            // The path is resolved from the frame object, so the ME and keyer
                            // indices inside the string must match the loop indices.
                            wipeBinding.Source = SystemResources.Frame;
                            wipeBinding.Converter = keyerToStandardConverter;
                            // The keyer converter receives the keyer's own Wipe object as its
                            // parameter. The mix converter below receives the ME index instead.
                            wipeBinding.ConverterParameter = SystemResources.Frame.ME[me].Keyers[keyer].Wipe;
                            System.Windows.Data.BindingOperations.SetBinding(keyerwipewipepou, WipePOU.WipeProperty, wipeBinding);

                            //Binding for MixWipe
                            System.Windows.Data.Binding mixWipeBinding = new System.Windows.Data.Binding(path);
                            mixWipeBinding.Source = SystemResources.Frame;
                            mixWipeBinding.Converter = keyerToStandardMixConverter;
                            mixWipeBinding.ConverterParameter = me;
                            System.Windows.Data.BindingOperations.SetBinding(keyerwipewipepou, WipePOU.MixWipeProperty, mixWipeBinding);

                            keyerwipewipepou.E_WipeGenerator = SystemResources.Frame.ME[me].Keyers[keyer].PresetPatternSource;
                            keyerwipewipepou.POU = SystemResources.Frame.ME[me].Keyers[keyer].POU;
                            keyerwipewipepou.Mask = SystemResources.Frame.ME[me].Keyers[keyer].Mask;
                            keyerwipewipepou.KeyerSplitAssign = SystemResources.Frame.ME[me].Keyers[keyer].SplitAssign;

                            wipepouME.Keyers.Add(keyerwipewipepou);
                        }
                    }
                    for (int partition = 0; partition < SystemResources.Frame.ResourceModel.NumberOfPartition; partition++)
                    {
                        for (int ptw = 0; ptw < SystemResources.Frame.ResourceModel.NumberOfPartitionTransWipe; ptw++)
                        {
                            WipePOU ptwwipepou = new WipePOU();
                            ptwwipepou.DID = SystemResources.Frame.ME[me].Partitions[partition].PartitionTransitionWipes[ptw].DID;

                            // Transition wipes bind to their own source property. Both of their
                            // converters receive the ME index as the parameter.
                            string path = "ME[" + me + "].Partitions[" + partition + "].PartitionTransitionWipes[" + ptw + "].eWipeTransitionSource.Property";
                            System.Windows.Data.Binding wipeBinding = new System.Windows.Data.Binding(path);
                            wipeBinding.Source = SystemResources.Frame;
                            wipeBinding.Converter = ptwToStandardConverter;
                            wipeBinding.ConverterParameter = me;
                            System.Windows.Data.BindingOperations.SetBinding(ptwwipepou, WipePOU.WipeProperty, wipeBinding);

                            //Binding for MixWipe
                            System.Windows.Data.Binding mixWipeBinding = new System.Windows.Data.Binding(path);
                            mixWipeBinding.Source = SystemResources.Frame;
                            mixWipeBinding.Converter = ptwToStandardMixConverter;
                            mixWipeBinding.ConverterParameter = me;
                            System.Windows.Data.BindingOperations.SetBinding(ptwwipepou, WipePOU.MixWipeProperty, mixWipeBinding);

                            ptwwipepou.E_WipeGenerator = SystemResources.Frame.ME[me].Partitions[partition].PartitionTransitionWipes[ptw].eWipeTransitionSource;
                            ptwwipepou.POU = SystemResources.Frame.ME[me].Partitions[partition].PartitionTransitionWipes[ptw].POU;
                            // Transition wipes have no keyer mask or split assignment, so these
                            // stay null to set them apart from keyer entries.
                            ptwwipepou.Mask = null;
                            ptwwipepou.KeyerSplitAssign = null;

                            wipepouME.PTWs.Add(ptwwipepou);
                        }
                    }

                    wipepouMEs.Add(wipepouME);
                }
            }
            catch(Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Only the two references that can change on the frame are refreshed; the bindings, DID,
        /// POU and Mask are left as built. The loops cover five MEs and four keyers. Any index
        /// beyond what CreateWipePOUs built throws, and the exception is logged, which ends the
        /// pass.
        /// </summary>
        private void ReassignWipePOUProperties()
        {
            try
            {
                for (int me = 0; me < 5; me++)
                {
                    for (int keyer = 0; keyer < 4; keyer++)
                    {                        
                        for (int partition = 0; partition < SystemResources.Frame.ResourceModel.NumberOfPartition; partition++)
                        {
                            // Uses the keyer-major layout. With 2 partitions, keyer 1 partition 0
                            // is read from Keyers[1*2+0] = Keyers[2].
                            WipePOU keyerwipepou = MEs[me].Keyers[keyer * SystemResources.Frame.ResourceModel.NumberOfPartition + partition];
                            keyerwipepou.E_WipeGenerator = SystemResources.Frame.ME[me].Keyers[keyer].PresetPatternSource;
                            keyerwipepou.KeyerSplitAssign = SystemResources.Frame.ME[me].Keyers[keyer].SplitAssign;
                        }
                    }
                }
            }
            catch( Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }
    }
}
