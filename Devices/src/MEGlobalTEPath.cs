/*
 * Groups twelve child path devices under one parent device and folds their individual Type and
 * Hold values into parent-level summary properties. The constructor builds each child with an id
 * offset from the parent's DID and a name made from the parent's Name plus a suffix. After
 * construction, a caller attaches change handlers with the two Assign methods. From then on, every
 * change to a child's Type or Hold recomputes the parent's Type or Hold. Type becomes the shared
 * type when all children agree, or 0 otherwise; Hold is true only when every child holds. The
 * Unassign methods detach those handlers from the cached child properties, so they must run after
 * the matching Assign method, and IsChecked flags on the parent and on each child are separate
 * local state set by callers.
 */
using System;
using Devices;
using Devices.CplParameters;
using CsLib;
using SharedEnums;
using System.ComponentModel;
using LogNut;
namespace Devices
{
    /// <summary>
    /// Parent device whose Type and Hold are not read from its own state but computed from its
    /// twelve children; it also carries its own PropertyChanged event through
    /// INotifyPropertyChanged.
    /// </summary>
    public class MEGlobalTEPath : Devices.CplParameters.DeviceBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Summary type for the whole group, written only by UpdateMEGlobalTEPathType; a value of 0
        /// means the children disagree or at least one holds a value outside 1 to 4.
        /// </summary>
        protected DeviceProperty _Type = new DeviceProperty("Type", SuiteIDType.ME_Suite);
        /// <summary>
        /// Summary hold flag, written only by UpdateMEGlobalTEPathHold: true only when all twelve
        /// children report a true Hold.
        /// </summary>
        protected DeviceProperty _Hold = new DeviceProperty("Hold", SuiteIDType.ME_Suite);
        /// <summary>
        /// Parent-level check flag, set false by the constructor and changed only through
        /// ChangeIsChecked and SetIsChecked; it is independent of the children's own IsChecked
        /// flags.
        /// </summary>
        protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.ME_Suite);

        /// <summary>
        /// One child device per path parameter, each built once by the constructor through its
        /// Create method. The Assign methods cache properties of the children present at the time
        /// they run, so call any Create method before the Assign methods, not after.
        /// </summary>
        protected MEGlobalTEPath.PostXform2DPM _postXformPath2DPM;
        protected MEGlobalTEPath.Locate _locatePath;
        protected MEGlobalTEPath.Rotate _rotatePath;
        protected MEGlobalTEPath.SourceSpinX _sourceSpinXPath;
        protected MEGlobalTEPath.SourceSpinY _sourceSpinYPath;
        protected MEGlobalTEPath.SourceSpinZ _sourceSpinZPath;
        protected MEGlobalTEPath.TargetSpinX _targetSpinXPath;
        protected MEGlobalTEPath.TargetSpinY _targetSpinYPath;
        protected MEGlobalTEPath.TargetSpinZ _targetSpinZPath;
        protected MEGlobalTEPath.Aspect _aspectPath;
        protected MEGlobalTEPath.Persp _perspPath;
        protected MEGlobalTEPath.PostXform _postXformPath;
        
        /// <summary>
        /// Child Type properties cached by AssignTypePropertyChangedEventHandler so that
        /// UnassignTypePropertyChangedEventHandler removes the handler from exactly the objects it
        /// was added to; they stay null until that method runs.
        /// </summary>
        private DeviceProperty dpLocatePathType;
        private DeviceProperty dpRotatePathType;
        private DeviceProperty dpSourceSpinXPathType;
        private DeviceProperty dpSourceSpinYPathType;
        private DeviceProperty dpSourceSpinZPathType;
        private DeviceProperty dpTargetSpinXPathType;
        private DeviceProperty dpTargetSpinYPathType;
        private DeviceProperty dpTargetSpinZPathType;
        private DeviceProperty dpAspectPathType;
        private DeviceProperty dpPerspPathType;
        private DeviceProperty dpPostXformPathType;
        private DeviceProperty dpPostXformPath2DPMType;
        /// <summary>
        /// Child Hold properties cached the same way by AssignHoldPropertyChangedEventHandler for
        /// use by UnassignHoldPropertyChangedEventHandler.
        /// </summary>
        private DeviceProperty dpLocatePathHold;
        private DeviceProperty dpRotatePathHold;
        private DeviceProperty dpSourceSpinXPathHold;
        private DeviceProperty dpSourceSpinYPathHold;
        private DeviceProperty dpSourceSpinZPathHold;
        private DeviceProperty dpTargetSpinXPathHold;
        private DeviceProperty dpTargetSpinYPathHold;
        private DeviceProperty dpTargetSpinZPathHold;
        private DeviceProperty dpAspectPathHold;
        private DeviceProperty dpPerspPathHold;
        private DeviceProperty dpPostXformPathHold;
        private DeviceProperty dpPostXformPath2DPMHold;

        /// <summary>
        /// These read-only accessors hand out the child devices themselves, so callers edit a
        /// child's Tension, Continuity, Bias, Type or Hold directly on the child; Type and Hold
        /// edits reach the parent only through the attached handlers.
        /// </summary>
        public PostXform2DPM PostXformPath2DPM
        {
            get { return _postXformPath2DPM; }
        }
        public Locate LocatePath
        {
            get { return _locatePath; }
        }
        public Rotate RotatePath
        {
            get { return _rotatePath; }
        }
        public SourceSpinX SourceSpinXPath
        {
            get { return _sourceSpinXPath; }
        }
        public SourceSpinY SourceSpinYPath
        {
            get { return _sourceSpinYPath; }
        }
        public SourceSpinZ SourceSpinZPath
        {
            get { return _sourceSpinZPath; }
        }
        public TargetSpinX TargetSpinXPath
        {
            get { return _targetSpinXPath; }
        }
        public TargetSpinY TargetSpinYPath
        {
            get { return _targetSpinYPath; }
        }
        public TargetSpinZ TargetSpinZPath
        {
            get { return _targetSpinZPath; }
        }
        public Aspect AspectPath
        {
            get { return _aspectPath; }
        }
        public Persp PerspPath
        {
            get { return _perspPath; }
        }
        public PostXform PostXformPath
        {
            get { return _postXformPath; }
        }

        /// <summary>
        /// Returns the aggregated _Type rather than a value from this device's state; because it is
        /// declared with new, a reference typed as the base class reaches the base member instead,
        /// if the base has one.
        /// </summary>
        public new IProperty Type
        {
            get { return _Type; }
        }
        /// <summary>
        /// Aggregated hold flag; it is recomputed only while the hold handlers are attached or when
        /// UpdateMEGlobalTEPathHold is called directly.
        /// </summary>
        public new IProperty Hold
        {
            get { return _Hold; }
        }
        /// <summary>
        /// Parent check flag held in a local DeviceProperty rather than in device state.
        /// </summary>
        public new IProperty IsChecked
        {
            get { return _IsChecked; }
        }

        /// <summary>
        /// Builds all twelve children before anything else can use them; the Update and Assign
        /// methods dereference every child field and need each Create call to have run.
        /// </summary>
        public MEGlobalTEPath(string Name, E_DID DID)
            : base(Name,DID)
        {
            // Each Create call derives the child's id and name from this device's DID and Name,
            // which are set by the base(Name, DID) call that runs first.
            CreateLocate();
            CreateRotate();
            CreateSourceSpinX();
            CreateSourceSpinY();
            CreateSourceSpinZ();
            CreateTargetSpinX();
            CreateTargetSpinY();
            CreateTargetSpinZ();
            CreateAspect();
            CreatePersp();
            CreatePostXform();
            CreatePostXform2DPM();
            // Starts the parent unchecked, matching the children, whose constructors also set
            // their flags false.
            _IsChecked.ModifyProperty(false);
        }

        /// <summary>
        /// Caches each child's Type as a DeviceProperty and subscribes OnTypePathChanged to it, so
        /// any child type change recomputes the parent type. Calling it twice subscribes twice, so
        /// each change then recomputes twice until the Unassign method has been called as many
        /// times.
        /// </summary>
        public void AssignTypePropertyChangedEventHandler()
        {
            dpLocatePathType = _locatePath.Type as DeviceProperty;
            dpRotatePathType = _rotatePath.Type as DeviceProperty;
            dpSourceSpinXPathType = _sourceSpinXPath.Type as DeviceProperty;
            dpSourceSpinYPathType = _sourceSpinYPath.Type as DeviceProperty;
            dpSourceSpinZPathType = _sourceSpinZPath.Type as DeviceProperty;
            dpTargetSpinXPathType = _targetSpinXPath.Type as DeviceProperty;
            dpTargetSpinYPathType = _targetSpinYPath.Type as DeviceProperty;
            dpTargetSpinZPathType = _targetSpinZPath.Type as DeviceProperty;
            dpAspectPathType = _aspectPath.Type as DeviceProperty;
            dpPerspPathType = _perspPath.Type as DeviceProperty;
            dpPostXformPathType = _postXformPath.Type as DeviceProperty;
            dpPostXformPath2DPMType = _postXformPath2DPM.Type as DeviceProperty;

            // All twelve subscriptions use one handler; the sender is not inspected, because the
            // recomputation reads every child anyway.
            dpLocatePathType.PropertyChanged += OnTypePathChanged;
            dpRotatePathType.PropertyChanged += OnTypePathChanged;
            dpSourceSpinXPathType.PropertyChanged += OnTypePathChanged;
            dpSourceSpinYPathType.PropertyChanged += OnTypePathChanged;
            dpSourceSpinZPathType.PropertyChanged += OnTypePathChanged;
            dpTargetSpinXPathType.PropertyChanged += OnTypePathChanged;
            dpTargetSpinYPathType.PropertyChanged += OnTypePathChanged;
            dpTargetSpinZPathType.PropertyChanged += OnTypePathChanged;
            dpAspectPathType.PropertyChanged += OnTypePathChanged;
            dpPerspPathType.PropertyChanged += OnTypePathChanged;
            dpPostXformPathType.PropertyChanged += OnTypePathChanged;
            dpPostXformPath2DPMType.PropertyChanged += OnTypePathChanged;
        }


        /// <summary>
        /// Same pattern as the type method, for Hold: caches each child's Hold as a DeviceProperty
        /// and subscribes OnHoldPathChanged to it.
        /// </summary>
        public void AssignHoldPropertyChangedEventHandler()
        {
            dpLocatePathHold = _locatePath.Hold as DeviceProperty;
            dpRotatePathHold = _rotatePath.Hold as DeviceProperty;
            dpSourceSpinXPathHold = _sourceSpinXPath.Hold as DeviceProperty;
            dpSourceSpinYPathHold = _sourceSpinYPath.Hold as DeviceProperty;
            dpSourceSpinZPathHold = _sourceSpinZPath.Hold as DeviceProperty;
            dpTargetSpinXPathHold = _targetSpinXPath.Hold as DeviceProperty;
            dpTargetSpinYPathHold = _targetSpinYPath.Hold as DeviceProperty;
            dpTargetSpinZPathHold = _targetSpinZPath.Hold as DeviceProperty;
            dpAspectPathHold = _aspectPath.Hold as DeviceProperty;
            dpPerspPathHold = _perspPath.Hold as DeviceProperty;
            dpPostXformPathHold = _postXformPath.Hold as DeviceProperty;
            dpPostXformPath2DPMHold = _postXformPath2DPM.Hold as DeviceProperty;

            dpLocatePathHold.PropertyChanged += OnHoldPathChanged;
            dpRotatePathHold.PropertyChanged += OnHoldPathChanged;
            dpSourceSpinXPathHold.PropertyChanged += OnHoldPathChanged;
            dpSourceSpinYPathHold.PropertyChanged += OnHoldPathChanged;
            dpSourceSpinZPathHold.PropertyChanged += OnHoldPathChanged;
            dpTargetSpinXPathHold.PropertyChanged += OnHoldPathChanged;
            dpTargetSpinYPathHold.PropertyChanged += OnHoldPathChanged;
            dpTargetSpinZPathHold.PropertyChanged += OnHoldPathChanged;
            dpAspectPathHold.PropertyChanged += OnHoldPathChanged;
            dpPerspPathHold.PropertyChanged += OnHoldPathChanged;
            dpPostXformPathHold.PropertyChanged += OnHoldPathChanged;
            dpPostXformPath2DPMHold.PropertyChanged += OnHoldPathChanged;
            
        }

        /// <summary>
        /// Detaches the type handler from the cached properties. It must follow
        /// AssignTypePropertyChangedEventHandler, because before that the cached fields are null
        /// and the first removal throws a NullReferenceException.
        /// </summary>
        public void UnassignTypePropertyChangedEventHandler()
        {
            dpLocatePathType.PropertyChanged -= OnTypePathChanged;
            dpRotatePathType.PropertyChanged -= OnTypePathChanged;
            dpSourceSpinXPathType.PropertyChanged -= OnTypePathChanged;
            dpSourceSpinYPathType.PropertyChanged -= OnTypePathChanged;
            dpSourceSpinZPathType.PropertyChanged -= OnTypePathChanged;
            dpTargetSpinXPathType.PropertyChanged -= OnTypePathChanged;
            dpTargetSpinYPathType.PropertyChanged -= OnTypePathChanged;
            dpTargetSpinZPathType.PropertyChanged -= OnTypePathChanged;
            dpAspectPathType.PropertyChanged -= OnTypePathChanged;
            dpPerspPathType.PropertyChanged -= OnTypePathChanged;
            dpPostXformPathType.PropertyChanged -= OnTypePathChanged;
            dpPostXformPath2DPMType.PropertyChanged -= OnTypePathChanged;
        }

        /// <summary>
        /// Detaches the hold handler; like the type variant, it relies on
        /// AssignHoldPropertyChangedEventHandler having filled the cached fields first.
        /// </summary>
        public void UnassignHoldPropertyChangedEventHandler()
        {
            dpLocatePathHold.PropertyChanged -= OnHoldPathChanged;
            dpRotatePathHold.PropertyChanged -= OnHoldPathChanged;
            dpSourceSpinXPathHold.PropertyChanged -= OnHoldPathChanged;
            dpSourceSpinYPathHold.PropertyChanged -= OnHoldPathChanged;
            dpSourceSpinZPathHold.PropertyChanged -= OnHoldPathChanged;
            dpTargetSpinXPathHold.PropertyChanged -= OnHoldPathChanged;
            dpTargetSpinYPathHold.PropertyChanged -= OnHoldPathChanged;
            dpTargetSpinZPathHold.PropertyChanged -= OnHoldPathChanged;
            dpAspectPathHold.PropertyChanged -= OnHoldPathChanged;
            dpPerspPathHold.PropertyChanged -= OnHoldPathChanged;
            dpPostXformPathHold.PropertyChanged -= OnHoldPathChanged;
            dpPostXformPath2DPMHold.PropertyChanged -= OnHoldPathChanged;
        }

        /// <summary>
        /// Recomputes the parent type on any child type change. Exceptions, such as a child value
        /// that Convert.ToInt32 cannot turn into an int, are logged and not rethrown, so they do
        /// not reach the code that raised the change, and _Type keeps its previous value.
        /// </summary>
        private void OnTypePathChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                UpdateMEGlobalTEPathType();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Recomputes the parent hold on any child hold change. A child value that
        /// Convert.ToBoolean cannot convert is logged, and _Hold keeps its previous value.
        /// </summary>
        private void OnHoldPathChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                UpdateMEGlobalTEPathHold();

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Maps each child's type to one bit and ANDs the twelve results, so a bit survives only if
        /// every child has it. Example: all twelve at 3 give 4 &amp; 4 &amp; ... &amp; 4 = 4, which
        /// decodes back to 3. Eleven children at 3 and one at 2 give 4 &amp; 2 = 0, which decodes
        /// to 0. A null child value converts to 0 and, like any value outside 1 to 4, encodes to 0
        /// and forces the result to 0.
        /// </summary>
        public void UpdateMEGlobalTEPathType()
        {
            int locate = EncodeBinary(Convert.ToInt32(_locatePath.Type.Property));
            int rotate = EncodeBinary(Convert.ToInt32(_rotatePath.Type.Property));
            int sourceSpinX = EncodeBinary(Convert.ToInt32(_sourceSpinXPath.Type.Property));
            int sourceSpinY = EncodeBinary(Convert.ToInt32(_sourceSpinYPath.Type.Property));
            int sourceSpinZ = EncodeBinary(Convert.ToInt32(_sourceSpinZPath.Type.Property));
            int targetSpinX = EncodeBinary(Convert.ToInt32(_targetSpinXPath.Type.Property));
            int targetSpinY = EncodeBinary(Convert.ToInt32(_targetSpinYPath.Type.Property));
            int targetSpinZ = EncodeBinary(Convert.ToInt32(_targetSpinZPath.Type.Property));
            int aspect = EncodeBinary(Convert.ToInt32(_aspectPath.Type.Property));
            int persp = EncodeBinary(Convert.ToInt32(_perspPath.Type.Property));
            int postXform = EncodeBinary(Convert.ToInt32(_postXformPath.Type.Property));
            int postXform2DPM = EncodeBinary(Convert.ToInt32(_postXformPath2DPM.Type.Property));
    

            // Every encoded value is 0 or one of four distinct single bits, so this AND is nonzero
            // only when all twelve encodings are the same bit.
            int result = locate & rotate & sourceSpinX & sourceSpinY & sourceSpinZ
                & targetSpinX & targetSpinY & targetSpinZ & aspect & persp & postXform & postXform2DPM;

            // DecodeBinary turns the surviving bit back into a type number from 1 to 4, or 0 when
            // no bit survives; ModifyProperty runs last, so a failed read above leaves _Type
            // untouched.
            _Type.ModifyProperty(DecodeBinary(result));

        }

        /// <summary>
        /// Sets the parent hold true only when every child Hold converts to true; a null child
        /// value converts to false and so makes the parent false.
        /// </summary>
        public void UpdateMEGlobalTEPathHold()
        {
            bool locate = Convert.ToBoolean(_locatePath.Hold.Property);
            bool rotate = Convert.ToBoolean(_rotatePath.Hold.Property);
            bool sourceSpinX = Convert.ToBoolean(_sourceSpinXPath.Hold.Property);
            bool sourceSpinY = Convert.ToBoolean(_sourceSpinYPath.Hold.Property);
            bool sourceSpinZ = Convert.ToBoolean(_sourceSpinZPath.Hold.Property);
            bool targetSpinX = Convert.ToBoolean(_targetSpinXPath.Hold.Property);
            bool targetSpinY = Convert.ToBoolean(_targetSpinYPath.Hold.Property);
            bool targetSpinZ = Convert.ToBoolean(_targetSpinZPath.Hold.Property);
            bool aspect = Convert.ToBoolean(_aspectPath.Hold.Property);
            bool persp = Convert.ToBoolean(_perspPath.Hold.Property);
            bool postXform = Convert.ToBoolean(_postXformPath.Hold.Property);
            bool postXform2DPM = Convert.ToBoolean(_postXformPath2DPM.Hold.Property);

            // One false child is enough to make the parent false; the result has no partial or
            // mixed state.
            if(locate && rotate && sourceSpinX && sourceSpinY
                && sourceSpinZ && targetSpinX && targetSpinY && targetSpinZ
                && aspect && persp && postXform && postXform2DPM)
            {
                _Hold.ModifyProperty(true);
            }
            else
            {
                _Hold.ModifyProperty(false);
            }
        }

        /// <summary>
        /// Maps type numbers 1, 2, 3 and 4 to the bits 1, 2, 4 and 8, so equal types AND to
        /// themselves and different types AND to 0. Every other number, including 0 and negatives,
        /// maps to 0.
        /// </summary>
        private int EncodeBinary(int type)
        { 
            
            switch(type)
            {
                case 1: { return 1; }
                case 2: { return 2; }
                case 3: { return 4; }
                case 4: { return 8; }
                default:{ return 0; }
            }
        }

        /// <summary>
        /// Reverses EncodeBinary's four bits: 1, 2, 4 and 8 map back to 1, 2, 3 and 4. Any other
        /// input, including 0 and combined bits such as 6, decodes to 0; after the AND in
        /// UpdateMEGlobalTEPathType, only single bits or 0 reach it.
        /// </summary>
        private int DecodeBinary(int type)
        { 
            switch(type)
            {
                case 1: { return 1; }
                case 2: { return 2; }
                case 4: { return 3; }
                case 8: { return 4; }
                default:{ return 0; }
            }
        }

        /// <summary>
        /// Creates the locate child. Its id is ME_DEVID_TE_LOCATE_PATH plus this device's numeric
        /// DID, and its name is this device's Name followed by Locate. Example: a Name of X and a
        /// DID whose numeric value is 2 give the child XLocate and the locate base id plus 2.
        /// </summary>
        public void CreateLocate()
        {
            string locatename;
            // The sum is computed in long, and Enum.Parse on its decimal text yields an E_DID with
            // that numeric value. A numeric string that fits the enum's underlying type parses
            // whether or not a member is named for it.
            long pathDID = (long)E_DID.ME_DEVID_TE_LOCATE_PATH + (int)DID;
            E_DID newpathDID = (E_DID)Enum.Parse(typeof(E_DID), pathDID.ToString());
            locatename = string.Format("{0}Locate", Name);
            _locatePath = new Locate(locatename, newpathDID);
        }

        /// <summary>
        /// Same scheme as CreateLocate, using ME_DEVID_TE_ROTATE_PATH as the base id and Rotate as
        /// the name suffix.
        /// </summary>
        public void CreateRotate()
        {
            string rotatename;
            long pathDID = (long)E_DID.ME_DEVID_TE_ROTATE_PATH + (int)DID;
            E_DID newpathDID = (E_DID)Enum.Parse(typeof(E_DID), pathDID.ToString());
            rotatename = string.Format("{0}Rotate", Name);
            _rotatePath = new Rotate(rotatename, newpathDID);
        }

        /// <summary>
        /// Same scheme, using ME_DEVID_TE_SOURCE_SPINX_PATH plus DID and the suffix SourceSpinX.
        /// </summary>
        public void CreateSourceSpinX()
        {
            string sourceSpinxname;
            long pathDID = (long)E_DID.ME_DEVID_TE_SOURCE_SPINX_PATH + (int)DID;
            E_DID newpathDID = (E_DID)Enum.Parse(typeof(E_DID), pathDID.ToString());
            sourceSpinxname = string.Format("{0}SourceSpinX", Name);
            _sourceSpinXPath = new SourceSpinX(sourceSpinxname, newpathDID);
        }

        /// <summary>
        /// Same scheme, using ME_DEVID_TE_SOURCE_SPINY_PATH plus DID and the suffix SourceSpinY.
        /// </summary>
        public void CreateSourceSpinY()
        {
            string sourceSpinyname;
            long pathDID = (long)E_DID.ME_DEVID_TE_SOURCE_SPINY_PATH + (int)DID;
            E_DID newpathDID = (E_DID)Enum.Parse(typeof(E_DID), pathDID.ToString());
            sourceSpinyname = string.Format("{0}SourceSpinY", Name);
            _sourceSpinYPath = new SourceSpinY(sourceSpinyname, newpathDID);
        }

        /// <summary>
        /// Same scheme, using ME_DEVID_TE_SOURCE_SPINZ_PATH plus DID and the suffix SourceSpinZ.
        /// </summary>
        public void CreateSourceSpinZ()
        {
            string sourceSpinzname;
            long pathDID = (long)E_DID.ME_DEVID_TE_SOURCE_SPINZ_PATH + (int)DID;
            E_DID newpathDID = (E_DID)Enum.Parse(typeof(E_DID), pathDID.ToString());
            sourceSpinzname = string.Format("{0}SourceSpinZ", Name);
            _sourceSpinZPath = new SourceSpinZ(sourceSpinzname, newpathDID);
        }

        /// <summary>
        /// Same scheme, using ME_DEVID_TE_TARGET_SPINX_PATH plus DID and the suffix TargetSpinX.
        /// </summary>
        public void CreateTargetSpinX()
        {
            string targetSpinxname;
            long pathDID = (long)E_DID.ME_DEVID_TE_TARGET_SPINX_PATH + (int)DID;
            E_DID newpathDID = (E_DID)Enum.Parse(typeof(E_DID), pathDID.ToString());
            targetSpinxname = string.Format("{0}TargetSpinX", Name);
            _targetSpinXPath = new TargetSpinX(targetSpinxname, newpathDID);
        }

        /// <summary>
        /// Same scheme, using ME_DEVID_TE_TARGET_SPINY_PATH plus DID and the suffix TargetSpinY.
        /// </summary>
        public void CreateTargetSpinY()
        {
            string targetSpinyname;
            long pathDID = (long)E_DID.ME_DEVID_TE_TARGET_SPINY_PATH + (int)DID;
            E_DID newpathDID = (E_DID)Enum.Parse(typeof(E_DID), pathDID.ToString());
            targetSpinyname = string.Format("{0}TargetSpinY", Name);
            _targetSpinYPath = new TargetSpinY(targetSpinyname, newpathDID);
        }

        /// <summary>
        /// Same scheme, using ME_DEVID_TE_TARGET_SPINZ_PATH plus DID and the suffix TargetSpinZ.
        /// </summary>
        public void CreateTargetSpinZ()
        {
            string targetSpinzname;
            long pathDID = (long)E_DID.ME_DEVID_TE_TARGET_SPINZ_PATH + (int)DID;
            E_DID newpathDID = (E_DID)Enum.Parse(typeof(E_DID), pathDID.ToString());
            targetSpinzname = string.Format("{0}TargetSpinZ", Name);
            _targetSpinZPath = new TargetSpinZ(targetSpinzname, newpathDID);
        }

        /// <summary>
        /// Same scheme, using ME_DEVID_TE_ASPECT_PATH plus DID and the suffix Aspect.
        /// </summary>
        public void CreateAspect()
        {
            string aspectname;
            long pathDID = (long)E_DID.ME_DEVID_TE_ASPECT_PATH + (int)DID;
            E_DID newpathDID = (E_DID)Enum.Parse(typeof(E_DID), pathDID.ToString());
            aspectname = string.Format("{0}Aspect", Name);
            _aspectPath = new Aspect(aspectname, newpathDID);
        }

        /// <summary>
        /// Same scheme, using ME_DEVID_TE_PERSP_PATH plus DID and the suffix Persp.
        /// </summary>
        public void CreatePersp()
        {
            string perspname;
            long pathDID = (long)E_DID.ME_DEVID_TE_PERSP_PATH + (int)DID;
            E_DID newpathDID = (E_DID)Enum.Parse(typeof(E_DID), pathDID.ToString());
            perspname = string.Format("{0}Persp", Name);
            _perspPath = new Persp(perspname, newpathDID);
        }

        /// <summary>
        /// Same scheme, using ME_DEVID_TE_POSTXFORM_PATH plus DID and the suffix PostXform.
        /// </summary>
        public void CreatePostXform()
        {
            string postXformame;
            long pathDID = (long)E_DID.ME_DEVID_TE_POSTXFORM_PATH + (int)DID;
            E_DID newpathDID = (E_DID)Enum.Parse(typeof(E_DID), pathDID.ToString());
            postXformame = string.Format("{0}PostXform", Name);
            _postXformPath = new PostXform(postXformame, newpathDID);
        }

        /// <summary>
        /// Last child built by the constructor; it uses ME_DEVID_TE_POSTXFORM2DPM_PATH, a different
        /// base constant from CreatePostXform's, and the suffix PostXform2DPM.
        /// </summary>
        public void CreatePostXform2DPM()
        {
            string postXform2DPMname;
            long pathDID = (long)E_DID.ME_DEVID_TE_POSTXFORM2DPM_PATH + (int)DID;
            E_DID newpathDID = (E_DID)Enum.Parse(typeof(E_DID), pathDID.ToString());
            postXform2DPMname = string.Format("{0}PostXform2DPM", Name);
            _postXformPath2DPM = new PostXform2DPM(postXform2DPMname, newpathDID);
        }

        /// <summary>
        /// Toggles the parent check flag and returns the new value. A null or false current value
        /// counts as unchecked, so the first call after construction sets it true and returns true.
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
        /// Sets the parent flag directly; no child's IsChecked changes.
        /// </summary>
        public void SetIsChecked(bool isChecked)
        {
            _IsChecked.ModifyProperty(isChecked);
        }

        /// <summary>
        /// Child device for the locate path. Its Type, Tension, Continuity, Bias and Hold all come
        /// from the base State indexed by E_PID, so they read and write this device's own state;
        /// IsChecked is a separate local property.
        /// </summary>
        public class Locate : Devices.CplParameters.DeviceBase
        {
            /// <summary>
            /// Local flag not stored in State; each new instance starts false through its
            /// constructor.
            /// </summary>
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.ME_Suite);
            public Locate(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }
            /// <summary>
            /// The parent reads this value with Convert.ToInt32 and treats only 1 to 4 as types it
            /// can carry into its own Type.
            /// </summary>
            public new IProperty Type
            {
                get { return State[E_PID.ME_PID_TE_PATH_TYPE]; }
            }
            /// <summary>
            /// Tension, Continuity and Bias map to the path ALPHA, BETA and GAMMA ids; the parent's
            /// update methods do not read them.
            /// </summary>
            public IProperty Tension
            {
                get { return State[E_PID.ME_PID_TE_PATH_ALPHA]; }
            }
            public IProperty Continuity
            {
                get { return State[E_PID.ME_PID_TE_PATH_BETA]; }
            }
            public IProperty Bias
            {
                get { return State[E_PID.ME_PID_TE_PATH_GAMMA]; }
            }
            /// <summary>
            /// The parent reads this value with Convert.ToBoolean when its hold handler runs.
            /// </summary>
            public new IProperty Hold
            {
                get { return State[E_PID.ME_PID_TE_PATH_HOLD]; }
            }
            public new IProperty IsChecked
            {
                get { return _IsChecked; }
            }

            /// <summary>
            /// Flips the local flag and returns the new value, like the parent's ChangeIsChecked
            /// but with no effect on the parent.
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
            /// Sets the local flag directly, without touching the parent or the device state.
            /// </summary>
            public void SetIsChecked(bool isChecked)
            {
                _IsChecked.ModifyProperty(isChecked);
            }
        }

        /// <summary>
        /// Child device for the rotate path. It has the same members and the same E_PID mapping as
        /// Locate; it differs only in the id its DID is built from in CreateRotate.
        /// </summary>
        public class Rotate : Devices.CplParameters.DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.ME_Suite);
            public Rotate(string Name, E_DID DID)
                : base(Name, DID)
            {
                // Starts unchecked, as every child type in this class does.
                _IsChecked.ModifyProperty(false);
            }
            public new IProperty Type
            {
                get { return State[E_PID.ME_PID_TE_PATH_TYPE]; }
            }
            public IProperty Tension
            {
                get { return State[E_PID.ME_PID_TE_PATH_ALPHA]; }
            }
            public IProperty Continuity
            {
                get { return State[E_PID.ME_PID_TE_PATH_BETA]; }
            }
            public IProperty Bias
            {
                get { return State[E_PID.ME_PID_TE_PATH_GAMMA]; }
            }
            public new IProperty Hold
            {
                get { return State[E_PID.ME_PID_TE_PATH_HOLD]; }
            }
            public new IProperty IsChecked
            {
                get { return _IsChecked; }
            }
            /// <summary>
            /// Toggles and returns the new value; null counts as unchecked.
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

        /// <summary>
        /// Child device for the source spin X path, built by CreateSourceSpinX; its Type and Hold
        /// feed the parent's summaries once the Assign methods have run.
        /// </summary>
        public class SourceSpinX : Devices.CplParameters.DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.ME_Suite);
            public SourceSpinX(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }
            public new IProperty Type
            {
                // Part of the AND in UpdateMEGlobalTEPathType, so any value outside 1 to 4 here
                // makes the parent type 0.
                get { return State[E_PID.ME_PID_TE_PATH_TYPE]; }
            }
            public IProperty Tension
            {
                get { return State[E_PID.ME_PID_TE_PATH_ALPHA]; }
            }
            public IProperty Continuity
            {
                get { return State[E_PID.ME_PID_TE_PATH_BETA]; }
            }
            public IProperty Bias
            {
                get { return State[E_PID.ME_PID_TE_PATH_GAMMA]; }
            }
            public new IProperty Hold
            {
                get { return State[E_PID.ME_PID_TE_PATH_HOLD]; }
            }
            public new IProperty IsChecked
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

        /// <summary>
        /// Child device for the source spin Y path, built by CreateSourceSpinY, with the same
        /// property layout as the other children.
        /// </summary>
        public class SourceSpinY : Devices.CplParameters.DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.ME_Suite);
            public SourceSpinY(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }
            public new IProperty Type
            {
                get { return State[E_PID.ME_PID_TE_PATH_TYPE]; }
            }
            public IProperty Tension
            {
                get { return State[E_PID.ME_PID_TE_PATH_ALPHA]; }
            }
            public IProperty Continuity
            {
                get { return State[E_PID.ME_PID_TE_PATH_BETA]; }
            }
            public IProperty Bias
            {
                get { return State[E_PID.ME_PID_TE_PATH_GAMMA]; }
            }
            public new IProperty Hold
            {
                // A false or null value here alone makes the parent Hold false.
                get { return State[E_PID.ME_PID_TE_PATH_HOLD]; }
            }
            public new IProperty IsChecked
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

        /// <summary>
        /// Child device for the source spin Z path, built by CreateSourceSpinZ.
        /// </summary>
        public class SourceSpinZ : Devices.CplParameters.DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.ME_Suite);
            public SourceSpinZ(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }
            public new IProperty Type
            {
                get { return State[E_PID.ME_PID_TE_PATH_TYPE]; }
            }
            public IProperty Tension
            {
                get { return State[E_PID.ME_PID_TE_PATH_ALPHA]; }
            }
            public IProperty Continuity
            {
                get { return State[E_PID.ME_PID_TE_PATH_BETA]; }
            }
            public IProperty Bias
            {
                get { return State[E_PID.ME_PID_TE_PATH_GAMMA]; }
            }
            public new IProperty Hold
            {
                get { return State[E_PID.ME_PID_TE_PATH_HOLD]; }
            }
            public new IProperty IsChecked
            {
                get { return _IsChecked; }
            }
            /// <summary>
            /// Toggles the local flag and returns the new value.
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

        /// <summary>
        /// Child device for the target spin X path, built by CreateTargetSpinX; its Type and Hold
        /// join the same aggregation as the source spins.
        /// </summary>
        public class TargetSpinX : Devices.CplParameters.DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.ME_Suite);
            public TargetSpinX(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }
            public new IProperty Type
            {
                get { return State[E_PID.ME_PID_TE_PATH_TYPE]; }
            }
            public IProperty Tension
            {
                get { return State[E_PID.ME_PID_TE_PATH_ALPHA]; }
            }
            public IProperty Continuity
            {
                get { return State[E_PID.ME_PID_TE_PATH_BETA]; }
            }
            public IProperty Bias
            {
                get { return State[E_PID.ME_PID_TE_PATH_GAMMA]; }
            }
            public new IProperty Hold
            {
                // Cached as dpTargetSpinXPathHold when the parent attaches its hold handler.
                get { return State[E_PID.ME_PID_TE_PATH_HOLD]; }
            }
            public new IProperty IsChecked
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

        /// <summary>
        /// Child device for the target spin Y path, built by CreateTargetSpinY.
        /// </summary>
        public class TargetSpinY : Devices.CplParameters.DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.ME_Suite);
            public TargetSpinY(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }
            public new IProperty Type
            {
                // Cached as dpTargetSpinYPathType when the parent attaches its type handler.
                get { return State[E_PID.ME_PID_TE_PATH_TYPE]; }
            }
            public IProperty Tension
            {
                get { return State[E_PID.ME_PID_TE_PATH_ALPHA]; }
            }
            public IProperty Continuity
            {
                get { return State[E_PID.ME_PID_TE_PATH_BETA]; }
            }
            public IProperty Bias
            {
                get { return State[E_PID.ME_PID_TE_PATH_GAMMA]; }
            }
            public new IProperty Hold
            {
                get { return State[E_PID.ME_PID_TE_PATH_HOLD]; }
            }
            public new IProperty IsChecked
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

        /// <summary>
        /// Child device for the target spin Z path, built by CreateTargetSpinZ.
        /// </summary>
        public class TargetSpinZ : Devices.CplParameters.DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.ME_Suite);
            public TargetSpinZ(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }
            public new IProperty Type
            {
                get { return State[E_PID.ME_PID_TE_PATH_TYPE]; }
            }
            public IProperty Tension
            {
                get { return State[E_PID.ME_PID_TE_PATH_ALPHA]; }
            }
            public IProperty Continuity
            {
                get { return State[E_PID.ME_PID_TE_PATH_BETA]; }
            }
            public IProperty Bias
            {
                get { return State[E_PID.ME_PID_TE_PATH_GAMMA]; }
            }
            public new IProperty Hold
            {
                get { return State[E_PID.ME_PID_TE_PATH_HOLD]; }
            }
            public new IProperty IsChecked
            {
                get { return _IsChecked; }
            }
            /// <summary>
            /// Toggles the local flag and returns the new value; the parent is not notified.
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

        /// <summary>
        /// Child device for the aspect path, built by CreateAspect.
        /// </summary>
        public class Aspect : Devices.CplParameters.DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.ME_Suite);
            public Aspect(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }
            public new IProperty Type
            {
                // The parent reads this value as one of the twelve inputs to its type summary.
                get { return State[E_PID.ME_PID_TE_PATH_TYPE]; }
            }
            public IProperty Tension
            {
                get { return State[E_PID.ME_PID_TE_PATH_ALPHA]; }
            }
            public IProperty Continuity
            {
                get { return State[E_PID.ME_PID_TE_PATH_BETA]; }
            }
            public IProperty Bias
            {
                get { return State[E_PID.ME_PID_TE_PATH_GAMMA]; }
            }
            public new IProperty Hold
            {
                get { return State[E_PID.ME_PID_TE_PATH_HOLD]; }
            }
            public new IProperty IsChecked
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

        /// <summary>
        /// Child device for the perspective path, built by CreatePersp.
        /// </summary>
        public class Persp : Devices.CplParameters.DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.ME_Suite);
            public Persp(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }
            public new IProperty Type
            {
                get { return State[E_PID.ME_PID_TE_PATH_TYPE]; }
            }
            public IProperty Tension
            {
                get { return State[E_PID.ME_PID_TE_PATH_ALPHA]; }
            }
            public IProperty Continuity
            {
                get { return State[E_PID.ME_PID_TE_PATH_BETA]; }
            }
            public IProperty Bias
            {
                get { return State[E_PID.ME_PID_TE_PATH_GAMMA]; }
            }
            public new IProperty Hold
            {
                // The parent reads this value as one of the twelve inputs to its hold summary.
                get { return State[E_PID.ME_PID_TE_PATH_HOLD]; }
            }
            public new IProperty IsChecked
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

        /// <summary>
        /// Child device for the PostXform path, built by CreatePostXform. Its id comes from a
        /// different base constant than PostXform2DPM, so the two children are separate devices
        /// with separate state.
        /// </summary>
        public class PostXform : Devices.CplParameters.DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.ME_Suite);
            public PostXform(string Name, E_DID DID)
                : base(Name, DID)
            {
                _IsChecked.ModifyProperty(false);
            }
            public new IProperty Type
            {
                get { return State[E_PID.ME_PID_TE_PATH_TYPE]; }
            }
            public IProperty Tension
            {
                get { return State[E_PID.ME_PID_TE_PATH_ALPHA]; }
            }
            public IProperty Continuity
            {
                get { return State[E_PID.ME_PID_TE_PATH_BETA]; }
            }
            public IProperty Bias
            {
                get { return State[E_PID.ME_PID_TE_PATH_GAMMA]; }
            }
            public new IProperty Hold
            {
                get { return State[E_PID.ME_PID_TE_PATH_HOLD]; }
            }
            public new IProperty IsChecked
            {
                get { return _IsChecked; }
            }
            /// <summary>
            /// Toggles the local flag and returns the new value.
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
        
        /// <summary>
        /// Child device for the PostXform2DPM path, built last by the constructor. Like every other
        /// child, its Type and Hold count toward the parent's aggregates.
        /// </summary>
        public class PostXform2DPM : Devices.CplParameters.DeviceBase
        {
            protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.ME_Suite);
            public PostXform2DPM(string Name, E_DID DID)
                : base(Name, DID)
            {
                // Starts unchecked, independent of the parent's flag.
                _IsChecked.ModifyProperty(false);
            }

            public new IProperty Type
            {
                get { return State[E_PID.ME_PID_TE_PATH_TYPE]; }
            }
            public IProperty Tension
            {
                get { return State[E_PID.ME_PID_TE_PATH_ALPHA]; }
            }
            public IProperty Continuity
            {
                get { return State[E_PID.ME_PID_TE_PATH_BETA]; }
            }
            public IProperty Bias
            {
                get { return State[E_PID.ME_PID_TE_PATH_GAMMA]; }
            }
            public new IProperty Hold
            {
                get { return State[E_PID.ME_PID_TE_PATH_HOLD]; }
            }
            public new IProperty IsChecked
            {
                get { return _IsChecked; }
            }
            /// <summary>
            /// Toggles the local flag and returns the new value; a null current value counts as
            /// unchecked.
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

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Raised only through OnPropertyChanged. The children's property change events are
        /// separate, and those are the ones the Assign methods subscribe to.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with this device as sender and the given name when at least one
        /// handler is attached; with no subscribers it does nothing.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
