/*
 * Assembles one keyer's sub-device objects in the constructor, deriving each child's device ID
 * from the keyer's own DID, either through CPLHelper helpers and arithmetic offsets or through
 * E_DID member names built as strings and resolved with Enum.Parse. The base constructor runs
 * first, so DID and State are ready for the children that take them. The three matte collections
 * are created before CreateMattePartition is called, because that method only adds to them. An
 * exception at any step is logged and swallowed, so the fields assigned after that step stay
 * unset.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using CplClient;
using LogNut;
using SharedEnums;
using Devices.ksp;

namespace Devices
{
    public class Keyer : KeyerBase
    {
        #region Private Var
        /// <summary>
        /// Number of KeyerPartition objects the constructor loop builds, one per partition index
        /// passed to DIDEncoder.
        /// </summary>
        private const int _numPartitions = 2;
        #endregion
        #region Constructors
        /// <summary>
        /// pathDID is used only to offset the resizer index, while Name and DID go to the base
        /// constructor and the child objects.
        /// </summary>
        public Keyer(string Name, E_DID DID, E_DID pathDID)
            : base(Name, DID)
        {
            try
            {
                int keyerNum;
                int idx;

                // Splits the keyer DID into an index and a keyer number, which feed the force and
                // inhibit partition IDs below.
                CPLHelper.GetKeyerID(DID, out idx, out keyerNum, true);
                // A fixed base plus idx plus 16 per keyer number, so idx 1 with keyerNum 2 lands
                // 33 above the base. The inhibit partition sits 256 above this value.
                int mEDIDBase = 167772160 + idx + (keyerNum * 16);
                
                
                _dpm = new DPM(METype.Keyer, DID, State);

                 
                _wipe = new Wipe(Name, DID);
                _wipe2 = new Wipe(Name, DID);
                _pou = new PointOfUse(DID, State);
                _colorcorrector = new ColorCorrector(DID, State);
                _videoprocessor = new VideoProcessor(DID, State);
                _videosources = new DeviceSources(DID, State);
                _keystore = new KeyerKeyStore(DID, State);
                _borderline = new KeyerBorderline(DID, State);
                _autosetup = new KeyerAutoSetup(DID, State);
                _wipepartition = new WipesPartition(DID);
                _shadow = new KeyerShadow(DID, State);
                _mask = new KeyerMask(DID, State);
                _efxsend = new MEEFXSend(DID, State);
                _mpartition = new ObservableCollection<MaskPartition>();
                _mpartition.Add(new MaskPartition("Force Partition", (E_DID)mEDIDBase));
                _mpartition.Add(new MaskPartition("Inhibit Partition", (E_DID)(mEDIDBase + 256)));
                listSourceMemoryLearned = new ListSourceMemory(E_LID.MemoryLearn, DID, 1, E_SubscribeFlags.ReadWrite);
                
                //Initialize Matte Selection Partition Observable Collection
                _mattepartition = new ObservableCollection<Keyer_Partition>();

                //Initialize WashGen Selection Partition Observable Collection
                _washgenpartition = new ObservableCollection<Keyer_Partition>();

                //Initialize Matte Color Selection Partition Observable Collection
                _mattecolorpartition = new ObservableCollection<Keyer_Partition>();

                //Create Matte Partition Components.
                CreateMattePartition();


                _partitions = new List<KeyerPartition>();
                int idmeNum;
                int keyNum;
                // Recomputes the keyer IDs. idmeNum and keyNum feed the DIDEncoder partition IDs
                // as they are, and the wipe enum names after adding one.
                CPLHelper.GetKeyerID(DID, out idmeNum, out keyNum, true);
                for (int i = 0; i < _numPartitions; i++)
                {
                    // Only the partition index i varies between iterations, giving a distinct DID
                    // per partition of the same keyer.
                    E_DID partID = CPLHelper.DIDEncoder(14, 0, i, keyNum, idmeNum);
                    _partitions.Add(new KeyerPartition(partID));
                }
         
                //Initialize KeyerWipe Observable Collection
                _keyerWipe = new ObservableCollection<KeyerWipe>();

                // The loops run j = 1 and 2 because the wipe enum names are numbered from one.
                int eKeyerWipeGenCount = 2;
                for (int j = 1; j < eKeyerWipeGenCount + 1; j++)
                {
                    // For example, idmeNum 0 and keyNum 1 give kDIDME1Keyer2Wipe1. Enum.Parse
                    // throws if E_DID has no such member, and the constructor's catch logs it.
                    string paramName = String.Format("kDIDME{0}Keyer{1}Wipe{2}", idmeNum + 1, keyNum +1, j);
                    E_DID deviceId = (E_DID)System.Enum.Parse(typeof(E_DID), paramName);
                    _keyerWipe.Add(new KeyerWipe(paramName, deviceId));
                    paramName = null;
                }

                //Initialize the Enchilada Keyer Wipe Observable Collection
                _enchiladaKeyerWipe = new ObservableCollection<Wipe>();
                // Builds Wipe objects from the same two enum names as the KeyerWipe list above, so
                // both lists address the same device IDs.
                for (int j = 1; j < eKeyerWipeGenCount + 1; j++)
                {
                    string paramName = String.Format("kDIDME{0}Keyer{1}Wipe{2}", idmeNum + 1, keyNum + 1, j);
                    E_DID deviceId = (E_DID)System.Enum.Parse(typeof(E_DID), paramName);
                    _enchiladaKeyerWipe.Add(new Wipe(paramName, deviceId));
                    paramName = null;
                }

                // The resizer index is a fixed long base offset by pathDID's integer value, so
                // each path gives a different index.
                long kResizeIndex = -1358954496L + (int)pathDID;
                _resizer = new Resizer(DID, State, kResizeIndex);

            }
            catch (Exception ex)
            {
                // Failures are only logged. The object is still created, and fields after the
                // failing step may be null.
                LogManager.LogException(ex);
            }
        }
        #endregion
        #region Methods

        #region Public Methods

        /// <summary>
        /// Fills the matte, washgen and matte-color collections without clearing them, so each call
        /// appends another set. It throws from Enum.Parse when a generated name is not an E_DID
        /// member.
        /// </summary>
        public override void CreateMattePartition()
        {
            int idmeNum, keyNum;
            CPLHelper.GetKeyerID(DID, out idmeNum, out keyNum, true);

            // The enum names and display labels count from one, so both numbers are shifted by one
            // here and stay one-based for the rest of the method.
            idmeNum = idmeNum + 1;
            keyNum = keyNum + 1;

            // Pass 0 builds the Matte partitions and pass 1 the WashGen ones. Each pass resolves
            // three DIDs whose names end in 1 to 3.
            for (int i = 0; i < 2; i++)
            {
                //Create Matte Partition List
                string type = "";

                if (i == 0)
                    type = "Matte";

                if (i == 1)
                    type = "WashGen";

                E_DID partID1 = (E_DID)System.Enum.Parse(typeof(E_DID),
                    String.Format("kDIDME{0}Keyer{1}{2}1", idmeNum, keyNum, type));
                E_DID partID2 = (E_DID)System.Enum.Parse(typeof(E_DID),
                    String.Format("kDIDME{0}Keyer{1}{2}2", idmeNum, keyNum, type));
                E_DID partID3 = (E_DID)System.Enum.Parse(typeof(E_DID),
                    String.Format("kDIDME{0}Keyer{1}{2}3", idmeNum, keyNum, type));

                string partName1;
                string partName2;
                string partName3;

                // The label depends on the one-based index: 4 gives a P-P label, 5 a fixed M/E 50
                // label, and any other value the numbered M/E label. For example, idmeNum 2,
                // keyNum 1 and type Matte give "Matte M/E 2 Keyer 1 Matte1".
                if (idmeNum == 4)
                {
                    partName1 = String.Format("Matte P-P Keyer {0} {1}1", keyNum, type);
                    partName2 = String.Format("Matte P-P Keyer {0} {1}2", keyNum, type);
                    partName3 = String.Format("Matte P-P Keyer {0} {1}3", keyNum, type);
                }
                else if (idmeNum == 5)
                {
                    partName1 = String.Format("Matte M/E 50 Keyer {0} {1}1", keyNum, type);
                    partName2 = String.Format("Matte M/E 50 Keyer {0} {1}2", keyNum, type);
                    partName3 = String.Format("Matte M/E 50 Keyer {0} {1}3", keyNum, type);
                }
                else
                {
                    partName1 = String.Format("Matte M/E {0} Keyer {1} {2}1", idmeNum, keyNum, type);
                    partName2 = String.Format("Matte M/E {0} Keyer {1} {2}2", idmeNum, keyNum, type);
                    partName3 = String.Format("Matte M/E {0} Keyer {1} {2}3", idmeNum, keyNum, type);
                }

                // Routing on the type string sends the first pass to _mattepartition and the
                // second to _washgenpartition, three entries each.
                if (type == "Matte")
                {
                    _mattepartition.Add(new Keyer_Partition(partName1, partID1));
                    _mattepartition.Add(new Keyer_Partition(partName2, partID2));
                    _mattepartition.Add(new Keyer_Partition(partName3, partID3));
                }

                if (type == "WashGen")
                {
                    _washgenpartition.Add(new Keyer_Partition(partName1, partID1));
                    _washgenpartition.Add(new Keyer_Partition(partName2, partID2));
                    _washgenpartition.Add(new Keyer_Partition(partName3, partID3));
                }

                type = null;
            }

            // All three master parts carry the keyer's own DID. They differ by name and by the
            // Matte children added in the loop below.
            Keyer_Partition masterMattePart1 = new Keyer_Partition(string.Format("MasterKeyerMatteColorPart1"),
                (E_DID) Enum.Parse(typeof (E_DID), String.Format("kDIDME{0}Keyer{1}", idmeNum, keyNum)));
            Keyer_Partition masterMattePart2 = new Keyer_Partition(string.Format("MasterKeyerMatteColorPart2"),
                (E_DID) Enum.Parse(typeof (E_DID), String.Format("kDIDME{0}Keyer{1}", idmeNum, keyNum)));
            Keyer_Partition masterMattePart3 = new Keyer_Partition(string.Format("MasterKeyerMatteColorPart3"),
                 (E_DID)Enum.Parse(typeof(E_DID), String.Format("kDIDME{0}Keyer{1}", idmeNum, keyNum)));
            //Create Matte Color Partition List
            for (int i = 1; i <= 2; i++)
            {
                // Pass 1 uses Base and pass 2 uses Wash, so master part N ends up with two Matte
                // children, Base PartN first and then Wash PartN.
                string type = "";
                if(i == 1)
                    type = "Base";

                if (i == 2)
                    type = "Wash";

                E_DID partID1 = (E_DID)Enum.Parse(typeof(E_DID),
                    String.Format("kDIDME{0}Keyer{1}MatteColor{2}Part1", idmeNum, keyNum, type));
                E_DID partID2 = (E_DID)Enum.Parse(typeof(E_DID),
                    String.Format("kDIDME{0}Keyer{1}MatteColor{2}Part2", idmeNum, keyNum, type));
                E_DID partID3 = (E_DID)Enum.Parse(typeof(E_DID),
                    String.Format("kDIDME{0}Keyer{1}MatteColor{2}Part3", idmeNum, keyNum, type));

                string partName1;
                string partName2;
                string partName3;

                // Same label rule as the matte loop above, with Color and Part added to the text.
                if (idmeNum == 4)
                {
                    partName1 = String.Format("Matte P-P Keyer {0} Color {1} Part1", keyNum, type);
                    partName2 = String.Format("Matte P-P Keyer {0} Color {1} Part2", keyNum, type);
                    partName3 = String.Format("Matte P-P Keyer {0} Color {1} Part3", keyNum, type);
                }
                else if (idmeNum == 5)
                {
                    partName1 = String.Format("Matte M/E 50 Keyer {0} Color {1} Part1", keyNum, type);
                    partName2 = String.Format("Matte M/E 50 Keyer {0} Color {1} Part2", keyNum, type);
                    partName3 = String.Format("Matte M/E 50 Keyer {0} Color {1} Part3", keyNum, type);
                }
                else
                {
                    partName1 = String.Format("Matte M/E {0} Keyer {1} Color {2} Part1", idmeNum, keyNum, type);
                    partName2 = String.Format("Matte M/E {0} Keyer {1} Color {2} Part2", idmeNum, keyNum, type);
                    partName3 = String.Format("Matte M/E {0} Keyer {1} Color {2} Part3", idmeNum, keyNum, type);
                }
                

                //Add Matte Component Keyer_Partition To Partition Component.
                masterMattePart1.AddMatte(new Matte(partName1, partID1));
                masterMattePart2.AddMatte(new Matte(partName2, partID2));
                masterMattePart3.AddMatte(new Matte(partName3, partID3));
                type = null;
            }
                // The master parts are added only after both passes, so the collection receives
                // each one already holding its two Matte children.
                _mattecolorpartition.Add(masterMattePart1);
            _mattecolorpartition.Add(masterMattePart2);
            _mattecolorpartition.Add(masterMattePart3); 
        }
        #endregion

        #region Protected Methods

        #endregion
        #endregion
        #region Properties

        #endregion


        #region Events

        #endregion
        #region EventHandlers

        #endregion

   
    }
}
