using System;
using System.ComponentModel;
using Devices;
using LogNut;
using CplParameters = Devices.CplParameters;

namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    /// The wipe copy/swap page's state: the source and destination (an ME and one of its keyers
    /// or partition transition wipes, with the keyer's wipe option), the generator chosen, and
    /// the source values the copy reads (generator sources, pattern mix states, destination ME
    /// mode), read from the devices when asked.
    /// </summary>
    public class CopySwapWipesModel : INotifyPropertyChanged
    {
        private readonly WipeSideModel source;
        private readonly WipeSideModel dest;
        private E_WipeGenerator masterGenerator = E_WipeGenerator.K1;
        private bool isUndoEnabled;
        private bool isMattesIncluded;

        /// <summary>
        /// Both sides start on the frame's first ME and its first keyer.
        /// </summary>
        public CopySwapWipesModel()
        {
            source = new WipeSideModel();
            dest = new WipeSideModel();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #region Properties
        public WipeSideModel Source { get { return source; } }

        public WipeSideModel Dest { get { return dest; } }

        public E_WipeGenerator MasterGenerator
        {
            get { return masterGenerator; }
            set
            {
                masterGenerator = value;
                OnPropertyChanged("MasterGenerator");
            }
        }

        public bool IsUndoEnabled
        {
            get { return isUndoEnabled; }
            set
            {
                isUndoEnabled = value;
                OnPropertyChanged("IsUndoEnabled");
            }
        }

        public bool IsMattesIncluded
        {
            get { return isMattesIncluded; }
            set
            {
                isMattesIncluded = value;
                OnPropertyChanged("IsMattesIncluded");
            }
        }

        /// <summary>
        /// The source keyer's preset pattern source (0 when the source is not a keyer).
        /// </summary>
        public int KeyerPstPtnSource
        {
            get
            {
                KeyerBase keyer = source.MasterDevice as KeyerBase;
                return keyer != null ? ToInt(keyer.PresetPatternSource) : 0;
            }
        }

        /// <summary>
        /// The gen source of the source keyer's mask: the force mask partition (0) or the inhibit
        /// mask partition (1), by the source's keyer option.
        /// </summary>
        public int GenSource
        {
            get
            {
                KeyerBase keyer = source.MasterDevice as KeyerBase;
                if (keyer == null)
                {
                    return 0;
                }
                int partition = source.KeyerOption == KeyerOption.InhibitMask ? 1 : 0;
                return ToInt(keyer.MPartition[partition].Data.GenSource);
            }
        }

        /// <summary>
        /// The source partition transition wipe's source (0 when the source is not one).
        /// </summary>
        public int WipeTransSource
        {
            get
            {
                PartitionTransitionWipe wipe = source.MasterDevice as PartitionTransitionWipe;
                return wipe != null ? ToInt(wipe.eWipeTransitionSource) : 0;
            }
        }

        /// <summary>
        /// The destination ME's mode (eMEModeType value).
        /// </summary>
        public int DestMEMode
        {
            get { return dest.MasterME != null ? ToInt(dest.MasterME.Mode) : 0; }
        }

        /// <summary>
        /// Pattern mix of the wipe generator the source uses.
        /// </summary>
        public bool IsPatternMixOn
        {
            get
            {
                Wipe wipe = null;
                KeyerBase keyer = source.MasterDevice as KeyerBase;
                PartitionTransitionWipe transWipe = source.MasterDevice as PartitionTransitionWipe;
                if (keyer != null)
                {
                    wipe = new KeyerPresetPatternSourceToWipeConverter().Convert(keyer.PresetPatternSource.Property, null, keyer.Wipe, null) as Wipe;
                }
                else if (transWipe != null && source.MasterME != null)
                {
                    wipe = new PTWPresetPatternSourceToWipeConverter().Convert(transWipe.eWipeTransitionSource.Property, null, SystemResources.Frame.ME.IndexOf(source.MasterME), null) as Wipe;
                }
                return wipe != null && ToBool(wipe.PatternMix.On);
            }
        }

        public bool IsKeyerWipe1PatternMixOn
        {
            get
            {
                KeyerBase keyer = source.MasterDevice as KeyerBase;
                return keyer != null && ToBool(keyer.Wipe.PatternMix.On);
            }
        }

        public bool IsKeyerWipe2PatternMixOn
        {
            get
            {
                KeyerBase keyer = source.MasterDevice as KeyerBase;
                return keyer != null && keyer.Wipe2 != null && ToBool(keyer.Wipe2.PatternMix.On);
            }
        }
        #endregion

        private static int ToInt(IProperty property)
        {
            return property != null && property.Property != null ? Convert.ToInt32(property.Property) : 0;
        }

        private static bool ToBool(IProperty property)
        {
            return property != null && property.Property != null && Convert.ToBoolean(property.Property);
        }

        /// <summary>
        /// One side of the copy: the ME, its keyer or partition transition wipe, and the keyer's
        /// wipe option. Choosing another ME keeps the same kind and number of device on it.
        /// </summary>
        public class WipeSideModel : INotifyPropertyChanged
        {
            private MixEffectBase masterME;
            private CplParameters.DeviceBase masterDevice;
            private KeyerOption keyerOption = KeyerOption.PresetPattern;

            public WipeSideModel()
            {
                try
                {
                    masterME = SystemResources.Frame.ME[0];
                    masterDevice = masterME.Keyers[0] as CplParameters.DeviceBase;
                }
                catch (Exception e)
                {
                    LogManager.LogException(e);
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            private void OnPropertyChanged(string name)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
            }

            public MixEffectBase MasterME
            {
                get { return masterME; }
                set
                {
                    if (masterME != value)
                    {
                        CplParameters.DeviceBase oldDevice = masterDevice;
                        masterME = value;
                        MasterDevice = SameDeviceOn(masterME, oldDevice);
                        OnPropertyChanged("MasterME");
                    }
                }
            }

            public CplParameters.DeviceBase MasterDevice
            {
                get { return masterDevice; }
                set
                {
                    masterDevice = value;
                    OnPropertyChanged("MasterDevice");
                }
            }

            public KeyerOption KeyerOption
            {
                get { return keyerOption; }
                set
                {
                    keyerOption = value;
                    OnPropertyChanged("KeyerOption");
                }
            }

            public bool IsKeyer()
            {
                return masterDevice is KeyerBase;
            }

            public bool IsTransWipe()
            {
                return masterDevice is PartitionTransitionWipe;
            }

            /// <summary>
            /// The device of newME at the old device's position: the keyer of the same number, or
            /// the transition wipe of the same partition and number; else the first keyer.
            /// </summary>
            private static CplParameters.DeviceBase SameDeviceOn(MixEffectBase newME, CplParameters.DeviceBase oldDevice)
            {
                if (newME == null)
                {
                    return null;
                }
                foreach (MixEffectBase me in SystemResources.Frame.ME)
                {
                    int keyer = me.Keyers.IndexOf(oldDevice as KeyerBase);
                    if (keyer >= 0)
                    {
                        return keyer < newME.Keyers.Count ? newME.Keyers[keyer] as CplParameters.DeviceBase : null;
                    }
                    for (int partition = 0; partition < me.Partitions.Count; partition++)
                    {
                        int ptw = me.Partitions[partition].PartitionTransitionWipes.IndexOf(oldDevice as PartitionTransitionWipe);
                        if (ptw >= 0 && partition < newME.Partitions.Count && ptw < newME.Partitions[partition].PartitionTransitionWipes.Count)
                        {
                            return newME.Partitions[partition].PartitionTransitionWipes[ptw];
                        }
                    }
                }
                return newME.Keyers.Count > 0 ? newME.Keyers[0] as CplParameters.DeviceBase : null;
            }
        }
    }
}
