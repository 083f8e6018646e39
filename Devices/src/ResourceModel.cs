/*
 * Picks a table of hardware resource counts for the current system model and exposes it through
 * one object. ResourceModel maps each E_SystemModel value to a nested strategy type, creates an
 * instance of it by reflection in CreateStrategy, and stores it in _currentResourceStrategy. The
 * model-dependent properties then forward to that instance, while a second group of counts is
 * fixed in the constructor and is the same for every model. The constructor selects a strategy
 * from Frame.Instance.SystemModel; later calls to UpdateStrategy replace it and raise Changed so
 * listeners can re-read the counts. Some strategy values are read from Frame.Instance on each get,
 * and one is captured once when the strategy is created.
 */
using System;
using System.Collections.Generic;

using Devices.Shared;
using LogNut;
using SharedEnums;


namespace Devices
{
	/// <summary>
	/// Holds one strategy instance at a time. Swapping it through UpdateStrategy changes all the
	/// forwarding properties at once, while the counts set in the constructor stay as they are.
	/// </summary>
	public class ResourceModel
    {
        /// <summary>
        /// Lookup from system model to the strategy type to create. None and the five iControl
        /// models share NullStrategy, and the Box and Rack variants of Enchilada and of Schooner
        /// share one type each; each remaining model gets its own type. A model with no entry makes
        /// the indexer in CreateStrategy throw, which sends it to the fallback branch, so a new
        /// E_SystemModel value needs an entry here to get its own counts.
        /// </summary>
        private Dictionary<E_SystemModel, Type> _FrameResourceStrategy = new Dictionary<E_SystemModel, Type>()
            {
                { E_SystemModel.None, typeof(NullStrategy)},
                { E_SystemModel.iControl26, typeof(NullStrategy)},
                { E_SystemModel.iControl64, typeof(NullStrategy)},
                { E_SystemModel.iControl75, typeof(NullStrategy)},
                { E_SystemModel.iControl96, typeof(NullStrategy)},
                { E_SystemModel.iControl112, typeof(NullStrategy)},
                { E_SystemModel.EnchiladaBox, typeof(EnchiladaResourceStrategy)},
                { E_SystemModel.EnchiladaRack, typeof(EnchiladaResourceStrategy)},
                { E_SystemModel.SchoonerBox, typeof(SchoonerResourceStrategy)},
                { E_SystemModel.SchoonerRack, typeof(SchoonerResourceStrategy)},
                { E_SystemModel.SlapshotBox, typeof(SlapshotResourceStrategy)},
                { E_SystemModel.Mustang, typeof(MustangResourceStrategy)},
                { E_SystemModel.Mocha, typeof(MochaResourceStrategy)},
                { E_SystemModel.Salsa, typeof(SalsaResourceStrategy)}
            };

            /// <summary>
            /// Contract that each per-model strategy implements; ResourceModel mirrors its members
            /// as forwarding properties. Adding a member here means adding it to each nested
            /// strategy and, to expose it, a forwarding property below. Implementations may return
            /// constants, values derived from their other members, or values read from
            /// Frame.Instance on each call.
            /// </summary>
            public interface IFrameResourceStrategy
            {
                int NumberOfAuxBusses {get;}
                int NumberOfMEBackground {get;}
                int NumberOfBMEBackground{get;}
                int NumberOfBkgdBusPair {get;}
                int NumberOfBusPair {get;}
                int NumberOfBNCs {get;}
                /// <summary>
                /// Dynamic engine IDs are 300 in all seven strategies.
                /// </summary>
                int NumberOfDynamicEngID {get;}
                int NumberOfEDPMChannel {get;}
                /// <summary>
                /// EMEM sub-levels are 51 for every strategy except Salsa, which reports 57.
                /// </summary>
                int NumberOfEmemSubLevels { get; }
                int NumberOfGPIInput {get;}
                int NumberOfGPIOutput { get; }
                int NumberOfHDMIInput { get; }
                int NumberOfHDMIOutput { get; }
                int NumberOfVideoIOInput16x8 { get; }
                int NumberOfVideoIOInput8x4 { get; }
                int NumberOfVideoIOOutput16x8 { get; }
                int NumberOfVideoIOOutput8x4 { get; }
                int NumberOfVideoIOSFP16x8 { get; }
                int NumberOfVideoIOSFP8x4 { get; }
                int NumberOfGPIOutputPhysical { get; }
                /// <summary>
                /// Image store pairs are 10 except for Slapshot and Salsa, which report 8 pairs
                /// with 4 image store inputs instead of 2.
                /// </summary>
                int NumberOfImageStorePair{get;}
                int NumberOfImageStoreInputs { get; }
                int NumberOfMEKeyer { get; }
                int NumberOfBMEKeyer { get; }
                int NumberOfMatchDef { get; }
                /// <summary>
                /// Background ME per frame is 0 in all seven strategies, while the BME keyer and
                /// BME background counts are non-zero only for Salsa.
                /// </summary>
                int NumberOfBMEPerFrame { get; }
                int NumberOfMEPartial { get; }
                int NumberOfPhysicalOutputID { get; }
                int NumberOfSetDef { get; }
                int NumberOfMultiviewerLogical { get; }
                int NumberOfMultiviewerPhysical { get; }
                /// <summary>
                /// Returns a root path string chosen by operating system; each implementation in
                /// this file decides it on every read from the IsLinux configuration setting.
                /// </summary>
                string ImageStoreRootPath { get; }
                /// <summary>
                /// Capability flags rather than counts. Enchilada, Mustang and Mocha report both as
                /// true, Salsa and Null report only FStore, and Schooner and Slapshot report
                /// neither.
                /// </summary>
                bool IsSupportFStore { get; }
                bool IsSupportMEController { get; }
                int NumberOfVideoOutput { get; }
                int NumberOfModularIO { get; }
                int NumberOfRelay { get; }
                int NumberOfTallyRelayBlk { get; }
                int NumberOf16x8Boards { get; }
                int NumberOf8x4Boards { get; }
                /// <summary>
                /// Upper limits for the 16x8 and 8x4 video I/O. In several strategies these are not
                /// independent constants but return other members, such as
                /// NumberOfVideoIOInput16x8, NumberOfBNCs or NumberOfPhysicalOutputID.
                /// </summary>
                int InputMax16x8 { get; }
                int OutputMax16x8 { get; }
                int InputMax8x4 { get; }
                int OutputMax8x4 { get; }
            }

            /// <summary>
            /// Strategy that currently answers the forwarding properties. The constructor sets it
            /// first through UpdateStrategy, so after a successful construction it is not null; the
            /// forwarding properties dereference it without a check.
            /// </summary>
            private IFrameResourceStrategy _currentResourceStrategy;

            //this is used for loaded variables. It represents the max amount of elements in the list
            #region Variables
            public int NumberOfBkgdGenPerFrame { get; private set; }
            /// <summary>
            /// These counts are set once in the constructor and have private setters. Within this
            /// class they do not change when the strategy is swapped, and they are the same for
            /// every system model.
            /// </summary>
            public int NumberOfCameraSource { get; private set; }
            public int NumberOfChannelPair {get; private set;}
            public int NumberOfClipStoreChannel {get; private set;}
            public int NumberOfComplexWipeGenerator {get; private set;}
            public int NumberOfCrossButtonMap {get; private set;}
            public int NumberOfCtrlPointIDType {get; private set;}
            public int NumberOfCtrlSurfaceIDType {get; private set;}
            public int NumberOfEDPM {get; private set;}
            public int NumberOfEMEM {get; private set;}
            public int NumberOfEngID {get; private set;}
            public int NumberOfExtDevice {get; private set;}
            public int NumberOfGFXDevice {get; private set;}
            public int NumberOfImgeStoreDevices {get; private set;}
            public int NumberOfLocalAuxDelegation {get; private set;}
            public int NumberOfLogicalSource {get; private set;}
            public int NumberOfMacro {get; private set;}
            public int NumberOfMEBusID {get; private set;}
            public int NumberOfMEID {get; private set;}
            public int NumberOfMEPerFrame {get; private set;}
            public int NumberOfMEKeyerPairs { get; private set; }
            public int NumberOfOutputSourcesNames {get; private set;}
            public int NumberOfPartition {get; private set;}
            public int NumberOfPartitionTransWipe {get; private set;}
            public int NumberOfPBus {get; private set;}
            public int NumberOfRemoteAuxPanel {get; private set;}
            public int NumberOfStillStoreInput {get; private set;}
            public int NumberOfStillStoreInputBus {get; private set;}
            public int NumberOfStillStoreInputPair {get; private set;}
            public int NumberOfStillStoreOutput {get; private set;}
            public int NumberOfSuites {get; private set;}
            public int NumberOfSurfacePanelButtonMap {get; private set;}
            public int NumberOfSystemNode {get; private set;}
            public int NumberOfTallyCalculator {get; private set;}
            public int NumberOfTallyMVSuite {get; private set;}
            public int NumberOfTallyRelayColor {get; private set;}
            public int NumberOfTallyType { get; private set; }
            public int NumberOfTrigger {get; private set;}
            #endregion

            /// <summary>
            /// Raised by UpdateStrategy after the strategy is replaced, with null EventArgs, so
            /// handlers must not dereference e. Handlers should re-read the forwarding properties
            /// rather than rely on values cached before the event.
            /// </summary>
            public event ChangedEventHandler Changed;

            /// <summary>
            /// Handler signature for Changed. It has the same shape as EventHandler but is a
            /// separate delegate type nested in this class.
            /// </summary>
            public delegate void ChangedEventHandler(object sender, EventArgs e);

            /// <summary>
            /// Fills the fixed counts first and then selects the strategy. No handler can be
            /// attached to Changed while the constructor is still running, so the UpdateStrategy
            /// call here installs the strategy without raising the event. If the fallback inside
            /// CreateStrategy itself throws, construction fails with that exception.
            /// </summary>
            public ResourceModel()
            {
                this.NumberOfBkgdGenPerFrame = 2;
                this.NumberOfCameraSource = 99;
                this.NumberOfChannelPair = 3;
                this.NumberOfClipStoreChannel = 4;
                this.NumberOfComplexWipeGenerator = 4;
                this.NumberOfCrossButtonMap = 4;
                this.NumberOfCtrlPointIDType = 16;
                this.NumberOfCtrlSurfaceIDType = 4;
                this.NumberOfEDPM = 1;
                this.NumberOfEMEM = 1000;
                this.NumberOfEngID = 147;
                this.NumberOfExtDevice = 32;
                this.NumberOfGFXDevice = 4;
                this.NumberOfImgeStoreDevices = 10;
                this.NumberOfLocalAuxDelegation = 35;
                this.NumberOfLogicalSource = 200;
                this.NumberOfMacro = 999;
                this.NumberOfMEBusID = 14;
                this.NumberOfMEID = 5;
                this.NumberOfMEPerFrame = 5;
                this.NumberOfMEKeyerPairs = 3;
                this.NumberOfOutputSourcesNames = 147;
                this.NumberOfPartition = 2;
                this.NumberOfPartitionTransWipe = 2;
                this.NumberOfPBus = 24;
                this.NumberOfRemoteAuxPanel = 40;
                this.NumberOfStillStoreInput = 3;
                this.NumberOfStillStoreInputBus = 9;
                this.NumberOfStillStoreInputPair = 3;
                this.NumberOfStillStoreOutput = 6;
                this.NumberOfSuites = 4;
                this.NumberOfSurfacePanelButtonMap = 200;
                this.NumberOfSystemNode = 16;
                this.NumberOfTallyCalculator = 12;
                this.NumberOfTallyMVSuite = 4;
                this.NumberOfTallyRelayColor = 3;
                this.NumberOfTallyType = 4;
                this.NumberOfTrigger = 16;

                //hopefully this instance always exists...
                UpdateStrategy(Frame.Instance.SystemModel);
            }

            /// <summary>
            /// Builds a fresh strategy instance for the given model by calling
            /// Activator.CreateInstance on the mapped type; each call returns a new object and
            /// nothing is cached. Two failures lead to the catch block: a model with no dictionary
            /// entry (KeyNotFoundException) and a strategy whose construction throws, such as the
            /// Salsa field initializer reading Frame.Instance. In either case the error is logged
            /// and the iControl75 entry is instantiated instead, so the caller gets the
            /// NullStrategy counts rather than an exception.
            /// </summary>
            private IFrameResourceStrategy CreateStrategy(E_SystemModel e)
            {
                // Starts null. The try either assigns it or the catch replaces it, and the as cast
                // cannot yield null for the mapped types because each one implements the
                // interface.
                IFrameResourceStrategy strategy = null;
                try
                {
                    //The key should never not exist
                	strategy = Activator.CreateInstance(_FrameResourceStrategy[e]) as IFrameResourceStrategy;
                }
                catch(Exception ex)
            	{
            		// Activator wraps exceptions thrown inside a strategy's constructor or field
            		// initializers in a TargetInvocationException. Appending
            		// InnerException.Message puts the underlying cause into the log text. For
            		// example, a Salsa strategy that fails to read IsSystemModelLarge logs the
            		// outer message followed by " : " and the inner message.
            		String msg = "Unable to Create Resource Model Strategy: " + ex.Message;
                    if (ex.InnerException != null)
                    {
                        msg += " : " + ex.InnerException.Message;
                    }
                    // The exception object is passed as well as the composed message, so the log
                    // can keep the stack trace too.
                    LogManager.LogException(msg, ex);
                    // The fallback sits outside the try, so if it fails the exception propagates
                    // to the caller. It uses the iControl75 mapping, which resolves to
                    // NullStrategy, so changing that dictionary entry also changes the fallback.
                    strategy = Activator.CreateInstance(_FrameResourceStrategy[E_SystemModel.iControl75]) as IFrameResourceStrategy;
            	}
            	return strategy;
            }

            /// <summary>
            /// Replaces the active strategy and notifies listeners. The model argument is used only
            /// to choose the strategy; the IsSchooner-style properties below still read
            /// Frame.Instance.SystemModel, so callers should keep the two in agreement. Each call
            /// creates a new strategy, which also re-captures values such as the Salsa size flag.
            /// </summary>
            public void UpdateStrategy(E_SystemModel e)
            {
                // Assigned before Changed is raised, so handlers that read the forwarding
                // properties see the new strategy's values.
                _currentResourceStrategy = CreateStrategy(e);

                // The null check skips the notification when nobody has subscribed, which is
                // always the case during construction.
                if(Changed != null)
                {
                    Changed(this, null);
                }
            }		


            #region Enchilada Resources

            /// <summary>
            /// Counts for EnchiladaBox and EnchiladaRack. All video I/O, HDMI and board counts are
            /// zero, and each 16x8/8x4 maximum is a literal 0 rather than a value derived from
            /// another member, unlike the Mustang, Mocha, Salsa and Null strategies.
            /// </summary>
            private class EnchiladaResourceStrategy : ResourceModel.IFrameResourceStrategy
            {
                /// <summary>
                /// Reads the IsLinux setting on every access rather than once, so the returned root
                /// follows the configuration at the time of the read.
                /// </summary>
                public string ImageStoreRootPath
                {
                    get 
                    {
                        // Starts false, so if GetConfig leaves the value untouched, the non-Linux
                        // path is returned.
                        bool isLinux = false;

                        Support.GetConfig("IsLinux", ref isLinux);

                        if (isLinux == true)
                        {
                            return "/user/imagestore/";
                        }
                        else //Windows
                        {
                            return "/ahci00:2/user/";
                        }
                    }
                }
                public int NumberOfAuxBusses { get { return 96; } }
                public int NumberOfMEBackground { get { return 6; } }
                public int NumberOfBMEBackground { get { return 0; } }
                public int NumberOfBkgdBusPair { get { return 3; } }
                public int NumberOfBusPair { get { return 3; } }
                public int NumberOfBNCs { get { return 192; } }
                public int NumberOfDynamicEngID { get { return 300; } }
                public int NumberOfEDPMChannel { get { return 6; } }
                public int NumberOfEmemSubLevels { get { return 51;} }
                public int NumberOfGPIInput { get { return 32; } }
                public int NumberOfGPIOutput { get { return 32; } }
                public int NumberOfGPIOutputPhysical { get { return 40; } }
                public int NumberOfImageStorePair { get { return 10; } }
                public int NumberOfImageStoreInputs { get { return 2; } }
                public int NumberOfMEKeyer { get { return 6; } } // main me keyer
                public int NumberOfBMEKeyer { get { return 0; } } // bkgd me keyer
                public int NumberOfBMEPerFrame { get { return 0; } }
                public int NumberOfMatchDef { get { return 32; } }
                public int NumberOfMEPartial { get { return 1; } }
                public int NumberOfMultiviewerLogical { get { return 4; } }
                public int NumberOfMultiviewerPhysical { get { return 1; } }
                public int NumberOfPhysicalOutputID { get { return 96; } }
                public int NumberOfHDMIInput { get { return 0; } }
                public int NumberOfHDMIOutput { get { return 0; } }
                public int NumberOfVideoIOInput16x8 { get { return 0; } }
                public int NumberOfVideoIOOutput16x8 { get { return 0; } }
                public int NumberOfVideoIOInput8x4 { get { return 0; } }
                public int NumberOfVideoIOOutput8x4 { get { return 0; } }
                public int NumberOfVideoIOSFP16x8 { get { return 0; } }
                public int NumberOfVideoIOSFP8x4 { get { return 0; } }
                public int NumberOfSetDef { get { return 32; } }
                /// <summary>
                /// FStore and the ME controller are both reported as supported, as for Mustang and
                /// Mocha.
                /// </summary>
                public bool IsSupportFStore { get { return true; } }
                public bool IsSupportMEController { get { return true; } }
                public int NumberOfVideoOutput { get { return 64; } }
                public int NumberOfModularIO { get { return 32; } }
                public int NumberOfRelay { get { return 24; } }
                public int NumberOfTallyRelayBlk { get { return 5; } }
                public int NumberOf16x8Boards { get { return 0; } }
                public int NumberOf8x4Boards { get { return 0; } }
                public int InputMax16x8 { get { return 0; } }
                public int OutputMax16x8 { get { return 0; } }
                public int InputMax8x4 { get { return 0; } }
                public int OutputMax8x4 { get { return 0; } }
            }

            #endregion

            #region Schooner Resources

            /// <summary>
            /// Counts for SchoonerBox and SchoonerRack. This is a smaller set than Enchilada's,
            /// with 80 BNCs, 4 ME backgrounds and keyers, 2 bus pairs, 16 GPI inputs and outputs
            /// and 2 physical multiviewers, but it keeps the same 96 aux busses and physical output
            /// IDs. Like Enchilada, it has no 16x8 or 8x4 video I/O and reports zero for each
            /// maximum.
            /// </summary>
            private class SchoonerResourceStrategy : ResourceModel.IFrameResourceStrategy
            {
                public string ImageStoreRootPath
                {
                    get
                    {
                        bool isLinux = false;

                        Support.GetConfig("IsLinux", ref isLinux);

                        if (isLinux == true)
                        {
                            return "/user/imagestore/";
                        }
                        else //Windows
                        {
                            // This Windows root differs from the one in the Enchilada, Mustang,
                            // Mocha, Salsa and Null strategies and matches Slapshot's.
                            return "/ahci00:3/user/";
                        }
                    }
                }
                public int NumberOfAuxBusses { get { return 96; } }
                public int NumberOfMEBackground { get { return 4; } }
                public int NumberOfBMEBackground { get { return 0; } }
                public int NumberOfBkgdBusPair { get { return 3; } }
                public int NumberOfBNCs { get { return 80; } }
                public int NumberOfBusPair { get { return 2; } }
                public int NumberOfDynamicEngID { get { return 300; } }
                public int NumberOfEDPMChannel { get { return 4; } }
                public int NumberOfEmemSubLevels { get { return 51; } }
                public int NumberOfGPIInput { get { return 16; } }
                public int NumberOfGPIOutput { get { return 16; } }
                public int NumberOfGPIOutputPhysical { get { return 16; } }
                public int NumberOfImageStorePair { get { return 10; } }
                public int NumberOfImageStoreInputs { get { return 2; } }
                public int NumberOfMEKeyer { get { return 4; } } // main me keyer
                public int NumberOfBMEKeyer { get { return 0; } } // bkgd me keyer
                public int NumberOfBMEPerFrame { get { return 0; } }
                public int NumberOfMatchDef { get { return 32; } }
                public int NumberOfMEPartial { get { return 0; } }
                public int NumberOfMultiviewerLogical { get { return 2; } }
                public int NumberOfMultiviewerPhysical { get { return 2; } }
                public int NumberOfPhysicalOutputID { get { return 96; } }
                public int NumberOfHDMIInput { get { return 0; } }
                public int NumberOfHDMIOutput { get { return 0; } }
                public int NumberOfVideoIOInput16x8 { get { return 0; } }
                public int NumberOfVideoIOOutput16x8 { get { return 0; } }
                public int NumberOfVideoIOInput8x4 { get { return 0; } }
                public int NumberOfVideoIOOutput8x4 { get { return 0; } }
                public int NumberOfVideoIOSFP16x8 { get { return 0; } }
                public int NumberOfVideoIOSFP8x4 { get { return 0; } }
                public int NumberOfSetDef { get { return 32; } }
                /// <summary>
                /// Neither FStore nor the ME controller is reported as supported, so the forwarding
                /// properties return false for both while this strategy is active.
                /// </summary>
                public bool IsSupportFStore { get { return false; } }
                public bool IsSupportMEController { get { return false; } }
                public int NumberOfVideoOutput { get { return 32; } }
                public int NumberOfModularIO { get { return 16; } }
                public int NumberOfRelay { get { return 24; } }
                public int NumberOfTallyRelayBlk { get { return 5; } }
                public int NumberOf16x8Boards { get { return 0; } }
                public int NumberOf8x4Boards { get { return 0; } }
                public int InputMax16x8 { get { return 0; } }
                public int OutputMax16x8 { get { return 0; } }
                public int InputMax8x4 { get { return 0; } }
                public int OutputMax8x4 { get { return 0; } }
            }

            #endregion

            #region Slapshot Resources

            /// <summary>
            /// Counts for SlapshotBox, the smallest set here: 18 aux busses, 32 BNCs, 8 GPI, 16
            /// physical output IDs and 16 video outputs. It is the only strategy with HDMI outputs,
            /// and the only one with 8x4 video I/O but no 16x8 I/O. Its 8x4 I/O counts are
            /// non-zero, while each maximum stays a literal 0.
            /// </summary>
            private class SlapshotResourceStrategy : ResourceModel.IFrameResourceStrategy
            {
                public string ImageStoreRootPath
                {
                    get
                    {
                        bool isLinux = false;

                        Support.GetConfig("IsLinux", ref isLinux);

                        if (isLinux == true)
                        {
                            return "/user/imagestore/";
                        }
                        else //Windows
                        {
                            return "/ahci00:3/user/";
                        }
                    }
                }
                public int NumberOfAuxBusses { get { return 18; } }
                public int NumberOfMEBackground { get { return 4; } }
                public int NumberOfBMEBackground { get { return 0; } }
                public int NumberOfBkgdBusPair { get { return 3; } }
                public int NumberOfBNCs { get { return 32; } }
                public int NumberOfBusPair { get { return 2; } }
                public int NumberOfDynamicEngID { get { return 300; } }
                public int NumberOfEDPMChannel { get { return 4; } }
                public int NumberOfEmemSubLevels { get { return 51; } }
                public int NumberOfGPIInput { get { return 8; } }
                public int NumberOfGPIOutput { get { return 8; } }
                public int NumberOfGPIOutputPhysical { get { return 8; } }
                public int NumberOfImageStorePair { get { return 8; } }
                public int NumberOfImageStoreInputs { get { return 4; } }
                public int NumberOfMEKeyer { get { return 4; } } // main me keyer
                public int NumberOfBMEKeyer { get { return 0; } } // bkgd me keyer
                public int NumberOfBMEPerFrame { get { return 0; } }
                public int NumberOfMatchDef { get { return 32; } }
                public int NumberOfMEPartial { get { return 0; } }
                public int NumberOfMultiviewerLogical { get { return 2; } }
                public int NumberOfMultiviewerPhysical { get { return 2; } }
                public int NumberOfPhysicalOutputID { get { return 16; } }
                /// <summary>
                /// Four HDMI inputs and two outputs; Mustang, Mocha and Salsa report four inputs
                /// but no outputs.
                /// </summary>
                public int NumberOfHDMIInput { get { return 4; } }
                public int NumberOfHDMIOutput { get { return 2; } }
                public int NumberOfVideoIOInput16x8 { get { return 0; } }
                public int NumberOfVideoIOOutput16x8 { get { return 0; } }
                public int NumberOfVideoIOInput8x4 { get { return 32; } }
                public int NumberOfVideoIOOutput8x4 { get { return 16; } }
                public int NumberOfVideoIOSFP16x8 { get { return 0; } }
                public int NumberOfVideoIOSFP8x4 { get { return 16; } }
                public int NumberOfSetDef { get { return 16; } }
                public bool IsSupportFStore { get { return false; } }
                public bool IsSupportMEController { get { return false; } }
                public int NumberOfVideoOutput { get { return 16; } }
                /// <summary>
                /// Zero modular I/O, the only strategy here that reports none.
                /// </summary>
                public int NumberOfModularIO { get { return 0; } }
                public int NumberOfRelay { get { return 24; } }
                public int NumberOfTallyRelayBlk { get { return 5; } }
                public int NumberOf16x8Boards { get { return 0; } }
                /// <summary>
                /// Four 8x4 boards with 32 inputs, 16 outputs and 16 SFP on that format, which
                /// works out to 8 inputs and 4 outputs for each board.
                /// </summary>
                public int NumberOf8x4Boards { get { return 4; } }
                public int InputMax16x8 { get { return 0; } }
                public int OutputMax16x8 { get { return 0; } }
                public int InputMax8x4 { get { return 0; } }
                public int OutputMax8x4 { get { return 0; } }
            }

            #endregion

            #region Mustang Resources

            /// <summary>
            /// Counts for Mustang. Through the interface it reports the same values as Mocha except
            /// that it has ten 16x8 boards and four 8x4 boards where Mocha reports none. Its maxima
            /// are derived rather than literal: the 16x8 limits return its 16x8 I/O counts, and the
            /// 8x4 limits return the BNC and physical output ID counts.
            /// </summary>
            private class MustangResourceStrategy : ResourceModel.IFrameResourceStrategy
            {
                public string ImageStoreRootPath
                {
                    get
                    {
                        bool isLinux = false;

                        Support.GetConfig("IsLinux", ref isLinux);

                        if (isLinux == true)
                        {
                            return "/user/imagestore/";
                        }
                        else //Windows
                        {
                            return "/ahci00:2/user/";
                        }
                    }
                }
                public int NumberOfAuxBusses { get { return 96; } }
                public int NumberOfMEBackground { get { return 6; } }
                public int NumberOfBMEBackground { get { return 0; } }
                public int NumberOfBkgdBusPair { get { return 3; } }
                public int NumberOfBusPair { get { return 3; } }
                public int NumberOfBNCs { get { return 192; } }
                public int NumberOfDynamicEngID { get { return 300; } }
                public int NumberOfEDPMChannel { get { return 6; } }
                public int NumberOfEmemSubLevels { get { return 51; } }
                public int NumberOfGPIInput { get { return 32; } }
                public int NumberOfGPIOutput { get { return 32; } }
                public int NumberOfGPIOutputPhysical { get { return 40; } }
                public int NumberOfHalfKeyer { get { return 0; } }
                public int NumberOfImageStorePair { get { return 10; } }
                public int NumberOfImageStoreInputs { get { return 2; } }
                public int NumberOfMEKeyer { get { return 6; } } // main me keyer
                public int NumberOfBMEKeyer { get { return 0; } } // bkgd me keyer
                public int NumberOfBMEPerFrame { get { return 0; } }
                public int NumberOfMatchDef { get { return 32; } }
                public int NumberOfMEPartial { get { return 1; } }
                public int NumberOfMultiviewerLogical { get { return 4; } }
                public int NumberOfMultiviewerPhysical { get { return 1; } }
                public int NumberOfPhysicalOutputID { get { return 96; } }
                public int NumberOfHDMIInput { get { return 4; } }
                public int NumberOfHDMIOutput { get { return 0; } }
                /// <summary>
                /// 160 inputs and 80 outputs across ten 16x8 boards give 16 inputs and 8 outputs
                /// per board; the 8x4 figures of 32 and 16 across four boards give 8 and 4 per
                /// board.
                /// </summary>
                public int NumberOfVideoIOInput16x8 { get { return 160; } }
                public int NumberOfVideoIOOutput16x8 { get { return 80; } }
                public int NumberOfVideoIOInput8x4 { get { return 32; } }
                public int NumberOfVideoIOOutput8x4 { get { return 16; } }
                public int NumberOfVideoIOSFP16x8 { get { return 80; } }
                public int NumberOfVideoIOSFP8x4 { get { return 16; } }
                public int NumberOfSetDef { get { return 16; } }
                public bool IsSupportFStore { get { return true; } }
                public bool IsSupportMEController { get { return true; } }
                public int NumberOfVideoOutput { get { return 80; } }
                public int NumberOfModularIO { get { return 16; } }
                public int NumberOfRelay { get { return 16; } }
                public int NumberOfTallyRelayBlk { get { return 10; } }
                public int NumberOf16x8Boards { get { return 10; } }
                public int NumberOf8x4Boards { get { return 4; } }
                /// <summary>
                /// Resolves to 160 here, and OutputMax16x8 to 80, through the members above, so
                /// changing those counts moves the limits too.
                /// </summary>
                public int InputMax16x8 { get { return NumberOfVideoIOInput16x8; } }
                public int OutputMax16x8 { get { return NumberOfVideoIOOutput16x8; } }
                /// <summary>
                /// The 8x4 limits reuse NumberOfBNCs and NumberOfPhysicalOutputID, giving 192 and
                /// 96 rather than the 32 and 16 of the 8x4 I/O counts.
                /// </summary>
                public int InputMax8x4 { get { return NumberOfBNCs; } }
                public int OutputMax8x4 { get { return NumberOfPhysicalOutputID; } }
            }

            #endregion

            #region Mocha Resources

            /// <summary>
            /// Counts for Mocha. They are the same as Mustang's except that both board counts are
            /// zero, so the derived 16x8 maxima still report 160 and 80 even with no boards.
            /// </summary>
            private class MochaResourceStrategy : ResourceModel.IFrameResourceStrategy
            {
                public string ImageStoreRootPath
                {
                    get
                    {
                        bool isLinux = false;

                        Support.GetConfig("IsLinux", ref isLinux);

                        if (isLinux == true)
                        {
                            return "/user/imagestore/";
                        }
                        else //Windows
                        {
                            return "/ahci00:2/user/";
                        }
                    }
                }
                public int NumberOfAuxBusses { get { return 96; } }
                public int NumberOfMEBackground { get { return 6; } }
                public int NumberOfBMEBackground { get { return 0; } }
                public int NumberOfBkgdBusPair { get { return 3; } }
                public int NumberOfBusPair { get { return 3; } }
                public int NumberOfBNCs { get { return 192; } }
                public int NumberOfDynamicEngID { get { return 300; } }
                public int NumberOfEDPMChannel { get { return 6; } }
                public int NumberOfEmemSubLevels { get { return 51; } }
                public int NumberOfGPIInput { get { return 32; } }
                public int NumberOfGPIOutput { get { return 32; } }
                public int NumberOfGPIOutputPhysical { get { return 40; } }
                public int NumberOfImageStorePair { get { return 10; } }
                public int NumberOfImageStoreInputs { get { return 2; } }
                public int NumberOfMEKeyer { get { return 6; } } // main me keyer
                public int NumberOfBMEKeyer { get { return 0; } } // bkgd me keyer
                public int NumberOfBMEPerFrame { get { return 0; } }
                public int NumberOfMatchDef { get { return 32; } }
                public int NumberOfMEPartial { get { return 1; } }
                public int NumberOfMultiviewerLogical { get { return 4; } }
                public int NumberOfMultiviewerPhysical { get { return 1; } }
                public int NumberOfPhysicalOutputID { get { return 96; } }
                public int NumberOfHDMIInput { get { return 4; } }
                public int NumberOfHDMIOutput { get { return 0; } }
                public int NumberOfVideoIOInput16x8 { get { return 160; } }
                public int NumberOfVideoIOOutput16x8 { get { return 80; } }
                public int NumberOfVideoIOInput8x4 { get { return 32; } }
                public int NumberOfVideoIOOutput8x4 { get { return 16; } }
                public int NumberOfVideoIOSFP16x8 { get { return 80; } }
                public int NumberOfVideoIOSFP8x4 { get { return 16; } }
                public int NumberOfSetDef { get { return 16; } }
                public bool IsSupportFStore { get { return true; } }
                public bool IsSupportMEController { get { return true; } }
                public int NumberOfVideoOutput { get { return 80; } }
                public int NumberOfModularIO { get { return 16; } }
                public int NumberOfRelay { get { return 16; } }
                public int NumberOfTallyRelayBlk { get { return 10; } }
                public int NumberOf16x8Boards { get { return 0; } }
                public int NumberOf8x4Boards { get { return 0; } }
                public int InputMax16x8 { get { return NumberOfVideoIOInput16x8; } }
                public int OutputMax16x8 { get { return NumberOfVideoIOOutput16x8; } }
                public int InputMax8x4 { get { return NumberOfBNCs; } }
                public int OutputMax8x4 { get { return NumberOfPhysicalOutputID; } }
            }

            #endregion

            #region Salsa Resources

            /// <summary>
            /// Counts for Salsa. Compared with Mocha it adds background ME resources (4
            /// backgrounds, 2 keyers), raises EMEM sub-levels to 57, has 8 image store pairs with 4
            /// inputs, has no partial ME or ME controller support, and uses Mustang's board counts.
            /// Two members follow Frame.Instance.Display8Keyers on every read, while the 16x8/8x4
            /// maxima depend on a size flag captured when the instance is created.
            /// </summary>
            private class SalsaResourceStrategy : ResourceModel.IFrameResourceStrategy
            {
                public string ImageStoreRootPath
                {
                    get
                    {
                        bool isLinux = false;

                        Support.GetConfig("IsLinux", ref isLinux);

                        if (isLinux == true)
                        {
                            return "/user/imagestore/";
                        }
                        else //Windows
                        {
                            return "/ahci00:2/user/";
                        }
                    }
                }
                public int NumberOfAuxBusses { get { return 96; } }
                public int NumberOfMEBackground { get { return 6; } }
                public int NumberOfBMEBackground { get { return 4; } }
                public int NumberOfBkgdBusPair { get { return 3; } }
                public int NumberOfBusPair { get { return 3; } }
                public int NumberOfBNCs { get { return 192; } }
                public int NumberOfDynamicEngID { get { return 300; } }
                /// <summary>
                /// Read from Frame.Instance on each access, so a change to Display8Keyers takes
                /// effect without UpdateStrategy: 8 when it is set, otherwise 6. NumberOfMEKeyer
                /// uses the same flag, so the two counts stay equal.
                /// </summary>
                public int NumberOfEDPMChannel { get { return Frame.Instance.Display8Keyers ? 8 : 6; } }
                public int NumberOfEmemSubLevels { get { return 57; } }
                public int NumberOfGPIInput { get { return 32; } }
                public int NumberOfGPIOutput { get { return 32; } }
                public int NumberOfGPIOutputPhysical { get { return 40; } }
                public int NumberOfImageStorePair { get { return 8; } }
                public int NumberOfImageStoreInputs { get { return 4; } }
                public int NumberOfMEKeyer { get { return Frame.Instance.Display8Keyers ? 8 : 6; } } // main me keyer
                public int NumberOfBMEKeyer { get { return 2; } } // bkgd me keyer
                public int NumberOfBMEPerFrame { get { return 0; } }
                public int NumberOfMatchDef { get { return 32; } }
                public int NumberOfMEPartial { get { return 0; } }
                public int NumberOfMultiviewerLogical { get { return 4; } }
                public int NumberOfMultiviewerPhysical { get { return 1; } }
                public int NumberOfPhysicalOutputID { get { return 96; } }
                public int NumberOfHDMIInput { get { return 4; } }
                public int NumberOfHDMIOutput { get { return 0; } }
                public int NumberOfVideoIOInput16x8 { get { return 160; } }
                public int NumberOfVideoIOOutput16x8 { get { return 80; } }
                public int NumberOfVideoIOInput8x4 { get { return 32; } }
                public int NumberOfVideoIOOutput8x4 { get { return 16; } }
                public int NumberOfVideoIOSFP16x8 { get { return 80; } }
                public int NumberOfVideoIOSFP8x4 { get { return 16; } }
                public int NumberOfSetDef { get { return 16; } }
                public bool IsSupportFStore { get { return true; } }
                public bool IsSupportMEController { get { return false; } }
                public int NumberOfVideoOutput { get { return 80; } }
                public int NumberOfModularIO { get { return 16; } }
                public int NumberOfRelay { get { return 16; } }
                public int NumberOfTallyRelayBlk { get { return 10; } }
                public int NumberOf16x8Boards { get { return 10; } }
                public int NumberOf8x4Boards { get { return 4; } }
                /// <summary>
                /// With isLarge true, the limits equal the full I/O counts (160, 80, 192 and 96);
                /// with it false they drop to 64, 32, 176 and 88. For example, a small system
                /// reports InputMax16x8 as 64 even though NumberOfVideoIOInput16x8 stays 160.
                /// </summary>
                public int InputMax16x8 { get { return isLarge ? NumberOfVideoIOInput16x8 : 64; } }
                public int OutputMax16x8 { get { return isLarge ? NumberOfVideoIOOutput16x8 : 32; } }
                public int InputMax8x4 { get { return isLarge ? NumberOfBNCs : 176; } }
                public int OutputMax8x4 { get { return isLarge ? NumberOfPhysicalOutputID : 88; } }

                /// <summary>
                /// The field initializer runs when Activator constructs the instance, so the size
                /// flag is sampled once per strategy. A later change to IsSystemModelLarge is seen
                /// only after UpdateStrategy builds a new Salsa strategy. An exception here reaches
                /// CreateStrategy wrapped by Activator and leads to the fallback.
                /// </summary>
                private bool isLarge = Frame.Instance.IsSystemModelLarge;
            }

            #endregion

            #region Null Resources


            /// <summary>
            /// Strategy for None and the iControl models, and the fallback used when CreateStrategy
            /// fails. Its values mostly match Enchilada's, but it reports no multiviewers, no ME
            /// controller and no partial ME, and like Salsa it follows Display8Keyers for EDPM
            /// channels and ME keyers. Its derived maxima come out as 0 and 0 for 16x8 and as 192
            /// and 96 for 8x4.
            /// </summary>
            private class NullStrategy : ResourceModel.IFrameResourceStrategy
            {
                public string ImageStoreRootPath
                {
                    get
                    {
                        bool isLinux = false;

                        Support.GetConfig("IsLinux", ref isLinux);

                        if (isLinux == true)
                        {
                            return "/user/imagestore/";
                        }
                        else //Windows
                        {
                            return "/ahci00:2/user/";
                        }
                    }
                }
                public int NumberOfAuxBusses { get { return 96; } }
                public int NumberOfMEBackground { get { return 6; } }
                public int NumberOfBMEBackground { get { return 0; } }
                public int NumberOfBkgdBusPair { get { return 3; } }
                public int NumberOfBNCs { get { return 192; } }
                public int NumberOfBusPair { get { return 3; } }
                public int NumberOfDynamicEngID { get { return 300; } }
                public int NumberOfEDPMChannel { get { return Frame.Instance.Display8Keyers ? 8 : 6; } }
                public int NumberOfEmemSubLevels { get { return 51; } }
                public int NumberOfGPIInput { get { return 32; } }
                public int NumberOfGPIOutput { get { return 32; } }
                public int NumberOfGPIOutputPhysical { get { return 40; } }
                public int NumberOfImageStorePair { get { return 10; } }
                public int NumberOfImageStoreInputs { get { return 2; } }
                public int NumberOfMEKeyer { get { return Frame.Instance.Display8Keyers ? 8 : 6; } } // main me keyer
                public int NumberOfBMEKeyer { get { return 0; } } // bkgd me keyer
                public int NumberOfMatchDef { get { return 32; } }
                public int NumberOfBMEPerFrame { get { return 0; } }
                public int NumberOfMEPartial { get { return 0; } }
                public int NumberOfMultiviewerLogical { get { return 0; } }
                public int NumberOfMultiviewerPhysical { get { return 0; } }
                public int NumberOfPhysicalOutputID { get { return 96; } }
                public int NumberOfHDMIInput { get { return 0; } }
                public int NumberOfHDMIOutput { get { return 0; } }
                public int NumberOfVideoIOInput16x8 { get { return 0; } }
                public int NumberOfVideoIOOutput16x8 { get { return 0; } }
                public int NumberOfVideoIOInput8x4 { get { return 0; } }
                public int NumberOfVideoIOOutput8x4 { get { return 0; } }
                public int NumberOfVideoIOSFP16x8 { get { return 0; } }
                public int NumberOfVideoIOSFP8x4 { get { return 0; } }
                public int NumberOfSetDef { get { return 32; } }
                public bool IsSupportFStore { get { return true; } }
                public bool IsSupportMEController { get { return false; } }
                public int NumberOfVideoOutput { get { return 64; } }
                public int NumberOfModularIO { get { return 32; } }
                public int NumberOfRelay { get { return 24; } }
                public int NumberOfTallyRelayBlk { get { return 5; } }
                public int NumberOf16x8Boards { get { return 0; } }
                public int NumberOf8x4Boards { get { return 0; } }
                /// <summary>
                /// Derived the same way as Mustang's, but here the 16x8 limits resolve to 0 because
                /// the 16x8 I/O counts are zero, while the 8x4 limits resolve to 192 and 96 even
                /// though the 8x4 I/O counts are zero.
                /// </summary>
                public int InputMax16x8 { get { return NumberOfVideoIOInput16x8; } }
                public int OutputMax16x8 { get { return NumberOfVideoIOOutput16x8; } }
                public int InputMax8x4 { get { return NumberOfBNCs; } }
                public int OutputMax8x4 { get { return NumberOfPhysicalOutputID; } }
            }
            #endregion
            /// <summary>
            /// These flags compare Frame.Instance.SystemModel at the moment of the read, not the
            /// model last passed to UpdateStrategy, so they can disagree with the active strategy
            /// if the two are out of step. For None and the iControl models all six return false.
            /// </summary>
            public bool IsSchooner {get { return GetIsSchooner(); }}
            public bool IsEnchilada {get { return GetIsEnchilada(); }}
            public bool IsSlapshot { get { return GetIsSlapshot(); } }
            public bool IsMustang { get { return GetIsMustang(); } }
            public bool IsSalsa { get { return GetIsSalsa(); } }
            public bool IsMocha { get { return GetIsMocha(); } }

            /// <summary>
            /// Forwarding properties read the active strategy on every call. Their values change
            /// right after UpdateStrategy and, for the Frame-dependent members, whenever the values
            /// read from Frame.Instance change.
            /// </summary>
            public int NumberOfAuxBusses { get { return _currentResourceStrategy.NumberOfAuxBusses; }  }
            public int NumberOfMEBackground { get { return _currentResourceStrategy.NumberOfMEBackground; } }
            public int NumberOfBMEBackground { get { return _currentResourceStrategy.NumberOfBMEBackground; } }
            public int NumberOfBkgdBusPair { get { return _currentResourceStrategy.NumberOfBkgdBusPair; } }
            public int NumberOfBNCs { get { return _currentResourceStrategy.NumberOfBNCs; } }
            public int NumberOfBusPair { get { return _currentResourceStrategy.NumberOfBusPair; } }
            public int NumberOfDynamicEngID { get { return _currentResourceStrategy.NumberOfDynamicEngID; } }
            /// <summary>
            /// Can change between reads without a Changed event while the Salsa or Null strategy is
            /// active, because those strategies read Display8Keyers live.
            /// </summary>
            public int NumberOfEDPMChannel { get { return _currentResourceStrategy.NumberOfEDPMChannel; } }
            public int NumberOfEmemSubLevels { get { return _currentResourceStrategy.NumberOfEmemSubLevels; } }
            public int NumberOfGPIInput { get { return _currentResourceStrategy.NumberOfGPIInput; } }
            public int NumberOfGPIOutput { get { return _currentResourceStrategy.NumberOfGPIOutput; } }
            public int NumberOfHDMIInput { get { return _currentResourceStrategy.NumberOfHDMIInput; } }
            public int NumberOfHDMIOutput { get { return _currentResourceStrategy.NumberOfHDMIOutput; } }
            public int NumberOfVideoIOInput16x8 { get { return _currentResourceStrategy.NumberOfVideoIOInput16x8; } }
            public int NumberOfVideoIOOutput16x8 { get { return _currentResourceStrategy.NumberOfVideoIOOutput16x8; } }
            public int NumberOfVideoIOInput8x4 { get { return _currentResourceStrategy.NumberOfVideoIOInput8x4; } }
            public int NumberOfVideoIOOutput8x4 { get { return _currentResourceStrategy.NumberOfVideoIOOutput8x4; } }
            public int NumberOfVideoIOSFP16x8 { get { return _currentResourceStrategy.NumberOfVideoIOSFP16x8; } }
            public int NumberOfVideoIOSFP8x4 { get { return _currentResourceStrategy.NumberOfVideoIOSFP8x4; } }
            public int NumberOfGPIOutputPhysical { get { return _currentResourceStrategy.NumberOfGPIOutputPhysical; } }
            public int NumberOfImageStorePair { get { return _currentResourceStrategy.NumberOfImageStorePair; } }
            public int NumberOfImageStoreInputs { get { return _currentResourceStrategy.NumberOfImageStoreInputs; } }
            public int NumberOfMEKeyer { get { return _currentResourceStrategy.NumberOfMEKeyer; } } // main me keyer
            public int NumberOfBMEKeyer { get { return _currentResourceStrategy.NumberOfBMEKeyer; } } // bkgd me keyer
            public int NumberOfMatchDef { get { return _currentResourceStrategy.NumberOfMatchDef; } }
            public int NumberOfBMEPerFrame { get { return _currentResourceStrategy.NumberOfBMEPerFrame; } }
            public int NumberOfMEPartial { get { return _currentResourceStrategy.NumberOfMEPartial; } }
            public int NumberOfPhysicalOutputID { get { return _currentResourceStrategy.NumberOfPhysicalOutputID; } }
            public int NumberOfRelay { get { return _currentResourceStrategy.NumberOfRelay; } }
            public int NumberOfSetDef { get { return _currentResourceStrategy.NumberOfSetDef; } }
            public int NumberOfMultiviewerLogical { get { return _currentResourceStrategy.NumberOfMultiviewerLogical; } }
            public int NumberOfMultiviewerPhysical { get { return _currentResourceStrategy.NumberOfMultiviewerPhysical; } }
            public int NumberOfTallyRelayBlk { get { return _currentResourceStrategy.NumberOfTallyRelayBlk; } }


            /// <summary>
            /// Evaluates the IsLinux setting through the strategy on each read; the result is not
            /// cached here.
            /// </summary>
            public string ImageStoreRootPath { get { return _currentResourceStrategy.ImageStoreRootPath; } }
            public bool IsSupportFStore { get { return _currentResourceStrategy.IsSupportFStore; } }
            public bool IsSupportMEController { get { return _currentResourceStrategy.IsSupportMEController; } }
            public int NumberOfVideoOutput { get { return _currentResourceStrategy.NumberOfVideoOutput; } }
            public int NumberOfModularIO { get { return _currentResourceStrategy.NumberOfModularIO; } }
            public int NumberOf16x8Boards { get { return _currentResourceStrategy.NumberOf16x8Boards; } }
            public int NumberOf8x4Boards { get { return _currentResourceStrategy.NumberOf8x4Boards; } }
            /// <summary>
            /// For Salsa these depend on the size flag captured when the strategy was built; for
            /// Enchilada, Schooner and Slapshot they are always 0.
            /// </summary>
            public int InputMax16x8 { get { return _currentResourceStrategy.InputMax16x8; } }
            public int OutputMax16x8 { get { return _currentResourceStrategy.OutputMax16x8; } }

            public int InputMax8x4 { get { return _currentResourceStrategy.InputMax8x4; } }
            public int OutputMax8x4 { get { return _currentResourceStrategy.OutputMax8x4; } }



            #region System Helper Methods

            /// <summary>
            /// Static helpers that need no ResourceModel instance. The Schooner and Enchilada
            /// checks each match both the Box and Rack variants, as the dictionary maps both
            /// variants to one strategy, while the Slapshot check matches only SlapshotBox.
            /// </summary>
            public static bool GetIsSchooner()
            {
                return Frame.Instance.SystemModel == E_SystemModel.SchoonerRack || Frame.Instance.SystemModel == E_SystemModel.SchoonerBox;
            }

            public static bool GetIsEnchilada()
            {
                return Frame.Instance.SystemModel ==  E_SystemModel.EnchiladaRack || Frame.Instance.SystemModel == E_SystemModel.EnchiladaBox;
            }

            public static bool GetIsSlapshot()
            {
                return Frame.Instance.SystemModel == E_SystemModel.SlapshotBox;
            }

            public static bool GetIsMustang()
            {
                return Frame.Instance.SystemModel == E_SystemModel.Mustang;
            }

            public static bool GetIsSalsa()
            {
                return Frame.Instance.SystemModel == E_SystemModel.Salsa;
            }

            public static bool GetIsMocha()
            {
                return Frame.Instance.SystemModel == E_SystemModel.Mocha;
            }

            #endregion
        }
}
