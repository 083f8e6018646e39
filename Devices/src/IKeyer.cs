/*
 * Defines the contract for a keyer device. It exposes the keyer's name and DID, helper objects
 * such as wipes, resizer, colour corrector and video processor, several partition collections,
 * many IProperty settings, and commands for cuts, auto transitions and source memory. Every member
 * is a getter or a void method. Callers therefore read state through the returned objects, and
 * they change settings by assigning IProperty.Property or by calling the commands.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Inheriting IStatefulDevice adds a read-only State, so every keyer also reports a
    /// CplParameters.DeviceState.
    /// </summary>
    public interface IKeyer : IStatefulDevice
    {
        string Name { get; }
        E_DID DID { get; }
        DPM DPM { get; }
        Wipe Wipe { get; }
        Resizer Resizer { get; }
        /// <summary>
        /// Wipe and Wipe2 have the same Wipe type and are two separate getters on one keyer.
        /// </summary>
        Wipe Wipe2{ get; }
        PointOfUse POU { get; }
        ListSourceMemory ListSourceMemoryLearned { get; }
        KeyerBase.DeviceSources Sources { get; }
        IColorCorrector ColorCorrector { get; }
        VideoProcessor VideoProcessor { get; }
        KeyerBase.KeyerKeyStore KeyStore { get; }
        KeyerBase.KeyerBorderline Borderline { get; }
        KeyerBase.KeyerAutoSetup AutoSetup { get; }
        KeyerBase.KeyerShadow Shadow { get; }
        KeyerBase.KeyerMask Mask { get; }
        KeyerBase.KeyerPartition KeyerPartitions { get; }
        /// <summary>
        /// Partition is a list of KeyerPartition values, while KeyerPartitions returns a single
        /// value of the same type.
        /// </summary>
        List<KeyerBase.KeyerPartition> Partition { get; }
        ObservableCollection<KeyerBase.MaskPartition> MPartition { get; }
        ObservableCollection<Keyer_Partition> MattePartition { get; }
        ObservableCollection<Keyer_Partition> WashGenPartition { get; }
        ObservableCollection<Keyer_Partition> MatteColorPartition { get; }
        ObservableCollection<KeyerWipe> KeyerWipe { get; }
        ObservableCollection<Wipe> EnchiladaKeyerWipe { get; }
        /// <summary>
        /// From here on most settings are IProperty values, so each one carries a name, an untyped
        /// value, a PID and a DID and can be read or set generically.
        /// </summary>
        IProperty KeyerAvatar { get; }
        IProperty Mode { get; }
        IProperty Output { get; }
        IProperty ForceShaping { get; }
        IProperty SuperAdd { get; }
        IProperty SourceIsShaped { get; }
        IProperty Invert { get; }
        IProperty MatteFillEnable { get; }
        IProperty Opacity { get; }
        IProperty VideoKeyEnable { get; }
        IProperty ReshapeEnable { get; }
        IProperty KeySize { get; }
        IProperty ClipLo { get; }
        IProperty ClipHi { get; }
        IProperty Gain { get; }
        IProperty SuppressEnable { get; }
        IProperty Offset { get; }
        IProperty KeyHorizontalPosition { get; }
        IProperty NonKeyframableStateShowKeyEnable { get; }
        IProperty PreviewHoldToPrevieEnable { get; }
        IProperty FlareSupressEnable { get; }
        IProperty FlareSupress { get; }
        IProperty CoringEnable { get; }
        IProperty CoringLevel { get; }
        IProperty FringeEnable { get; }
        IProperty FringeLevel { get; }
        IProperty PresetPatternSource { get; }
        IProperty InternalTransform { get; }
        IProperty LevelAssign { get; }
        IProperty SplitAssign { get; }
        IProperty BusOnAir { get; }
        IProperty SourceHold { get; }
        IProperty Softness { get; }
        IProperty SoftnessOn { get; }
        IProperty MEKeyChain { get; }
        IProperty AirState { get; }
        IProperty AutoTransitionRate { get; }
        IProperty IsBusHeld { get; }
        IProperty TransitionInProcess { get; }
        IProperty SrcMemoryEnabled { get; }
        IProperty QuadrantSource { get; }
        KeyerBase.MEEFXSend EFXSend { get; }

        /// <summary>
        /// Cut and auto transition each have two overloads: one with no argument and one that takes
        /// a CutType or AutoTransType.
        /// </summary>
        void PerformCut();
        void PerformCut(CutType cutType);
        void PerformAutoTrans();
        void PerformAutoTrans(AutoTransType transType);
        /// <summary>
        /// These three void calls work on the keyer's source memory and return nothing, so callers
        /// see any results only through the keyer's exposed state.
        /// </summary>
        void LearnSrcMemory();
        void DeleteSrcMemory();
        void DeleteSrcMemoryforAllForThisKeyer();
    }
}
