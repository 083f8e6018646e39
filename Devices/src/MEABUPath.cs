/*
 * Models one path as nine child devices, each exposing Type, Hold and spline parameters looked up
 * in its State by PID, and folds the children's Type and Hold values into the path's own Type and
 * Hold properties. The constructor creates the children and derives eight of their DIDs from the
 * background DID plus fixed offsets. After construction, callers attach with
 * AssignTypePropertyChangedEventHandler and AssignHoldPropertyChangedEventHandler. These cache the
 * children's properties, and any child change then recomputes the whole aggregate. The Unassign
 * methods rely on those cached references, so each must follow its matching Assign call.
 */
using System;
using System.ComponentModel;
using SharedEnums;
using Devices.CplParameters;
using LogNut;

namespace Devices
{
    /// <summary>
    /// Represents the available parameters for a background MEABUPath.
    /// </summary>
    public class MEABUPath : DeviceBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Background DID that anchors the DIDs of the eight 2DPM children. The constructor stores
        /// it before any Create call, because every Create method except CreateVideoProc reads it.
        /// </summary>
        private E_DID bkgdDID;

        /// <summary>
        /// Child devices built by the Create methods. Calling a Create method again replaces the
        /// child, but the dp* references cached by the Assign methods keep pointing at the old
        /// child's properties until Assign is called again.
        /// </summary>
        protected VideoProc _videoProcPath;
        protected Aspect2DPM _aspectPath2DPM;
        protected PostXform2DPM _postXformPath2DPM;
        protected Rotate2DPM _rotatePath2DPM;
        protected Persp2DPM _perspPath2DPM;
        protected Crop2DPM _cropPath2DPM;
        protected Border2DPM _borderPath2DPM;
        protected EdgePin2DPM _edgePinPath2DPM;
        protected MatteFill2DPM _matteFillPath2DPM;
        /// <summary>
        /// Path-level properties held in this object rather than read from State. _Type and _Hold
        /// are written by UpdateMEABUPathType and UpdateMEABUPathHold. _IsChecked is set false in
        /// the constructor and changed through ChangeIsChecked and SetIsChecked.
        /// </summary>
        protected DeviceProperty _Type = new DeviceProperty("Type", unchecked((SuiteIDType)(-1)));
        protected DeviceProperty _Hold = new DeviceProperty("Hold", unchecked((SuiteIDType)(-1)));
        protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));

        /// <summary>
        /// Cached Type properties of the children, filled by AssignTypePropertyChangedEventHandler
        /// so the Unassign method detaches from the same objects it subscribed to. They are null
        /// until Assign runs, so calling Unassign first throws NullReferenceException.
        /// </summary>
        private DeviceProperty dpVideoProcPathType;
        private DeviceProperty dpAspectPath2DPMType;
        private DeviceProperty dpPostXformPath2DPMType;
        private DeviceProperty dpPersp2DPMType;
        private DeviceProperty dpRotate2DPMType;
        private DeviceProperty dpCropPath2DPMType;
        private DeviceProperty dpBorderPath2DPMType;
        private DeviceProperty dpEdgePinPath2DPMType;
        private DeviceProperty dpMatteFillPath2DPMType;

        /// <summary>
        /// Same caching for the children's Hold properties. AssignHoldPropertyChangedEventHandler
        /// fills them and UnassignHoldPropertyChangedEventHandler reads them.
        /// </summary>
        private DeviceProperty dpVideoProcPathHold;
        private DeviceProperty dpAspectPath2DPMHold;
        private DeviceProperty dpPostXformPath2DPMHold;
        private DeviceProperty dpCropPath2DPMHold;
        private DeviceProperty dpBorderPath2DPMHold;
        private DeviceProperty dpEdgePinPath2DPMHold;
        private DeviceProperty dpMatteFillPath2DPMHold;
        private DeviceProperty dpRotate2DPMHold;
        private DeviceProperty dpPersp2DPMHold;

        /// <summary>
        /// Read-only accessors for the children created in the constructor; each returns the
        /// current field, so a later Create call is visible here.
        /// </summary>
        public VideoProc VideoProcPath
        {
            get { return _videoProcPath; }
        }
        public Aspect2DPM AspectPath2DPM
        {
            get { return _aspectPath2DPM; }
        }
        public PostXform2DPM PostXformPath2DPM
        {
            get { return _postXformPath2DPM; }
        }
        public Rotate2DPM RotatePath2DPM
        {
            get { return _rotatePath2DPM; }
        }
        public Persp2DPM PerspPath2DPM
        {
            get { return _perspPath2DPM; }
        }
        public Crop2DPM CropPath2DPM
        {
            get { return _cropPath2DPM; }
        }
        public Border2DPM BorderPath2DPM
        {
            get { return _borderPath2DPM; }
        }
        public EdgePin2DPM EdgePinPath2DPM
        {
            get { return _edgePinPath2DPM; }
        }
        public MatteFill2DPM MatteFillPath2DPM
        {
            get { return _matteFillPath2DPM; }
        }
        /// <summary>
        /// After UpdateMEABUPathType has run, holds the type value 1 to 4 shared by all children it
        /// reads, or 0 when they disagree or any of them is outside that range.
        /// </summary>
        public IProperty Type
        {
            get { return _Type; }
        }
        /// <summary>
        /// After UpdateMEABUPathHold has run, true when every child read there has Hold set, or, on
        /// the frame types it checks, when VideoProc alone has.
        /// </summary>
        public IProperty Hold
        {
            get { return _Hold; }
        }
        /// <summary>
        /// Selection flag for this path, independent of the children's own IsChecked flags.
        /// </summary>
        public IProperty IsChecked
        {
            get { return _IsChecked; }
        }

        /// <summary>
        /// Stores bkgdDID first because the Create calls below derive child DIDs from it; an
        /// Enum.Parse failure in any Create method propagates out of this constructor. No handlers
        /// are attached here, so Type and Hold stay unaggregated until the Assign methods run and a
        /// child changes, or an Update method is called directly.
        /// </summary>
        public MEABUPath(String Name, E_DID DID, E_DID bkgdDID) : base(Name, DID)
        {
            this.bkgdDID = bkgdDID;
            CreateVideoProc();
            CreateAspect2DPM();
            CreatePostXform2DPM();
            CreateRotate2DPM();
            CreatePersp2DPM();
            CreateCrop2DPM();
            CreateBorder2DPM();
            CreateEdgePin2DPM();
            CreateMatteFill2DPM();
            _IsChecked.ModifyProperty(false);
        }

        /// <summary>
        /// Caches each child's Type as a DeviceProperty and subscribes OnTypePathChanged to it. If
        /// a child's Type is not a DeviceProperty, the as-cast yields null and the += throws.
        /// Calling this twice adds the handler twice, so each change recomputes twice, and one
        /// Unassign call then leaves one subscription in place.
        /// </summary>
        public void AssignTypePropertyChangedEventHandler()
        {
            dpVideoProcPathType = _videoProcPath.Type as DeviceProperty;
            dpAspectPath2DPMType = _aspectPath2DPM.Type as DeviceProperty;
            dpPostXformPath2DPMType = _postXformPath2DPM.Type as DeviceProperty;
            dpRotate2DPMType = _rotatePath2DPM.Type as DeviceProperty;
            dpPersp2DPMType = _perspPath2DPM.Type as DeviceProperty;
            dpCropPath2DPMType = _cropPath2DPM.Type as DeviceProperty;
            dpBorderPath2DPMType = _borderPath2DPM.Type as DeviceProperty;
            dpEdgePinPath2DPMType = _edgePinPath2DPM.Type as DeviceProperty;
            dpMatteFillPath2DPMType = _matteFillPath2DPM.Type as DeviceProperty;

            // Order of subscription is irrelevant: every handler invocation recomputes from all
            // children, not from the sender.
            dpVideoProcPathType.PropertyChanged += OnTypePathChanged;
            dpAspectPath2DPMType.PropertyChanged += OnTypePathChanged;
            dpPostXformPath2DPMType.PropertyChanged += OnTypePathChanged;
            dpCropPath2DPMType.PropertyChanged += OnTypePathChanged;
            dpBorderPath2DPMType.PropertyChanged += OnTypePathChanged;
            dpEdgePinPath2DPMType.PropertyChanged += OnTypePathChanged;
            dpMatteFillPath2DPMType.PropertyChanged += OnTypePathChanged;
            dpRotate2DPMType.PropertyChanged += OnTypePathChanged;
            dpPersp2DPMType.PropertyChanged += OnTypePathChanged;
        }

        /// <summary>
        /// Hold counterpart of AssignTypePropertyChangedEventHandler, with the same null-cast and
        /// double-subscription behavior.
        /// </summary>
        public void AssignHoldPropertyChangedEventHandler()
        {
            dpVideoProcPathHold = _videoProcPath.Hold as DeviceProperty;
            dpAspectPath2DPMHold = _aspectPath2DPM.Hold as DeviceProperty;
            dpPostXformPath2DPMHold = _postXformPath2DPM.Hold as DeviceProperty;
            dpRotate2DPMHold = _rotatePath2DPM.Hold as DeviceProperty;
            dpPersp2DPMHold = _perspPath2DPM.Hold as DeviceProperty;
            dpCropPath2DPMHold = _cropPath2DPM.Hold as DeviceProperty;
            dpBorderPath2DPMHold = _borderPath2DPM.Hold as DeviceProperty;
            dpEdgePinPath2DPMHold = _edgePinPath2DPM.Hold as DeviceProperty;
            dpMatteFillPath2DPMHold = _matteFillPath2DPM.Hold as DeviceProperty;

            dpVideoProcPathHold.PropertyChanged += OnHoldPathChanged;
            dpAspectPath2DPMHold.PropertyChanged += OnHoldPathChanged;
            dpPostXformPath2DPMHold.PropertyChanged += OnHoldPathChanged;
            dpCropPath2DPMHold.PropertyChanged += OnHoldPathChanged;
            dpBorderPath2DPMHold.PropertyChanged += OnHoldPathChanged;
            dpEdgePinPath2DPMHold.PropertyChanged += OnHoldPathChanged;
            dpMatteFillPath2DPMHold.PropertyChanged += OnHoldPathChanged;
            dpRotate2DPMHold.PropertyChanged += OnHoldPathChanged;
            dpPersp2DPMHold.PropertyChanged += OnHoldPathChanged;
        }

        /// <summary>
        /// Detaches from the cached references, not from the current children, so it undoes the
        /// last Assign even if a Create method has replaced a child since. Removing a handler that
        /// is not attached does nothing, but a null cached field throws.
        /// </summary>
        public void UnassignTypePropertyChangedEventHandler()
        {
            dpVideoProcPathType.PropertyChanged -= OnTypePathChanged;
            dpAspectPath2DPMType.PropertyChanged -= OnTypePathChanged;
            dpPostXformPath2DPMType.PropertyChanged -= OnTypePathChanged;
            dpCropPath2DPMType.PropertyChanged -= OnTypePathChanged;
            dpBorderPath2DPMType.PropertyChanged -= OnTypePathChanged;
            dpEdgePinPath2DPMType.PropertyChanged -= OnTypePathChanged;
            dpMatteFillPath2DPMType.PropertyChanged -= OnTypePathChanged;
            dpRotate2DPMType.PropertyChanged -= OnTypePathChanged;
            dpPersp2DPMType.PropertyChanged -= OnTypePathChanged;
        }

        /// <summary>
        /// Mirror of UnassignTypePropertyChangedEventHandler for the Hold subscriptions.
        /// </summary>
        public void UnassignHoldPropertyChangedEventHandler()
        {
            dpVideoProcPathHold.PropertyChanged -= OnHoldPathChanged;
            dpAspectPath2DPMHold.PropertyChanged -= OnHoldPathChanged;
            dpPostXformPath2DPMHold.PropertyChanged -= OnHoldPathChanged;
            dpCropPath2DPMHold.PropertyChanged -= OnHoldPathChanged;
            dpBorderPath2DPMHold.PropertyChanged -= OnHoldPathChanged;
            dpEdgePinPath2DPMHold.PropertyChanged -= OnHoldPathChanged;
            dpMatteFillPath2DPMHold.PropertyChanged -= OnHoldPathChanged;
            dpRotate2DPMHold.PropertyChanged -= OnHoldPathChanged;
            dpPersp2DPMHold.PropertyChanged -= OnHoldPathChanged;
        }

        /// <summary>
        /// Ignores which child raised the event and rebuilds the path Type from all children.
        /// Exceptions are logged and not rethrown, so a failure does not propagate back into the
        /// child's change notification. If the failure happens before _Type is written, _Type keeps
        /// its previous value.
        /// </summary>
        private void OnTypePathChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                UpdateMEABUPathType();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Same pattern for Hold: any child's Hold change triggers a full recompute, with failures
        /// logged.
        /// </summary>
        private void OnHoldPathChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                UpdateMEABUPathHold();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Maps each child's Type to a one-hot bit and ANDs the bits, so the result is nonzero only
        /// when all eight children read here share one type; MatteFillPath2DPM is not read.
        /// Example: all at 2 gives 0b10 each, the AND is 0b10, and 2 is stored. If crop is 3
        /// instead, 0b100 &amp; 0b10 = 0 and 0 is stored. A null Type converts to 0 and forces 0. A
        /// value Convert.ToInt32 cannot convert throws, and the event handlers log it.
        /// </summary>
        public void UpdateMEABUPathType()
        {
            int vidProcType = EncodeBinary(Convert.ToInt32(_videoProcPath.Type.Property));
            int aspectType = EncodeBinary(Convert.ToInt32(_aspectPath2DPM.Type.Property));
            int postXformType = EncodeBinary(Convert.ToInt32(_postXformPath2DPM.Type.Property));
            int cropType = EncodeBinary(Convert.ToInt32(_cropPath2DPM.Type.Property));
            int borderType = EncodeBinary(Convert.ToInt32(_borderPath2DPM.Type.Property));
            int edgePinType = EncodeBinary(Convert.ToInt32(_edgePinPath2DPM.Type.Property));
            int perspectiveType = EncodeBinary(Convert.ToInt32(_perspPath2DPM.Type.Property));
            int rotateType = EncodeBinary(Convert.ToInt32(_rotatePath2DPM.Type.Property));

            // One child at 0, or any two children with different types, clears every bit.
            int bitType = vidProcType & aspectType & postXformType & cropType & borderType & edgePinType & perspectiveType & rotateType;
            // On these frame types the result is VideoProc's type after the encode/decode round
            // trip: 1 to 4 comes back unchanged and anything else becomes 0, for example 7 encodes
            // to 0 and is stored as 0.
            if (Frame.Instance.IsSchooner || Frame.Instance.IsSlapshot)
            {
                // Cannot choose bit for anything color we only have VIDPROC
                bitType = vidProcType;
            }
            // DecodeBinary turns the single surviving bit back into 1 to 4; a zero result becomes
            // 0.
            _Type.ModifyProperty(DecodeBinary(bitType));
        }

        /// <summary>
        /// Logical AND of the same eight children's Hold values: true only when all are true.
        /// Convert.ToBoolean treats a null Hold as false, so one unset child makes the path Hold
        /// false.
        /// </summary>
        public void UpdateMEABUPathHold()
        {
            // Convert.ToBoolean accepts a boxed bool or a number, where any nonzero number counts
            // as true.
            bool vidProcType = Convert.ToBoolean(_videoProcPath.Hold.Property);
            bool aspectType = Convert.ToBoolean(_aspectPath2DPM.Hold.Property);
            bool postXformType = Convert.ToBoolean(_postXformPath2DPM.Hold.Property);
            bool cropType = Convert.ToBoolean(_cropPath2DPM.Hold.Property);
            bool borderType = Convert.ToBoolean(_borderPath2DPM.Hold.Property);
            bool edgePinType = Convert.ToBoolean(_edgePinPath2DPM.Hold.Property);
            bool perpectiveType = Convert.ToBoolean(_perspPath2DPM.Hold.Property);
            bool rotateType = Convert.ToBoolean(_rotatePath2DPM.Hold.Property);

            bool bitType = vidProcType && aspectType && postXformType && cropType && borderType && edgePinType && perpectiveType && rotateType;
            // As with Type, on these frame types VideoProc's Hold alone is copied to the path.
            if (Frame.Instance.IsSchooner || Frame.Instance.IsSlapshot)
            {
                // Cannot choose bit for anything color we only have VIDPROC
                bitType = vidProcType;
            }
            _Hold.ModifyProperty(bitType);
        }

        /// <summary>
        /// One-hot encoding of types 1 to 4 as bits 0 to 3, so a bitwise AND over several encoded
        /// values is nonzero only when all of them are equal. Every other input, including 0 and
        /// negatives, maps to 0, which clears any AND it joins.
        /// </summary>
        private int EncodeBinary(int type)
        {
            switch (type)
            {
                case 1:
                    return 0b1;
                case 2:
                    return 0b10;
                case 3:
                    return 0b100;
                case 4:
                    return 0b1000;
                default:
                    return 0b0000;
            }
        }

        /// <summary>
        /// Inverse of EncodeBinary for single-bit inputs. Any value that is not exactly one of the
        /// four bits, including 0 or a combination of bits, decodes to 0. An AND of EncodeBinary
        /// results never has more than one bit set.
        /// </summary>
        private int DecodeBinary(int type)
        {
            switch (type)
            {
                case 0b1:
                    return 1;
                case 0b10:
                    return 2;
                case 0b100:
                    return 3;
                case 0b1000:
                    return 4;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Creates a MEABUPath.VideoProc object.
        /// </summary>
        public void CreateVideoProc()
        {
            string name;

            // Unlike the 2DPM children, VideoProc reuses this path's own DID rather than one
            // derived from bkgdDID; its name is the path name with a VideoProc suffix.
            name = String.Format("{0}VideoProc", Name);
            _videoProcPath = new VideoProc(name, DID);
        }

        /// <summary>
        /// Creates a MEABUPath.Aspect2DPM object.
        /// </summary>
        public void CreateAspect2DPM()
        {
            string name;

            // (int)0xB0000000 is negative, so while the sum stays within int range the long holds
            // the signed form of the 32-bit pattern 0xB0000000 + bkgdDID + offset. With a bkgdDID
            // of 0x10, this offset of 0x100 gives 0xB0000110. The children's offsets are PostXform
            // 0, Aspect 0x100, Crop 0x200, EdgePin 0x300, Border 0x400, MatteFill 0x500, Persp
            // 0x700 and Rotate 0x900.
            long newDID = Convert.ToInt64(unchecked((int)0xB0000000)) + (int)bkgdDID + 0x100;

            // The long is turned to text and parsed back. Enum.Parse accepts a numeric string even
            // when no named member has that value, and throws OverflowException if the number does
            // not fit the enum's underlying type.
            E_DID did = (E_DID)Enum.Parse(typeof(E_DID), newDID.ToString());

            name = String.Format("{0}Aspect2DPM", Name);
            _aspectPath2DPM = new Aspect2DPM(name, did);
        }

        /// <summary>
        /// Creates a MEABUPath.PostXform2DPM object.
        /// </summary>
        public void CreatePostXform2DPM()
        {
            string name;
            // No offset: this child's DID is the base plus bkgdDID, the lowest of the eight
            // derived DIDs.
            long newDID = Convert.ToInt64(unchecked((int)0xB0000000)) + (int)bkgdDID;
            E_DID did = (E_DID)Enum.Parse(typeof(E_DID), newDID.ToString());

            name = String.Format("{0}PostXform2DPM", Name);
            _postXformPath2DPM = new PostXform2DPM(name, did);
        }

        /// <summary>
        /// Creates a MEABUPath.Rotate2DPM object.
        /// </summary>
        public void CreateRotate2DPM()
        {
            string name;

            // Offset 0x900, the largest of the derived offsets; with a bkgdDID of 0x10 the pattern
            // is 0xB0000910.
            long newDID = Convert.ToInt64(unchecked((int)0xB0000000)) + (int)bkgdDID + 0x900;

            E_DID did = (E_DID)Enum.Parse(typeof(E_DID), newDID.ToString());
            name = String.Format("{0}Rotate2DPM", Name);
            _rotatePath2DPM = new Rotate2DPM(name, did);
        }

        /// <summary>
        /// Creates a MEABUPath.Persp2DPM object.
        /// </summary>
        public void CreatePersp2DPM()
        {
            string name;
            // Offset 0x700. The name suffix is Perspective2DPM, so this child's Name differs from
            // its type name Persp2DPM.
            long newDID = Convert.ToInt64(unchecked((int)0xB0000000)) + (int)bkgdDID + 0x700;
            E_DID did = (E_DID)Enum.Parse(typeof(E_DID), newDID.ToString());
            name = String.Format("{0}Perspective2DPM", Name);
            _perspPath2DPM = new Persp2DPM(name, did);
        }

        /// <summary>
        /// Creates a MEABUPath.Crop2DPM object.
        /// </summary>
        public void CreateCrop2DPM()
        {
            string name;

            // Offset 0x200; with a bkgdDID of 0x10 this yields the pattern 0xB0000210.
            long newDID = Convert.ToInt64(unchecked((int)0xB0000000)) + (int)bkgdDID + 0x200;

            E_DID did = (E_DID)Enum.Parse(typeof(E_DID), newDID.ToString());
            name = String.Format("{0}Crop2DPM", Name);

            _cropPath2DPM = new Crop2DPM(name, did);
        }

        /// <summary>
        /// Creates a MEABUPath.Border2DPM object.
        /// </summary>
        public void CreateBorder2DPM()
        {
            string name;

            // Offset 0x400 above the base plus bkgdDID.
            long newDID = Convert.ToInt64(unchecked((int)0xB0000000)) + (int)bkgdDID + 0x400;
            E_DID did = (E_DID)Enum.Parse(typeof(E_DID), newDID.ToString());
            name = String.Format("{0}Border2DPM", Name);
            _borderPath2DPM = new Border2DPM(name, did);
        }

        /// <summary>
        /// Creates a MEABUPath.EdgePin2DPM object.
        /// </summary>
        public void CreateEdgePin2DPM()
        {
            string name;

            // Offset 0x300 above the base plus bkgdDID.
            long newDID = Convert.ToInt64(unchecked((int)0xB0000000)) + (int)bkgdDID + 0x300;
            E_DID did = (E_DID)Enum.Parse(typeof(E_DID), newDID.ToString());
            name = String.Format("{0}EdgePin2DPM", Name);
            _edgePinPath2DPM = new EdgePin2DPM(name, did);
        }

        /// <summary>
        /// Creates a MEABUPath.MatteFill2DPM object.
        /// </summary>
        public void CreateMatteFill2DPM()
        {
            string name;
            // Offset 0x500. No child here uses 0x600 or 0x800.
            long newDID = Convert.ToInt64(unchecked((int)0xB0000000)) + (int)bkgdDID + 0x500;
            E_DID did = (E_DID)Enum.Parse(typeof(E_DID), newDID.ToString());
            name = String.Format("{0}MatteFill2DPM", Name);
            _matteFillPath2DPM = new MatteFill2DPM(name, did);
        }

        /// <summary>
        /// Toggles the path's IsChecked flag and returns the new value. A null flag reads as false
        /// under Convert.ToBoolean, so the first toggle from null sets true. The children's
        /// IsChecked flags are left unchanged.
        /// </summary>
        public bool ChangeIsChecked()
        {
            if (Convert.ToBoolean(_IsChecked.Property))
            {
                _IsChecked.ModifyProperty(false);
                return false;
            }
            else
            {
                _IsChecked.ModifyProperty(true);
                return true;
            }
        }

        /// <summary>
        /// Sets the flag directly; unlike ChangeIsChecked, it neither reads the current value nor
        /// returns anything.
        /// </summary>
        public void SetIsChecked(bool isChecked)
        {
            _IsChecked.ModifyProperty(isChecked);
        }

        #region VideoProc
        /// <summary>
        /// Represents the available parameters for MEABUPath.VideoProc.
        /// </summary>
        public class VideoProc : DeviceBase
        {
            /// <summary>
            /// Selection flag held locally and set false by the constructor; the other properties
            /// are looked up in State by PID on every get.
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));
            public VideoProc(String Name, E_DID DID) : base(Name, DID) 
            {
                _IsChecked.ModifyProperty(false);
            }

            /// <summary>
            /// Value read by MEABUPath.UpdateMEABUPathType, which expects 1 to 4; any other value
            /// makes the aggregated path type 0.
            /// </summary>
            public IProperty Type
            {
                // SUITEID_CNTLPANELTYPE
                get { return State[(E_PID)(4006)]; }
            }
            public IProperty Tension
            {
                // SUITEID_SPLINETENSION
                get { return State[(E_PID)(4008)]; }
            }
            public IProperty Continuity
            {
                // SUITEID_SPLINECONTINUITY
                get { return State[(E_PID)(4009)]; }
            }
            public IProperty Bias
            {
                // SUITEID_SPLINEBIAS
                get { return State[(E_PID)(4010)]; }
            }
            /// <summary>
            /// Value ANDed by MEABUPath.UpdateMEABUPathHold; on the frame types checked there, this
            /// child's Hold alone sets the path Hold.
            /// </summary>
            public IProperty Hold
            {
                // SUITEID_CNTLPANELHOLD
                get { return State[(E_PID)(4007)]; }
            }
            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            /// <summary>
            /// Toggles this child's flag only, with the same null-as-false reading as
            /// MEABUPath.ChangeIsChecked.
            /// </summary>
            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }
        }
        #endregion

        #region Aspect2DPM
        /// <summary>
        /// Represents the available parameters for MEABUPath.Aspect2DPM.
        /// </summary>
        public class Aspect2DPM : DeviceBase
        {
            /// <summary>
            /// Same layout as VideoProc, but built with a DID derived from bkgdDID plus 0x100.
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));
            public Aspect2DPM(String Name, E_DID DID) : base(Name, DID) 
            {
                _IsChecked.ModifyProperty(false);
            }
            /// <summary>
            /// Same PID lookup as VideoProc.Type; a value outside 1 to 4 here forces the aggregated
            /// path type to 0.
            /// </summary>
            public IProperty Type
            {
                // SUITEID_CNTLPANELTYPE
                get { return State[(E_PID)(4006)]; }
            }
            public IProperty Tension
            {
                // SUITEID_SPLINETENSION
                get { return State[(E_PID)(4008)]; }
            }
            public IProperty Continuity
            {
                // SUITEID_SPLINECONTINUITY
                get { return State[(E_PID)(4009)]; }
            }
            public IProperty Bias
            {
                // SUITEID_SPLINEBIAS
                get { return State[(E_PID)(4010)]; }
            }
            public IProperty Hold
            {
                // SUITEID_CNTLPANELHOLD
                get { return State[(E_PID)(4007)]; }
            }
            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }
        }
        #endregion

        #region PostXform2DPM
        /// <summary>
        /// Represents the available parameters for MEABUPath.PostXform2DPM.
        /// </summary>
        public class PostXform2DPM : DeviceBase
        {
            /// <summary>
            /// Same layout as VideoProc; its DID is the base plus bkgdDID with no offset.
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));
            public PostXform2DPM(String Name, E_DID DID) : base(Name, DID) 
            {
                _IsChecked.ModifyProperty(false);
            }
            public IProperty Type
            {
                // SUITEID_CNTLPANELTYPE
                get { return State[(E_PID)(4006)]; }
            }
            public IProperty Tension
            {
                // SUITEID_SPLINETENSION
                get { return State[(E_PID)(4008)]; }
            }
            public IProperty Continuity
            {
                // SUITEID_SPLINECONTINUITY
                get { return State[(E_PID)(4009)]; }
            }
            public IProperty Bias
            {
                // SUITEID_SPLINEBIAS
                get { return State[(E_PID)(4010)]; }
            }
            /// <summary>
            /// Hold for this child; a false or null value here makes the aggregated path Hold false
            /// on frame types other than those checked in UpdateMEABUPathHold.
            /// </summary>
            public IProperty Hold
            {
                // SUITEID_CNTLPANELHOLD
                get { return State[(E_PID)(4007)]; }
            }
            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }
        }
        #endregion

        #region Rotate2DPM
        /// <summary>
        /// Represents the available parameters for MEABUPath.Rotate2DPM.
        /// </summary>
        public class Rotate2DPM : DeviceBase
        {
            /// <summary>
            /// Same layout as VideoProc; its DID uses offset 0x900 from the base plus bkgdDID.
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));
            public Rotate2DPM(String Name, E_DID DID) : base(Name, DID) 
            {
                _IsChecked.ModifyProperty(false);
            }
            public IProperty Type
            {
                // SUITEID_CNTLPANELTYPE
                get { return State[(E_PID)(4006)]; }
            }
            public IProperty Tension
            {
                // SUITEID_SPLINETENSION
                get { return State[(E_PID)(4008)]; }
            }
            public IProperty Continuity
            {
                // SUITEID_SPLINECONTINUITY
                get { return State[(E_PID)(4009)]; }
            }
            public IProperty Bias
            {
                // SUITEID_SPLINEBIAS
                get { return State[(E_PID)(4010)]; }
            }
            public IProperty Hold
            {
                // SUITEID_CNTLPANELHOLD
                get { return State[(E_PID)(4007)]; }
            }
            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }
        }
        #endregion

        #region Persp2DPM
        /// <summary>
        /// Represents the available parameters for MEABUPath.Persp2DPM.
        /// </summary>
        public class Persp2DPM : DeviceBase
        {
            /// <summary>
            /// Same layout as VideoProc; its DID uses offset 0x700, and both Update methods read
            /// its Type and Hold.
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));
            public Persp2DPM(String Name, E_DID DID) : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }
            public IProperty Type
            {
                // SUITEID_CNTLPANELTYPE
                get { return State[(E_PID)(4006)]; }
            }
            public IProperty Tension
            {
                // SUITEID_SPLINETENSION
                get { return State[(E_PID)(4008)]; }
            }
            public IProperty Continuity
            {
                // SUITEID_SPLINECONTINUITY
                get { return State[(E_PID)(4009)]; }
            }
            public IProperty Bias
            {
                // SUITEID_SPLINEBIAS
                get { return State[(E_PID)(4010)]; }
            }
            public IProperty Hold
            {
                // SUITEID_CNTLPANELHOLD
                get { return State[(E_PID)(4007)]; }
            }
            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }
        }
        #endregion

        #region Crop2DPM
        /// <summary>
        /// Represents the available parameters for MEABUPath.Crop2DPM.
        /// </summary>
        public class Crop2DPM : DeviceBase
        {
            /// <summary>
            /// Same layout as VideoProc; its DID uses offset 0x200.
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));
            public Crop2DPM(String Name, E_DID DID) : base(Name, DID) 
            {
                _IsChecked.ModifyProperty(false);
            }
            public IProperty Type
            {
                // SUITEID_CNTLPANELTYPE
                get { return State[(E_PID)(4006)]; }
            }
            public IProperty Tension
            {
                // SUITEID_SPLINETENSION
                get { return State[(E_PID)(4008)]; }
            }
            public IProperty Continuity
            {
                // SUITEID_SPLINECONTINUITY
                get { return State[(E_PID)(4009)]; }
            }
            public IProperty Bias
            {
                // SUITEID_SPLINEBIAS
                get { return State[(E_PID)(4010)]; }
            }
            public IProperty Hold
            {
                // SUITEID_CNTLPANELHOLD
                get { return State[(E_PID)(4007)]; }
            }
            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }
            

            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }
        }
        #endregion

        #region Border2DPM
        /// <summary>
        /// Represents the available parameters for MEABUPath.Border2DPM.
        /// </summary>
        public class Border2DPM : DeviceBase
        {
            /// <summary>
            /// Same layout as VideoProc; its DID uses offset 0x400.
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));
            public Border2DPM(String Name, E_DID DID) : base(Name, DID) 
            {
                _IsChecked.ModifyProperty(false);
            }
            public IProperty Type
            {
                // SUITEID_CNTLPANELTYPE
                get { return State[(E_PID)(4006)]; }
            }
            public IProperty Tension
            {
                // SUITEID_SPLINETENSION
                get { return State[(E_PID)(4008)]; }
            }
            public IProperty Continuity
            {
                // SUITEID_SPLINECONTINUITY
                get { return State[(E_PID)(4009)]; }
            }
            public IProperty Bias
            {
                // SUITEID_SPLINEBIAS
                get { return State[(E_PID)(4010)]; }
            }
            public IProperty Hold
            {
                // SUITEID_CNTLPANELHOLD
                get { return State[(E_PID)(4007)]; }
            }
            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }
        }
        #endregion

        #region EdgePin2DPM
        /// <summary>
        /// Represents the available parameters for MEABUPath.EdgePin2DPM.
        /// </summary>
        public class EdgePin2DPM : DeviceBase
        {
            /// <summary>
            /// Same layout as VideoProc; its DID uses offset 0x300.
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));
            public EdgePin2DPM(String Name, E_DID DID) : base(Name, DID) 
            {
                _IsChecked.ModifyProperty(false);
            }
            public IProperty Type
            {
                // SUITEID_CNTLPANELTYPE
                get { return State[(E_PID)(4006)]; }
            }
            public IProperty Tension
            {
                // SUITEID_SPLINETENSION
                get { return State[(E_PID)(4008)]; }
            }
            public IProperty Continuity
            {
                // SUITEID_SPLINECONTINUITY
                get { return State[(E_PID)(4009)]; }
            }
            public IProperty Bias
            {
                // SUITEID_SPLINEBIAS
                get { return State[(E_PID)(4010)]; }
            }
            public IProperty Hold
            {
                // SUITEID_CNTLPANELHOLD
                get { return State[(E_PID)(4007)]; }
            }
            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }
        }
        #endregion

        #region MatteFill2DPM
        /// <summary>
        /// Represents the available parameters for MEABUPath.MatteFill2DPM.
        /// </summary>
        public class MatteFill2DPM : DeviceBase
        {
            /// <summary>
            /// Same layout as VideoProc, with DID offset 0x500. The Assign methods subscribe to its
            /// Type and Hold, so changes here trigger a recompute, but the Update methods do not
            /// read its values.
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", unchecked((SuiteIDType)(-1)));
            public MatteFill2DPM(String Name, E_DID DID) : base(Name, DID) 
            {
                _IsChecked.ModifyProperty(false);
            }
            public IProperty Type
            {
                // SUITEID_CNTLPANELTYPE
                get { return State[(E_PID)(4006)]; }
            }
            public IProperty Tension
            {
                // SUITEID_SPLINETENSION
                get { return State[(E_PID)(4008)]; }
            }
            public IProperty Continuity
            {
                // SUITEID_SPLINECONTINUITY
                get { return State[(E_PID)(4009)]; }
            }
            public IProperty Bias
            {
                // SUITEID_SPLINEBIAS
                get { return State[(E_PID)(4010)]; }
            }
            public IProperty Hold
            {
                // SUITEID_CNTLPANELHOLD
                get { return State[(E_PID)(4007)]; }
            }
            public IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            public bool ChangeIsChecked()
            {
                if (Convert.ToBoolean(_IsChecked.Property))
                {
                    _IsChecked.ModifyProperty(false);
                    return false;
                }
                else
                {
                    _IsChecked.ModifyProperty(true);
                    return true;
                }
            }

            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }
        }
        #endregion

        #region NotifyPropertyChanged
        /// <summary>
        /// Standard INotifyPropertyChanged event for this path object.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with this object as sender and the given name; the null check
        /// skips the call when nothing is subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

    }
}
