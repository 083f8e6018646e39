/*
 * Builds one aggregate path device out of twenty-five child path devices and rolls the children's
 * Type and Hold values up into the parent's own Type and Hold properties. Each child is a
 * DeviceBase that reads Type, Tension, Continuity, Bias and Hold from its inherited State under
 * one shared set of property keys. The constructor creates every child with a name made from the
 * parent name plus a suffix. Each child's device ID is the parent ID plus a per-child offset, ORed
 * with one of three E_DID group values. A caller must then run
 * AssignTypePropertyChangedEventHandler and AssignHoldPropertyChangedEventHandler. After that, any
 * child Type or Hold change recomputes the parent's Type (the common child type, or 0 when the
 * children disagree) and Hold (true only when every child holds); the Unassign methods undo those
 * subscriptions and the parent and each child also keep a local IsChecked flag that is never
 * derived from anything else.
 */
using System;

using SharedEnums;
using Devices.CplParameters;
using LogNut;

namespace Devices
{
	/// <summary>
	/// The parent's own Name and DID, stored by the base constructor, seed every child's name and
	/// ID. Two parents with the same DID therefore produce children with the same IDs.
	/// </summary>
	public class METEPath : DeviceBase
	{
		#region Private Members

		/// <summary>
		/// Child devices, one per path kind, each set only by its matching Create method and null
		/// until that method runs. The Assign, Unassign and Update methods dereference every one of
		/// them, so all twenty-five must exist before any of those is called.
		/// </summary>
		protected Locate _locatePath;
		protected Rotate _rotatePath;
		protected Rotate2DPM _rotatePath2DPM;
		protected SourceSpinX _sourceSpinXPath;
		protected SourceSpinY _sourceSpinYPath;
		protected SourceSpinZ _sourceSpinZPath;
		protected TargetSpinX _targetSpinXPath;
		protected TargetSpinY _targetSpinYPath;
		protected TargetSpinZ _targetSpinZPath;
		protected Skew _skewPath;
		protected Aspect _aspectPath;
		protected Aspect2DPM _aspectPath2DPM;
		protected Persp _perspPath;
		protected Persp2DPM _perspPath2DPM;
		protected PostXform _postXformPath;
		protected Crop _cropPath;
		protected PostXform2DPM _postXformPath2DPM;
		protected Crop2DPM _cropPath2DPM;
		protected CornerPin _cornerPath;
		protected Interp _interpPath;
		protected Shadow _shadowPath;
		protected Kurl _kurlPath;
		protected SplitMirrors _splitMirrorsPath;
		protected Border2DPM _borderPath2DPM;
		protected EdgePin2DPM _edgePinPath2DPM;

		#endregion
		
		#region Public Properties

		/// <summary>
		/// These accessors return the live child instances. Once the Assign methods have
		/// subscribed, a change a caller makes to a child's Type or Hold through them triggers the
		/// parent's recompute.
		/// </summary>
		public Locate LocatePath { get { return _locatePath; } }
		public Rotate RotatePath { get { return _rotatePath; } }
		public Rotate2DPM RotatePath2DPM { get { return _rotatePath2DPM; } }
		public SourceSpinX SourceSpinXPath { get { return _sourceSpinXPath; } }
		public SourceSpinY SourceSpinYPath { get { return _sourceSpinYPath; } }
		public SourceSpinZ SourceSpinZPath { get { return _sourceSpinZPath; } }
		public TargetSpinX TargetSpinXPath { get { return _targetSpinXPath; } }
		public TargetSpinY TargetSpinYPath { get { return _targetSpinYPath; } }
		public TargetSpinZ TargetSpinZPath { get { return _targetSpinZPath; } }
		public Skew SkewPath { get { return _skewPath; } }
		public Aspect AspectPath { get { return _aspectPath; } }
		public Aspect2DPM AspectPath2DPM { get { return _aspectPath2DPM; } }
		public Persp PerspPath { get { return _perspPath; } }
		public Persp2DPM PerspPath2DPM { get { return _perspPath2DPM; } }
		public PostXform PostXformPath { get { return _postXformPath; } }
		public Crop CropPath { get { return _cropPath; } }
		public PostXform2DPM PostXformPath2DPM { get { return _postXformPath2DPM; } }
		public Crop2DPM CropPath2DPM { get { return _cropPath2DPM; } }
		public CornerPin CornerPath { get { return _cornerPath; } }
		public Interp InterpPath { get { return _interpPath; } }
		public Shadow ShadowPath { get { return _shadowPath; } }
		public Kurl KurlPath { get { return _kurlPath; } }
		public SplitMirrors SplitMirrorsPath { get { return _splitMirrorsPath; } }
		public Border2DPM BorderPath2DPM { get { return _borderPath2DPM; } }
		public EdgePin2DPM EdgePinPath2DPM { get { return _edgePinPath2DPM; } }

		/// <summary>
		/// Aggregate type written by UpdateMETEPathType: 1 to 4 when every child reports that same
		/// type, 0 otherwise. Before the first update it holds whatever a new DeviceProperty starts
		/// with.
		/// </summary>
		public IProperty Type { get { return _Type; } }
		/// <summary>
		/// Aggregate hold written by UpdateMETEPathHold; it is true only when all twenty-five
		/// children hold.
		/// </summary>
		public IProperty Hold { get { return _Hold; } }
		/// <summary>
		/// Parent-level checked flag, set false in the constructor and changed only by
		/// ChangeIsChecked and SetIsChecked. It is independent of the children's own IsChecked
		/// flags.
		/// </summary>
		public IProperty IsChecked { get { return _IsChecked; } }
		
		#endregion

		#region Private Members

		/// <summary>
		/// Instance field initializers run before the base constructor, so these three objects
		/// already exist when the constructor body calls the Create methods and ModifyProperty.
		/// Unlike the children's values, none of them is read from State; the parent writes all
		/// three itself.
		/// </summary>
		protected DeviceProperty _Type = new DeviceProperty( "Type", SuiteIDType.Unknown );
		protected DeviceProperty _Hold = new DeviceProperty( "Hold", SuiteIDType.Unknown );
		protected DeviceProperty _IsChecked = new DeviceProperty( "IsChecked", SuiteIDType.Unknown );

		/// <summary>
		/// Each child's Type property, cast to DeviceProperty and cached by
		/// AssignTypePropertyChangedEventHandler. Keeping the exact objects lets the Unassign
		/// method detach from the same instances it subscribed to. All of these stay null until the
		/// Assign method runs.
		/// </summary>
		private DeviceProperty dpLocatePathType, dpRotatePathType, dpSourceSpinXPathType, dpSourceSpinYPathType, 
			dpSourceSpinZPathType, dpTargetSpinXPathType, dpTargetSpinYPathType, dpTargetSpinZPathType, 
			dpAspectPathType, dpPerspPathType, dpPostXformPathType, dpSkewPathType, dpCropPathType, dpCornerPathType, 
			dpInterpPathType, dpShadowPathType, dpKurlPathType, dpSplitMirrorsPathType, 
			dpAspectPath2DPMType, dpRotatePath2DPMType, dpPerspPath2DPMType, dpPostXformPath2DPMType, 
			dpCropPath2DPMType, dpBorderPath2DPMType, dpEdgePinPath2DPMType;
		
		/// <summary>
		/// The Hold counterparts, cached by AssignHoldPropertyChangedEventHandler and used in the
		/// same way by UnassignHoldPropertyChangedEventHandler.
		/// </summary>
		private DeviceProperty dpLocatePathHold, dpRotatePathHold, dpSourceSpinXPathHold, dpSourceSpinYPathHold, 
			dpSourceSpinZPathHold, dpTargetSpinXPathHold, dpTargetSpinYPathHold, dpTargetSpinZPathHold, 
			dpAspectPathHold, dpPerspPathHold, dpPostXformPathHold, dpSkewPathHold, dpCropPathHold, dpCornerPathHold, 
			dpInterpPathHold, dpShadowPathHold, dpKurlPathHold, dpSplitMirrorsPathHold, 
			dpAspectPath2DPMHold, dpPostXformPath2DPMHold, dpCropPath2DPMHold, dpBorderPath2DPMHold, 
			dpEdgePinPath2DPMHold, dpRotatePath2DPMHold, dpPerspPath2DPMHold;
		
		#endregion

		//**************************************************************************
		#region Constructors

		public METEPath( string Name, E_DID DID )
			: base( Name, DID )
		{
			// The base constructor has already stored Name and DID, which every Create method
			// reads. Each Create call computes its ID on its own, so reordering these calls
			// changes no child's ID or name.
			CreateLocate();
			CreateRotate();
			CreateSourceSpinX();
			CreateSourceSpinY();
			CreateSourceSpinZ();
			CreateTargetSpinX();
			CreateTargetSpinY();
			CreateTargetSpinZ();
			CreateSkew();
			CreateAspect();
			CreatePersp();
			CreatePostXform();
			CreateCrop();
			CreateCornerPin();
			CreateInterp();
			CreateShadow();
			CreateKurl();
			CreateSplitMirrors();
			CreateRotate2DPM();
			CreateAspect2DPM();
			CreatePersp2DPM();
			CreatePostXform2DPM();
			CreateCrop2DPM();
			CreateBorder2DPM();
			CreateEdgePin2DPM();

			// Only IsChecked gets a value here. No event subscription is made and neither Update
			// method runs, so the aggregate Type and Hold stay unset until the caller does both.
			_IsChecked.ModifyProperty(false);
		}

		/// <summary>
		/// Subscribes OnTypePathChanged to every child's Type property, casting and caching each
		/// one first. If a child's Type is some other IProperty, the cast yields null and the
		/// matching += throws NullReferenceException, leaving the earlier subscriptions in place.
		/// Calling this twice without an Unassign in between adds a second subscription per child,
		/// so each change would then run UpdateMETEPathType twice.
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
			dpSkewPathType = _skewPath.Type as DeviceProperty;
			dpCropPathType = _cropPath.Type as DeviceProperty;
			dpCornerPathType = _cornerPath.Type as DeviceProperty;
			dpInterpPathType = _interpPath.Type as DeviceProperty;
			dpShadowPathType = _shadowPath.Type as DeviceProperty;
			dpKurlPathType = _kurlPath.Type as DeviceProperty;
			dpSplitMirrorsPathType = _splitMirrorsPath.Type as DeviceProperty;
			dpAspectPath2DPMType = _aspectPath2DPM.Type as DeviceProperty;
			dpPerspPath2DPMType = _perspPath2DPM.Type as DeviceProperty;
			dpRotatePath2DPMType = _rotatePath2DPM.Type as DeviceProperty;
			dpPostXformPath2DPMType = _postXformPath2DPM.Type as DeviceProperty;
			dpCropPath2DPMType = _cropPath2DPM.Type as DeviceProperty;
			dpBorderPath2DPMType = _borderPath2DPM.Type as DeviceProperty;
			dpEdgePinPath2DPMType = _edgePinPath2DPM.Type as DeviceProperty;

			// All twenty-five properties share one handler, and it ignores the sender. A change on
			// any child therefore recomputes the aggregate from every child, not just from the one
			// that changed.
			dpLocatePathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpRotatePathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpSourceSpinXPathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpSourceSpinYPathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpSourceSpinZPathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpTargetSpinXPathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpTargetSpinYPathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpTargetSpinZPathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpAspectPathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpPerspPathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpPostXformPathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpSkewPathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpCropPathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpCornerPathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpInterpPathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpShadowPathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpKurlPathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpSplitMirrorsPathType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpAspectPath2DPMType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpPostXformPath2DPMType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpCropPath2DPMType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpBorderPath2DPMType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpEdgePinPath2DPMType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpRotatePath2DPMType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpPerspPath2DPMType.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
		}

		/// <summary>
		/// Does for the children's Hold properties what AssignTypePropertyChangedEventHandler does
		/// for Type, wiring each one to OnHoldPathChanged. The same null-cast and
		/// double-subscription rules apply.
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
			dpSkewPathHold = _skewPath.Hold as DeviceProperty;
			dpCropPathHold = _cropPath.Hold as DeviceProperty;
			dpCornerPathHold = _cornerPath.Hold as DeviceProperty;
			dpInterpPathHold = _interpPath.Hold as DeviceProperty;
			dpShadowPathHold = _shadowPath.Hold as DeviceProperty;
			dpKurlPathHold = _kurlPath.Hold as DeviceProperty;
			dpSplitMirrorsPathHold = _splitMirrorsPath.Hold as DeviceProperty;
			dpAspectPath2DPMHold = _aspectPath2DPM.Hold as DeviceProperty;
			dpPostXformPath2DPMHold = _postXformPath2DPM.Hold as DeviceProperty;
			dpCropPath2DPMHold = _cropPath2DPM.Hold as DeviceProperty;
			dpBorderPath2DPMHold = _borderPath2DPM.Hold as DeviceProperty;
			dpEdgePinPath2DPMHold = _edgePinPath2DPM.Hold as DeviceProperty;
			dpRotatePath2DPMHold = _rotatePath2DPM.Hold as DeviceProperty;
			dpPerspPath2DPMHold = _perspPath2DPM.Hold as DeviceProperty;

			dpLocatePathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpRotatePathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpSourceSpinXPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpSourceSpinYPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpSourceSpinZPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpTargetSpinXPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpTargetSpinYPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpTargetSpinZPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpAspectPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpPerspPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpPostXformPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpSkewPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpCropPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpCornerPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpInterpPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpShadowPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpKurlPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpSplitMirrorsPathHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpAspectPath2DPMHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpPostXformPath2DPMHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpCropPath2DPMHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpBorderPath2DPMHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpEdgePinPath2DPMHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpRotatePath2DPMHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpPerspPath2DPMHold.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
		}

		/// <summary>
		/// Detaches OnTypePathChanged from the cached Type properties. A newly built delegate over
		/// the same instance method compares equal to the one that was added, so -= removes the
		/// earlier subscription. If this runs before AssignTypePropertyChangedEventHandler, the
		/// cached fields are still null and the first line throws NullReferenceException.
		/// Afterwards _Type keeps its last computed value.
		/// </summary>
		public void UnassignTypePropertyChangedEventHandler()
		{
			dpLocatePathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpRotatePathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpSourceSpinXPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpSourceSpinYPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpSourceSpinZPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpTargetSpinXPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpTargetSpinYPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpTargetSpinZPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpAspectPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpPerspPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpPostXformPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpSkewPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpCropPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpCornerPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpInterpPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpShadowPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpKurlPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpSplitMirrorsPathType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpAspectPath2DPMType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpPostXformPath2DPMType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpCropPath2DPMType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpBorderPath2DPMType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpEdgePinPath2DPMType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpRotatePath2DPMType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
			dpPerspPath2DPMType.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTypePathChanged);
		}

		/// <summary>
		/// Detaches OnHoldPathChanged from the cached Hold properties under the same rules as the
		/// Type version. Nothing resets _Hold, so it keeps the last value it was given.
		/// </summary>
		public void UnassignHoldPropertyChangedEventHandler()
		{
			dpLocatePathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpRotatePathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpSourceSpinXPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpSourceSpinYPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpSourceSpinZPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpTargetSpinXPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpTargetSpinYPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpTargetSpinZPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpAspectPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpPerspPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpPostXformPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpSkewPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpCropPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpCornerPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpInterpPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpShadowPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpKurlPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpSplitMirrorsPathHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpAspectPath2DPMHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpPostXformPath2DPMHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpCropPath2DPMHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpBorderPath2DPMHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpEdgePinPath2DPMHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpRotatePath2DPMHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
			dpPerspPath2DPMHold.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnHoldPathChanged);
		}

		/// <summary>
		/// Runs for any PropertyChanged raised by a subscribed child Type property, whatever
		/// property name the event arguments carry. A conversion failure in the recompute throws
		/// before _Type is written, so _Type keeps its previous value. The exception is logged here
		/// instead of propagating into the code that raised the event.
		/// </summary>
		void OnTypePathChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			try
			{
				UpdateMETEPathType();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Hold counterpart of OnTypePathChanged: any notification from a subscribed Hold property
		/// triggers a full UpdateMETEPathHold, and failures are logged and swallowed.
		/// </summary>
		void OnHoldPathChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			try
			{
				UpdateMETEPathHold();
			}
			catch (Exception ex)
			{
				LogManager.LogException(ex);
			}
		}

		/// <summary>
		/// Recomputes the aggregate type from all children; it is public, so it can also be called
		/// directly to set an initial value. Each child's type becomes a one-hot bit, the bits are
		/// ANDed, and the result is turned back into a type number. The aggregate is therefore a
		/// child type only when every child agrees on it.
		/// </summary>
		public void UpdateMETEPathType()
		{
			// Convert.ToInt32 turns a null property value into 0 and parses numeric strings. A
			// non-numeric string throws FormatException, which the event handlers catch and log.
			int locateType = EncodeBinary(Convert.ToInt32(_locatePath.Type.Property));
			int rotateType = EncodeBinary(Convert.ToInt32(_rotatePath.Type.Property));
			int sourceSpinXType = EncodeBinary(Convert.ToInt32(_sourceSpinXPath.Type.Property));
			int sourceSpinYType = EncodeBinary(Convert.ToInt32(_sourceSpinYPath.Type.Property));
			int sourceSpinZType = EncodeBinary(Convert.ToInt32(_sourceSpinZPath.Type.Property));
			int targetSpinXType = EncodeBinary(Convert.ToInt32(_targetSpinXPath.Type.Property));
			int targetSpinYType = EncodeBinary(Convert.ToInt32(_targetSpinYPath.Type.Property));
			int targetSpinZType = EncodeBinary(Convert.ToInt32(_targetSpinZPath.Type.Property));
			int aspectType = EncodeBinary(Convert.ToInt32(_aspectPath.Type.Property));
			int perspType = EncodeBinary(Convert.ToInt32(_perspPath.Type.Property));
			int postXformType = EncodeBinary(Convert.ToInt32(_postXformPath.Type.Property));
			int skewType = EncodeBinary(Convert.ToInt32(_skewPath.Type.Property));
			int cropType = EncodeBinary(Convert.ToInt32(_cropPath.Type.Property));
			int cornerType = EncodeBinary(Convert.ToInt32(_cornerPath.Type.Property));
			int interpType = EncodeBinary(Convert.ToInt32(_interpPath.Type.Property));
			int shadowType = EncodeBinary(Convert.ToInt32(_shadowPath.Type.Property));
			int kurlType = EncodeBinary(Convert.ToInt32(_kurlPath.Type.Property));
			int splitMirrorsType = EncodeBinary(Convert.ToInt32(_splitMirrorsPath.Type.Property));
			int aspect2DPMType = EncodeBinary(Convert.ToInt32(_aspectPath2DPM.Type.Property));
			int postXform2DPMType = EncodeBinary(Convert.ToInt32(_postXformPath2DPM.Type.Property));
			int crop2DPMType = EncodeBinary(Convert.ToInt32(_cropPath2DPM.Type.Property));
			int border2DPMType = EncodeBinary(Convert.ToInt32(_borderPath2DPM.Type.Property));
			int edgePin2DPMType = EncodeBinary(Convert.ToInt32(_edgePinPath2DPM.Type.Property));
			int rotate2DPMType = EncodeBinary(Convert.ToInt32(_rotatePath2DPM.Type.Property));
			int persp2DPMType = EncodeBinary(Convert.ToInt32(_perspPath2DPM.Type.Property));
			
			// ANDing one-hot values keeps a bit only when every operand has it. If all twenty-five
			// children are type 3, every term is 4 and the result is 4; if one of them is type 2
			// instead, 4 & 2 gives 0. A child whose type falls outside 1 to 4 encodes to 0 and
			// forces the result to 0. Each child appears exactly once, and dropping a term would
			// leave that child out of the agreement check.
			int type = locateType & rotateType & sourceSpinXType & sourceSpinYType & sourceSpinZType & targetSpinXType & 
				targetSpinYType & targetSpinZType & aspectType & perspType & postXformType & cropType & cornerType & 
				interpType & shadowType & kurlType & splitMirrorsType & aspect2DPMType & postXform2DPMType & crop2DPMType & 
				border2DPMType & rotate2DPMType & persp2DPMType & skewType & edgePin2DPMType;

			// DecodeBinary maps the surviving bit back to a type, so 4 becomes 3. A result of 0
			// stays 0, so disagreement among the children is published as type 0.
			_Type.ModifyProperty(DecodeBinary(type));
		}

		/// <summary>
		/// Sets the aggregate hold to true only when every child's Hold is true, and to false
		/// otherwise. Like UpdateMETEPathType, it can be called directly as well as from
		/// OnHoldPathChanged.
		/// </summary>
		public void UpdateMETEPathHold()
		{
			// Convert.ToBoolean maps a null value to false, so a child with no hold value counts
			// as not holding. A string must read True or False; any other string throws
			// FormatException.
			bool locateHold = Convert.ToBoolean(_locatePath.Hold.Property);
			bool rotateHold = Convert.ToBoolean(_rotatePath.Hold.Property);
			bool sourceSpinXHold = Convert.ToBoolean(_sourceSpinXPath.Hold.Property);
			bool sourceSpinYHold = Convert.ToBoolean(_sourceSpinYPath.Hold.Property);
			bool sourceSpinZHold = Convert.ToBoolean(_sourceSpinZPath.Hold.Property);
			bool targetSpinXHold = Convert.ToBoolean(_targetSpinXPath.Hold.Property);
			bool targetSpinYHold = Convert.ToBoolean(_targetSpinYPath.Hold.Property);
			bool targetSpinZHold = Convert.ToBoolean(_targetSpinZPath.Hold.Property);
			bool aspectHold = Convert.ToBoolean(_aspectPath.Hold.Property);
			bool perspHold = Convert.ToBoolean(_perspPath.Hold.Property);
			bool postXformHold = Convert.ToBoolean(_postXformPath.Hold.Property);
			bool skewHold = Convert.ToBoolean(_skewPath.Hold.Property);
			bool cropHold = Convert.ToBoolean(_cropPath.Hold.Property);
			bool cornerHold = Convert.ToBoolean(_cornerPath.Hold.Property);
			bool interpHold = Convert.ToBoolean(_interpPath.Hold.Property);
			bool shadowHold = Convert.ToBoolean(_shadowPath.Hold.Property);
			bool kurlHold = Convert.ToBoolean(_kurlPath.Hold.Property);
			bool splitMirrorsHold = Convert.ToBoolean(_splitMirrorsPath.Hold.Property);
			bool aspect2DPMHold = Convert.ToBoolean(_aspectPath2DPM.Hold.Property);
			bool postXform2DPMHold = Convert.ToBoolean(_postXformPath2DPM.Hold.Property);
			bool crop2DPMHold = Convert.ToBoolean(_cropPath2DPM.Hold.Property);
			bool border2DPMHold = Convert.ToBoolean(_borderPath2DPM.Hold.Property);
			bool edgePin2DPMHold = Convert.ToBoolean(_edgePinPath2DPM.Hold.Property);
			bool rotate2DPMHold = Convert.ToBoolean(_rotatePath2DPM.Hold.Property);
			bool persp2DPMHold = Convert.ToBoolean(_perspPath2DPM.Hold.Property);

			// All twenty-five conversions above have already run, so a conversion failure on any
			// child throws before this test. The && chain then stops at the first false, and the
			// order of its terms does not change the result.
			if (locateHold && rotateHold && sourceSpinXHold && sourceSpinYHold && sourceSpinZHold && targetSpinXHold && 
				targetSpinYHold && targetSpinZHold && aspectHold && perspHold && postXformHold && cropHold && cornerHold && 
				interpHold && shadowHold && kurlHold && splitMirrorsHold && aspect2DPMHold && postXform2DPMHold && crop2DPMHold && 
				border2DPMHold && rotate2DPMHold && persp2DPMHold && skewHold && edgePin2DPMHold)
			{
				_Hold.ModifyProperty(true);
			}
			else
			{
				_Hold.ModifyProperty(false);
			}
		}
		
		/// <summary>
		/// Maps type 1 to bit 1, 2 to 2, 3 to 4 and 4 to 8, so each valid type owns one distinct
		/// bit and ANDing across the children detects agreement. Every other input, including 0 and
		/// negatives, maps to 0. A new type value needs a case here and a matching case in
		/// DecodeBinary; otherwise any child of that type will always force the aggregate to 0.
		/// </summary>
		private int EncodeBinary(int type)
		{
			switch (type)
			{
				case 1:
					return 1;
				case 2:
					return 2;
				case 3:
					return 4;
				case 4:
					return 8;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Inverse of EncodeBinary: inputs 1, 2, 4 and 8 return 1, 2, 3 and 4. The input comes from
		/// the AND in UpdateMETEPathType and can only be 0 or one of those four bits. The default
		/// case therefore returns 0 exactly when the children disagree or one of them has an
		/// invalid type.
		/// </summary>
		private int DecodeBinary(int type)
		{
			switch (type)
			{
				case 1:
					return 1;
				case 2:
					return 2;
				case 4:
					return 3;
				case 8:
					return 4;
				default:
					return 0;
			}
		}
		
		/// <summary>
		/// Creates the Locate child at offset 0, so its ID is the parent DID ORed with E_DID.PIP.
		/// Like every Create method it is public and can be called again, which replaces the child.
		/// The Assign subscriptions and the cached fields then stay on the previous child's
		/// properties until Unassign and Assign run again.
		/// </summary>
		public void CreateLocate()
		{
			// Both operands are widened to long before the OR. Enum.Parse then reads the decimal
			// string and accepts the value even if no E_DID member has that number. It throws
			// OverflowException only if the value does not fit E_DID's underlying type.
			long eLE = (long)E_DID.PIP | (long)(DID);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			// The child's name is the parent's Name with a fixed suffix, so a parent named Path1
			// yields Path1Locate.
			string name = string.Format("{0}Locate", Name);
			_locatePath = new Locate(name, newDID);
		}

		public void CreateRotate()
		{
			// The offset is added to the enum before the OR. Taking a parent DID of 0x20 as an
			// illustration, the sum is 0x120, which is then ORed with E_DID.PIP. Because the
			// addition comes first, a carry from bits already set in the parent DID can reach the
			// offset bits.
			long eLE = (long)E_DID.PIP | (long)(DID + 0x100);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}Rotate", Name);
			_rotatePath = new Rotate(name, newDID);
		}

		/// <summary>
		/// Rotate2DPM uses the E_DID.EnterThePoints group at offset 0x900. Persp uses the same
		/// offset in the PIP group and SplitMirrors in the PIP_1_1 group, so those three IDs differ
		/// only through their group values.
		/// </summary>
		public void CreateRotate2DPM()
		{
			long eLE = (long)E_DID.EnterThePoints | (long)(DID + 0x900);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}Rotate2DPM", Name);
			_rotatePath2DPM = new Rotate2DPM(name, newDID);
		}

		/// <summary>
		/// SourceSpinX is in the PIP group at offset 0x200. Crop2DPM uses the same offset under
		/// EnterThePoints.
		/// </summary>
		public void CreateSourceSpinX()
		{
			long eLE = (long)E_DID.PIP | (long)(DID + 0x200);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}SourceSpinX", Name);
			_sourceSpinXPath = new SourceSpinX(name, newDID);
		}

		/// <summary>
		/// SourceSpinY is in the PIP group at offset 0x300. Skew and EdgePin2DPM use the same
		/// offset under their own group values.
		/// </summary>
		public void CreateSourceSpinY()
		{
			long eLE = (long)E_DID.PIP | (long)(DID + 0x300);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}SourceSpinY", Name);
			_sourceSpinYPath = new SourceSpinY(name, newDID);
		}

		/// <summary>
		/// SourceSpinZ is in the PIP group at offset 0x400. Crop and Border2DPM share this offset
		/// in the other two groups.
		/// </summary>
		public void CreateSourceSpinZ()
		{
			long eLE = (long)E_DID.PIP | (long)(DID + 0x400);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}SourceSpinZ", Name);
			_sourceSpinZPath = new SourceSpinZ(name, newDID);
		}

		/// <summary>
		/// TargetSpinX is in the PIP group at offset 0x500. Interp uses the same offset under
		/// PIP_1_1.
		/// </summary>
		public void CreateTargetSpinX()
		{
			long eLE = (long)E_DID.PIP | (long)(DID + 0x500);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}TargetSpinX", Name);
			_targetSpinXPath = new TargetSpinX(name, newDID);
		}

		/// <summary>
		/// TargetSpinY is in the PIP group at offset 0x600. Shadow uses the same offset under
		/// PIP_1_1.
		/// </summary>
		public void CreateTargetSpinY()
		{
			long eLE = (long)E_DID.PIP | (long)(DID + 0x600);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}TargetSpinY", Name);
			_targetSpinYPath = new TargetSpinY(name, newDID);
		}

		/// <summary>
		/// TargetSpinZ is in the PIP group at offset 0x700. Persp2DPM uses the same offset under
		/// EnterThePoints.
		/// </summary>
		public void CreateTargetSpinZ()
		{
			long eLE = (long)E_DID.PIP | (long)(DID + 0x700);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}TargetSpinZ", Name);
			_targetSpinZPath = new TargetSpinZ(name, newDID);
		}

		/// <summary>
		/// Aspect is in the PIP group at offset 0x800. Kurl uses the same offset under PIP_1_1.
		/// </summary>
		public void CreateAspect()
		{
			long eLE = (long)E_DID.PIP | (long)(DID + 0x800);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}Aspect", Name);
			_aspectPath = new Aspect(name, newDID);
		}

		/// <summary>
		/// Aspect2DPM is in the EnterThePoints group at offset 0x100, the offset Rotate uses under
		/// PIP. With the illustrative parent DID of 0x20, the sum before the OR is 0x120.
		/// </summary>
		public void CreateAspect2DPM()
		{
			long eLE = (long)E_DID.EnterThePoints | (long)(DID + 0x100);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}Aspect2DPM", Name);
			_aspectPath2DPM = new Aspect2DPM(name, newDID);
		}

		/// <summary>
		/// Persp is in the PIP group at offset 0x900. It shares that offset with SplitMirrors and
		/// Rotate2DPM.
		/// </summary>
		public void CreatePersp()
		{
			long eLE = (long)E_DID.PIP | (long)(DID + 0x900);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}Persp", Name);
			_perspPath = new Persp(name, newDID);
		}

		/// <summary>
		/// Persp2DPM is in the EnterThePoints group at offset 0x700, shared with TargetSpinZ under
		/// PIP.
		/// </summary>
		public void CreatePersp2DPM()
		{
			long eLE = (long)E_DID.EnterThePoints | (long)(DID + 0x700);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}Persp2DPM", Name);
			_perspPath2DPM = new Persp2DPM(name, newDID);
		}

		/// <summary>
		/// PostXform is in the PIP group at offset 0xA00, the only child using that offset.
		/// </summary>
		public void CreatePostXform()
		{
			long eLE = (long)E_DID.PIP | (long)(DID + 0xA00);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}PostXform", Name);
			_postXformPath = new PostXform(name, newDID);
		}

		/// <summary>
		/// PostXform2DPM is at offset 0, as Locate is, so its ID is the parent DID ORed with
		/// E_DID.EnterThePoints.
		/// </summary>
		public void CreatePostXform2DPM()
		{
			long eLE = (long)E_DID.EnterThePoints | (long)(DID);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}PostXform2DPM", Name);
			_postXformPath2DPM = new PostXform2DPM(name, newDID);
		}

		/// <summary>
		/// Skew is in the PIP_1_1 group at offset 0x300.
		/// </summary>
		public void CreateSkew()
		{
			long eLE = (long)E_DID.PIP_1_1 | (long)(DID + 0x300);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}Skew", Name);
			_skewPath = new Skew(name, newDID);
		}

		/// <summary>
		/// Crop is in the PIP_1_1 group at offset 0x400.
		/// </summary>
		public void CreateCrop()
		{
			long eLE = (long)E_DID.PIP_1_1 | (long)(DID + 0x400);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}Crop", Name);
			_cropPath = new Crop(name, newDID);
		}

		/// <summary>
		/// Crop2DPM is in the EnterThePoints group at offset 0x200.
		/// </summary>
		public void CreateCrop2DPM()
		{
			long eLE = (long)E_DID.EnterThePoints | (long)(DID + 0x200);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}Crop2DPM", Name);
			_cropPath2DPM = new Crop2DPM(name, newDID);
		}

		/// <summary>
		/// CornerPin is in the PIP_1_1 group at offset 0x1200, the largest offset and one no other
		/// child uses. With the illustrative parent DID of 0x20, the sum before the OR is 0x1220.
		/// </summary>
		public void CreateCornerPin()
		{
			long eLE = (long)E_DID.PIP_1_1 | (long)(DID + 0x1200);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}CornerPin", Name);
			_cornerPath = new CornerPin(name, newDID);
		}

		/// <summary>
		/// Interp is in the PIP_1_1 group at offset 0x500.
		/// </summary>
		public void CreateInterp()
		{
			long eLE = (long)E_DID.PIP_1_1 | (long)(DID + 0x500);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}Interp", Name);
			_interpPath = new Interp(name, newDID);
		}

		/// <summary>
		/// Shadow is in the PIP_1_1 group at offset 0x600.
		/// </summary>
		public void CreateShadow()
		{
			long eLE = (long)E_DID.PIP_1_1 | (long)(DID + 0x600);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}Shadow", Name);
			_shadowPath = new Shadow(name, newDID);
		}

		/// <summary>
		/// Kurl is in the PIP_1_1 group at offset 0x800.
		/// </summary>
		public void CreateKurl()
		{
			long eLE = (long)E_DID.PIP_1_1 | (long)(DID + 0x800);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}Kurl", Name);
			_kurlPath = new Kurl(name, newDID);
		}

		/// <summary>
		/// SplitMirrors is in the PIP_1_1 group at offset 0x900.
		/// </summary>
		public void CreateSplitMirrors()
		{
			long eLE = (long)E_DID.PIP_1_1 | (long)(DID + 0x900);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}SplitMirrors", Name);
			_splitMirrorsPath = new SplitMirrors(name, newDID);
		}

		/// <summary>
		/// Border2DPM is in the EnterThePoints group at offset 0x400.
		/// </summary>
		public void CreateBorder2DPM()
		{
			long eLE = (long)E_DID.EnterThePoints | (long)(DID + 0x400);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}Border2DPM", Name);
			_borderPath2DPM = new Border2DPM(name, newDID);
		}

		/// <summary>
		/// EdgePin2DPM is in the EnterThePoints group at offset 0x300. It is the last child created
		/// by the constructor.
		/// </summary>
		public void CreateEdgePin2DPM()
		{
			long eLE = (long)E_DID.EnterThePoints | (long)(DID + 0x300);
			E_DID newDID = (E_DID)Enum.Parse(typeof(E_DID), eLE.ToString());
			string name = string.Format("{0}EdgePin2DPM", Name);
			_edgePinPath2DPM = new EdgePin2DPM(name, newDID);
		}

		/// <summary>
		/// Flips the parent's checked flag and returns the new value. A null flag converts to
		/// false, so the first call on such a flag sets it to true. The children's flags are not
		/// touched.
		/// </summary>
		public bool ChangeIsChecked()
		{
			if (Convert.ToBoolean(_IsChecked.Property) == true)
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
		/// Overwrites the parent flag with the given value without reading the old one. The
		/// children's flags keep their own values.
		/// </summary>
		public void SetIsChecked( bool isChecked )
		{
			_IsChecked.ModifyProperty(isChecked);
		}
		
		#endregion

		#region METEPath Locate
			
		/// <summary>
		/// Child for the locate path. Its five State-backed properties use keys named for the 3D
		/// locate path, and every sibling class below uses those very same keys. Siblings are
		/// therefore told apart only by the DID handed to the base constructor.
		/// </summary>
		public class Locate : DeviceBase
		{
			#region Private Members

			/// <summary>
			/// Local checked flag kept outside State, so it is not addressed through the device ID.
			/// The parent never reads it when computing its own IsChecked.
			/// </summary>
			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			/// <summary>
			/// Each read indexes State afresh. The parent's Assign method caches the object
			/// returned at that moment, so its subscription stays tied to that object.
			/// </summary>
			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			/// <summary>
			/// UpdateMETEPathHold reads this through Convert.ToBoolean. This child must hold for
			/// the parent's Hold to be true.
			/// </summary>
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public Locate( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			/// <summary>
			/// Toggles the local flag and returns the new value; a null flag reads as false and
			/// becomes true.
			/// </summary>
			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion

		#region METEPath Rotate

		/// <summary>
		/// Rotate child, created by CreateRotate at PIP offset 0x100 and named with the suffix
		/// Rotate. Its members mirror Locate's, locate-named State keys included, so what it reads
		/// depends entirely on its own DID.
		/// </summary>
		public class Rotate : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			/// <summary>
			/// This type joins the one-hot AND in UpdateMETEPathType. A value outside 1 to 4 here
			/// is enough on its own to make the parent's Type 0.
			/// </summary>
			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public Rotate( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			/// Sets the local flag directly; the parent's IsChecked is unaffected.
			/// </summary>
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion

		#region METEPath SourceSpinX

		/// <summary>
		/// SourceSpinX child at PIP offset 0x200, the same in shape as Locate.
		/// </summary>
		public class SourceSpinX : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			/// <summary>
			/// This is the object dpSourceSpinXPathType caches and watches once
			/// AssignTypePropertyChangedEventHandler has run.
			/// </summary>
			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public SourceSpinX( string Name, E_DID DID )
				: base( Name, DID )
			{
				// Every child starts unchecked; the flag is written after the base constructor has
				// finished.
				_IsChecked.ModifyProperty(false);
			}

			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion
		
		#region METEPath SourceSpinY

		/// <summary>
		/// SourceSpinY child at PIP offset 0x300.
		/// </summary>
		public class SourceSpinY : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			/// <summary>
			/// Tension, Continuity and Bias are exposed for callers but play no part in the
			/// parent's aggregates, which watch only Type and Hold.
			/// </summary>
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			/// <summary>
			/// Cached and watched by the parent as dpSourceSpinYPathHold.
			/// </summary>
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public SourceSpinY( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion
		
		#region METEPath SourceSpinZ
		
		/// <summary>
		/// SourceSpinZ child at PIP offset 0x400.
		/// </summary>
		public class SourceSpinZ : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			/// <summary>
			/// If this child reports type 4, it encodes to 8. The parent then reports 4 only when
			/// every sibling also encodes to 8.
			/// </summary>
			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public SourceSpinZ( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			/// <summary>
			/// The comparison is made after conversion to bool, so any value that converts to
			/// false, including null, leads to true being stored.
			/// </summary>
			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion

		#region METEPath TargetSpinX

		/// <summary>
		/// TargetSpinX child at PIP offset 0x500.
		/// </summary>
		public class TargetSpinX : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			/// <summary>
			/// A true value here counts toward the parent's Hold. False or null here alone makes
			/// the parent's Hold false.
			/// </summary>
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public TargetSpinX( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			/// Writes the local flag only; nothing in the parent is recomputed.
			/// </summary>
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion
		
		#region METEPath TargetSpinY

		/// <summary>
		/// TargetSpinY child at PIP offset 0x600.
		/// </summary>
		public class TargetSpinY : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			/// <summary>
			/// These share the locate-named keys with every sibling. Which device's values they
			/// return comes from this child's DID.
			/// </summary>
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public TargetSpinY( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			/// Direct assignment of the local flag, independent of the parent's flag.
			/// </summary>
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion
		
		#region METEPath TargetSpinZ

		/// <summary>
		/// TargetSpinZ child at PIP offset 0x700.
		/// </summary>
		public class TargetSpinZ : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			/// <summary>
			/// Read by the parent through Convert.ToInt32; a null value counts as type 0 and makes
			/// the aggregate 0.
			/// </summary>
			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public TargetSpinZ( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			/// <summary>
			/// Same toggle as the other children: the returned value is the one just stored.
			/// </summary>
			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion

		#region METEPath Skew

		/// <summary>
		/// Skew child, created in the PIP_1_1 group at offset 0x300. Its term sits near the end of
		/// both the AND and the &amp;&amp; chain in the parent, but AND and &amp;&amp; give the
		/// same result in any order.
		/// </summary>
		public class Skew : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			/// <summary>
			/// Watched through dpSkewPathHold; a change here reruns UpdateMETEPathHold over all
			/// children.
			/// </summary>
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public Skew( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			/// <summary>
			/// Toggles the local flag, treating null as false.
			/// </summary>
			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion
		
		#region METEPath Aspect

		/// <summary>
		/// Aspect child at PIP offset 0x800, named with the suffix Aspect.
		/// </summary>
		public class Aspect : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			/// <summary>
			/// Cached as dpAspectPathType. A change here recomputes the parent's Type from all
			/// twenty-five children.
			/// </summary>
			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public Aspect( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			/// Sets the local flag without affecting any sibling.
			/// </summary>
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion

		#region METEPath Persp

		/// <summary>
		/// Persp child at PIP offset 0x900.
		/// </summary>
		public class Persp : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			/// <summary>
			/// One of the twenty-five values that must all be true for the parent to hold.
			/// </summary>
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			/// <summary>
			/// Receives the name and ID that CreatePersp computed; the flag starts false.
			/// </summary>
			public Persp( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion
		
		#region METEPath PostXform
		
		/// <summary>
		/// PostXform child at PIP offset 0xA00, the highest offset in the PIP group.
		/// </summary>
		public class PostXform : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			/// <summary>
			/// Encoded by the parent's EncodeBinary; type 2, for example, becomes bit 2.
			/// </summary>
			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public PostXform( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			/// <summary>
			/// Toggle of the local flag; returns the new state.
			/// </summary>
			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion
		
		#region METEPath Crop

		/// <summary>
		/// Crop child in the PIP_1_1 group at offset 0x400.
		/// </summary>
		public class Crop : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			/// <summary>
			/// Cached as dpCropPathHold and watched by OnHoldPathChanged.
			/// </summary>
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public Crop( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			/// Local flag only; the parent's checked flag is unaffected.
			/// </summary>
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion

		#region METEPath CornerPin

		/// <summary>
		/// CornerPin child in the PIP_1_1 group at offset 0x1200. Its field and accessor in the
		/// parent use the name CornerPath.
		/// </summary>
		public class CornerPin : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			/// <summary>
			/// Cached as dpCornerPathType. Type 1 here encodes to bit 1, which survives the AND
			/// only when every sibling is also type 1.
			/// </summary>
			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public CornerPin( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			/// <summary>
			/// A null flag reads as false, so the first toggle stores true.
			/// </summary>
			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion

		#region METEPath Interp

		/// <summary>
		/// Interp child in the PIP_1_1 group at offset 0x500.
		/// </summary>
		public class Interp : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			/// <summary>
			/// A conversion failure on this value throws inside UpdateMETEPathHold and is logged by
			/// OnHoldPathChanged.
			/// </summary>
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public Interp( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			/// Stores the given flag as is.
			/// </summary>
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion
		
		#region METEPath Shadow

		/// <summary>
		/// Shadow child in the PIP_1_1 group at offset 0x600.
		/// </summary>
		public class Shadow : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			/// <summary>
			/// Read as an integer by the parent; a non-numeric string here throws FormatException,
			/// which is logged and leaves _Type unchanged.
			/// </summary>
			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public Shadow( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			/// Sets only this child's flag.
			/// </summary>
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}
		
		#endregion

		#region METEPath Kurl

		/// <summary>
		/// Kurl child in the PIP_1_1 group at offset 0x800, named with the suffix Kurl.
		/// </summary>
		public class Kurl : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			/// <summary>
			/// Cached as dpKurlPathHold, so the parent detaches from this exact object when
			/// unassigning.
			/// </summary>
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public Kurl( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			/// <summary>
			/// Toggles the local flag and reports the value it stored.
			/// </summary>
			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}
		#endregion
		
		#region METEPath SplitMirrors

		/// <summary>
		/// SplitMirrors child in the PIP_1_1 group at offset 0x900.
		/// </summary>
		public class SplitMirrors : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			/// <summary>
			/// Cached as dpSplitMirrorsPathType once the parent subscribes.
			/// </summary>
			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public SplitMirrors( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			/// Direct write of the local flag.
			/// </summary>
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}
		#endregion

		#region METEPath Aspect2DPM

		/// <summary>
		/// Aspect2DPM child in the EnterThePoints group at offset 0x100.
		/// </summary>
		public class Aspect2DPM : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			/// <summary>
			/// Watched as dpAspectPath2DPMHold; false or null here makes the parent's Hold false.
			/// </summary>
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public Aspect2DPM( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			/// <summary>
			/// Toggle, with null treated as false.
			/// </summary>
			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion
		
		#region METEPath Rotate2DPM

		/// <summary>
		/// Rotate2DPM child in the EnterThePoints group at offset 0x900.
		/// </summary>
		public class Rotate2DPM : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			/// <summary>
			/// Cached as dpRotatePath2DPMType; its encoded bit joins the AND with its siblings'.
			/// </summary>
			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public Rotate2DPM( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			/// Writes the local flag only.
			/// </summary>
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion

		#region METEPath Persp2DPM

		/// <summary>
		/// Persp2DPM child in the EnterThePoints group at offset 0x700.
		/// </summary>
		public class Persp2DPM : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			/// <summary>
			/// Converted with Convert.ToBoolean by the parent; a null value counts as not holding.
			/// </summary>
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public Persp2DPM( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			/// Direct assignment of this child's flag.
			/// </summary>
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion

		#region METEPath PostXform2DPM

		/// <summary>
		/// PostXform2DPM child at offset 0 in the EnterThePoints group, so its ID is the parent DID
		/// ORed with that group value alone.
		/// </summary>
		public class PostXform2DPM : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			/// <summary>
			/// Watched as dpPostXformPath2DPMType; a value of 0 or above 4 encodes to 0 and forces
			/// the parent's Type to 0.
			/// </summary>
			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public PostXform2DPM( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			/// <summary>
			/// Flips the local flag and returns the value now held.
			/// </summary>
			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion
		
		#region METEPath Crop2DPM

		/// <summary>
		/// Crop2DPM child in the EnterThePoints group at offset 0x200.
		/// </summary>
		public class Crop2DPM : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			/// <summary>
			/// Cached as dpCropPath2DPMHold and detached by
			/// UnassignHoldPropertyChangedEventHandler.
			/// </summary>
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public Crop2DPM( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			/// Stores the flag without toggling.
			/// </summary>
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion

		#region METEPath Border2DPM

		/// <summary>
		/// Border2DPM child in the EnterThePoints group at offset 0x400.
		/// </summary>
		public class Border2DPM : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			/// <summary>
			/// Cached as dpBorderPath2DPMType; a change reruns the full type recompute.
			/// </summary>
			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public Border2DPM( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			/// Local flag write; siblings and parent are untouched.
			/// </summary>
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion

		#region METEPath EdgePin2DPM

		/// <summary>
		/// EdgePin2DPM child in the EnterThePoints group at offset 0x300, the last child the
		/// constructor creates.
		/// </summary>
		public class EdgePin2DPM : DeviceBase
		{
			#region Private Members

			protected DeviceProperty _IsChecked = new DeviceProperty("IsChecked", SuiteIDType.Unknown);

			#endregion
			
			#region Public Properties

			/// <summary>
			/// Its encoded type is the final term of the AND in UpdateMETEPathType; this changes
			/// nothing, since the AND ignores order.
			/// </summary>
			public IProperty Type { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTYPE]; } }
			public IProperty Tension { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHTENSION]; } }
			public IProperty Continuity { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHCONTINUITY]; } }
			public IProperty Bias { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHBIAS]; } }
			public IProperty Hold { get { return State[E_PID.ME_TE_PATH_LOCATE_3DLOCATEPATHHOLD]; } }
			public IProperty IsChecked { get { return _IsChecked; } }

			#endregion

			public EdgePin2DPM( string Name, E_DID DID )
				: base( Name, DID )
			{
				_IsChecked.ModifyProperty(false);
			}

			/// <summary>
			/// Toggles this child's flag and returns the new value, treating null as false.
			/// </summary>
			public bool ChangeIsChecked()
			{
				if (Convert.ToBoolean(_IsChecked.Property) == true)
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
			/// Sets this child's flag to the given value.
			/// </summary>
			public void SetIsChecked( bool isChecked )
			{
				_IsChecked.ModifyProperty(isChecked);
			}

		}

		#endregion
	}
};
