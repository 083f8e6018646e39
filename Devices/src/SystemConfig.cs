/*
 * Exposes the frame-wide system configuration as IProperty objects read by PID from the inherited
 * State. These cover names, reference and sync timing, input and bus counts, image-store and
 * clip-store settings, crop positions, router and gateway options, and Mocha and three-plane
 * settings. Two string properties build shared-directory paths from the Mocha directory and the
 * frame name. Several methods send events with a two-byte device number to ask devices to refresh
 * their lists. Most getters share the name of their PID, but a number read a PID with a different
 * name, so check the E_PID in each getter before renaming.
 */
using System;
using LogNut;
using SharedEnums;
using Devices.CplParameters;
using Devices.CPLClientDotNet;
using Devices.NewtonDotNet;
using System.Text;
using System.Xml.Serialization;
using System.Collections.ObjectModel;

namespace Devices
{
    public class SystemConfig : DeviceBase
    {
        public SystemConfig(string Name, SharedEnums.E_DID DID)
            : base(Name, DID)
        {
        }

        #region Properties
        public IProperty ServerControlEnable
        {
            get
            {
                return State[E_PID.ServerControlEnable];
            }
        }
        public IProperty MultiSuiteOn
        {
            get
            {
                return State[E_PID.MultiSuiteOn];
            }
        }
        public IProperty FrameName
        {
            get
            {
                return State[E_PID.FrameName];
            }
        }
        public IProperty ImageStoreName
        {
            get
            {
                return State[E_PID.ImageStoreName];
            }
        }
        public IProperty SuiteName
        {
            get
            {
                return State[E_PID.SuiteName];
            }
        }
        /// <summary>
        /// The four test-pattern getters read the TestPatternRes* and Test2PatternRes* PIDs; the
        /// property names leave out "Res".
        /// </summary>
        public IProperty TestPatternTopSignal
        {
            get
            {
                return State[E_PID.TestPatternResTopSignal];
            }
        }

        public IProperty TestPatternBottomSignal
        {
            get
            {
                return State[E_PID.TestPatternResBottomSignal];
            }
        }

        public IProperty TestPattern2TopSignal
        {
            get
            {
                return State[E_PID.Test2PatternResTopSignal];
            }
        }

        public IProperty TestPattern2BottomSignal
        {
            get
            {
                return State[E_PID.Test2PatternResBottomSignal];
            }
        }

        public IProperty EICLoginRestrictedAccessOn
        {
            get
            {
                return State[E_PID.EICLoginRestrictedAccessOn];
            }
        }

        /// <summary>
        /// These two offsets use the same PIDs as SyncOutputConfig; the Display variants and the
        /// total are separate PIDs.
        /// </summary>
        public IProperty ReferenceHorizontalOffset
        {
            get
            {
                return State[E_PID.ReferenceHorizontalOffset];
            }
        }

        public IProperty ReferenceVerticalOffset
        {
            get
            {
                return State[E_PID.ReferenceVerticalOffset];
            }
        }

        public IProperty ReferenceHorizontalVerticalTotal
        {
            get
            {
                return State[E_PID.ReferenceHorizontalVerticalTotal];
            }
        }
        
        public IProperty ReferenceHorizontalOffsetDisplay
        {
            get
            {
                return State[E_PID.ReferenceHorizontalOffsetDisplay];
            }
        }

        public IProperty ReferenceVerticalOffsetDisplay
        {
            get
            {
                return State[E_PID.ReferenceVerticalOffsetDisplay];
            }
        }

        public IProperty SyncOutputVideoMode
        {
            get
            {
                return State[E_PID.SyncOutputVideoMode];
            }
        }

        public IProperty ReferenceInputNumber
        {
            get
            {
                return State[E_PID.ReferenceInputNumber];
            }
        }

        public IProperty AnalyzerSourceInputNumber
        {
            get
            {
                return State[E_PID.AnalyzerSourceInputNumber];
            }
        }

        public IProperty ForcedVideoScan
        {
            get
            {
                return State[E_PID.ForcedVideoScan];
            }
        }

        public IProperty ReferenceInput
        {
            get
            {
                return State[E_PID.ReferenceInput];
            }
        }

        public IProperty DiagnosticHorizontalOffset
        {
            get
            {
                return State[E_PID.DiagnosticHorizontalOffset];
            }
        }

        public IProperty DiagnosticVerticalOffset
        {
            get
            {
                return State[E_PID.DiagnosticVerticalOffset];
            }
        }

        public IProperty DiagnosticTimingAnalyzer
        {
            get
            {
                return State[E_PID.DiagnosticTimingAnalyzer];
            }
        }

        /// <summary>
        /// Definition reads VideoDefinition, and APIKey and FabricId below read the EDLExchange_
        /// PIDs.
        /// </summary>
        public IProperty Definition
        {
            get
            {
                return State[E_PID.VideoDefinition];
            }
        }

        public IProperty PanelName
        {
            get
            {
                return State[E_PID.PanelName];
            }
        }

        public IProperty APIKey
        {
            get
            {
                return State[E_PID.EDLExchange_APIKey];
            }
        }
        public IProperty FabricId
        {
            get
            {
                return State[E_PID.EDLExchange_FabricId];
            }
        }

        /// <summary>
        /// Returns "" when the Mocha directory property has no value. Otherwise it appends a
        /// backslash and the frame name, with spaces turned into underscores and "Unnamed" used for
        /// an empty name. For example, directory "X:\Share" and frame name "Studio A" give
        /// "X:\Share\Studio_A".
        /// </summary>
        public string MochaSharedDirectoryFull
        {
            get
            {
                if (this.MochaSharedDirectory.Property == null)
                    return "";
                // The frame name comes from the SystemConfig held by Frame.Instance, not from this
                // instance's FrameName.
                string name = Frame.Instance.SystemConfig.FrameName.Property.ToString().ToString();
                if (name == "")
                    name = "Unnamed";
                name = name.Replace(' ', '_');
                return MochaSharedDirectory.Property.ToString() + "\\" + name;
            }
        }
        /// <summary>
        /// Builds on MochaSharedDirectoryFull by adding "\ImageStore", so the earlier example
        /// becomes "X:\Share\Studio_A\ImageStore". A missing directory still gives "".
        /// </summary>
        public string MochaSharedDirectoryImageStore
        {
            get
            {
                if( this.MochaSharedDirectory.Property == null )
                    return "";
                return MochaSharedDirectoryFull + "\\ImageStore";
            }
        }

        public IProperty MochaSharedDirectory
        {
            get
            {
                return State[E_PID.MochaSharedDirectory];
            }
        }
        
        public IProperty MochaSharedDirectoryLinux
        {
            get
            {
                return State[E_PID.MochaSharedDirectoryLinux];
            }
        }
        
        public IProperty MochaFrameDelay
        {
            get
            {
                return State[E_PID.MochaFrameDelay];
            }
        }

        public IProperty BaseURL
        {
            get
            {
                return State[E_PID.BaseURL];
            }
        }

        public IProperty DirectURL
        {
            get
            {
                return State[E_PID.DirectURL];
            }
        }

        public IProperty ThreePlaneMode
        {
            get
            {
                return State[E_PID.ThreePlaneMode];
            }
        }
        
        public IProperty ThreePlaneFrameDelay
        {
            get
            {
                return State[E_PID.ThreePlaneFrameDelay];
            }
        }

        public IProperty ThreePlaneIdentifier
        {
            get
            {
                return State[E_PID.ThreePlaneIdentifier];
            }
        }

        public IProperty RestartRequired
        {
            get
            {
                return State[E_PID.RestartRequired];
            }
        }

        public IProperty MochaUseGPU
        {
            get
            {
                return State[E_PID.MochaUseGPU];
            }
        }

        /// <summary>
        /// The count getters map to PIDs with other names. EngSrc counts read the Configurable and
        /// Fixed Inputs PIDs, Aliases counts read the Clips PIDs, and NumberOfAuxBuses reads
        /// ProgramBusesInstalled.
        /// </summary>
        public IProperty NumberOfEngSrcConfigurable
        {
            get
            {
                return State[E_PID.ConfigurableInputsInstalled];
            }
        }

        public IProperty NumberOfEngSrcFixed
        {
            get
            {
                return State[E_PID.FixedInputsInstalled];
            }
        }

        public IProperty NumberOfAliasesConfigurable
        {
            get
            {
                return State[E_PID.ConfigurableClipsInstalled];
            }
        }

        public IProperty NumberOfAliasesFixed
        {
            get
            {
                return State[E_PID.FixedClipInstalled];
            }
        }

        public IProperty NumberOfAuxBuses
        {
            get
            {
                return State[E_PID.ProgramBusesInstalled];
            }
        }

        /// <summary>
        /// The suite-block and unacquired-block counts use the same IDPM PIDs as SystemConfigSuite2
        /// to 4. The ImageStore input and output counts read the CG_ PIDs.
        /// </summary>
        public IProperty NumberOfImageStoreSuiteBlocksAquired
        {
            get
            {
                return State[E_PID.IDPMNumberSuiteblocksAcquired];
            }
        }

        public IProperty NumberOfImageStoreMemoryBlockUnAcquired
        {
            get
            {
                return State[E_PID.IDPMNumberGlobalBlocksUnacquired];
            }
        }

        public IProperty NumberOfImageStoreInput
        {
            get
            {
                return State[E_PID.CG_NumberOfInputs];
            }
        }
        
        public IProperty NumberOfImageStoreOuput
        {
            get
            {
                return State[E_PID.CG_NumberOfOutputs];
            }
        }
        
        public IProperty ImageStoreMaxClipLength
        {
            get
            {
                return State[E_PID.IDPMMaxClipLength];
            }
        }
        
        public IProperty ImageStoreRootPath
        {
            get
            {
                return State[E_PID.IDPMStoreRootPath];
            }
        }
        
        public IProperty VideoAspect
        {
            get
            {
                return State[E_PID.VideoAspect];
            }
        }
        
        public IProperty VideoMatteGenLimiter
        {
            get
            {
                return State[E_PID.VideoMatteGenLimiter];
            }
        }

        public IProperty VideoClippingType
        {
            get
            {
                return State[E_PID.VideoClippingType];
            }
        }

        public IProperty VideoSettingsSelectAncDataOn
        {
            get
            {
                return State[E_PID.VideoSettingsSelectAncDataOn];
            }
        }
        
        public IProperty VideoFieldDominance
        {
            get
            {
                return State[E_PID.VideoFieldDominance];
            }
        }

        /// <summary>
        /// Two sets of crop positions are kept as separate PIDs, one for 16:9 and one without that
        /// suffix.
        /// </summary>
        public IProperty ProductionCropTopPos16by9
        {
            get
            {
                return State[E_PID.ProductionCropTopPos16by9];
            }
        }

        public IProperty ProductionCropBottomPos16by9
        {
            get
            {
                return State[E_PID.ProductionCropBottomPos16by9];
            }
        }

        public IProperty ProductionCropRightPos16by9
        {
            get
            {
                return State[E_PID.ProductionCropRightPos16by9];
            }
        }

        public IProperty ProductionCropLeftPos16by9
        {
            get
            {
                return State[E_PID.ProductionCropLeftPos16by9];
            }
        }

        public IProperty ProductionCropTopPos
        {
            get
            {
                return State[E_PID.ProductionCropTopPos];
            }
        }

        public IProperty ProductionCropBottomPos
        {
            get
            {
                return State[E_PID.ProductionCropBottomPos];
            }
        }

        public IProperty ProductionCropRightPos
        {
            get
            {
                return State[E_PID.ProductionCropRightPos];
            }
        }

        public IProperty ProductionCropLeftPos
        {
            get
            {
                return State[E_PID.ProductionCropLeftPos];
            }
        }
        
        public IProperty FrameVideoMode
        {
            get
            {
                return State[E_PID.FrameVideoMode];
            }
        }
        
        public IProperty SyncVideoMode
        {
            get
            {
                return State[E_PID.SyncVideoMode];
            }
        }

        public IProperty SyncMatchedToVideo
        {
            get
            {
                return State[E_PID.SyncMatchedToVideo];
            }
        }

        public IProperty RouterIfProtocol
        {
            get
            {
                return State[E_PID.RouterIFProtocol];
            }
        }
        
        public IProperty RouterDestinationPollingMethod
        {
            get
            {
                return State[E_PID.RouterDestinationPollingMethod];
            }
        }

        public IProperty RouterMSBetweenTakes
        {
            get
            {
                return State[E_PID.RouterMSBetweenTakes];
            }
        }

        public IProperty C2ipGatewayAddress
        {
            get
            {
                return State[E_PID.C2ipGatewayAddress];
            }
        }

        public IProperty C2ipGatewayEnable
        {
            get
            {
                return State[E_PID.C2ipGatewayEnable];
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Unlike the SysResourceMgr senders, this has no try/catch, so any exception from
        /// SendEvent reaches the caller. A null eventData throws on .Length. The payload is sent as
        /// given.
        /// </summary>
        public void ExtDevEnable( byte[] eventData )
        {
            SendEvent(E_EID.ExtDevEnable,eventData,(short)eventData.Length);
        }
        #endregion

        #region Properities

        /// <summary>
        /// Reads CGCameraIPAddress, the same PID that SystemConfig_Global exposes under this name.
        /// </summary>
        public IProperty ClipStoreIPAddress
        {
            get
            {
                return State[E_PID.CGCameraIPAddress];
            }
        }
        #endregion

        /// <summary>
        /// ImageStoreRefreshLists, ClipStoreRefreshLists and ExtDevicesRefreshLists all send
        /// ExtDevDeleteClip with one device number as a two-byte payload. They differ only in where
        /// that number comes from: the literal 33 here, kMSPBoard, or the caller's devNumber.
        /// </summary>
        public void ImageStoreRefreshLists()
        {
            // Convert.ToUInt16 makes the value two bytes wide, so eventData.Length - 1 is 1 and
            // SwapByteOrder gets indices 0 to 1, covering the whole payload.
            byte[] eventData = BitConverter.GetBytes(Convert.ToUInt16(33));
            CPLHelper.SwapByteOrder(ref eventData, 0, eventData.Length - 1);
            SendEvent(E_EID.ExtDevDeleteClip, eventData, (short)eventData.Length);
        }
        
        /// <summary>
        /// The enum value kMSPBoard is converted to a ushort and sent in the same two-byte form.
        /// </summary>
        public void ClipStoreRefreshLists()
        {
            byte[] eventData = BitConverter.GetBytes(Convert.ToUInt16(SharedEnums.eSrcMachineServer.kMSPBoard));
            CPLHelper.SwapByteOrder(ref eventData, 0, eventData.Length - 1);
            SendEvent(E_EID.ExtDevDeleteClip, eventData, (short)eventData.Length);
        }

        /// <summary>
        /// Convert.ToUInt16 throws OverflowException for a devNumber below 0 or above 65535, before
        /// any event is sent.
        /// </summary>
        public void ExtDevicesRefreshLists(int devNumber)
        {
            byte[] eventData = BitConverter.GetBytes(Convert.ToUInt16(devNumber));
            CPLHelper.SwapByteOrder(ref eventData, 0, eventData.Length - 1);
            SendEvent(E_EID.ExtDevDeleteClip, eventData, (short)eventData.Length);
        }

        /// <summary>
        /// The clip-store getters read CS_ PIDs whose names differ: InputLineRate reads
        /// CS_InputVideoFormat and RecMode reads CSRecordMode.
        /// </summary>
        public IProperty ClipStoreInputLineRate
        {
            get
            {
                return State[E_PID.CS_InputVideoFormat];
            }
        }

        public IProperty ClipStoreInputAspectRatio
        {
            get
            {
                return State[E_PID.CS_InputAspectRatio];
            }
        }

        public IProperty ClipStoreTimecodeSource
        {
            get
            {
                return State[E_PID.CSTimeCodeSource];
            }
        }

        public IProperty ClipStoreRecMode
        {
            get
            {
                return State[E_PID.CSRecordMode];
            }
        }

        public ObservableCollection<CplClient.UInt32Item> ModIPConfig()
        {
            return null;
        }
    }
}
