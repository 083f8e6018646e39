/*
 * Builds device objects for a keyer channel and for engineering-setup login. Each object is bound
 * to a device ID (E_DID) and reads its parameters from a DeviceState by parameter ID. The channel
 * constructor gets two indices from its own DID through CPLHelper.GetKeyerID and uses them to
 * compute or look up the DIDs of its children: partitions, wipes, matte partitions, sublevels,
 * sublevel enables and the resizer. Many child DIDs are found by formatting an enum member name
 * and passing it to Enum.Parse, so E_DID must contain every name formed. The workbuffer-clear
 * methods each send a one-byte LD_RAM event through the inherited SendEvent. EngSetup_Global
 * overrides CreateDeviceState to fetch its state from the global device state factory.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SharedEnums;

using Devices.CplParameters;
using Devices.Shared;
using Devices.ksp;

namespace Devices
{
    /// <summary>
    /// For eDPM
    /// </summary>
    public class eDPMChannel : KeyerBase
    {
        /// <summary>
        /// For eDPM - Inlay (Key) 
        /// For eDPM - ColorSub (Keyer Wipe) 
        /// </summary>
        private SubLevel keysublevels, keyerWipesublevels, tranEngSublevels;
        /// <summary>
        /// For eDPM - Inlay (Key) 
        /// For eDPM - ColorSub (Keyer Wipe)
        /// For Image Resizer (Transform Engine)
        /// </summary>
        private SubLevelEnable keySublevelsEnable, keyerWipeSublevelsEnable, tranEngSublevelsEnable;
        /// <summary>
        /// Inlay (Key)
        /// </summary>
        public SubLevel KeySublevels { get { return keysublevels; } }
        /// <summary>
        /// For eDPM - ColorSub (Keyer Wipe)
        /// </summary>
        public SubLevel KeyerWipeSublevels { get { return keyerWipesublevels; } }
        /// <summary>
        /// For Image Resizer (Transform Engine)
        /// </summary>
        public SubLevel TranEngSublevels { get { return tranEngSublevels; } }
        /// <summary>
        /// Inlay (Key)
        /// </summary>
        public SubLevelEnable KeySublevelsEnable { get { return keySublevelsEnable; } }
        /// <summary>
        /// For eDPM - ColorSub (Keyer Wipe)
        /// </summary>
        public SubLevelEnable KeyerWipeSublevelsEnable { get { return keyerWipeSublevelsEnable; } }
        /// <summary>
        /// For Image Resizer (Transform Engine)
        /// </summary>
        public SubLevelEnable TranEngSublevelsEnable { get { return tranEngSublevelsEnable; } }

        /// <summary>
        /// Constructor for eDPM Channel
        /// </summary>
        /// <param name="Name">Channel Name</param>
        /// <param name="DID">Device ID</param>
        /// <param name="pathDID">PathDID for Resizer</param>
        public eDPMChannel(string Name, E_DID DID, E_DID pathDID) : base(Name, DID)
        {
            // An exception here, such as Enum.Parse failing on a name that E_DID lacks, is logged
            // and not rethrown. Every field assigned after the failing step then stays unset, and
            // the getters that return it give null.
            try
            {

                int hh2;
                int m1;
                // GetKeyerID writes m1 and hh2 from the channel DID. Both feed the DID arithmetic
                // and encoders that follow.
                CPLHelper.GetKeyerID(DID, out m1, out hh2, true);
                // Example: with m1 = 2 and hh2 = 1 this is kDIDEDPMSystemSetup + 18. Each step of
                // hh2 moves the value by 16, so different m1 values stay distinct as long as m1
                // stays below 16.
                int did = (int)E_DID.kDIDEDPMSystemSetup + m1 + hh2 * 16; 
                _dpm = new DPM(METype.Keyer, DID, State);
                _partitions = new List<KeyerPartition>();
                _keystore = new KeyerKeyStore(DID, State);
                _wipe = new Wipe(Name, DID);
                _videosources = new DeviceSources(DID, State);
                _videoprocessor = new VideoProcessor(DID, State);
                _colorcorrector = new ColorCorrector(DID, State);
                _pou = new PointOfUse(DID, State);
                _shadow = new KeyerShadow(DID, State);
                _mask = new KeyerMask(DID, State);
                // The force partition uses the computed did and the inhibit partition sits 0x100
                // (256) above it.
                _mpartition = new ObservableCollection<MaskPartition> { new MaskPartition("Force Partition", (E_DID)did), new MaskPartition("Inhibit Partition", (E_DID)(did + 0x100)) };
                _autosetup = new KeyerAutoSetup(DID, State);
                _efxsend = new MEEFXSend(DID, State);
                _mattepartition = new ObservableCollection<Keyer_Partition>();
                _washgenpartition = new ObservableCollection<Keyer_Partition>();
                _mattecolorpartition = new ObservableCollection<Keyer_Partition>();
                // This call must come after the three collections above are created, because it
                // adds entries to all of them. Called earlier, it would dereference null fields.
                CreateMattePartition();

                for (int bank = 0; bank < 2; bank++)
                {
                    // Two partitions are built, for bank 0 and bank 1, from the kEDPMPartition1
                    // group. Here hh2 is passed before m1.
                    _partitions.Add(new KeyerPartition( CPLHelper.DIDEncoder((int)E_ParameterGroups.kEDPMPartition1, 0, bank, hh2, m1)));
                }
                int m;
                int m0;
                // m0 supplies the channel number in the wipe names below; m0 + 1 turns it into a
                // 1-based channel.
                CPLHelper.GetKeyerID(DID, out m, out m0, true);
                    _keyerWipe = new ObservableCollection<KeyerWipe>();
                // wipeCount is the integer value of ColorSub2, and both loops run i from 1 through
                // wipeCount. Example: with m0 = 0 and i = 1 the name is kDIDEDPM1Channel1Wipe1.
                int wipeCount = Convert.ToInt32(eKeyerWipeGen.ColorSub2);
                for (int i = 1; i < (wipeCount + 1); i++)
                {
                    string dname = string.Format("kDIDEDPM1Channel{0}Wipe{1}", m0 + 1, i);
                    // Enum.Parse throws if E_DID has no member with this exact name, which sends
                    // the rest of the constructor to the catch.
                    E_DID dID = (E_DID)Enum.Parse(typeof(E_DID), dname);
                    _keyerWipe.Add(new KeyerWipe(dname, dID));
                    dname = null;
                }

                // This second list wraps the same DIDs as the KeyerWipe list in plain Wipe
                // objects, so both views address identical devices.
                _enchiladaKeyerWipe = new ObservableCollection<Wipe>();
                for (int i = 1; i < (wipeCount + 1); i++)
                {
                    string dname = string.Format("kDIDEDPM1Channel{0}Wipe{1}", m0 + 1, i);
                    E_DID dID = (E_DID)Enum.Parse(typeof(E_DID), dname);
                    _enchiladaKeyerWipe.Add(new Wipe(dname, dID));
                    dname = null;
                }

                E_DID subLevelDID;

                //Inlay (Key) Sublevels
                subLevelDID = CPLHelper.EncodeKeyWipeSubLevelID(hh2, (byte)E_EDPMParamArrayBanks.eDpm_Bank_11);
                // The key sublevel DID is the channel DID plus 0x100 (256).
                keysublevels = new SubLevel("Key Sublevel " + Name, (E_DID)((int)DID + 0x100));

                //Keyer Wipe Styles Sublevels
                subLevelDID = CPLHelper.EncodeKeyWipeSubLevelID(hh2, (byte)E_EDPMParamArrayBanks.eDpm_Bank_11);
                // The keyer wipe sublevel DID comes from EncodeKeyWipeSubLevelID with hh2 and bank
                // 11.
                keyerWipesublevels = new SubLevel("Keyer Wipe Sublevel " + Name, subLevelDID);

                //Transform Engine Sublevels
                subLevelDID = CPLHelper.EncodeiDPMSubLevelID(hh2, (byte)E_EDPMParamArrayBanks.eDpm_Bank_11);
                // The transform engine sublevel uses EncodeiDPMSubLevelID with the same hh2 and
                // bank.
                tranEngSublevels = new SubLevel("Tranform Engine Sublevel " + Name, subLevelDID);


                //Inlay Sublevels Enable
                subLevelDID = CPLHelper.EncodeSubLevelEnableDID(hh2, (int)E_DID.kDIDEDPM1ChannelSubLevelEnableBlock);
                // Each enable DID is encoded from hh2 and a separate block DID: Block, 2Block and
                // 3Block for key, keyer wipe and transform engine.
                keySublevelsEnable = new SubLevelEnable("Key SubLevelEnable " + Name, subLevelDID);

                //Keyer Wipe Sublevels Enable
                subLevelDID = CPLHelper.EncodeSubLevelEnableDID(hh2, (int)E_DID.kDIDEDPM1ChannelSubLevelEnable2Block);
                keyerWipeSublevelsEnable = new SubLevelEnable("Keyer Wipe SubLevelEnable " + Name, subLevelDID);

                //Transform Engine Sublevels Enable
                subLevelDID = CPLHelper.EncodeSubLevelEnableDID(hh2, (int)E_DID.kDIDEDPM1ChannelSubLevelEnable3Block);
                tranEngSublevelsEnable = new SubLevelEnable("Tranform Engine SublevelsEnable " + Name, subLevelDID);

                //Resizer
                long hh = -1358954496L + (int)pathDID;
                _resizer = new Resizer(DID, State, hh);
        }
        catch (Exception ex)
            {
                // The constructor finishes normally even after a failure, so callers get a partly
                // built channel rather than an exception.
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The keyer tab will only display the matte controls that it is currently referencing.
        /// Right now, OpenGears uses Matte Part 1 and Matte Part 2, as well as Washgen Part 1 
        /// and Washgen Part 2.
        /// </summary>
        public void CreateMattePartition()
        {
            int keyerNum;
            int channel;
            Keyer_Partition keyer;
            Keyer_Partition keyer2;
            string matteText;
            string matteText2;
            int partition;

            // Both indices are raised by one because the enum member names use 1-based numbering.
            // Example: channel 0 becomes 1, giving kDIDEDPM1Channel1Matte1 and
            // kDIDEDPM1Channel1Matte2. Each call appends to the collections without clearing them,
            // so calling it twice adds duplicate entries.
            CPLHelper.GetKeyerID(DID, out keyerNum, out channel, true);
            keyerNum++;
            channel++;

            // Pass 0 adds Matte part 1 and part 2 to _mattepartition, and pass 1 adds WashGen part
            // 1 and part 2 to _washgenpartition. Each list therefore gains two entries per call.
            for (int eMatteType = 0; eMatteType < 2; eMatteType++) //Do twice, Matte and Washgen Partitions
            {
                string eMatteTypeText = "";

                if (eMatteType == 0)
                    eMatteTypeText = "Matte";
                if (eMatteType == 1)
                    eMatteTypeText = "WashGen";
                // The member name is channel, then type text, then part digit, such as
                // kDIDEDPM1Channel2WashGen1. Parsing throws if E_DID lacks that member.
                E_DID dID1 = (E_DID)Enum.Parse(typeof(E_DID), String.Format("kDIDEDPM1Channel{0}{1}1", channel, eMatteTypeText));
                E_DID dID2 = (E_DID)Enum.Parse(typeof(E_DID), String.Format("kDIDEDPM1Channel{0}{1}2", channel, eMatteTypeText));
                matteText = String.Format("Matte EDPM Channel {0} {1}1", channel, eMatteTypeText);
                matteText2 = String.Format("Matte EDPM Channel {0} {1}2", channel, eMatteTypeText);
                if (eMatteTypeText == "Matte")
                {
                    _mattepartition.Add(new Keyer_Partition(matteText, dID1));
                    _mattepartition.Add(new Keyer_Partition(matteText2, dID2));
                }
                if (eMatteTypeText == "WashGen")
                {
                    _washgenpartition.Add(new Keyer_Partition(matteText, dID1));
                    _washgenpartition.Add(new Keyer_Partition(matteText2, dID2));
                }
                eMatteTypeText = null;

                
            }


            // Both master partitions share the channel's own DID, kDIDEDPM1Channel{channel}. They
            // differ only in their names and in the mattes added below.
            keyer = new Keyer_Partition("MasterKeyerMatteColorPart1", (E_DID)Enum.Parse(typeof(E_DID), String.Format("kDIDEDPM1Channel{0}", channel)));
            keyer2 = new Keyer_Partition("MasterKeyerMatteColorPart2", (E_DID)Enum.Parse(typeof(E_DID), String.Format("kDIDEDPM1Channel{0}", channel)));

            // Partition 1 uses "Base" and partition 2 uses "Wash". Every pass gives keyer a Part1
            // matte and keyer2 a Part2 matte, so each master ends with a Base and a Wash matte.
            for (partition = 1; partition <= 2; partition++)
            {

                string eMatteColorType = "";
                if (partition == 1)
                    eMatteColorType = "Base";
                if (partition == 2)
                    eMatteColorType = "Wash";

                E_DID dID1 = (E_DID)Enum.Parse(typeof(E_DID), String.Format("kDIDEDPM1Channel{0}MatteColor{1}Part1", channel, eMatteColorType));
                E_DID dID2 = (E_DID)Enum.Parse(typeof(E_DID), String.Format("kDIDEDPM1Channel{0}MatteColor{1}Part2", channel, eMatteColorType));
                matteText = String.Format("Matte EDPM Channel {0} Color {1} Part1", channel, eMatteColorType);
                matteText2 = String.Format("Matte EDPM Channel {0} Color {1} Part2", channel, eMatteColorType);

                keyer.AddMatte(new Matte(matteText, dID1));
                keyer2.AddMatte(new Matte(matteText2, dID2));


                eMatteColorType = null;

            }

            // The masters are added only after the loop, so each enters the collection with both
            // mattes already attached.
            _mattecolorpartition.Add(keyer);
            _mattecolorpartition.Add(keyer2);

            //Catting to null to allow the garbage collecter to get to it.
            matteText = null;
            matteText2 = null;
            keyer = null;
            keyer2 = null;

        }

        /// <summary>
        /// Clears the WorkBuffer of the Current Transform and the Transform Parameters.
        /// </summary>
        public void ClearWBTransformEngineAllParameters()
        {
            try
            {
                // The payload is a single byte holding the eClearWorkBuffer value. Convert.ToByte
                // throws OverflowException for values above 255, and that exception is logged
                // here. This variant clears both the transform and its parameters for the engine.
                byte[] data = new byte[] { Convert.ToByte(eClearWorkBuffer.ClearAllParametersITEOnly) };
                SendEvent(E_EID.LD_RAM, data, (short)data.Length);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Clears the WorkBuffer of the Current Transform (Keeps the Transform Parameters).
        /// </summary>
        public void ClearWBTransformEngineTransformsOnly()
        {
            try
            {
                // Same event and payload size as the full clear, but the enum member asks to keep
                // the transform parameters.
                byte[] data = new byte[] { Convert.ToByte(eClearWorkBuffer.ClearParametersFromITEOnly) };
                SendEvent(E_EID.LD_RAM, data, (short)data.Length);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Clears the WorkBuffer of the Current Transform and the Transform Parameters for Resizer.
        /// </summary>
        public void ClearWBResizerTransformEngineAllParameters()
        {
            try
            {
                // The resizer counterpart of the full clear, differing only in the enum member
                // sent.
                byte[] data = new byte[] { Convert.ToByte(eClearWorkBuffer.ClearAllParametersResizerOnly) };
                SendEvent(E_EID.LD_RAM, data, (short)data.Length);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Clears the WorkBuffer of the Current Transform (Keeps the Transform Parameters) for Resizer.
        /// </summary>
        public void ClearWBResizerTransformEngineTransformsOnly()
        {
            try
            {
                // The resizer counterpart of the transforms-only clear; the parameters are kept.
                byte[] data = new byte[] { Convert.ToByte(eClearWorkBuffer.ClearParametersFromResizerOnly) };
                SendEvent(E_EID.LD_RAM, data, (short)data.Length);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
    }


    /// <summary>
    /// Exposes the EmemEnableGroup parameter from this device's state. Its constructor is internal,
    /// so only this assembly can create instances.
    /// </summary>
    public class LevelEnable : Devices.CplParameters.DeviceBase
    {
        internal LevelEnable(string Name, E_DID DID) : base(Name, DID) { }

        /// <summary>
        /// 5028 - EmemEnableGroup
        /// </summary>
        public IProperty EmemEnableGroup { get { return State[E_PID.kPIDEmemEnableGroup]; } }

    }


    /// <summary>
    /// For eDPM
    /// </summary>
    public class SubLevel : Devices.CplParameters.DeviceBase
    {
        /// <summary>
        /// Internal construction leaves DID choice to the owning channel, which encodes it as shown
        /// in the channel constructor.
        /// </summary>
        internal SubLevel(string Name, E_DID DID) : base(Name, DID) { }

        /// <summary>
        /// 5912 - TimelineDelegate
        /// </summary>
        public IProperty TimelineDelegate { get { return State[E_PID.kPIDTimelineDelegate]; } }
        /// <summary>
        /// 5014 - CurRegValid
        /// </summary>
        public IProperty CurRegValid { get { return State[E_PID.kPIDCurRegValid]; } }
        /// <summary>
        /// 5904 - TimeCursorTime
        /// </summary>
        public IProperty TimeCursorTime { get { return State[E_PID.kPIDTimeCursorTime]; } }


        /// <summary>
        /// 5007 - CurRegNum
        /// </summary>
        public IProperty CurRegNum { get { return State[E_PID.kPIDCurRegNum]; } }
        /// <summary>
        /// 5923 - ForcedDurationOn
        /// </summary>
        public IProperty ForcedDurationOn { get { return State[E_PID.kPIDForcedDurationOn]; } }
    }


    /// <summary>
    /// For eDPM 
    /// </summary>
    public class SubLevelEnable : Devices.CplParameters.DeviceBase
    {
        /// <summary>
        /// Like SubLevel, this is created by the channel with a DID encoded from hh2 and an enable
        /// block DID.
        /// </summary>
        internal SubLevelEnable(string Name, E_DID DID) : base(Name, DID) { }

        /// <summary>
        /// 5028 - EmemEnableGroup
        /// </summary>
        public IProperty EmemEnableGroup { get { return State[E_PID.kPIDEmemEnableGroup]; } }
    }


    /// <summary>
    /// Owns one Eng_EngLogon that reads login parameters through this device's own state.
    /// </summary>
    public class EngSetup : Devices.CplParameters.DeviceBase, IStatefulDevice
    {
        /// <summary>
        /// Holds a state reference given by its owner instead of creating its own, so its
        /// properties read the same DeviceState as the EngSetup that built it.
        /// </summary>
        public class Eng_EngLogon
        {
            private Devices.CplParameters.DeviceState state;
            private E_DID did;

            /// <summary>
            /// 6037 - EICLoginOn
            /// </summary>
            public IProperty EICLoginOn { get { return state[E_PID.kPIDEICLoginOn]; } }
            /// <summary>
            /// 6038 - EICLoginMode
            /// </summary>
            public IProperty EICLoginMode { get { return state[E_PID.kPIDEICLoginMode]; } }
            /// <summary>
            /// 6043 - EICLoginFailed
            /// </summary>
            public IProperty EICLoginFailed { get { return state[E_PID.kPIDEngEICLoginFailed]; } }
            /// <summary>
            /// 6039 - EICTimeLeft
            /// </summary>
            public IProperty EICTimeLeft { get { return state[E_PID.kPIDEICTimeLeft]; } }
            /// <summary>
            /// 6040 - EICTimePerSession
            /// </summary>
            public IProperty EICTimePerSession { get { return state[E_PID.kPIDEICTimePerSession];} }
            /// <summary>
            /// 6042 - EICPassword
            /// </summary>
            public IProperty EICPassword { get { return state[E_PID.kPIDEICPassword]; } }

            internal Eng_EngLogon(E_DID DID, Devices.CplParameters.DeviceState State)
            {
                did = DID;
                state = State;
            }
        }

        private E_DID did;
        private Devices.CplParameters.DeviceState state;

        private Eng_EngLogon engLogon;
        public Eng_EngLogon EngLogon { get { return engLogon; } }

        public EngSetup(string Name, E_DID DID)
            : base(Name, DID)
        {
            try
            {
                did = DID;
                // State comes from the base class after the base constructor has run. It is copied
                // here so it can be handed to the nested logon object.
                state = State;

                // This must follow the assignment above; otherwise the logon object would receive
                // a null state and every property read would fail.
                engLogon = new Eng_EngLogon(did, state);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// 1206 - EICLoginRequest
        /// </summary>
        public void SendEICLoginRequest(byte[] password, short size)
        {
            try
            {
                // The password bytes and the caller's size are passed through unchanged, so the
                // caller must keep size consistent with the array.
                SendEvent(E_EID.EICLoginRequest, password, size);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
    }

    public class EngSetup_Global : Devices.CplParameters.DeviceBase
    {
        /// <summary>
        /// 6037 - EICLoginOn
        /// </summary>
        public IProperty EICLoginOn { get { return State[E_PID.kPIDEICLoginOn]; } }
        /// <summary>
        /// 6038 - EICLoginMode
        /// </summary>
        public IProperty EICLoginMode { get { return State[E_PID.kPIDEICLoginMode]; } }
        /// <summary>
        /// 6042 - EICPassword
        /// </summary>
        public IProperty EICPassword { get { return State[E_PID.kPIDEICPassword]; } }

        /// <summary>
        /// The DID comes from Support.GetSystemDID for the eEngSetup component with index 0, so
        /// every instance addresses the same system device.
        /// </summary>
        public EngSetup_Global() : base("EngSetup_Global", Support.GetSystemDID(eSystemComponents.eEngSetup, 0)) { }


        /// <summary>
        /// overriding
        /// </summary>
        protected override Devices.CplParameters.DeviceState CreateDeviceState()
        {
            try
            {
                // Looks up an existing global state by this object's DID instead of building a new
                // one. If the lookup throws, the error is logged and null is returned, leaving the
                // device without state.
                return Devices.CplParameters.CplPidManager.Instance.GlobalDeviceStateFactory.Find(this.DID);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return null;
            }
        }
    }
}
