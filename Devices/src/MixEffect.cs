/*
 * Builds one mix-effect device from its name and DID. It hooks change notification on the global
 * suite setting, subscribes to the ME acquire list and takes a keyer index (pow) from the DID. It
 * then creates every child collection empty and fills them through the Create helpers, allocates
 * the device-property lists and clears the checked property. Any exception is logged and
 * swallowed, so a failure part way through leaves the object only partly built.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Devices.CPLClientDotNet;
using EMS.Interfaces;
using LogNut;
using SharedEnums;

namespace Devices
{
    public class MixEffect : MixEffectBase
    {
        /// <summary>
        /// Exposes the base class's typeProperty, read-only; HoldSet below does the same for
        /// holdProperty.
        /// </summary>
        public IProperty Type
        {
            get { return typeProperty; }
        }
        public IProperty HoldSet
        {
            get { return holdProperty; }
        }

        /// <summary>
        /// Both trailing flags passed to the base constructor are fixed to true for this device.
        /// </summary>
        public MixEffect(string Name, E_DID DID)
            : base(Name, DID, true, true)
        {
            try
            {
                (Frame.Instance.Surface_Global.WhatSuiteAmI as INotifyPropertyChanged).PropertyChanged += OnWhatSuiteAmIPropertyChanged;

                SubscribeToMEAcquireList();

                int me;
                int pow;

                // Only pow is used afterwards: it offsets the wash color matte IDs and is passed
                // to CreateKeyers.
                CPLHelper.GetKeyerID(DID, out pow, out me, false);
                // Example: pow = 2 gives MEBaseNum = 201330754, so the two wash color mattes get
                // DIDs 201330754 and 201331010.
                int MEBaseNum = 201330752 + pow;

                // Every collection starts empty, and all are assigned before any Create helper
                // below runs.
                _keyers = new ObservableCollection<IKeyer>() { };
                _complexwipegenerators = new ObservableCollection<ComplexWipeGenerator>() { };
                _bkgds = new ObservableCollection<IBkgd>() { };
                _pgmoutputs = new ObservableCollection<PGMOutput>() { };
                _partitions = new ObservableCollection<Partition>() { };
                prisecpartition = new ObservableCollection<MixEffectBase.TransPartition>() { };
                prisecclrpartition = new ObservableCollection<MixEffectBase.TransPartition>() { };
                _partitiontranswipe = new ObservableCollection<Matte>() { };
                prisectranswipe = new ObservableCollection<MixEffectBase.TransPartition>() { };
                _abuPath = new ObservableCollection<MEABUPath>() { };
                _wipePath = new ObservableCollection<MEWipePath>() { };
                _tePath = new ObservableCollection<METEPath>() { };
                _globalTEPath = new ObservableCollection<MEGlobalTEPath>() { };
                _tranPath = new ObservableCollection<METranPath>() { };
                _keyerPath = new ObservableCollection<MEKeyerPath>() { };
                keyChain = new ObservableCollection<KeyChain>() { };
                _priorityCutoffs = new ObservableCollection<MixEffectBase.PriorityCutoff>() { };

                washcolortranspartition = new ObservableCollection<Matte>() { };
                // The two wash color transition mattes use DIDs exactly 256 apart.
                washcolortranspartition.Add(new Matte("Wash Color Trans 0", (E_DID)MEBaseNum));
                washcolortranspartition.Add(new Matte("Wash Color Trans 1", (E_DID)(MEBaseNum + 256)));

                // The keyer, TE path, keyer path and key chain counts all come from
                // NumberOfMEKeyer, so they grow together; each format string takes two
                // placeholders.
                CreateKeyers(pow, Frame.Instance.ResourceModel.NumberOfMEKeyer, "ME{0}Keyer{1}");
                CreateBackgrounds(Frame.Instance.ResourceModel.NumberOfMEBackground, "ME{0}Bkgd{1}");
                CreatePGMOutputs();
                CreatePartitions();
                CreateComplexWipeGenerator(Frame.Instance.ResourceModel.NumberOfComplexWipeGenerator, "ME{0}ComplexWipe{1}");
                CreateABUPath(true);
                CreateWipePath("ME{0}WipePath{1}");
                CreateTEPath("ME{0}TEPath{1}", Frame.Instance.ResourceModel.NumberOfMEKeyer);
                CreateGlobalTEPath("ME{0}GlobalTEPath{1}");
                CreateTranPath("ME{0}TranPath{1}");
                CreateKeyerPath("ME{0}KeyerPath{1}", Frame.Instance.ResourceModel.NumberOfMEKeyer);
                CreateKeyChain("ME{0}Keyer{1}Chain", Frame.Instance.ResourceModel.NumberOfMEKeyer);
                CreateBkdChain("ME{0}BackgroundChain");

                // The six property lists and their six Hold counterparts start empty and are
                // allocated only after the Create calls above.
                dpABU = new List<CplParameters.DeviceProperty>();
                dpWipe = new List<CplParameters.DeviceProperty>();
                dpTE = new List<CplParameters.DeviceProperty>();
                dpGlobalTE = new List<CplParameters.DeviceProperty>();
                dpTran = new List<CplParameters.DeviceProperty>();
                dpKeyer = new List<CplParameters.DeviceProperty>();

                dpABUHold = new List<CplParameters.DeviceProperty>();
                dpWipeHold = new List<CplParameters.DeviceProperty>();
                dpTEHold = new List<CplParameters.DeviceProperty>();
                dpGlobalTEHold = new List<CplParameters.DeviceProperty>();
                dpTranHold = new List<CplParameters.DeviceProperty>();
                dpKeyerHold = new List<CplParameters.DeviceProperty>();

                // Clearing the checked state is the last step, so it runs only if everything above
                // succeeded.
                isCheckedProperty.ModifyProperty(false);
            }
            catch (Exception e)
            {
                // The exception is logged but not rethrown, so the caller still receives the
                // instance.
                LogManager.LogException(e);
            }
        }
    }
}
