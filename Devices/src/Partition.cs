/*
 * Exposes a partition device's transition, wipe and global transform controls as IProperty entries
 * read from the DeviceState inherited from DeviceBase. The constructor creates the three child
 * collections and the nested helper objects, and each helper is given that same State. As a
 * result, a helper property and a Partition property with the same E_PID read the same entry:
 * TransitionType and Transition.Type are one example. The DPM helper classes, either directly or
 * through their nested classes, build Path objects from the partition's DID, a base of
 * eResizerBase plus eSegment2OffsetBase, and an E_Section index. The action methods send event ids
 * through the inherited SendEvent, sometimes with a one-byte payload. They log any exception
 * instead of rethrowing it.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Devices.CplParameters;
using SharedEnums;
using LogNut;
namespace Devices
{    
    public class Partition : DeviceBase, INotifyPropertyChanged
    {
        //Collections
        private ObservableCollection<PGMOutput> _pgmoutputs;
        /// <summary>
        /// Returns the collection object itself, so callers see, and can change, the same list that
        /// AddPGMOutput appends to. The same holds for the two collections below.
        /// </summary>
        public ObservableCollection<PGMOutput> PGMOutputs{ get { return _pgmoutputs; } }
        private ObservableCollection<UserTransition> _usertransitions;
        public ObservableCollection<UserTransition> UserTransitions { get { return _usertransitions; } }
        private ObservableCollection<PartitionTransitionWipe> _partitiontransitionwipes;
        public ObservableCollection<PartitionTransitionWipe> PartitionTransitionWipes { get { return _partitiontransitionwipes; } }
        //Structure
        private METransition _transition;
        public METransition Transition { get { return _transition; } }
        /// <summary>
        /// Created last in the constructor, with pathDID as its offset. The DPM helpers instead use
        /// a fixed base built from eResizerBase and eSegment2OffsetBase.
        /// </summary>
        private Resizer _resizer;        
        //Global        
        private DPMGlobalSource _globalsource;        
           
        public DPMGlobalSource GlobalSource { get { return _globalsource; } }
        private DPMGlobalTarget _globaltarget;        
        public DPMGlobalTarget GlobalTarget { get { return _globaltarget; } }
        public Resizer Resizer { get { return _resizer; } }
        private DPMGlobalPerspective _globalperspective;        
        public DPMGlobalPerspective GlobalPerspective { get { return _globalperspective; } }
        private DPMGlobalAspect _globalaspect;        
        public DPMGlobalAspect GlobalAspect { get { return _globalaspect; } }
        private DPMGlobalPostLocate _globalpostlocate;        
        public DPMGlobalPostLocate GlobalPostLocate { get { return _globalpostlocate; } }
        
        //Wipe
        private MaskWipe _maskwipe;        
        public MaskWipe Wipe { get { return _maskwipe; } }

        /// <summary>
        /// DID is passed to the base class and to every DPM helper. pathDID is used only for the
        /// Resizer. MaskWipe gets its own id, computed from DID.
        /// </summary>
        public Partition(String  Name, E_DID DID, E_DID pathDID)
            :base(Name, DID)
        {
            // Every step runs inside one try block. If any step throws, the exception is logged
            // and construction still completes, but the fields that step and the later steps would
            // have set stay null. For example, an exception while building the mask-wipe id leaves
            // both Wipe and Resizer returning null.
            try
            {
                _pgmoutputs = new ObservableCollection<PGMOutput>();
                _usertransitions = new ObservableCollection<UserTransition>();
                _partitiontransitionwipes = new ObservableCollection<PartitionTransitionWipe>();

                // Each helper receives this partition's State and indexes it by E_PID in its
                // getters. So values read through a helper and through Partition come from the
                // same table.
                _transition = new METransition(State);
                _globalsource = new DPMGlobalSource(DID, State);
                _globaltarget = new DPMGlobalTarget(DID, State);
                _globalperspective = new DPMGlobalPerspective(DID, State);
                _globalaspect = new DPMGlobalAspect(DID, State);
                _globalpostlocate = new DPMGlobalPostLocate(DID, State);
                // p is this partition's distance from ePartitionBase. For example, a DID five
                // above the base gives p = 5.
                int parti = (int)DID;
                int p = parti - (int)E_DID.ePartitionBase;
                // For a non-negative p this is the low four bits. If DID were below
                // ePartitionBase, p would be negative, and C#'s % operator would then give a
                // negative or zero mod.
                int mod = p % 16;
                
                // Adds the low nibble of p and bits 4 to 7 of p, shifted down, to 0x0F000000.
                // Worked through: p = 33 (0x21) gives mod 1 and (0x21 >> 4) = 2, so pOut =
                // 0x0F000003. p = 5 gives 0x0F000005.
                int pOut = 0x0F000000 + mod + ((p & 0xFF) >> 4);
                _maskwipe = new MaskWipe((E_DID)pOut, State);

                int v1;
                int part;
                CPLHelper.GetPartitionID(DID, out v1, out part);
                // The path DID is widened to Int64 before being handed to Resizer as its offset.
                Int64 iaspectDidOffset = (int)pathDID;
                _resizer = new Resizer(DID, State, iaspectDidOffset);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller receives the object even
                // when its construction failed partway.
                LogManager.LogException(ex);
            }
        }

        //Methods
        public void AddPGMOutput(PGMOutput pgmoutput)
        {

            // Appends with no null or duplicate check. ObservableCollection raises a
            // CollectionChanged notification for each add.
            _pgmoutputs.Add(pgmoutput);
        }
        public void AddUserTransition(UserTransition usertransition)
        {
            // Same behaviour as AddPGMOutput, applied to the user transition list.
            _usertransitions.Add(usertransition);
        }
        public void AddPartitionTransitionWipe(PartitionTransitionWipe partitiontransitionwipe)
        {
            // Same behaviour as AddPGMOutput, applied to the partition transition wipe list.
            _partitiontransitionwipes.Add(partitiontransitionwipe);
        }

        /// <summary>
        /// Sends eME1CutEvent through the inherited SendEvent. An exception is only logged, so the
        /// caller gets no sign of failure.
        /// </summary>
        public void PerformCut()
        {
            try
            {
                SendEvent(E_EID.eME1CutEvent);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Sends the same event as the parameterless overload and handles exceptions the same way.
        /// </summary>
        public void PerformCut(bool state)
        {
            try
            {
                SendEvent(E_EID.eME1CutEvent);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Sends eME1AutoTransEvent. As with the other actions, a failure is logged and not
        /// reported to the caller.
        /// </summary>
        public void PerformAutoTrans()
        {
            try
            {                
                SendEvent(E_EID.eME1AutoTransEvent);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Sends ePartition5P1PresetBlackEvent. PresetBlackState here and
        /// Transition.PresetBlackState both read ePresetBlackState_0.
        /// </summary>
        public void PresetBlack()
        {
            try
            {
                SendEvent(E_EID.ePartition5P1PresetBlackEvent);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// This getter, like every IProperty getter in this class and its helpers, indexes State
        /// each time it is read and caches nothing.
        /// </summary>
        public IProperty IsLayered
        {
            get
            {
                return State[E_PID.eLayerControl_0];
            }
        }

        public IProperty TransitionElements
        {
            get
            {
                return State[E_PID.eTransitionElements_0];
            }
        }

        /// <summary>
        /// Reads the same entry as Transition.PreviewTransitionEnable.
        /// </summary>
        public IProperty PvwTransOn
        {
            get
            {
                return State[E_PID.ePreviewTransitionEnable_0];
            }
        }

        /// <summary>
        /// Reads the same entry as Transition.LeverArmPosition.
        /// </summary>
        public IProperty LeverArm
        {
            get
            {
                return State[E_PID.eLeverArmPosition_0];
            }
        }

        /// <summary>
        /// Reads the same entry as Transition.LeverArmEnable.
        /// </summary>
        public IProperty LeverArmEnable
        {
            get
            {
                return State[E_PID.eLeverArmEnable_0];
            }
        }

        public IProperty MainRamp
        {
            get
            {
                return State[E_PID.eTransitionSetMatteEnable_0];
            }
        }

        public IProperty MainRampStatus
        {
            get
            {
                return State[E_PID.eRampActiveStatus_0];
            }
        }

        /// <summary>
        /// Reads the same entry as Transition.Type.
        /// </summary>
        public IProperty TransitionType
        {
            get
            {
                return State[E_PID.eTransitionType_0];
            }
        }

        /// <summary>
        /// Reads the same entry as Transition.Rate.
        /// </summary>
        public IProperty AutoTransitionRate
        {
            get
            {
                return State[E_PID.eAutoTransitionRate_0];
            }
        }

        public IProperty Size
        {
            get
            {
                return State[E_PID.eResizerCopyMacroSize_0];
            }
        }

        public IProperty PresetBlackState
        {
            get
            {
                return State[E_PID.ePresetBlackState_0];
            }
        }

        /// <summary>
        /// Has no counterpart in METransition; it is read only through Partition.
        /// </summary>
        public IProperty AutoTransitionInProcess
        {
            get
            {
                return State[E_PID.eAutoTransitionInProcess_0];
            }
        }

        public IProperty MEBkdChain
        {
            get
            {
                return State[E_PID.eChainMeBkgd_0];
            }
        }

        public IProperty SourceRulesHold
        {
            get
            {
                return State[E_PID.eSourceRulesHold0];
            }
        }

       

        //Helpers
        public void ClearWBTransformEngineAllParameters()
        {
            // The four ClearWB methods differ only in the eClearWorkBuffer value put into the
            // payload. Each one sends eClearWorkBuffer with a one-byte array, and the length
            // argument is that array's length, 1.
            try
            {
                // Convert.ToByte throws OverflowException for an enum value outside 0 to 255. The
                // catch below then logs it, and no event is sent.
                byte[] parameters = new byte[] { Convert.ToByte(eClearWorkBuffer._eClearAssocTransformEngineData)};

                SendEvent(E_EID.eClearWorkBuffer, parameters, (short)parameters.Length);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Same as ClearWBTransformEngineAllParameters, except that the payload byte comes from
        /// _eClearAssocTransformEngineTransformsOnly.
        /// </summary>
        public void ClearWBTransformEngineTransformsOnly()
        {
            try
            {
                byte[] parameters = new byte[] { Convert.ToByte(eClearWorkBuffer._eClearAssocTransformEngineTransformsOnly) };

                SendEvent(E_EID.eClearWorkBuffer, parameters, (short)parameters.Length);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Same pattern as the two methods above, using the _eClearResizerAssocTransformEngineData
        /// byte.
        /// </summary>
        public void ClearWBResizerTransformEngineAllParameters()
        {
            try
            {
                byte[] parameters = new byte[] { Convert.ToByte(eClearWorkBuffer._eClearResizerAssocTransformEngineData) };

                SendEvent(E_EID.eClearWorkBuffer, parameters, (short)parameters.Length);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        /// <summary>
        /// Same pattern as the methods above, using the
        /// _eClearResizerAssocTransformEngineTransformsOnly byte.
        /// </summary>
        public void ClearWBResizerTransformEngineTransformsOnly()
        {
            try
            {
                byte[] parameters = new byte[] { Convert.ToByte(eClearWorkBuffer._eClearResizerAssocTransformEngineTransformsOnly) };

                SendEvent(E_EID.eClearWorkBuffer, parameters, (short)parameters.Length);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the delegate to a local first, so a handler removed between the check and the
        /// call cannot leave a null to invoke.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Sub-Classes
        //METransition
        public class METransition
        {           
            /// <summary>
            /// Holds the partition's State. Every getter below indexes it on read, and six of them
            /// share their E_PID with a Partition-level property.
            /// </summary>
            public DeviceState _state;
            public IProperty Rate
            {
                get
                {
                    return _state[E_PID.eAutoTransitionRate_0];
                }
            }
            public IProperty Type
            {
                get
                {
                    return _state[E_PID.eTransitionType_0];
                }
            }
            public IProperty LeverArmEnable
            {
                get
                {
                    return _state[E_PID.eLeverArmEnable_0];
                }
            }
            public IProperty LeverArmPosition
            {
                get
                {
                    return _state[E_PID.eLeverArmPosition_0];
                }
            }
            /// <summary>
            /// CurrentKeyPriority and NextKeyPriority have no Partition-level counterparts, so they
            /// can be read only through Transition.
            /// </summary>
            public IProperty CurrentKeyPriority
            {
                get
                {
                    return _state[E_PID.eTransitionCurrentPriority_0];
                }
            }
            public IProperty NextKeyPriority
            {
                get
                {
                    return _state[E_PID.eTransitionNextPriority_0];
                }
            }
            public IProperty PresetBlackEnable
            {
                get
                {
                    return _state[E_PID.ePresetBlackEnable_0];
                }
            }
            public IProperty PresetBlackState
            {
                get
                {
                    return _state[E_PID.ePresetBlackState_0];
                }
            }
            public IProperty PreviewTransitionEnable
            {
                get
                {
                    return _state[E_PID.ePreviewTransitionEnable_0];
                }
            }
            public IProperty KeyAirState
            {
                get
                {
                    return _state[E_PID.eKeyAirState_0];
                }
            }
            public IProperty KeyCutState
            {
                get
                {
                    return _state[E_PID.eKeyCutState_0];
                }
            }
            public IProperty KeyActiveState
            {
                get
                {
                    return _state[E_PID.eKeyActiveState_0];
                }
            }       
            /// <summary>
            /// Internal, so only code in this assembly can create an instance. Partition passes in
            /// its own State.
            /// </summary>
            internal METransition(DeviceState State)
            {
                _state = State;                
            }            
        }//METransition
        
        //Global Processing
        public class DPMGlobalPerspective
        {
            /// <summary>
            /// _did is the partition DID. Together with the fixed resizer and segment base, it
            /// identifies the Path this helper builds.
            /// </summary>
            private E_DID _did;
            private DeviceState _state;
            public IProperty X
            {
                get
                {
                    return _state[E_PID.ePerspectiveX_0];
                }
            }
            public IProperty Y
            {
                get
                {
                    return _state[E_PID.ePerspectiveY_0];
                }
            }
            public IProperty Ratio
            {
                get
                {
                    return _state[E_PID.ePerspectiveRatio_0];
                }
            }

            /// <summary>
            /// Built once in the constructor and never replaced, so every reader gets the same Path
            /// instance.
            /// </summary>
            private Path _path;
            public Path Path
            {
                get
                {
                    return _path;
                }
            }
            internal DPMGlobalPerspective(E_DID DID, DeviceState State)
            {
                _did = DID;
                _state = State;
                // Uses section eCmPerspective. Every Path in this file uses the same eResizerBase
                // plus eSegment2OffsetBase base; the paths differ only in label and section.
                _path = new Path("Perspective", _did, (int)E_DID.eResizerBase + (int)E_DID.eSegment2OffsetBase, (int)E_Section.eCmPerspective);
            }

            
        }//DPMGlobalPerspective
       
        
        public class DPMGlobalSource
        {
            /// <summary>
            /// The four parts below share this State and the partition DID. Each builds its own
            /// Path at a section index relative to eCmLocatePositionerSource or eCmControl.
            /// </summary>
            private DeviceState _state;            
            private DPMLocate _locate;
            public DPMLocate Locate
            {
                get { return _locate; }
            }
            private DPMRotate _rotate;
            public DPMRotate Rotate
            {
                get { return _rotate; }
            }
            private DPMSpin _spin;
            public DPMSpin Spin
            {
                get { return _spin; }
            }            
            private DPMAxis _axis;
            public DPMAxis Axis
            {
                get { return _axis; }
            }
            /// <summary>
            /// The four parts are independent of one another, so the order in which they are
            /// constructed does not affect the result.
            /// </summary>
            internal DPMGlobalSource(E_DID DID, DeviceState State)
            {
                _state = State;                
                _locate = new DPMLocate(DID, _state);
                _rotate = new DPMRotate(DID, _state);
                _spin = new DPMSpin(DID, _state);
                _axis = new DPMAxis(DID, _state);
            }

            #region SubClasses
            public class DPMLocate
            {
                private E_DID _did;
                private DeviceState _state;
                public IProperty X
                {
                    get
                    {
                        return _state[E_PID.ePosLocateSourceX_0];
                    }
                }
                public IProperty Y
                {
                    get
                    {
                        return _state[E_PID.ePosLocateSourceY_0];
                    }
                }
                public IProperty Z
                {
                    get
                    {
                        return _state[E_PID.ePosLocateSourceZ_0];
                    }
                }

                private Path _path;
                public Path Path
                {
                    get
                    {
                        return _path;
                    }
                }
                internal DPMLocate(E_DID DID, DeviceState State)
                {
                    _did = DID;
                    _state = State;
                    // Uses section eCmLocatePositionerSource itself. Rotate and Spin use the
                    // indexes +1 through +4 that follow it.
                    _path = new Path(" GlobalPri Source Locate", _did, (int)E_DID.eResizerBase + (int)E_DID.eSegment2OffsetBase, (int)E_Section.eCmLocatePositionerSource);
                }

                
            }
            public class DPMRotate
            {
                private E_DID _did;
                private DeviceState _state;
                public IProperty X
                {
                    get
                    {
                        return _state[E_PID.ePosLocRotateSourceX_0];
                    }
                }
                public IProperty Y
                {
                    get
                    {
                        return _state[E_PID.ePosLocRotateSourceY_0];
                    }
                }
                public IProperty Z
                {
                    get
                    {
                        return _state[E_PID.ePosLocRotateSourceZ_0];
                    }
                }


                private Path _path;
                public Path Path
                {
                    get
                    {
                        return _path;
                    }
                }
                internal DPMRotate(E_DID DID, DeviceState State)
                {
                    _did = DID;
                    _state = State;
                    // One section past Locate: eCmLocatePositionerSource + 1.
                    _path = new Path(" GlobalPri Source Rotate", _did, (int)E_DID.eResizerBase + (int)E_DID.eSegment2OffsetBase, (int)E_Section.eCmLocatePositionerSource + 1);
                }
                                
            }
            public class DPMSpin
            {
                private E_DID _did;
                private DeviceState _state;
                public IProperty X
                {
                    get
                    {
                        return _state[E_PID.eXYZSpinSourceX_0];
                    }
                }
                public IProperty Y
                {
                    get
                    {
                        return _state[E_PID.eXYZSpinSourceY_0];
                    }
                }
                public IProperty Z
                {
                    get
                    {
                        return _state[E_PID.eXYZSpinSourceZ_0];
                    }
                }

                /// <summary>
                /// Spin keeps a separate Path for each axis instead of the single Path the other
                /// parts hold.
                /// </summary>
                private Path _pathSX;
                public Path PathSX
                {
                    get
                    {
                        return _pathSX;
                    }
                }
                private Path _pathSY;
                public Path PathSY
                {
                    get
                    {
                        return _pathSY;
                    }
                }
                private Path _pathSZ;
                public Path PathSZ
                {
                    get
                    {
                        return _pathSZ;
                    }
                }
                internal DPMSpin(E_DID DID, DeviceState State)
                {
                    _did = DID;
                    _state = State;
                    // The X, Y and Z paths take sections +2, +3 and +4 after
                    // eCmLocatePositionerSource, so they follow Rotate's +1.
                    _pathSX= new Path(" GlobalPri Spin Source X", _did, (int)E_DID.eResizerBase + (int)E_DID.eSegment2OffsetBase, (int)E_Section.eCmLocatePositionerSource + 2);
                    _pathSY = new Path("GlobalPri Spin Source Y", _did, (int)E_DID.eResizerBase + (int)E_DID.eSegment2OffsetBase, (int)E_Section.eCmLocatePositionerSource + 3);
                    _pathSZ = new Path("GlobalPri Spin Source Z", _did, (int)E_DID.eResizerBase + (int)E_DID.eSegment2OffsetBase, (int)E_Section.eCmLocatePositionerSource + 4);
                }

                
            }
            public class DPMAxis
            {
                private E_DID _did;
                private DeviceState _state;
                public IProperty X
                {
                    get
                    {
                        return _state[E_PID.eAxisSource_X_0];
                    }
                }
                public IProperty Y
                {
                    get
                    {
                        return _state[E_PID.eAxisSource_Y_0];
                    }
                }
                public IProperty Z
                {
                    get
                    {
                        return _state[E_PID.eAxisSource_Z_0];
                    }
                }


                private Path _path;
                public Path Path
                {
                    get
                    {
                        return _path;
                    }
                }
                internal DPMAxis(E_DID DID, DeviceState State)
                {
                    _did = DID;
                    _state = State;
                    // Section eCmControl + 0. The axis part of DPMGlobalTarget builds its Path
                    // with the same base and section, and differs only in its label.
                    _path = new Path("Global Source Axis", _did, (int)E_DID.eResizerBase + (int)E_DID.eSegment2OffsetBase, (int)E_Section.eCmControl + 0);
                }
                
            }//DPMAxis
            #endregion
        }//DPMGlobalSource

        /// <summary>
        /// Mirrors DPMGlobalSource but reads Target PIDs. Its nested classes have the same names as
        /// the source ones, so code outside must qualify them, for example as
        /// DPMGlobalTarget.DPMLocate.
        /// </summary>
        public class DPMGlobalTarget
        {
            private DeviceState _state;            
            private DPMLocate _locate;
            public DPMLocate Locate
            {
                get { return _locate; }
            }
            private DPMRotate _rotate;
            public DPMRotate Rotate
            {
                get { return _rotate; }
            }
            private DPMSpin _spin;
            public DPMSpin Spin
            {
                get { return _spin; }
            }            
            private DPMAxis _axis;
            public DPMAxis Axis
            {
                get { return _axis; }
            }

            /// <summary>
            /// Built the same way as DPMGlobalSource, from the partition DID and State.
            /// </summary>
            internal DPMGlobalTarget(E_DID DID, DeviceState State)
            {
                _state = State;
                
                _locate = new DPMLocate(DID, _state);
                _rotate = new DPMRotate(DID, _state);
                _spin = new DPMSpin(DID, _state);                
                _axis = new DPMAxis(DID, _state);
            }

            #region SubClasses
            public class DPMLocate
            {
                private E_DID _did;
                private DeviceState _state;
                public IProperty X
                {
                    get
                    {
                        return _state[E_PID.ePosLocateTargetX_0];
                    }
                }
                public IProperty Y
                {
                    get
                    {
                        return _state[E_PID.ePosLocateTargetY_0];
                    }
                }
                public IProperty Z
                {
                    get
                    {
                        return _state[E_PID.ePosLocateTargetZ_0];
                    }
                }

                private Path _path;
                public Path Path
                {
                    get
                    {
                        return _path;
                    }
                }
                internal DPMLocate(E_DID DID, DeviceState State)
                {
                    _did = DID;
                    _state = State;
                    // Uses section eCmLocatePositionerTarget itself. Rotate and Spin count onward
                    // from it.
                    _path = new Path(" GlobalPri Target Locate", _did, (int)E_DID.eResizerBase + (int)E_DID.eSegment2OffsetBase, (int)E_Section.eCmLocatePositionerTarget);
                }

                
            }
            public class DPMRotate
            {
                private E_DID _did;
                private DeviceState _state;
                public IProperty X
                {
                    get
                    {
                        return _state[E_PID.ePosLocRotateTargetX_0];
                    }
                }
                public IProperty Y
                {
                    get
                    {
                        return _state[E_PID.ePosLocRotateTargetY_0];
                    }
                }
                public IProperty Z
                {
                    get
                    {
                        return _state[E_PID.ePosLocRotateTargetZ_0];
                    }
                }


                private Path _path;
                public Path Path
                {
                    get
                    {
                        return _path;
                    }
                }
                internal DPMRotate(E_DID DID, DeviceState State)
                {
                    _did = DID;
                    _state = State;
                    // eCmLocatePositionerTarget + 1, matching the offset the source rotate uses
                    // from its own section.
                    _path = new Path(" GlobalPri Target Rotate", _did, (int)E_DID.eResizerBase + (int)E_DID.eSegment2OffsetBase, (int)E_Section.eCmLocatePositionerTarget + 1);
                }
                               
            }
            public class DPMSpin
            {
                private E_DID _did;
                private DeviceState _state;
                public IProperty X
                {
                    get
                    {
                        return _state[E_PID.eXYZSpinTargetX_0];
                    }
                }
                public IProperty Y
                {
                    get
                    {
                        return _state[E_PID.eXYZSpinTargetY_0];
                    }
                }
                public IProperty Z
                {
                    get
                    {
                        return _state[E_PID.eXYZSpinTargetZ_0];
                    }
                }
                /// <summary>
                /// As with the source spin, each axis has its own Path.
                /// </summary>
                private Path _pathTX;
                public Path PathTX
                {
                    get
                    {
                        return _pathTX;
                    }
                }
                private Path _pathTY;
                public Path PathTY
                {
                    get
                    {
                        return _pathTY;
                    }
                }
                private Path _pathTZ;
                public Path PathTZ
                {
                    get
                    {
                        return _pathTZ;
                    }
                }
                internal DPMSpin(E_DID DID, DeviceState State)
                {
                    _did = DID;
                    _state = State;
                    // The target spin paths sit at +5, +6 and +7 after eCmLocatePositionerTarget.
                    // The source spin uses +2 to +4 after its own section.
                    _pathTX= new Path(" GlobalPri Spin Target X", _did, (int)E_DID.eResizerBase + (int)E_DID.eSegment2OffsetBase, (int)E_Section.eCmLocatePositionerTarget + 5);
                    _pathTY = new Path("GlobalPri Spin Target Y", _did, (int)E_DID.eResizerBase + (int)E_DID.eSegment2OffsetBase, (int)E_Section.eCmLocatePositionerTarget + 6);
                    _pathTZ = new Path("GlobalPri Spin Target Z", _did, (int)E_DID.eResizerBase + (int)E_DID.eSegment2OffsetBase, (int)E_Section.eCmLocatePositionerTarget + 7);
                }

                
            }
            public class DPMAxis
            {
                private E_DID _did;
                private DeviceState _state;
                public IProperty X
                {
                    get
                    {
                        return _state[E_PID.eAxisTarget_X_0];
                    }
                }
                public IProperty Y
                {
                    get
                    {
                        return _state[E_PID.eAxisTarget_Y_0];
                    }
                }
                public IProperty Z
                {
                    get
                    {
                        return _state[E_PID.eAxisTarget_Z_0];
                    }
                }


                private Path _path;
                public Path Path
                {
                    get
                    {
                        return _path;
                    }
                }
                internal DPMAxis(E_DID DID, DeviceState State)
                {
                    _did = DID;
                    _state = State;
                    // Same base and section as the source axis Path: eCmControl + 0.
                    _path = new Path("Global Target Axis", _did, (int)E_DID.eResizerBase + (int)E_DID.eSegment2OffsetBase, (int)E_Section.eCmControl + 0);
                }                
            }//DPMAxis
            #endregion
        }//DPMGlobalTarget

        //DPMGlobalAspect
        public class DPMGlobalAspect
        {
            /// <summary>
            /// Exposes no IProperty, only the Path built in the constructor.
            /// </summary>
            private E_DID _did;
            private DeviceState _state;

            private Path _path;
            public Path Path
            {
                get
                {
                    return _path;
                }
            }
            internal DPMGlobalAspect(E_DID DID, DeviceState State)
            {
                _did = DID;
                _state = State;
                // Uses section eCmDynamicOutputAspectRatio, with the same fixed base as the other
                // DPM paths.
                _path = new Path("Aspect", _did, (int)E_DID.eResizerBase + (int)E_DID.eSegment2OffsetBase, (int)E_Section.eCmDynamicOutputAspectRatio);
            }


        }//DPMGlobalAspect
        
        //DPMGlobalPostLocate
        public class DPMGlobalPostLocate
        {
            /// <summary>
            /// Like DPMGlobalAspect, this class exposes only a Path.
            /// </summary>
            private E_DID _did;
            private DeviceState _state;

            private Path _path;
            public Path Path
            {
                get
                {
                    return _path;
                }
            }
            internal DPMGlobalPostLocate(E_DID DID, DeviceState State)
            {
                _did = DID;
                _state = State;
                // Uses section eCmPostLocate, with the same fixed base as the other DPM paths.
                _path = new Path("Post Locate", _did, (int)E_DID.eResizerBase + (int)E_DID.eSegment2OffsetBase, (int)E_Section.eCmPostLocate);
            }


        }//DPMGlobalPostLocate

        //MaskWipe
        public class MaskWipe
        {
            /// <summary>
            /// Holds the id the Partition constructor derives from 0x0F000000 and the partition's
            /// index, not the partition DID itself. The getters below read the shared State by
            /// E_PID only.
            /// </summary>
            private E_DID _did;
            public DeviceState _state;

            /// <summary>
            /// Exposes the wipe pattern, positioner, rotation, repeat, mix and modulation settings.
            /// Like the other getters, each one indexes State on every read.
            /// </summary>
            public IProperty Pattern
            {
                get
                {
                    return _state[E_PID.eWipeExtPatternType_0];
                }

            }
            public IProperty PositionerMode
            {
                get
                {
                    return _state[E_PID.ePosMode_0];
                }
            }//positionerMode

            public IProperty RotationMode
            {
                get
                {
                    return _state[E_PID.eRotateMode_0];
                }
            }//RotationMode
            
            public IProperty RepeatsHorzOn
            {
                get
                {
                    return _state[E_PID.ePhasorJoinMode_0];
                }
            }//RepeatsHorzOn

            public IProperty RepeatsVertOn
            {
                get
                {
                    return _state[E_PID.ePhasorXOnOff_0];
                }
            }//RepeatsVertOn

            public IProperty RotationOn
            {
                get
                {
                    return _state[E_PID.eRotationOn_0];
                }
            }//RotationOn

            public IProperty AspectOn
            {
                get
                {
                    return _state[E_PID.eAspectOnOff_0];
                }
            }//AspectOn
            
            public IProperty PatternMixOn
            {
                get
                {
                    return _state[E_PID.eMixOnOff_0];
                }
            }//PatternMix

            public IProperty PatternMixMethod
            {
                get
                {
                    return _state[E_PID.eMixMethod_0];
                }
            }//PatternMixMethod
            
            public IProperty PatternMixRatio
            {
                get
                {
                    return _state[E_PID.eMixRatio_0];
                }
            }//PatternMixRatio
            
            public IProperty RotationSpeed
            {
                get
                {
                    return _state[E_PID.eExtRotateSpeed_0];
                }
            }//RotationSpeed
            
            public IProperty RotationAngle
            {
                get
                {
                    return _state[E_PID.ePatternRotation_0];
                }
            }//RotationAngle

            public IProperty RotationMagnitude
            {
                get
                {
                    return _state[E_PID.eExtRotateSpeed_0];
                }
            }//RotationMagnitude

            public IProperty RepeatsVertical
            {
                get
                {
                    return _state[E_PID.ePhasorY_0];
                }
            }//RepeatsVertical

            public IProperty RepeatsHorizontal
            {
                get
                {
                    return _state[E_PID.ePhasorX_0];
                }
            }//RepeatsHorizontal

            /// <summary>
            /// The vertical and horizontal modulation groups below each have lock, waveform,
            /// amplitude and frequency entries with matching E_PID names.
            /// </summary>
            public IProperty ModulationType
            {
                get
                {
                    return _state[E_PID.eModulationType_0];
                }
            }//ModulationType

            public IProperty ModulationVertLockOn
            {
                get
                {
                    return _state[E_PID.eModulationVertLock_0];
                }
            }//ModulationVertLockOn

            public IProperty ModulationVertWaveform
            {
                get
                {
                    return _state[E_PID.eModulationVertWaveForm_0];
                }
            }

            public IProperty ModulationVertAmplitude
            {
                get
                {
                    return _state[E_PID.eModulationVertAmplitude_0];
                }
            }

            public IProperty ModulationVertFrequency
            {
                get
                {
                    return _state[E_PID.eModulationVertFrequency_0];
                }
            }//ModulationVertFrequency

            public IProperty ModulationHorzLockOn
            {
                get
                {
                    return _state[E_PID.eModulationHorzLock_0];
                }
            }//ModulationHorzLockOn

            public IProperty ModulationHorzWaveform
            {
                get
                {
                    return _state[E_PID.eModulationHorzWaveForm_0];
                }
            }//ModulationHorzWaveform
            
            public IProperty ModulationHorzAmplitude
            {
                get
                {
                    return _state[E_PID.eModulationHorzAmplitude_0];
                }
            }//ModulationHorzAmplitude

            public IProperty ModulationHorzFrequency
            {
                get
                {
                    return _state[E_PID.eModulationHorzFrequency_0];
                }
            }//ModulationHorzFrequency
           
            /// <summary>
            /// Internal, and built only by the Partition constructor. It is given the computed wipe
            /// id and the partition's own State.
            /// </summary>
            internal MaskWipe(E_DID DID, DeviceState State)
            {
                _did = DID;
                _state = State;                
            }                        
        }//maskwipe
        #endregion

    }//Partition
}//Devices
