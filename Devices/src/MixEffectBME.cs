namespace Devices
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using CplClient;
    using Devices.CPLClientDotNet;
    using LogNut;
    using SharedEnums;

    /// <summary>
    /// Mixer was originally MixEffectBlock 
    /// </summary>
    public class MixEffectBME : MixEffectBase
    {
        #region Properties
        public IProperty Type
        {
            get { return this.typeProperty; }
        }

        public IProperty HoldSet
        {
            get { return this.holdProperty; }
        }
        #endregion 
        /// <summary>
        /// Initializes a new instance of the MixEffectBME class
        /// </summary>
        /// <param name="Name">Name of mix effect bank</param>
        /// <param name="DID">Device ID</param>
        public MixEffectBME(string Name, E_DID DID)
            : base(Name, DID, true, false)
        {
            // Any failure during construction is logged and swallowed, so a partly built bank can
            // exist with some collections empty.
            try
            {
                (Frame.Instance.Surface_Global.WhatSuiteAmI as INotifyPropertyChanged).PropertyChanged += OnWhatSuiteAmIPropertyChanged;
                // The suite subscription and acquire list come before any child devices are
                // created.
                this.SubscribeToMEAcquireList();

                int keyer;
                int meId;
                // meId is the logical mix-effect ID taken from this bank's DID; the keyer output
                // is not used here.
                CPLHelper.GetKeyerID(DID, out meId, out keyer, false);
                int tempDID;
                // Wash colour matte IDs are offset from a fixed base by meId, and the second matte
                // sits 0x100 above the first.
                tempDID = 0x0c001040 + meId;

                //create collections for bank/keyers ect to avoid nulls in the UI
                this._keyers = new ObservableCollection<IKeyer>();
                // All collections are created before the Create calls below, since those calls add
                // into them and the UI binds to them.
                this._complexwipegenerators = new ObservableCollection<ComplexWipeGenerator>();
                this._bkgds = new ObservableCollection<IBkgd>();
                this._pgmoutputs = new ObservableCollection<PGMOutput>();
                this._partitions = new ObservableCollection<Partition>();

                // Use rm constructor
                this.prisecpartition = new ObservableCollection<TransPartition>();
                this.prisecclrpartition = new ObservableCollection<TransPartition>();
                this._partitiontranswipe = new ObservableCollection<Matte>();
                this.prisectranswipe = new ObservableCollection<TransPartition>();
                this._abuPath = new ObservableCollection<MEABUPath>();
                this._wipePath = new ObservableCollection<MEWipePath>();
                this._tePath = new ObservableCollection<METEPath>();
                this._globalTEPath = new ObservableCollection<MEGlobalTEPath>();
                this._tranPath = new ObservableCollection<METranPath>();
                this._keyerPath = new ObservableCollection<MEKeyerPath>();
                this.keyChain = new ObservableCollection<KeyChain>();
                this.washcolortranspartition = new ObservableCollection<Matte>();
                this.washcolortranspartition.Add(new Matte("Wash Color Trans 0", (E_DID)(tempDID)));
                this.washcolortranspartition.Add(new Matte("Wash Color Trans 1", (E_DID)(tempDID + 0x100)));

                // Create keyers, backgrounds, outputs and partitions
                this.CreateKeyers(meId, Frame.Instance.ResourceModel.NumberOfBMEKeyer, "BME{0}Keyer{1}");
                this.CreateBackgrounds(Frame.Instance.ResourceModel.NumberOfBMEBackground, "BME{0}Bkgd{1}");
                this.CreatePGMOutputs();
                this.CreatePartitions();
                this.CreateComplexWipeGenerator(Frame.Instance.ResourceModel.NumberOfComplexWipeGenerator, "BME{0}ComplexWipe{1}"); // assign resource # for complex wipe generators
                this.CreateABUPath(false);
                this.CreateWipePath("BME{0}WipePath{1}");
                this.CreateTEPath("BME{0}TEPath{1}", Frame.Instance.ResourceModel.NumberOfBMEKeyer);
                this.CreateGlobalTEPath("BME{0}GlobalTEPath{1}");
                this.CreateTranPath("BME{0}TranPath{1}");
                this.CreateKeyerPath("BME{0}KeyerPath{1}", Frame.Instance.ResourceModel.NumberOfBMEKeyer);

                this.CreateKeyChain("BME{0}Keyer{1}Chain", Frame.Instance.ResourceModel.NumberOfBMEKeyer);
                this.CreateBkdChain("BME{0}BackgroundChain");

                // Allocate the devicepropery lists that we're going to use 
                // (data contained therein is cleaned-up on entry by construction)

                this.dpABU = new List<Devices.CplParameters.DeviceProperty>();
                this.dpWipe = new List<Devices.CplParameters.DeviceProperty>();
                this.dpTE = new List<Devices.CplParameters.DeviceProperty>();
                this.dpGlobalTE = new List<Devices.CplParameters.DeviceProperty>();
                this.dpTran = new List<Devices.CplParameters.DeviceProperty>();
                this.dpKeyer = new List<Devices.CplParameters.DeviceProperty>();

                this.dpABUHold = new List<Devices.CplParameters.DeviceProperty>();
                this.dpWipeHold = new List<Devices.CplParameters.DeviceProperty>();
                this.dpTEHold = new List<Devices.CplParameters.DeviceProperty>();
                this.dpGlobalTEHold = new List<Devices.CplParameters.DeviceProperty>();
                this.dpTranHold = new List<Devices.CplParameters.DeviceProperty>();
                this.dpKeyerHold = new List<Devices.CplParameters.DeviceProperty>();

                // Auto is forced off once construction has finished.
                this.isCheckedProperty.ModifyProperty(false);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Public method to create the keyers (used to allow DME to create keyers)
        /// </summary>
        /// <param name="meId">2R ME Letter (used to id which two memory we need to read DOWNSTREAM KEYERS UPSTREAM KEYERS</param>
        /// <param name="numKeyers">The number of keyers to create</param>
		/// <param name="header">The display name of the keyer.  {0} for meId and {1} for keyer #</param>
        public override void CreateKeyers(int meId, int numKeyers, string header)
        {
            // Only the low nibble of the bank DID is kept; each keyer's hold ID adds the keyer
            // index shifted left by 4.
            long deviceID = (int)DID & 0x0F;

			// V-010315 - Unify letter naming to use resources model
            eLogicalMEId id = (eLogicalMEId)meId;

            // Create the keyers and add them to collection
            int keyerID = 0;
            for (keyerID = 0; keyerID < numKeyers; keyerID++)
            {
                // Example: with a low nibble of 3, keyers 0, 1 and 2 get hold IDs 3, 19 and 35.
                long kID = deviceID + (keyerID << 4);
                // Enum.Parse throws if the number is not defined in E_DID, and the constructor's
                // catch then stops keyer creation at that point.
                E_DID did = (E_DID)Enum.Parse(typeof(E_DID), kID.ToString());
                E_DID cplDid = (E_DID)CPLDeviceIdEncoder.Encode(id, (KeyerIDType)keyerID, eEMemLevel.eMemLevelStd);

				int displayId = (int)id;
				// Logical IDs from eAltLogicalME_EM1 upward are shifted down by 11 for the display
				// name, and keyer numbers are shown starting at 1.
				if (displayId >= (int)eLogicalMEId.eAltLogicalME_EM1)
				{
						displayId -= 11;
				}

				string name = string.Format(header, displayId, keyerID + 1);
                this._keyers.Add(new KeyerBME(name, cplDid, did));
            }
        }

        /// <summary>
        /// Public method to create the pgm outputs (used to allow DME to create keyers)
        /// </summary>
        public override void CreatePGMOutputs()
        {
            // Create the PGM Outputs and add them to collection
            int numbToAdd;
            int meType;
            // Only the logical mix-effect ID is needed; the keyer output is discarded.
            CPLHelper.GetKeyerID(this.DID, out meType, out numbToAdd, false);

            int meType_converted = meType;

		    // Output A and B are encoded the same way and differ only in the PGM output type.
		    SharedEnums.E_DID did = (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)meType_converted, eMEPartitionType.ePartUSKeyer, eMEPGMOutputType.ePGMOutA);
		    SharedEnums.E_DID cplDid = (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)meType_converted, eMEPartitionType.ePartUSKeyer, eMEPGMOutputType.ePGMOutB);

            PGMOutput output = new PGMOutput("PGM Out A", did);
            PGMOutput cplOutput = new PGMOutput("PGM Out B", cplDid);

            // A is added before B, so index 0 is A and index 1 is B.
            this._pgmoutputs.Add(output);
            this._pgmoutputs.Add(cplOutput);
        }

        /// <summary>
        /// Public method to create the various partitions (used to allow DME to create partitions)
        /// </summary>
        public override void CreatePartitions()
        {
            int me_type;
            int keyer;
            CPLHelper.GetKeyerID(this.DID, out me_type, out keyer, false);

            eLogicalMEId id = (eLogicalMEId)me_type;
            // Converts the logical ID into a 1-based bank number for the name; for example, the ID
            // equal to eAltLogicalME_EM1 becomes "BME 1".
            me_type = me_type - Convert.ToInt32(eLogicalMEId.eAltLogicalME_EM1);///11;
            me_type++;
            SharedEnums.E_DID did = (E_DID)CPLDeviceIdEncoder.Encode(id, eMEPartitionType.ePartUSKeyer, eEMemLevel.eMemLevelStd);
            string name = string.Format("BME {0}", me_type);

            long deviceID = (int)DID & 0x0F;
            long kID = deviceID;
            // The partition holds use the same low-nibble scheme as the keyers: A at the nibble
            // itself, B at the nibble plus 16.
            E_DID mainAHold = (E_DID)Enum.Parse(typeof(E_DID), kID.ToString());
            kID = deviceID + (1 << 4);
            E_DID mainBHold = (E_DID)Enum.Parse(typeof(E_DID), kID.ToString());

            Partition partition = new Partition(name, did, mainAHold);

            // The partition is built before the outputs, user transitions and wipes are added
            // because each of those calls takes it.
            this.AddPGMOutputs(partition, id, null);

            // Add this to UserTransition collection
            this.AddUserTransition(partition, id, null);

            // Create the Keyer Transitions and to collection
            this.AddMatteTrans(did, name, id, (E_DID)0xff, "");

            // Create the Transition Wipes Butons and add them to collection
           this.AddPartitionTransWipe(did, name, id, me_type, (E_DID)0xff, "");

            // Create the Transition Wipes Butons and add them to collection
            this.AddPartitionTransitionWipe(partition, id, null);
            // Takes the 1-based bank number computed above, not the logical ID.
            this.AddPriSecWipe12(me_type);
        }
    }
}
