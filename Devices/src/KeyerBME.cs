/*
 * Builds every sub-object of one BME keyer from its DID: helpers that share the keyer's device
 * state, force and inhibit mask partitions, keyer partitions, two parallel wipe collections,
 * matte, wash-generator and matte-colour partitions, and a resizer tied to a path DID. Most
 * sub-device DIDs come from formatting an E_DID member name out of the 1-based stage and keyer
 * numbers and parsing it, so the enum's naming must match. The constructor creates the partition
 * collections before calling CreateMattePartition, which fills them. Separate methods clear work
 * buffers by sending one-byte events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using SharedEnums;
using LogNut;
using CplClient;
using Devices.CplParameters;
using EMS.Interfaces;
using Devices.ksp;


namespace Devices
{
  public class KeyerBME : KeyerBase
  {
    /// <summary>
    /// Sets how many keyer partitions are created and how many passes CreateMattePartition makes;
    /// at 1, only its Matte pass runs.
    /// </summary>
    private const int _numPartitions = 1;

    /// <summary>
    /// DID nibble layout of a keyer: bank in bits 0-3, keyer in bits 4-7.
    /// </summary>
    private const int c_KeyerBaseDIDOffset = 0x10;
    /// <summary>
    /// Multiplies the keyer number when the mask DID is composed.
    /// </summary>
    private const int c_keyerPartDIDOffset = 0x10;

    public KeyerBME(string Name, E_DID DID, E_DID pathDID)
      : base(Name, DID)
    {

      try
      {


        // keyerNum is the offset from the first BME keyer DID modulo 16 and wipeNum is the offset
        // minus keyerNum; an offset of 0x23 gives keyerNum 3 and wipeNum 32. GetKeyerID then
        // writes both out parameters, so the mask DID uses its values.
        int wipeNum = (int)DID - (int)E_DID.kDID_KeyerBME;
        int keyerNum = wipeNum % c_KeyerBaseDIDOffset;

        wipeNum = wipeNum - keyerNum;
        CPLHelper.GetKeyerID(DID, out keyerNum, out wipeNum, false);

        // Example: wipeNum 1 and keyerNum 2 give 1 + 2 * 16 = 33, ORed into the keyer mask type
        // value.
        int keyerMaskDID = (int)E_DID.kDID_TYPE_ME_KEYER_MASK | ((wipeNum) + (keyerNum * c_keyerPartDIDOffset));

        // DPM, point of use and the KeyerBase helpers all receive this.State and so work on the
        // keyer's own properties; the two wipes are created with the same name and DID.
        _dpm = new DPM(METype.Keyer, DID, this.State);
        _wipe = new Wipe(Name, DID);
        _wipe2 = new Wipe(Name, DID);
        _pou = new PointOfUse(DID, this.State);

        _colorcorrector = new ColorCorrector(DID, this.State);
        _videoprocessor = new VideoProcessor(DID, this.State);
        _videosources = new KeyerBase.DeviceSources(DID, this.State);
        _keystore = new KeyerBase.KeyerKeyStore(DID, this.State);
        _borderline = new KeyerBase.KeyerBorderline(DID, this.State);
        _autosetup = new KeyerBase.KeyerAutoSetup(DID, this.State);
        _wipepartition = new KeyerBase.WipesPartition(DID);

        _shadow = new KeyerBase.KeyerShadow(DID, this.State);
        _mask = new KeyerBase.KeyerMask(DID, this.State);

        _efxsend = new KeyerBase.MEEFXSend(DID, this.State);

        _mpartition = new ObservableCollection<KeyerBase.MaskPartition>();
        // The inhibit partition's DID is the force partition's DID plus 256.
        _mpartition.Add(new KeyerBase.MaskPartition("Force Partition", (E_DID)keyerMaskDID));
        _mpartition.Add(new KeyerBase.MaskPartition("Inhibit Partition", (E_DID)(keyerMaskDID + 256)));

        

        listSourceMemoryLearned = new ListSourceMemory(E_LID.kLID_LearnedMask, DID, (ushort)_numPartitions, E_SubscribeFlags.ReadWrite);


        // These collections must exist before CreateMattePartition runs, since it only adds to
        // them.
        _mattepartition = new ObservableCollection<Keyer_Partition>();
        _washgenpartition = new ObservableCollection<Keyer_Partition>();
        _mattecolorpartition = new ObservableCollection<Keyer_Partition>();

        CreateMattePartition();

        _partitions = new List<KeyerPartition>();
        
        int keyerStage, keyer;
        CPLHelper.GetKeyerID(this.DID, out keyerStage, out keyer);
        for (int i = 0; i < _numPartitions; i++)
        {
          // One KeyerPartition per partition index, encoded with the raw stage number, because the
          // stage is folded only after this loop.
          _partitions.Add(new KeyerPartition(CPLHelper.DIDEncoder(14, 0, i, keyer, keyerStage)));
        }

        this._keyerWipe = new ObservableCollection<KeyerWipe>();
        int numWipes = Convert.ToInt32(eKeyerWipeGen.NumWipes);
        // Stages of 11 and above are folded back by 11 for the names below; stage 12 becomes 1 and
        // so appears as BME2.
        if (keyerStage >= 11)
          keyerStage = keyerStage - 11;

        for (int i = 1; i < (numWipes + 1); i++)
        {
          // For stage 0, keyer 2 and wipe 1 the name is kDIDBME1Keyer3Wipe1. If E_DID has no such
          // member, Enum.Parse throws and the outer catch logs it, leaving later fields such as
          // the second wipe collection and the resizer unset.
          String KeyerWipeDID = String.Format("{0}{1}{2}{3}{4}{5}{6}", "kDIDBME", (keyerStage + 1), "Keyer", (keyer + 1), "Wipe", Convert.ToString(i), "");
          E_DID _keyerWipeDID = (E_DID)Enum.Parse(typeof(E_DID), KeyerWipeDID);
          this._keyerWipe.Add(new KeyerWipe(KeyerWipeDID, _keyerWipeDID));
          KeyerWipeDID = null;
        }

        this._enchiladaKeyerWipe = new ObservableCollection<Wipe>();
        // Same names and DIDs as the loop above, held here as plain Wipe objects.
        for (int i = 1; i < (numWipes + 1); i++)
        {
          String KeyerWipeDID = String.Format("{0}{1}{2}{3}{4}{5}{6}", "kDIDBME", (keyerStage + 1), "Keyer", (keyer + 1), "Wipe", Convert.ToString(i), "");
          E_DID _keyerWipeDID = (E_DID)Enum.Parse(typeof(E_DID), KeyerWipeDID);
          this._enchiladaKeyerWipe.Add(new Wipe(KeyerWipeDID, _keyerWipeDID));
          KeyerWipeDID = null;
        }

        // The sum is computed as ulong and then passed on as a long.
        ulong resizerPathMasked = (ulong)0xF0000000 + (ulong)pathDID;
        _resizer = new Resizer(DID, this.State, (long)resizerPathMasked);

      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
      }
    }

    /// <summary>
    /// Fills the matte and wash-generator partitions, then the three matte-colour partitions, from
    /// enum names built from the keyer's stage and number. GetKeyerID sits outside the try, so its
    /// exceptions reach the caller.
    /// </summary>
    public override void CreateMattePartition()
    {
      int ST, KNum;
      CPLHelper.GetKeyerID(this.DID, out ST, out KNum);
       
      // Keyer Types
     try
      {
       
        // Same stage fold as the constructor; with stage 0 and keyer 0 the names below start with
        // kDIDBME1Keyer1.
        if (ST >= 11)
          ST = ST - 11;

        ST = ST + 1;
        KNum = KNum + 1; // To account for human-readable names.

        String MatchString = "";
        for (int i = 0; i < _numPartitions; i++)
        {

          if (i == 0)
            MatchString = "Matte";
          if (i == 1)
            MatchString = "WashGen";

          E_DID Part0 = (E_DID)Enum.Parse(typeof(E_DID), String.Format("{0}{1}Keyer{2}{3}{4}", "kDIDBME", ST, KNum, MatchString, 1));
          E_DID Part1 = (E_DID)Enum.Parse(typeof(E_DID), String.Format("{0}{1}Keyer{2}{3}{4}", "kDIDBME", ST, KNum, MatchString, 2));
          E_DID Part2 = (E_DID)Enum.Parse(typeof(E_DID), String.Format("{0}{1}Keyer{2}{3}{4}", "kDIDBME", ST, KNum, MatchString, 3));

          // Display names such as MatteBME1Keyer1Matte1; the empty trailing arguments add nothing.
          String MatteDID0 = String.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}", "Matte", "BME", ST, "Keyer",KNum, MatchString, Convert.ToString(1), "","","","");
          String MatteDID1 = String.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}", "Matte", "BME", ST, "Keyer",KNum, MatchString,Convert.ToString(2), "", "", "", "");
          String MatteDID2 = String.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}", "Matte", "BME", ST, "Keyer",KNum, MatchString, Convert.ToString(3), "", "", "", "");

          if (MatchString == "Matte")
          {       
            _mattepartition.Add(new Keyer_Partition(MatteDID0, Part0));
            _mattepartition.Add(new Keyer_Partition(MatteDID1, Part1));
            _mattepartition.Add(new Keyer_Partition(MatteDID2, Part2));
          }
          if (MatchString == "WashGen")
          {
            _washgenpartition.Add(new Keyer_Partition(MatteDID0, Part0));
            _washgenpartition.Add(new Keyer_Partition(MatteDID1, Part1));
            _washgenpartition.Add(new Keyer_Partition(MatteDID2, Part2));
          }
          MatchString = null;
        }
      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
      }

      // Runs even if the matte loop failed, with ST and KNum already adjusted. All three
      // matte-colour partitions carry the keyer's own DID and differ only by name.
      Keyer_Partition MatteColorPart0 = new Keyer_Partition("MasterKeyerMatteColorPart1", (E_DID)Enum.Parse(typeof(E_DID), String.Format("{0}{1}Keyer{2}", "kDIDBME", ST, KNum)));
      Keyer_Partition MatteColorPart1 = new Keyer_Partition("MasterKeyerMatteColorPart2", (E_DID)Enum.Parse(typeof(E_DID), String.Format("{0}{1}Keyer{2}", "kDIDBME", ST, KNum)));
      Keyer_Partition MatteColorPart2 = new Keyer_Partition("MasterKeyerMatteColorPart3", (E_DID)Enum.Parse(typeof(E_DID), String.Format("{0}{1}Keyer{2}", "kDIDBME", ST, KNum)));
 

      int typeNumber = 2;
      // Two passes, Base then Wash, each add one Matte to every partition, so each ends with two,
      // e.g. kDIDBME1Keyer1MatteColorBasePart1 titled MatteBME1Keyer1 Color Base Part1.
      for (int TypePos = 1; TypePos <= typeNumber; TypePos++)
      {
        String MatchString = "";
        if (TypePos == 1)
          MatchString = "Base";

        if (TypePos == 2)
          MatchString = "Wash";

        E_DID baseDID1 = (E_DID)Enum.Parse(typeof(E_DID), String.Format("{0}{1}Keyer{2}MatteColor{3}{4}", "kDIDBME", ST, KNum, MatchString, "Part1"));
        E_DID baseDID2 = (E_DID)Enum.Parse(typeof(E_DID), String.Format("{0}{1}Keyer{2}MatteColor{3}{4}", "kDIDBME", ST, KNum, MatchString, "Part2"));
        E_DID baseDID3 = (E_DID)Enum.Parse(typeof(E_DID), String.Format("{0}{1}Keyer{2}MatteColor{3}{4}", "kDIDBME", ST, KNum, MatchString, "Part3"));

        String matteColorTitle1 = String.Format("{0}{1}{2}{3}{4}{5}{6}{7}", "Matte", "BME", ST, "Keyer",KNum, " Color ", MatchString , " Part1");
        String matteColorTitle2 = String.Format("{0}{1}{2}{3}{4}{5}{6}{7}", "Matte", "BME", ST, "Keyer",KNum, " Color ", MatchString, " Part2");
        String matteColorTitle3 = String.Format("{0}{1}{2}{3}{4}{5}{6}{7}", "Matte", "BME", ST, "Keyer", KNum, " Color ", MatchString, " Part3");

        MatteColorPart0.AddMatte(new Matte( matteColorTitle1, baseDID1));
        MatteColorPart1.AddMatte(new Matte( matteColorTitle2, baseDID2));
        MatteColorPart2.AddMatte(new Matte( matteColorTitle3, baseDID3));

        MatchString = null;
      }
    
      // The partitions are stored only after both passes, so a parse failure above throws out of
      // the method before any of them is added.
      this._mattecolorpartition.Add(MatteColorPart0);
      this._mattecolorpartition.Add(MatteColorPart1);
      this._mattecolorpartition.Add(MatteColorPart2);

    }

    /// <summary>
    /// Sends the clear-work-buffer event with a one-byte payload holding the enum value; the other
    /// Clear methods differ only in that value. Convert.ToByte throws OverflowException for a value
    /// above 255, and that is logged.
    /// </summary>
    public  void ClearWBTransformEngineAllParameters()
    {
      try
      {
        byte[] value = new byte[] { Convert.ToByte(eClearWorkBuffer.TransformEngineAllParameters) };
        SendEvent(E_EID.kEID_CLEAR_WORK_BUFFER, value, (short)(value.Length));

      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
      }
    }
    public  void ClearWBTransformEngineTransformsOnly()
    {
      try
      {
        byte[] value = new byte[] { Convert.ToByte(eClearWorkBuffer.TransformEngineTransformsOnly) };
        SendEvent(E_EID.kEID_CLEAR_WORK_BUFFER, value, (short)(value.Length));

      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
      }
    }
    public  void ClearWBResizerTransformEngineAllParameters()
    {
      try
      {
        byte[] value = new byte[] { Convert.ToByte(eClearWorkBuffer.ResizerTransformEngineAllParameters) };
        SendEvent(E_EID.kEID_CLEAR_WORK_BUFFER, value, (short)(value.Length));

      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
      }
    }
    public  void ClearWBResizerTransformEngineTransformsOnly()
    {
      try
      {
        byte[] value = new byte[] { Convert.ToByte(eClearWorkBuffer.ResizerTransformEngineTransformsOnly) };
        SendEvent(E_EID.kEID_CLEAR_WORK_BUFFER, value, (short)(value.Length));

      }
      catch (Exception ex)
      {
        LogManager.LogException(ex);
      }
    }
  }
}
