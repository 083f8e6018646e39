/*
 * Builds the child-device tree of an M/E unit: keyers, backgrounds, program outputs, partitions,
 * wipe generators, path objects and chains. Each child gets a device ID derived from this unit's
 * own DID, either through the CPL encoder or by adding multiples of 0x10 to the DID's low nibble.
 * The constructor creates only the complex-wipe partitions, and callers then run the Create
 * methods; CreatePGMOutputs must come before CreatePartitions, because partitions reuse the first
 * two program outputs. Once the paths exist, the Assign methods subscribe to each path's Type or
 * Hold property and record it so the Unassign methods can detach. Each change recomputes an
 * aggregate Type or Hold by bit-encoding every included path's source and ANDing the results, so
 * the aggregate names a source only when all paths agree.
 */
#region Imports

using System;
using System.Windows.Interop;
using SharedEnums;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Devices.CplParameters;
using System.ComponentModel;
using JetBrains.Annotations;
using LogNut;
using Devices.CPLClientDotNet;

#endregion

namespace Devices
{
	/// <summary>
	/// Abstract base: derived types choose which Create methods to call, with what counts and
	/// format headers. Most Create methods turn an ME index of 11 or more into a display index by
	/// subtracting 11.
	/// </summary>
	public abstract class MixEffectBase : DeviceBase, IStatefulDevice, INotifyPropertyChanged
	{
		#region Local Variable Decalartions
		/// <summary>
		/// Type properties subscribed by AssignTypePropertyChangedEventHandler, one list per path
		/// kind. They are kept so UnassignTypePropertyChangedEventHandler can detach from the same
		/// objects and then clear the lists.
		/// </summary>
		protected List<DeviceProperty> dpABU;
		protected List<DeviceProperty> dpWipe;
		protected List<DeviceProperty> dpTE;
		protected List<DeviceProperty> dpGlobalTE;
		protected List<DeviceProperty> dpTran;
		protected List<DeviceProperty> dpKeyer;
		/// <summary>
		/// Hold counterparts of the lists above, filled by AssignHoldPropertyChangedEventHandler
		/// and emptied by UnassignHoldPropertyChangedEventHandler.
		/// </summary>
		protected List<DeviceProperty> dpABUHold;
		protected List<DeviceProperty> dpWipeHold;
		protected List<DeviceProperty> dpTEHold;
		protected List<DeviceProperty> dpGlobalTEHold;
		protected List<DeviceProperty> dpTranHold;
		protected List<DeviceProperty> dpKeyerHold;

		#endregion

		/// <summary>
		/// Child collections filled by the Create and Add methods. The properties below return the
		/// collection objects themselves, so callers see later additions.
		/// </summary>
		protected ObservableCollection<IKeyer> _keyers;
		protected ObservableCollection<IBkgd> _bkgds;
		protected ObservableCollection<ComplexWipeGenerator> _complexwipegenerators;
		protected ObservableCollection<ComplexWipePartition> _cwpartition;
		protected ObservableCollection<Matte> washcolortranspartition;
		protected ObservableCollection<PGMOutput> _pgmoutputs;
		protected ObservableCollection<PriorityCutoff> _priorityCutoffs;
		protected ObservableCollection<Partition> _partitions;
		protected ObservableCollection<MEABUPath> _abuPath;
		protected ObservableCollection<MEWipePath> _wipePath;
		protected ObservableCollection<METEPath> _tePath;
		protected ObservableCollection<MEGlobalTEPath> _globalTEPath;
		protected ObservableCollection<METranPath> _tranPath;
		protected ObservableCollection<MEKeyerPath> _keyerPath;
		protected ObservableCollection<eDPMKeyerPath> _edpmKeyerPath;
		/// <summary>
		/// prisecpartition is filled by AddMatteTrans with wipe-level groups, prisecclrpartition by
		/// AddPartitionTransWipe with color-level MatteGen groups, and prisectranswipe by
		/// AddPriSecWipe12.
		/// </summary>
		protected ObservableCollection<TransPartition> prisecpartition;
		protected ObservableCollection<Matte> _partitiontranswipe;
		protected ObservableCollection<TransPartition> prisecclrpartition;
		protected ObservableCollection<TransPartition> prisectranswipe;
		protected ObservableCollection<KeyChain> keyChain;
		/// <summary>
		/// Single background chain; it stays null until CreateBkdChain runs.
		/// </summary>
		protected BkdChain bkdChain;

		#region Properties

		public ObservableCollection<IKeyer> Keyers
		{
			get
			{
				return _keyers;
			}
		}

		public ObservableCollection<IBkgd> Bkgds
		{
			get
			{
				return _bkgds;
			}
		}

		public ObservableCollection<ComplexWipeGenerator> ComplexWipeGenerators
		{
			get
			{
				return _complexwipegenerators;
			}
		}

		public ObservableCollection<ComplexWipePartition> CWPartition
		{
			get
			{
				return _cwpartition;
			}
		}

		public ObservableCollection<Matte> WashColorTrans
		{
			get
			{
				return washcolortranspartition;
			}
		}

		public ObservableCollection<PGMOutput> PGMOutputs
		{
			get
			{
				return _pgmoutputs;
			}
		}

		public ObservableCollection<PriorityCutoff> PriorityCutoffs
		{
			get
			{
				return _priorityCutoffs;
			}
		}

		public ObservableCollection<Partition> Partitions
		{
			get
			{
				return _partitions;
			}
		}

		public ObservableCollection<MEABUPath> ABUPath
		{
			get
			{
				return _abuPath;
			}
		}

		public ObservableCollection<MEWipePath> WipePath
		{
			get
			{
				return _wipePath;
			}
		}

		public ObservableCollection<METEPath> TEPath
		{
			get
			{
				return _tePath;
			}
		}

		public ObservableCollection<MEGlobalTEPath> GlobalTEPath
		{
			get
			{
				return _globalTEPath;
			}
		}

		public ObservableCollection<METranPath> TranPath
		{
			get
			{
				return _tranPath;
			}
		}

		public ObservableCollection<MEKeyerPath> KeyerPath
		{
			get
			{
				return _keyerPath;
			}
		}

		public ObservableCollection<eDPMKeyerPath> eDPMKeyerPath
		{
			get
			{
				return _edpmKeyerPath;
			}
		}

		public ObservableCollection<KeyChain> KeyChains
		{
			get
			{
				return keyChain;
			}
		}

		public ObservableCollection<TransPartition> PriSecPartition
		{
			get
			{
				return prisecpartition;
			}
		}

		public ObservableCollection<TransPartition> PriSecClrPartition
		{
			get
			{
				return prisecclrpartition;
			}
		}

		public ObservableCollection<TransPartition> PriSecTransWipe
		{
			get
			{
				return prisectranswipe;
			}
		}

		public ObservableCollection<Matte> PartitionTransWipe
		{
			get
			{
				return _partitiontranswipe;
			}
		}

		public BkdChain BkdChains
		{
			get {return bkdChain;}
		}

		/// <summary>
		/// Read from the device State. A value of 0 makes both Update methods fold every path kind
		/// into the aggregate; any other value folds only ABU, keyer and transition paths.
		/// </summary>
		public IProperty MEAvatar
		{
			get { return State[E_PID.ME_Avatar]; }
		}

		public IProperty Mode
		{
			get { return State[E_PID.ME_Mode]; }
		}

		public IProperty IsEnabled
		{
			get
			{
				return isEnabledProperty;
			}
		}
		
		/// <summary>
		/// Backed by isCheckedProperty, which ChangeIsChecked and SetIsChecked change.
		/// </summary>
		public IProperty IsChecked
		{
			get
			{
				return isCheckedProperty;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds numKeyers keyers. Each path DID is the low nibble of this DID plus the keyer index
		/// shifted into the next nibble, and the top-level DID comes from the encoder using meId.
		/// Example: nibble 3 and i = 2 give 3 + 0x20 = 35, and Enum.Parse reads the decimal string
		/// "35" as E_DID value 35. The header receives meId and the 1-based keyer number.
		/// </summary>
		public virtual void CreateKeyers(int meId, int numKeyers, string header)
		{
			long DeviceID;
			long lowerNybble;
			eLogicalMEId phyMEId = (eLogicalMEId) meId;

			lowerNybble = ((long) DID) & 0x000F;

			for(KeyerIDType i = 0; i < (KeyerIDType) numKeyers; i++)
			{
				DeviceID = lowerNybble + ((int) i << 4);
				E_DID deviceDID = (E_DID) Enum.Parse(typeof(E_DID), DeviceID.ToString());
				E_DID topLevelDID = (E_DID)CPLDeviceIdEncoder.Encode(phyMEId, i, eEMemLevel.eTop);
				string name = string.Format(header, (int)phyMEId, (int)(i + 1));
				_keyers.Add(new Keyer(name, topLevelDID, deviceDID));
			}
		}

		/// <summary>
		/// Uses the same DID scheme as CreateKeyers, but takes the ME index from
		/// CPLHelper.GetKeyerID on this DID, and each Bkgd also receives its index j.
		/// </summary>
		public void CreateBackgrounds(int numBkgds, string header)
		{

			string name;
			E_DID bkgdDID;
			long DeviceID;
			long lowerNybble;
			int mEID;
			int final;

			CPLHelper.GetKeyerID(DID, out mEID, out final, false);

			lowerNybble = ((long) DID) & 0x000F;
			eLogicalMEId phyMEId = (eLogicalMEId) mEID;
			// From here on, mEID is 1-based for use in names.
			mEID++;

			for(BkgdIDType j = 0; j < (BkgdIDType) numBkgds; j++)
			{
				DeviceID = lowerNybble + ((int) j << 4);
				E_DID deviceDID = (E_DID) Enum.Parse(typeof(E_DID), DeviceID.ToString());
				bkgdDID = (E_DID)CPLDeviceIdEncoder.Encode(phyMEId, j, eEMemLevel.eTop);

				// For an ME index of 11 or more, 11 is subtracted exactly once, because the second
				// test holds only until the first subtraction. Example: index 12 gives mEID 13,
				// then 2, and every background name uses 2.
				if((int)phyMEId >= 11 && mEID == (int)phyMEId + 1)
				{
					mEID -= 11;
				}
				name = string.Format(header, mEID, ((int)j + 1));
				_bkgds.Add(new Bkgd(j, name, bkgdDID, deviceDID));
			}
		}

		/// <summary>
		/// Encodes four primary-partition output DIDs and adds, in A to D order, an output and a
		/// priority cutoff for each; every cutoff shares its output's DID. This must run before
		/// CreatePartitions, whose AddPGMOutputs reads entries 0 and 1.
		/// </summary>
		public virtual void CreatePGMOutputs()
		{
			int mEID;
			int dummy;
			CPLHelper.GetKeyerID(DID, out mEID, out dummy, false);
			E_DID outputA = (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)mEID, eMEPartitionType.ePrimaryPartition, eMEPGMOutputType.ePgmOut1);
			E_DID outputB = (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)mEID, eMEPartitionType.ePrimaryPartition, eMEPGMOutputType.ePgmOut2);
			E_DID outputC = (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)mEID, eMEPartitionType.ePrimaryPartition, eMEPGMOutputType.ePgmOut3);
			E_DID outputD = (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)mEID, eMEPartitionType.ePrimaryPartition, eMEPGMOutputType.ePgmOut4);

			PGMOutput output1 = new PGMOutput("PGM Out A", outputA);
			PGMOutput output2 = new PGMOutput("PGM Out B", outputB);
			PGMOutput output3 = new PGMOutput("PGM Out C", outputC);
			PGMOutput output4 = new PGMOutput("PGM Out D", outputD);

			_pgmoutputs.Add(output1);
			_pgmoutputs.Add(output2);
			_pgmoutputs.Add(output3);
			_pgmoutputs.Add(output4);

			PriorityCutoff pcutoff1 = new PriorityCutoff("Pgm Priority A", outputA);
			PriorityCutoff pcutoff2 = new PriorityCutoff("Pgm Priority B", outputB);
			PriorityCutoff pcutoff3 = new PriorityCutoff("Pgm Priority C", outputC);
			PriorityCutoff pcutoff4 = new PriorityCutoff("Pgm Priority D", outputD);
			_priorityCutoffs.Add(pcutoff1);
			_priorityCutoffs.Add(pcutoff2);
			_priorityCutoffs.Add(pcutoff3);
			_priorityCutoffs.Add(pcutoff4);
		}

		/// <summary>
		/// Builds a primary and a secondary partition and fills them through the Add methods in
		/// this order. AddPartitionTransitionWipe adds both partitions to _partitions last, after
		/// their outputs and transitions are attached.
		/// </summary>
		public virtual void CreatePartitions()
		{
			int mEID;
			int dummy;
			CPLHelper.GetKeyerID(DID, out mEID, out dummy, false);	//Assign mEID from DID

			eLogicalMEId phyMEId = (eLogicalMEId)mEID;

			// From here on, mEID is 1-based: 4 and 5 get fixed labels, and any other value gets
			// "M/E n". The same 1-based value is passed to AddPartitionTransWipe and
			// AddPriSecWipe12.
			mEID++;

			E_DID primaryDID = (E_DID)CPLDeviceIdEncoder.Encode(phyMEId, eMEPartitionType.ePrimaryPartition, eEMemLevel.eTop);
			E_DID secondaryDID = (E_DID)CPLDeviceIdEncoder.Encode(phyMEId, eMEPartitionType.eSecondaryPartition, eEMemLevel.eTop);
			string primaryName;
			string secondaryName;
			if (mEID == 4)
			{
				primaryName = "P-P Pri";
				secondaryName = "P-P Sec";
			}
			else if (mEID == 5)
			{
				primaryName = "M/E 50 Pri";
				secondaryName = "M/E 50 Sec";
			}
			else
			{
				primaryName = string.Format("M/E {0} Pri", mEID);
				secondaryName = string.Format("M/E {0} Sec", mEID);
			}

			 // Partition path DIDs: the primary uses the low nibble of this DID and the secondary
			 // uses that nibble plus 0x10, so nibble 2 gives 2 and 18.
			 long tempval = ((long)DID & 0x000F);
			 long tempval3 = tempval;
			 E_DID tempDID = (E_DID)Enum.Parse(typeof(E_DID), tempval3.ToString());

			var priPartition = new Partition(Name: primaryName, DID: primaryDID, pathDID: tempDID);

			tempval3 = tempval + 0x0010;
			tempDID = (E_DID)Enum.Parse(typeof(E_DID), tempval3.ToString());

			var secPartition = new Partition(Name: secondaryName, DID: secondaryDID, pathDID: tempDID);

			AddPGMOutputs(priPartition: priPartition, ME: phyMEId, secPartition: secPartition);
			AddUserTransition(priPartition: priPartition, ME: phyMEId, secPartition: secPartition);

			AddMatteTrans(PriPartitionDID: primaryDID, partPriName: primaryName, ME: phyMEId, SecPartitionDID: secondaryDID, partSecName: secondaryName);
			AddPartitionTransWipe(PriPartitionDID: primaryDID, partPriName: primaryName, ME: phyMEId, ME_ID: mEID, SecPartitionDID: secondaryDID, partSecName: secondaryName);

			AddPartitionTransitionWipe(priPartition: priPartition, ME: phyMEId, secPartition: secPartition);

			AddPriSecWipe12(mEID);
		}

		/// <summary>
		/// Attaches the first two shared program outputs to the primary partition; this throws if
		/// CreatePGMOutputs has not filled _pgmoutputs. A secondary partition instead gets two new
		/// outputs encoded on the secondary partition with ePgmOut3 and ePgmOut4, and these are not
		/// added to _pgmoutputs.
		/// </summary>
		public virtual void AddPGMOutputs(Partition priPartition, eLogicalMEId ME, Partition secPartition = null)
		{
			priPartition.AddPGMOutput(_pgmoutputs[0]);
			priPartition.AddPGMOutput(_pgmoutputs[1]);

			if (secPartition != null)
			{
				E_DID output3 = (E_DID) CPLDeviceIdEncoder.Encode(ME, eMEPartitionType.eSecondaryPartition, eMEPGMOutputType.ePgmOut3);
				E_DID output4 = (E_DID) CPLDeviceIdEncoder.Encode(ME, eMEPartitionType.eSecondaryPartition, eMEPGMOutputType.ePgmOut4);

				PGMOutput output3pgm = new PGMOutput("PGM Out B", output3);
				PGMOutput output4pgm = new PGMOutput("PGM Out D", output4);

				secPartition.AddPGMOutput(output3pgm);
				secPartition.AddPGMOutput(output4pgm);
			}
		}

		/// <summary>
		/// Adds one UserTransition per eUserTransID value below NUM_ELEMS to each partition. All of
		/// them share one display name, and their DIDs differ only by the encoded state.
		/// </summary>
		public virtual void AddUserTransition(Partition priPartition, eLogicalMEId ME, Partition secPartition = null)
		{
			for (eUserTransID state = 0; state < eUserTransID.NUM_ELEMS; state++)
			{
				E_DID priUserTrans = (E_DID) CPLDeviceIdEncoder.Encode(ME, eMEPartitionType.ePrimaryPartition, state);
				priPartition.AddUserTransition(new UserTransition(Name: "Mix thru Video", DID: priUserTrans));

				if (secPartition != null)
				{
					E_DID secUserTrans = (E_DID) CPLDeviceIdEncoder.Encode(ME, eMEPartitionType.eSecondaryPartition, state);
					secPartition.AddUserTransition(new UserTransition(Name: "Mix thru Video", DID: secUserTrans));
				}
			}
		}

		/// <summary>
		/// Passing (E_DID)0xFF as SecPartitionDID means there is no secondary partition. In that
		/// case no secondary Mattes are built and only the primary group is added to
		/// prisecpartition.
		/// </summary>
		public virtual void AddMatteTrans(E_DID PriPartitionDID, string partPriName, eLogicalMEId ME, E_DID SecPartitionDID = (E_DID) 0xFF, string partSecName = "")
		{
			var PriPartition0 = new Matte(partPriName, PriPartitionDID);
			var PriPartition1 = new Matte(partPriName, PriPartitionDID);
			Matte SecPartition0 = null;
			Matte SecPartition1 = null;

			if (SecPartitionDID != (E_DID) 0xFF)
			{
				SecPartition0 = new Matte(partSecName, SecPartitionDID);
				SecPartition1 = new Matte(partSecName, SecPartitionDID);
			}
			// Walks every partition type and generator type. Primary entries go to PriPartition0
			// for trans wipe 1 and to PriPartition1 for trans wipe 2, secondary entries go to the
			// secondary pair in the same way, and any other partition type is skipped. Each Matte
			// therefore collects eTransWipeGenType.NUM_ELEMS children.
			for (eMEPartitionType ePartitionType = 0; ePartitionType < eMEPartitionType.NUM_ELEMS; ePartitionType++)
			{
				for (eTransWipeGenType tranWipeType = 0; tranWipeType < eTransWipeGenType.NUM_ELEMS; tranWipeType++)
				{
					E_DID DID1 = (E_DID) CPLDeviceIdEncoder.Encode(ME, ePartitionType, eTransWipe.eTransWipe1,
																   tranWipeType);
					E_DID DID2 = (E_DID) CPLDeviceIdEncoder.Encode(ME, ePartitionType, eTransWipe.eTransWipe2,
																   tranWipeType);
					if (ePartitionType == eMEPartitionType.ePrimaryPartition)
					{
						PriPartition0.AddMatteTrans(new Matte("Pri Trans Wipe 1", DID1));
						PriPartition1.AddMatteTrans(new Matte("Pri Trans Wipe 2", DID2));
					}
					else if ((SecPartitionDID != (E_DID) 0xFF) &&
						(ePartitionType == eMEPartitionType.eSecondaryPartition))
					{
						SecPartition0.AddMatteTrans(new Matte("Sec Trans Wipe 1", DID1));
						SecPartition1.AddMatteTrans(new Matte("Sec Trans Wipe 2", DID2));
					}
				}
			}
			// The two group DIDs are constants that do not depend on ME, so every call adds groups
			// with the same two DIDs.
			var priMatteGen = new TransPartition(Name: "Primary Wipe", DID: (E_DID)0x02000000);
			priMatteGen.AddWipePartition(PriPartition0);
			priMatteGen.AddWipePartition(PriPartition1);
			prisecpartition.Add(priMatteGen);

			if (SecPartitionDID != (E_DID) 0xFF)
			{
				var secMatteGen = new TransPartition(Name: "Secondary Wipe", DID: (E_DID)0x02000001);
				secMatteGen.AddWipePartition(SecPartition0);
				secMatteGen.AddWipePartition(SecPartition1);
				prisecpartition.Add(secMatteGen);
			}
		}

		/// <summary>
		/// Adds two named trans-wipe Mattes to _partitiontranswipe on each call, then builds
		/// color-level groups: four Mattes per partition, one for each trans wipe and generator
		/// pair, each holding one child per ColorIDType value. These are paired into two MatteGens
		/// per partition and added to prisecclrpartition.
		/// </summary>
		public virtual void AddPartitionTransWipe(E_DID PriPartitionDID, string partPriName, eLogicalMEId ME, int ME_ID, E_DID SecPartitionDID = (E_DID) 0xFF, string partSecName = "")
		{
			E_DID PriDID = (E_DID) CPLDeviceIdEncoder.Encode(ME, eMEPartitionType.ePrimaryPartition, eTransWipe.eTransWipe1);
			E_DID SecDID = (E_DID) CPLDeviceIdEncoder.Encode(ME, eMEPartitionType.eSecondaryPartition, eTransWipe.eTransWipe1);

			int t_id;
			// ME_ID arrives 1-based. Values of 11 or more are reduced by 11 for display, so ME_ID
			// 12 produces names such as "ME 1 Partition 1 Trans Wipe".
			if(ME_ID < 11)	//physical M/E's
			   t_id = ME_ID;
			else	//Bkgd's
			{
				t_id = ME_ID - 11;
				ME_ID = t_id;
			}
			int ME_ID1 = t_id;
			var Part1TransWipe1 = new Matte(string.Format("ME {0} Partition 1 Trans Wipe", ME_ID1), PriDID);
			var Part2TransWipe1 = new Matte(string.Format("ME {0} Partition 2 Trans Wipe", ME_ID1), SecDID);
			_partitiontranswipe.Add(Part1TransWipe1);
			_partitiontranswipe.Add(Part2TransWipe1);

			var PriPartition0 = new Matte(partPriName, PriPartitionDID);
			var PriPartition1 = new Matte(partPriName, PriPartitionDID);
			var PriPartition2 = new Matte(partPriName, PriPartitionDID);
			var PriPartition3 = new Matte(partPriName, PriPartitionDID);
			Matte SecPartition0 = null;
			Matte SecPartition1 = null;
			Matte SecPartition2 = null;
			Matte SecPartition3 = null;

			if (SecPartitionDID != (E_DID) 0xFF)
			{
				SecPartition0 = new Matte(partSecName, SecPartitionDID);
				SecPartition1 = new Matte(partSecName, SecPartitionDID);
				SecPartition2 = new Matte(partSecName, SecPartitionDID);
				SecPartition3 = new Matte(partSecName, SecPartitionDID);
			}
			for (eMEPartitionType ePartitionType = 0; ePartitionType < eMEPartitionType.NUM_ELEMS; ePartitionType++)
			{
				for (eTransWipe tranWipe = 0; tranWipe < eTransWipe.NUM_ELEMS; tranWipe++)
				{
					// Mapping: Partition0 is wipe 1 gen 1, Partition1 is wipe 1 gen 2, Partition2
					// is wipe 2 gen 1, and Partition3 is wipe 2 gen 2. Other partition types and
					// trans-wipe values are skipped.
					for (ColorIDType numColor = 0; numColor < ColorIDType.NUM_ELEMS; numColor++)
					{
						E_DID DID1 = (E_DID) CPLDeviceIdEncoder.Encode(ME, ePartitionType, tranWipe,
																	   eTransWipeGenType.eTransWipeGen1, numColor);
						E_DID DID2 = (E_DID) CPLDeviceIdEncoder.Encode(ME, ePartitionType, tranWipe,
																	   eTransWipeGenType.eTransWipeGen2, numColor);
						if (ePartitionType == eMEPartitionType.ePrimaryPartition)
						{
							if (tranWipe == eTransWipe.eTransWipe1)
							{
								PriPartition0.AddColors(new Matte("Pri Trans 1 Wipe Gen 1", DID1));
								PriPartition1.AddColors(new Matte("Pri Trans 1 Wipe Gen 2", DID2));
							}
							else if (tranWipe == eTransWipe.eTransWipe2)
							{
								PriPartition2.AddColors(new Matte("Pri Trans 2 Wipe Gen 1", DID1));
								PriPartition3.AddColors(new Matte("Pri Trans 2 Wipe Gen 2", DID2));
							}
						}
						else if ((SecPartitionDID != (E_DID) 0xFF) &&
							(ePartitionType == eMEPartitionType.eSecondaryPartition))
						{
							if (tranWipe == eTransWipe.eTransWipe1)
							{
								SecPartition0.AddColors(new Matte("Sec Trans 1 Wipe Gen 1", DID1));
								SecPartition1.AddColors(new Matte("Sec Trans 1 Wipe Gen 2", DID2));
							}
							else if (tranWipe == eTransWipe.eTransWipe2)
							{
								SecPartition2.AddColors(new Matte("Sec Trans 2 Wipe Gen 1", DID1));
								SecPartition3.AddColors(new Matte("Sec Trans 2 Wipe Gen 2", DID2));
							}
						}
					}
				}
			}

			var priColrPartition = new TransPartition(Name: "Primary Wipe", DID: (E_DID) 0x02000000);

			// matteGen1 groups the trans-wipe-1 Mattes and matteGen2 groups the trans-wipe-2
			// Mattes, on both the primary and the secondary side.
			var matteGen1 = new MatteGen(partPriName, PriPartitionDID);
			var matteGen2 = new MatteGen(partPriName, PriPartitionDID);
			matteGen1.AddPartition(PriPartition0);
			matteGen1.AddPartition(PriPartition1);
			matteGen2.AddPartition(PriPartition2);
			matteGen2.AddPartition(PriPartition3);

			priColrPartition.AddTransPartition(matteGen1);
			priColrPartition.AddTransPartition(matteGen2);
			prisecclrpartition.Add(priColrPartition);

			if (SecPartitionDID != (E_DID)0xFF)
			{
				var secColrPartition = new TransPartition(Name: "Secondary Wipe", DID: (E_DID)0x02000001);
				var secmatteGen1 = new MatteGen(partSecName, SecPartitionDID);
				var secmatteGen2 = new MatteGen(partSecName, SecPartitionDID);
				secmatteGen1.AddPartition(SecPartition0);
				secmatteGen1.AddPartition(SecPartition1);
				secmatteGen2.AddPartition(SecPartition2);
				secmatteGen2.AddPartition(SecPartition3);

				secColrPartition.AddTransPartition(secmatteGen1);
				secColrPartition.AddTransPartition(secmatteGen2);
				prisecclrpartition.Add(secColrPartition);
			}
		}

		/// <summary>
		/// Adds one unnamed PartitionTransitionWipe per eTransWipe value to each partition, then
		/// registers the partitions in _partitions with the primary first. This is why it is the
		/// last partition step in CreatePartitions.
		/// </summary>
		public virtual void AddPartitionTransitionWipe(Partition priPartition, eLogicalMEId ME, Partition secPartition = null)
		{
			for (eTransWipe trans = 0; trans < eTransWipe.NUM_ELEMS; trans++)
			{
				E_DID priPartTransWipe = (E_DID) CPLDeviceIdEncoder.Encode(ME, eMEPartitionType.ePrimaryPartition, trans);
				priPartition.AddPartitionTransitionWipe(new PartitionTransitionWipe(Name: "", DID: priPartTransWipe));

				if (secPartition != null)
				{
					E_DID secPartTransWipe = (E_DID) CPLDeviceIdEncoder.Encode(ME, eMEPartitionType.eSecondaryPartition, trans);
					secPartition.AddPartitionTransitionWipe(new PartitionTransitionWipe(Name: "", DID: secPartTransWipe));
				}
			}

			_partitions.Add(priPartition);

			if (secPartition != null)
			{
				_partitions.Add(secPartition);
			}
		}

		/// <summary>
		/// ME_ID is 1-based, and each DID is a fixed base plus ME_ID - 1, so ME_ID 3 gives
		/// 0x31000002, 0x31000102, 0x31000012 and 0x31000112. Both the primary and the secondary
		/// group are always added to prisectranswipe.
		/// </summary>
		public virtual void AddPriSecWipe12(int ME_ID)
		{
			var PriWipe1 = new Matte("Primary Wipe 1", (E_DID) (0x31000000 + ME_ID - 1));
			var PriWipe2 = new Matte("Primary Wipe 2", (E_DID) (0x31000100 + ME_ID - 1));
			var SecWipe1 = new Matte("Secondary Wipe 1", (E_DID) (0x31000010 + ME_ID - 1));
			var SecWipe2 = new Matte("Secondary Wipe 2", (E_DID) (0x31000110 + ME_ID - 1));

			var priWipeGen = new TransPartition(Name: "Primary Wipe", DID: (E_DID) 0x31000000);
			var secWipeGen = new TransPartition(Name: "Secondary Wipe", DID: (E_DID) 0x31000100);

			priWipeGen.AddWipePartition(PriWipe1);
			priWipeGen.AddWipePartition(PriWipe2);
			secWipeGen.AddWipePartition(SecWipe1);
			secWipeGen.AddWipePartition(SecWipe2);

			prisectranswipe.Add(priWipeGen);
			prisectranswipe.Add(secWipeGen);
		}

		/// <summary>
		/// Creates the ComplexWipeGenerators
		/// </summary>
		public virtual void CreateComplexWipeGenerator(int numComplexWipes, string header)
		{
			// Makes numComplexWipes generators, each encoded by generator index at the top level.
			// Names use the 1-based ME index, reduced by 11 when it is 11 or more, and the 1-based
			// generator number.
			string name;
			E_DID wipeDID;
			int mEID;
			int endMEID;

			CPLHelper.GetKeyerID(DID, out mEID, out endMEID, false);
			 eLogicalMEId phyMEId = (eLogicalMEId)mEID;

			mEID++;

			for (int j = 0; j < numComplexWipes; j++)
			{
				wipeDID = (E_DID)CPLDeviceIdEncoder.Encode(phyMEId, (WipeGenIDType)j, eEMemLevel.eTop);

				// This check sits inside the loop, but for a 1-based value below 22 it fires only
				// on the first pass: ME index 11 gives mEID 12, then 1.
				if (mEID >= 11)
				{
					mEID -= 11;
				}
				name = string.Format(header, mEID, (j + 1));

				_complexwipegenerators.Add(new ComplexWipeGenerator(name, wipeDID));
			}
		}

		/// <summary>
		/// Unlike most Create methods, this takes the ME index from the low nibble of this DID
		/// itself. Paths are appended as A and B, then, for an ME, U1, U2, C and D. The Update
		/// methods index _abuPath by ME_PATHTYPE values, so this order must match that enum.
		/// </summary>
		public void CreateABUPath(bool isME)
		{
			long DeviceID;
			E_DID deviceDID;
			long lowerNybble = (int)DID & 0x000F;                                           //extracting lower nibble from DID
			eLogicalMEId phyMEId = (eLogicalMEId)lowerNybble;
			E_DID DID1 = (E_DID)CPLDeviceIdEncoder.Encode(phyMEId, ePathGroupMEVideoProc.eLocation0);
			E_DID DID2 = (E_DID)CPLDeviceIdEncoder.Encode(phyMEId, ePathGroupMEVideoProc.eLocation1);
			// 255 marks the user-location DIDs as unset; they are read only inside the isME
			// branches below.
			E_DID DID3 = (E_DID)255;
			E_DID DID4 = (E_DID)255;
			E_DID DID5 = (E_DID)255;
			E_DID DID6 = (E_DID)255;
			if (isME)
			{
				DID3 = (E_DID)CPLDeviceIdEncoder.Encode(phyMEId, ePathGroupMEVideoProc.eUsr1Loc);
				DID4 = (E_DID)CPLDeviceIdEncoder.Encode(phyMEId, ePathGroupMEVideoProc.eUsr2Loc);
				DID5 = (E_DID)CPLDeviceIdEncoder.Encode(phyMEId, ePathGroupMEVideoProc.eUsr1Loc2);
				DID6 = (E_DID)CPLDeviceIdEncoder.Encode(phyMEId, ePathGroupMEVideoProc.eUsr2Loc2);
			}
			MEABUPath tempABU;

			// Display index: nibble 0x0C (12) becomes 1, giving the names ME1A and ME1B. Device
			// IDs still use the full nibble, so path B gets 12 + 0x10 = 28.
			long tempval = lowerNybble >= 0x0B ? lowerNybble - 0x0B : lowerNybble;
			string MEName = string.Format("ME{0}A", tempval);
			DeviceID = lowerNybble;
			deviceDID = (E_DID)Enum.Parse(typeof(E_DID), DeviceID.ToString());
			tempABU = new MEABUPath(MEName, DID1, deviceDID);
			_abuPath.Add(tempABU);

			MEName = string.Format("ME{0}B", tempval);
			DeviceID = lowerNybble + 0x0010;
			deviceDID = (E_DID)Enum.Parse(typeof(E_DID), DeviceID.ToString());
			tempABU = new MEABUPath(MEName, DID2, deviceDID);
			_abuPath.Add(tempABU);

			if (isME)
			{
				// U1 and U2 use the second user locations (DID5, DID6) with offsets 0x40 and 0x50.
				// C and D use the first user locations (DID3, DID4) with offsets 0x20 and 0x30.
				MEName = string.Format("ME{0}U1", tempval);
				DeviceID = lowerNybble + 0x0040;
				deviceDID = (E_DID)Enum.Parse(typeof(E_DID), DeviceID.ToString());
				tempABU = new MEABUPath(MEName, DID5, deviceDID);
				_abuPath.Add(tempABU);

				MEName = string.Format("ME{0}U2", tempval);
				DeviceID = lowerNybble + 0x0050;
				deviceDID = (E_DID)Enum.Parse(typeof(E_DID), DeviceID.ToString());
				tempABU = new MEABUPath(MEName, DID6, deviceDID);
				_abuPath.Add(tempABU);

				MEName = string.Format("ME{0}C", tempval);
				DeviceID = lowerNybble + 0x0020;
				deviceDID = (E_DID)Enum.Parse(typeof(E_DID), DeviceID.ToString());
				tempABU = new MEABUPath(MEName, DID3, deviceDID);
				_abuPath.Add(tempABU);

				MEName = string.Format("ME{0}D", tempval);
				DeviceID = lowerNybble + 0x0030;
				deviceDID = (E_DID)Enum.Parse(typeof(E_DID), DeviceID.ToString());
				tempABU = new MEABUPath(MEName, DID4, deviceDID);
				_abuPath.Add(tempABU);
			}
		}

		/// <summary>
		/// Creates four wipe paths for wipeNum 12 to 15. DeviceID is a fixed high base plus the
		/// nibble plus (wipeNum - 12) &lt;&lt; 4, so nibble 2 gives base + 0x02, + 0x12, + 0x22 and
		/// + 0x32. Names get the display index and a 0-based path number.
		/// </summary>
		public void CreateWipePath(string header)
		{
			long DeviceID;
			E_DID deviceDID;
			long lowerNybble = (int)DID & 0x000F;
			for (int wipeNum = 12; wipeNum <= 15; wipeNum++)
			{
				DeviceID = 0x52000000 + ((int)DID & 0x000F) + ((wipeNum - 12) << 4);
				deviceDID = (E_DID)Enum.Parse(typeof(E_DID), DeviceID.ToString());
				// The reduction by 11 can happen only on the first pass, since a nibble of at most
				// 15 drops to at most 4. DeviceID reads the unreduced nibble straight from DID.
				if (lowerNybble >= 0x0B)
				{
					lowerNybble = lowerNybble - 0x0B;
				}
				MEWipePath tempwipe = new MEWipePath(string.Format(header, lowerNybble, (wipeNum - 12)), deviceDID);
				_wipePath.Add(tempwipe);
			}
		}

		/// <summary>
		/// Creates one TE path per keyer with DID nibble + (j &lt;&lt; 4) and no high base. Both
		/// name numbers are 1-based here, unlike CreateWipePath, CreateGlobalTEPath and
		/// CreateTranPath, which pass the display index and a 0-based path number.
		/// </summary>
		public void CreateTEPath(string header, int numKeyers)
		{
			long DeviceID;
			E_DID deviceDID;
			long lowerNybble = (int)DID & 0x000F;
			for (int j = 0; j < numKeyers; j++)
			{
				DeviceID = ((int)DID & 0x000F) + (j << 4);
				deviceDID = (E_DID)Enum.Parse(typeof(E_DID), DeviceID.ToString());
				if (lowerNybble >= 0x0B)
				{
					lowerNybble = lowerNybble - 0x0B;
				}
				METEPath tempwipe = new METEPath(string.Format(header, lowerNybble + 1, (j + 1)), deviceDID);
				_tePath.Add(tempwipe);
			}
		}

		/// <summary>
		/// Creates two global TE paths at offsets 0 and 0x10 from the nibble; names are 0-based.
		/// </summary>
		public void CreateGlobalTEPath(string header)
		{
			long DeviceID;
			E_DID deviceDID;
			long lowerNybble = (int)DID & 0x000F;
			for (int wipeNum = 16; wipeNum <= 17; wipeNum++)
			{
				DeviceID = ((int)DID & 0x000F) + ((wipeNum - 16) << 4);
				deviceDID = (E_DID)Enum.Parse(typeof(E_DID), DeviceID.ToString());
				if (lowerNybble >= 0x0B)
				{
					lowerNybble = lowerNybble - 0x0B;
				}
				MEGlobalTEPath tempwipe = new MEGlobalTEPath(string.Format(header, lowerNybble, (wipeNum - 16)), deviceDID);
				_globalTEPath.Add(tempwipe);
			}
		}

		/// <summary>
		/// Creates two transition paths at offsets 0 and 0x10, each given a reference to this
		/// object.
		/// </summary>
		public void CreateTranPath(string header)
		{
			long DeviceID;
			E_DID deviceDID;
			long lowerNybble = (int)DID & 0x000F;
			for (int wipeNum = 10; wipeNum <= 11; wipeNum++)
			{
				DeviceID = ((int)DID & 0x000F) + ((wipeNum - 10) << 4);
				deviceDID = (E_DID)Enum.Parse(typeof(E_DID), DeviceID.ToString());
				if (lowerNybble >= 0x0B)
				{
					lowerNybble = lowerNybble - 0x0B;
				}
				METranPath tempwipe = new METranPath(string.Format(header, lowerNybble, (wipeNum - 10)), deviceDID, this);
				_tranPath.Add(tempwipe);
			}
		}

		/// <summary>
		/// Uses the same IDs and 1-based naming as CreateTEPath, and additionally passes each path
		/// a reference to this object.
		/// </summary>
		public void CreateKeyerPath(string header, int numKeyers)
		{
			long DeviceID;
			E_DID deviceDID;
			long lowerNybble = (int)DID & 0x000F;
			for (int j = 0; j < numKeyers; j++)
			{
				DeviceID = ((int)DID & 0x000F) + (j << 4);
				deviceDID = (E_DID)Enum.Parse(typeof(E_DID), DeviceID.ToString());
				if (lowerNybble >= 0x0B)
				{
					lowerNybble = lowerNybble - 0x0B;
				}
				MEKeyerPath tempwipe = new MEKeyerPath(string.Format(header, lowerNybble + 1, (j + 1)), deviceDID, this);
				_keyerPath.Add(tempwipe);
			}
		}

		/// <summary>
		/// For each keyer, encodes the top-level keyer ID, then re-encodes that number as an
		/// eSuiteProfileDeviceIDType to get the chain DID; Enum.ToObject accepts the number even if
		/// no member has that value. Names use the ME index, reduced by 11 when it is 11 or more,
		/// plus 1.
		/// </summary>
		public void CreateKeyChain(string header, int numKeyers)
		{
			string name;
			E_DID chainDID;
			int mEID;
			int dummy;

			CPLHelper.GetKeyerID(DID, out mEID, out dummy, false);

			eLogicalMEId phyMEId = (eLogicalMEId)mEID;

			for (int j = 0; j < numKeyers; j++)
			{
				uint suiteID = CPLDeviceIdEncoder.Encode((eLogicalMEId)mEID, (KeyerIDType)j, eEMemLevel.eTop);

				//this routine encodes the suitelevel device
				chainDID = (E_DID)CPLDeviceIdEncoder.Encode((eSuiteProfileDeviceIDType)Enum.ToObject(typeof(eSuiteProfileDeviceIDType), suiteID));
				if ((int)phyMEId >= 11)
				{
					phyMEId = phyMEId - 11;
				}

				name = string.Format(header, (mEID >= 11 ? mEID - 11 : mEID) + 1, (j + 1));
				keyChain.Add(new KeyChain(name, chainDID));
			}
		}

		/// <summary>
		/// Replaces any earlier chain. The DID uses the raw ME index from CPLHelper.GetMEID, while
		/// the name uses the reduced, 1-based index: index 12 gives DID 0x64020000 + 12 and name
		/// number 2.
		/// </summary>
		public void CreateBkdChain(string header)
		{
			string name;
			E_DID chainDID;
			int mEID;

			CPLHelper.GetMEID(DID, out mEID, false);
			chainDID = (E_DID)(0x64020000 + mEID);

			if (mEID >= 11)
			{
				mEID -= 11;
			}
			name = string.Format(header, mEID + 1);


			bkdChain = new BkdChain(name, chainDID);
		}

		/// <summary>
		/// Must run after the path Create methods, because only paths present now are subscribed.
		/// Each Hold must be a DeviceProperty; otherwise the as-cast yields null and the
		/// subscription throws. Calling this again without UnassignHoldPropertyChangedEventHandler
		/// subscribes the handler twice and adds duplicate list entries. Paths in _edpmKeyerPath
		/// are not subscribed.
		/// </summary>
		public void AssignHoldPropertyChangedEventHandler()
		{
			foreach (var abu in _abuPath)
			{
				DeviceProperty abuHold = new DeviceProperty(string.Empty, null);
				abuHold = abu.Hold as DeviceProperty;
				abuHold.PropertyChanged += OnHoldPathChanged;
				dpABUHold.Add(abuHold);
			}

			foreach (var wipe in _wipePath)
			{
				DeviceProperty wipeHold = new DeviceProperty(string.Empty, null);
				wipeHold = wipe.Hold as DeviceProperty;
				wipeHold.PropertyChanged += OnHoldPathChanged;
				dpWipeHold.Add(wipeHold);
			}

			foreach (var tewipe in _tePath)
			{
				DeviceProperty teprop = new DeviceProperty(string.Empty, null);
				teprop = tewipe.Hold as DeviceProperty;
				teprop.PropertyChanged += OnHoldPathChanged;
				dpTEHold.Add(teprop);
			}

			foreach (var tewipe in _globalTEPath)
			{
				DeviceProperty gteprop = new DeviceProperty(string.Empty, null);
				gteprop = tewipe.Hold as DeviceProperty;
				gteprop.PropertyChanged += OnHoldPathChanged;
				dpGlobalTEHold.Add(gteprop);
			}

			foreach (var tran in _tranPath)
			{
				DeviceProperty tranprop = new DeviceProperty(string.Empty, null);
				tranprop = tran.Hold as DeviceProperty;
				tranprop.PropertyChanged += OnHoldPathChanged;
				dpTranHold.Add(tranprop);
			}

			foreach (var key in _keyerPath)
			{
				DeviceProperty keyprop = new DeviceProperty(string.Empty, null);
				keyprop = key.Hold as DeviceProperty;
				keyprop.PropertyChanged += OnHoldPathChanged;
				dpKeyerHold.Add(keyprop);
			}
		}


		/// <summary>
		/// Counterpart for each path's Type property, with the same preconditions. Every change
		/// then triggers UpdateMixEffectPathType.
		/// </summary>
		public void AssignTypePropertyChangedEventHandler()
		{
			foreach (var abu in _abuPath)
			{
				DeviceProperty abuType = new DeviceProperty(string.Empty, null);
				abuType = abu.Type as DeviceProperty;
				abuType.PropertyChanged += OnTypePathChanged;
				dpABU.Add(abuType);
			}

			foreach (var wipe in _wipePath)
			{
				DeviceProperty wipeType = new DeviceProperty(string.Empty, null);
				wipeType = wipe.Type as DeviceProperty;
				wipeType.PropertyChanged += OnTypePathChanged;
				dpWipe.Add(wipeType);
			}

			foreach (var tewipe in _tePath)
			{
				DeviceProperty teprop = new DeviceProperty(string.Empty, null);
				teprop = tewipe.Type as DeviceProperty;
				teprop.PropertyChanged += OnTypePathChanged;
				dpTE.Add(teprop);
			}

			foreach (var tewipe in _globalTEPath)
			{
				DeviceProperty gteprop = new DeviceProperty(string.Empty, null);
				gteprop = tewipe.Type as DeviceProperty;
				gteprop.PropertyChanged += OnTypePathChanged;
				dpGlobalTE.Add(gteprop);
			}

			foreach (var tran in _tranPath)
			{
				DeviceProperty tranprop = new DeviceProperty(string.Empty, null);
				tranprop = tran.Type as DeviceProperty;
				tranprop.PropertyChanged += OnTypePathChanged;
				dpTran.Add(tranprop);
			}

			foreach (var key in _keyerPath)
			{
				DeviceProperty keyprop = new DeviceProperty(string.Empty, null);
				keyprop = key.Type as DeviceProperty;
				keyprop.PropertyChanged += OnTypePathChanged;
				dpKeyer.Add(keyprop);
			}
		}

		/// <summary>
		/// Detaches from exactly the objects recorded at subscription rather than the current path
		/// collections, so it still reaches paths that were later removed. The lists are then
		/// cleared so a later Assign starts empty.
		/// </summary>
		public void UnassignTypePropertyChangedEventHandler()
		{
			foreach (var abu in dpABU)
			{
				abu.PropertyChanged -= OnTypePathChanged;
			}

			foreach (var wipe in dpWipe)
			{
				wipe.PropertyChanged -= OnTypePathChanged;
			}

			foreach (var tewipe in dpTE)
			{
				tewipe.PropertyChanged -= OnTypePathChanged;
			}

			foreach (var tewipe in dpGlobalTE)
			{
				tewipe.PropertyChanged -= OnTypePathChanged;
			}

			foreach (var tran in dpTran)
			{
				tran.PropertyChanged -= OnTypePathChanged;
			}

			foreach (var key in dpKeyer)
			{
				key.PropertyChanged -= OnTypePathChanged;
			}

			//Clear all the lists
			dpABU.Clear();
			dpWipe.Clear();
			dpTE.Clear();
			dpGlobalTE.Clear();
			dpTran.Clear();
			dpKeyer.Clear();
		}

		/// <summary>
		/// Hold counterpart of UnassignTypePropertyChangedEventHandler, detaching OnHoldPathChanged
		/// from the recorded objects before clearing the lists.
		/// </summary>
		public void UnassignHoldPropertyChangedEventHandler()
		{
			foreach (var abu in dpABUHold)
			{
				abu.PropertyChanged -= OnHoldPathChanged;
			}

			foreach (var wipe in dpWipeHold)
			{
				wipe.PropertyChanged -= OnHoldPathChanged;
			}

			foreach (var tewipe in dpTEHold)
			{
				tewipe.PropertyChanged -= OnHoldPathChanged;
			}

			foreach (var tewipe in dpGlobalTEHold)
			{
				tewipe.PropertyChanged -= OnHoldPathChanged;
			}

			foreach (var tran in dpTranHold)
			{
				tran.PropertyChanged -= OnHoldPathChanged;
			}

			foreach (var key in dpKeyerHold)
			{
				key.PropertyChanged -= OnHoldPathChanged;
			}

			dpABUHold.Clear();
			dpWipeHold.Clear();
			dpTEHold.Clear();
			dpGlobalTEHold.Clear();
			dpTranHold.Clear();
			dpKeyerHold.Clear();
		}

		/// <summary>
		/// Wraps the recompute in a try/catch that logs, so an exception, such as one from an empty
		/// path set, does not propagate to the code raising PropertyChanged on the path property.
		/// </summary>
		private void OnTypePathChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				UpdateMixEffectPathType();
			}
			catch (Exception exc) { LogManager.LogException(exc); }
		}

		private void OnHoldPathChanged(object sender, PropertyChangedEventArgs e)
		{
			try
			{
				UpdateMixEffectPathHold();
			}
			catch (Exception exc) { LogManager.LogException(exc); }
		}

		/// <summary>
		/// Maps each included path's Type to one bit and ANDs them all, so the aggregate names a
		/// source only when every path agrees. Example: Program (1) and Program (1) give 1, written
		/// as eProgram; Program (1) and Preview (2) give 0, which DecodeBinary returns as 0. An
		/// unrecognised source encodes as 0 and forces 0. If no path is included, binary[0] throws,
		/// and the handler logs it.
		/// </summary>
		private void UpdateMixEffectPathType()
		{
			List<int> binary = new List<int>();
			if(Convert.ToInt32(MEAvatar.Property) == 0)
			{
				// When either frame flag is set, only the four ABU entries at these ME_PATHTYPE
				// indices count, so _abuPath must hold entries at all of them.
				if (Frame.Instance.IsSchooner || Frame.Instance.IsSlapshot)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(_abuPath[(int)ME_PATHTYPE.ePathA].Type.Property)));
					binary.Add(EncodeBinary(Convert.ToInt32(_abuPath[(int)ME_PATHTYPE.ePathB].Type.Property)));
					binary.Add(EncodeBinary(Convert.ToInt32(_abuPath[(int)ME_PATHTYPE.ePathUsr1Loc2].Type.Property)));
					binary.Add(EncodeBinary(Convert.ToInt32(_abuPath[(int)ME_PATHTYPE.ePathUsr2Loc2].Type.Property)));
				}
				else
				{
					foreach (var abu in _abuPath)
					{
						binary.Add(EncodeBinary(Convert.ToInt32(abu.Type.Property)));
					}
				}
				// Order of paths does not affect the result, because AND is order-independent.
				foreach (var key in _keyerPath)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(key.Type.Property)));
				}

				foreach (var tran in _tranPath)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(tran.Type.Property)));
				}
				foreach (var wipe in _wipePath)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(wipe.Type.Property)));
				}
				foreach (var gte in _globalTEPath)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(gte.Type.Property)));
				}
				foreach (var te in _tePath)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(te.Type.Property)));
				}
			}
			else
			{
				foreach (var abu in _abuPath)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(abu.Type.Property)));
				}
				foreach (var key in _keyerPath)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(key.Type.Property)));
				}

				foreach (var tran in _tranPath)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(tran.Type.Property)));
				}
			}
			
			// Seeding with binary[0] and then ANDing it in again leaves the result unchanged,
			// since x & x == x.
			int result = binary[0];
			foreach (var num in binary)
			{
				result = result & num;
			}
			typeProperty.ModifyProperty(DecodeBinary(result));
		}

		/// <summary>
		/// Applies the same folding as UpdateMixEffectPathType, branch for branch, to each path's
		/// Hold, and writes the result to holdProperty.
		/// </summary>
		private void UpdateMixEffectPathHold()
		{
			List<int> binary = new List<int>();
			if (Convert.ToInt32(MEAvatar.Property) == 0)
			{
				if (Frame.Instance.IsSchooner || Frame.Instance.IsSlapshot)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(_abuPath[(int)ME_PATHTYPE.ePathA].Hold.Property)));
					binary.Add(EncodeBinary(Convert.ToInt32(_abuPath[(int)ME_PATHTYPE.ePathB].Hold.Property)));
					binary.Add(EncodeBinary(Convert.ToInt32(_abuPath[(int)ME_PATHTYPE.ePathUsr1Loc2].Hold.Property)));
					binary.Add(EncodeBinary(Convert.ToInt32(_abuPath[(int)ME_PATHTYPE.ePathUsr2Loc2].Hold.Property)));
				}
				else
				{
					foreach (var abu in _abuPath)
					{
						binary.Add(EncodeBinary(Convert.ToInt32(abu.Hold.Property)));
					}
				}
				foreach (var key in _keyerPath)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(key.Hold.Property)));
				}

				foreach (var tran in _tranPath)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(tran.Hold.Property)));
				}

				foreach (var wipe in _wipePath)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(wipe.Hold.Property)));
				}

				foreach (var gte in _globalTEPath)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(gte.Hold.Property)));
				}

				foreach (var te in _tePath)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(te.Hold.Property)));
				}
			}
			else
			{
				foreach (var abu in _abuPath)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(abu.Hold.Property)));
				}

				foreach (var key in _keyerPath)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(key.Hold.Property)));
				}

				foreach (var tran in _tranPath)
				{
					binary.Add(EncodeBinary(Convert.ToInt32(tran.Hold.Property)));
				}
			}

			int result = binary[0];
			foreach (var num in binary)
			{
				result = result & num;
			}
			holdProperty.ModifyProperty(DecodeBinary(result));
		}

		/// <summary>
		/// Gives each of the four recognised sources its own bit, so a bitwise AND detects
		/// agreement. Any other value maps to 0.
		/// </summary>
		private int EncodeBinary(int type)
		{
			switch (type)
			{
				case (int)eOutputSource.eProgram:
					return 1;
				case (int)eOutputSource.ePreview:
					return 2;
				case (int)eOutputSource.eProgramPreview:
					return 4;
				case (int)eOutputSource.eMix:
					return 8;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Inverse of EncodeBinary for single bits; 0 or any mixed value returns 0.
		/// </summary>
		private int DecodeBinary(int type)
		{
			switch (type)
			{
				case 1:
					return (int)eOutputSource.eProgram;
				case 2:
					return (int)eOutputSource.ePreview;
				case 4:
					return (int)eOutputSource.eProgramPreview;
				case 8:
					return (int)eOutputSource.eMix;
				default:
					return 0;
			}
		}

		#endregion

		#region New Methods for check box

		/// <summary>
		/// unchecked lets the constant -1 be converted even if SuiteIDType cannot represent it,
		/// which would otherwise be a compile-time error. The three properties below share this ID.
		/// </summary>
		private const SuiteIDType InvalidSuiteId = unchecked((SuiteIDType)(-1));

		/// <summary>
		/// Aggregate properties held by this object: typeProperty and holdProperty are written by
		/// the Update methods, and isCheckedProperty by the checkbox methods.
		/// </summary>
		protected DeviceProperty typeProperty = new DeviceProperty("Type", InvalidSuiteId);
		protected DeviceProperty isCheckedProperty = new DeviceProperty("IsChecked", InvalidSuiteId);
		protected DeviceProperty holdProperty = new DeviceProperty("Hold", InvalidSuiteId);

		//Toggles checkbox state
		public bool ChangeIsChecked()
		{
			// Convert.ToBoolean treats a null value as false, so an unset state toggles to true.
			// The method returns the new state.
			if (Convert.ToBoolean(isCheckedProperty.Property))
			{
				isCheckedProperty.ModifyProperty(false);
				return false;
			}
			else
			{
				isCheckedProperty.ModifyProperty(true);
				return true;
			}
		}

		//Sets checkbox state based on input parameter
		public void SetIsChecked(bool isChecked)
		{
			isCheckedProperty.ModifyProperty(isChecked);
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Creates only _cwpartition; the other collections and dp lists used by the Create and
		/// Assign methods must be assigned before those run. Complex-wipe partition DIDs are a
		/// fixed base plus the ME index from GetKeyerID, stepped by 0x10: index 2 gives base + 0x02
		/// and + 0x12, plus + 0x22 and + 0x32 for an ME. Any exception is logged and construction
		/// still completes.
		/// </summary>
		public MixEffectBase(string name, E_DID DID, bool checkState, bool isME = true)
			: base(name, DID, checkState)			
		{
			try
			{
				int mEID;
				int lastVal;

				CPLHelper.GetKeyerID(DID, out mEID, out lastVal, false);
				
				int cwID = 0x0F000000 + mEID;

				_cwpartition = new ObservableCollection<ComplexWipePartition>();
				_cwpartition.Add(new ComplexWipePartition(Name: "CW Partition P1", DID: (E_DID) cwID));
				_cwpartition.Add(new ComplexWipePartition(Name: "CW Partition P2", DID: (E_DID) (cwID + 0x0010)));
				if (isME)
				{
					_cwpartition.Add(new ComplexWipePartition(Name: "CW Partition S1", DID: (E_DID) (cwID + 0x0020)));
					_cwpartition.Add(new ComplexWipePartition(Name: "CW Partition S2", DID: (E_DID) (cwID + 0x0030)));
				}
			}
			catch (Exception exc)
			{
				LogManager.LogException(exc);
			}
		}

		/// <summary>
		/// Non-ME form: the check state is false and only the P1 and P2 complex-wipe partitions are
		/// created.
		/// </summary>
		public MixEffectBase(string Name, E_DID DID)
			: this(Name, DID, checkState : false, isME : false)
		{
		}

		#endregion


		#region NotifyPropertyChanged
		// Create the OnPropertyChanged method to raise the event
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanged only when at least one handler is attached.
		/// </summary>
		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion


        #region Sub-Classes

        /// <summary>
        /// Partition device that wraps one Wipe built from the same name and DID.
        /// </summary>
        public class ComplexWipePartition : DeviceBase
		{
			protected Wipe _wipe;
			public Wipe Wipe
			{
				get
				{
					return _wipe;
				}
			}
			public ComplexWipePartition(string Name, E_DID DID)
				: base(Name, DID)
			{
				_wipe = new Wipe(Name, DID);
			}
		}
		/// <summary>
		/// Group node: AddMatteTrans and AddPriSecWipe12 fill WipePartition with Mattes, and
		/// AddPartitionTransWipe fills TransClrPartition with MatteGens.
		/// </summary>
		public class TransPartition : DeviceBase
		{
			protected ObservableCollection<Matte> wipepartition;
			protected ObservableCollection<MatteGen> transclrpartition;

			public ObservableCollection<Matte> WipePartition
			{
				get
				{
					return wipepartition;
				}
			}

			public ObservableCollection<MatteGen> TransClrPartition
			{
				get
				{
					return transclrpartition;
				}
			}

			public TransPartition(string Name, E_DID DID)
				: base(Name, DID)
			{
				wipepartition = new ObservableCollection<Matte>();
				transclrpartition = new ObservableCollection<MatteGen>();
			}

			public void AddWipePartition(Matte part)
			{
				wipepartition.Add(part);
			}

			public void AddTransPartition(MatteGen part)
			{
				transclrpartition.Add(part);
			}
		}

		/// <summary>
		/// Shares its DID with the matching program output. Value reads E_PID.PriorityCutoff from
		/// State.
		/// </summary>
		public class PriorityCutoff : DeviceBase
		{
			public PriorityCutoff(string Name, E_DID DID)
				: base(Name, DID)
			{
			}

			public IProperty Value
			{
				get { return State[E_PID.PriorityCutoff]; }
			}
		}

		/// <summary>
		/// Holds the per-generator Mattes of one trans wipe; each of those Mattes carries its own
		/// color Mattes.
		/// </summary>
		public class MatteGen : DeviceBase
		{
			protected ObservableCollection<Matte> genpartition;

			public ObservableCollection<Matte> GenPartition
			{
				get
				{
					return genpartition;
				}
			}
			public MatteGen(string Name, E_DID DID)
				: base(Name, DID)
			{
				genpartition = new ObservableCollection<Matte>();
			}

			public void AddPartition(Matte part)
			{
				genpartition.Add(part);
			}
		}

		#endregion
	}
}
