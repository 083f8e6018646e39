/*
 * Builds the resize controls for one keyer as a tree of nested objects. The constructor adds a
 * fixed offset to pathDID for each sub-part, converts the sum to an E_DID and passes it, with the
 * keyer's DID and the shared DeviceState, to a nested class. Each nested class exposes IProperty
 * values by indexing that one shared state with a fixed E_PID whenever a getter runs, so every
 * part sees the same state and nothing is cached here. Callers reach each part through read-only
 * properties on Resizer. The interpolation part is built last, from keyer ids fetched at the end
 * of the constructor.
 */
using System;
using CplClient;
using SharedEnums;
using LogNut;
using Devices.CPLClientDotNet;
using Devices.CplParameters;

namespace Devices
{
     /// <summary>
     /// Groups the resize controls of one keyer. Every sub-part shares the keyer's DID and state,
     /// and each gets its own path device, which sits at a fixed offset from pathDID.
     /// </summary>
     public class Resizer
     {
         /// <summary>
         /// The keyer's DID. It goes to every nested class, while the PathControls get the offset
         /// path DIDs instead.
         /// </summary>
         E_DID did;
         /// <summary>
         /// The resizer's own path device, at offset +0 from pathDID. It is exposed through the
         /// PathControl property at the end of the class.
         /// </summary>
         PathControl path;
         /// <summary>
         /// The one DeviceState shared by every nested class. Each IProperty getter in this file
         /// indexes into it.
         /// </summary>
         DeviceState state;

         ResizerEdge edge;
         ResizerCrop crop;
         OutsideBorder border;
         ResizerBkgdColor bkgdColor;
         ResizerScreenUnit screenUnit;
         ResizerSource resizerSource;
         ResizerSkew resizerSkew;
         ResizerAspect resizerAspect;
         ResizerPerspective resizerPerspective;

         /// <summary>
         /// Unlike the other sub-parts, this one is built from a generated name and the keyer DID
         /// rather than a path DID.
         /// </summary>
         ResizerInterpolation _interpolation;

         /// <summary>
         /// Each field is assigned only here and none has a setter, so every getter returns the
         /// same instance for the life of the Resizer.
         /// </summary>
         internal Resizer(E_DID DID, DeviceState State, long pathDID)
         {
             did = DID;
             state = State;

             // Path device offsets from pathDID: aspect +256, crop +512, edge +768, border +1024,
             // background +1280, skew +1536, perspective +1792, source +2304, and the resizer path
             // itself +0. For example, a pathDID of 4096 gives a crop path of 4608.
             long since = pathDID + 1024;//0x400
             // Enum.Parse on the numeric string accepts values that have no named E_DID member, so
             // a wrong offset is not reported here.
             E_DID outBoderDID = (E_DID)System.Enum.Parse(typeof(E_DID), since.ToString());
             // OutsideBorder gets a name, the keyer DID and its path DID, but not the shared
             // state, unlike the nested classes below.
             border = new OutsideBorder("ResizerOutsideBorder", this.did, outBoderDID);

             // since is overwritten before each parse, so each block gets its own offset and the
             // order of the blocks does not change the results.
             since = pathDID + 768;//0x300
             E_DID edgeDID = (E_DID)System.Enum.Parse(typeof(E_DID), since.ToString());
             // Edge path: with pathDID 4096, since becomes 4864 here.
             edge = new ResizerEdge(this.did, state, edgeDID);

             since = pathDID + 512;
             E_DID cropDID = (E_DID)System.Enum.Parse(typeof(E_DID), since.ToString());//0x200
             crop = new ResizerCrop(this.did, state, cropDID);

             since = pathDID + 1280;
             E_DID bkgdDID = (E_DID)System.Enum.Parse(typeof(E_DID), since.ToString());//0x500
             // Background colour uses the +1280 offset, so a pathDID of 4096 gives 5376.
             bkgdColor = new ResizerBkgdColor(did, state, bkgdDID);

             // Screen unit has no path device of its own; it only reads the shared state.
             screenUnit = new ResizerScreenUnit(did, state);

             since = pathDID + 1536;
             E_DID skewDID = (E_DID)System.Enum.Parse(typeof(E_DID), since.ToString());
             // Skew uses +1536, so a pathDID of 4096 gives 5632.
             resizerSkew = new ResizerSkew(did, state, skewDID);

             since = pathDID + 256;
             E_DID aspectDID = (E_DID)System.Enum.Parse(typeof(E_DID), since.ToString());
             // Aspect has the smallest non-zero offset, +256.
             resizerAspect = new ResizerAspect(did, state, aspectDID);

             since = pathDID + 1792;
             E_DID pspectiveDID = (E_DID)System.Enum.Parse(typeof(E_DID), since.ToString());
             resizerPerspective = new ResizerPerspective(did, state, pspectiveDID);

             since = pathDID + 2304;
             E_DID sourceDID = (E_DID)System.Enum.Parse(typeof(E_DID), since.ToString());
             // Source uses +2304. Its nested Rotate part reuses this same DID rather than getting
             // an offset of its own.
             resizerSource = new ResizerSource(did, state, sourceDID);

             since = pathDID;
             E_DID resizerDID = (E_DID)System.Enum.Parse(typeof(E_DID), since.ToString());
             // The resizer path takes pathDID unchanged, so a pathDID of 4096 stays 4096.
             path = new PathControl("Resizer", resizerDID);

             // Both ids are filled as out parameters by the call below before they are used.
             int borderID, kayID;
             // The interpolation name is made from the border and keyer ids returned here, which
             // keeps it distinct for each keyer.
             CPLHelper.GetKeyerID(did, out borderID, out kayID, true);
             // For example, a borderID of 1 and a kayID of 2 give the name KeyerInterpolation12.
             string name = string.Format("KeyerInterpolation{0}{1}", borderID, kayID);
             _interpolation = new ResizerInterpolation(name, this.did);
         }

         #region Screen size and position

         /// <summary>
         /// Exposes position, zoom and size for the resizer screen. Its properties are read
         /// straight from the shared state.
         /// </summary>
         public class ResizerScreenUnit
         {
             E_DID did;
             DeviceState state;

             public IProperty X { get { return state[E_PID.eResizerScreenUnitX]; } }
             public IProperty Y { get { return state[E_PID.eResizerScreenUnitY]; } }
             /// <summary>
             /// CPL use solid Z value to calculate screen size, It's a zoomed scale, the scale center is same with screen center
             /// </summary>
             public IProperty Z { get { return state[E_PID.eResizerSolidZ]; } }
             /// <summary>
             /// Read with the same state lookup as X, Y and Z; this class adds no conversion
             /// between the values.
             /// </summary>
             public IProperty Size { get { return state[E_PID.eResizerScreenUnitSize]; } }

             internal ResizerScreenUnit(E_DID DID, DeviceState State)
             {
                 did = DID;
                 state = State;
             }

         }

         #endregion

         /// <summary>
         /// Returns the instance made in the constructor, which has no path device of its own.
         /// </summary>
         public ResizerScreenUnit ScreenUnit
         {
             get
             {
                 return screenUnit;
             }
         }

         /// <summary>
         /// Groups a path control with a Rotate child. It reads no state properties itself; its
         /// values come through Rotate.
         /// </summary>
         public class ResizerSource
         {
             E_DID did;
             DeviceState state;
             ResizerRotate rotate;
             PathControl _pathControl;

             public ResizerRotate Rotate
             {
                 get
                 {
                     return rotate;
                 }
             }

             public PathControl PathControl
             {
                 get
                 {
                     return _pathControl;
                 }
             }

             internal ResizerSource(E_DID DID, DeviceState State, E_DID pathDID)
             {
                 did = DID;
                 state = State;

                 // Named ResizerSourcePath; the nested Rotate's PathControl is built with the same
                 // DID under a different name.
                 _pathControl = new PathControl("ResizerSourcePath", pathDID);
                 // Rotate is given the same path DID as its parent source, so both PathControls
                 // address one device.
                 rotate = new ResizerRotate(DID, State, pathDID);

             }

             /// <summary>
             /// Exposes three rotation axes of the keyer source, read from the shared state by the
             /// eKeyer_SourceRotate_* PIDs.
             /// </summary>
             public class ResizerRotate
             {
                 E_DID did;
                 DeviceState state;
                 PathControl _pathControl;

                 public IProperty X { get { return state[E_PID.eKeyer_SourceRotate_X]; } }
                 public IProperty Y { get { return state[E_PID.eKeyer_SourceRotate_Y]; } }
                 public IProperty Z { get { return state[E_PID.eKeyer_SourceRotate_Z]; } }
                 public PathControl PathControl { get { return _pathControl; } }

                 internal ResizerRotate(E_DID DID, DeviceState State, E_DID pathDID)
                 {
                     did = DID;
                     state = State;
                     // This PathControl is separate from the source's own, although both are made
                     // from the same pathDID.
                     _pathControl = new PathControl("ResizerRotatePath", pathDID);
                 }
             }

         }

         /// <summary>
         /// Source, with its Rotate child, as built in the constructor.
         /// </summary>
         public ResizerSource Source { get { return resizerSource; } }


         /// <summary>
         /// eResizerSkew
         /// </summary>
         public class ResizerSkew
         {
             /// <summary>
             /// did and state are copied from the parent Resizer, so this class reads the same
             /// state as the others.
             /// </summary>
             E_DID did;
             DeviceState state;
             PathControl _pathControl;

             /// <summary>
             /// Skew uses two axes only; there is no Z here, unlike Rotate.
             /// </summary>
             public IProperty X { get { return state[E_PID.eResizerSkew_X]; } }
             public IProperty Y { get { return state[E_PID.eResizerSkew_Y]; } }

             public PathControl PathControl { get { return _pathControl; } }

             internal ResizerSkew(E_DID DID, DeviceState State, E_DID pathDID)
             {
                 did = DID;
                 state = State;
                 _pathControl = new PathControl("ResizerSkewPath", pathDID);
             }

         }

         /// <summary>
         /// Exposes X, Y and a Ratio for the screen aspect, each a separate PID in the shared
         /// state.
         /// </summary>
         public class ResizerAspect
         {
             E_DID did;
             DeviceState state;
             PathControl _pathControl;

             public IProperty X { get { return state[E_PID.eResizerScreenAspectX]; } }
             public IProperty Y { get { return state[E_PID.eResizerScreenAspectY]; } }
             public IProperty Ratio { get { return state[E_PID.eResizerScreenAspectRatio]; } }

             public PathControl PathControl { get { return _pathControl; } }

             internal ResizerAspect(E_DID DID, DeviceState State, E_DID pathDID)
             {
                 did = DID;
                 state = State;
                 _pathControl = new PathControl("ResizerAspectPath", pathDID);
             }
         }

         /// <summary>
         /// Same layout as ResizerAspect, with three values and a path control, but read from the
         /// perspective PIDs.
         /// </summary>
         public class ResizerPerspective
         {
             E_DID did;
             DeviceState state;
             PathControl _pathControl;

             public IProperty X { get { return state[E_PID.eResizerScreenPerspectiveX]; } }
             public IProperty Y { get { return state[E_PID.eResizerScreenPerspectiveY]; } }
             public IProperty Ratio { get { return state[E_PID.eResizerScreenPerspectiveRatio]; } }

             public PathControl PathControl { get { return _pathControl; } }

             internal ResizerPerspective(E_DID DID, DeviceState State, E_DID pathDID)
             {
                 did = DID;
                 state = State;
                 _pathControl = new PathControl("ResizerPerspectivePath", pathDID);
             }
         }

         /// <summary>
         /// Exposes hue, saturation, brightness, fill source and an on flag for the background,
         /// plus its own path control at the +1280 offset.
         /// </summary>
         public class ResizerBkgdColor
         {
             E_DID did;
             DeviceState state;
             PathControl _pathControl;

             /// <summary>
             /// Background colour reads the eResizerFont* properties; these PIDs drive the
             /// background settings.
             /// </summary>
             public IProperty Hue { get { return state[E_PID.eResizerFontHue]; } }
             public IProperty Saturation { get { return state[E_PID.eResizerFontSaturation]; } }
             public IProperty Brightness { get { return state[E_PID.eResizerFontBrightness]; } }
             public IProperty FillSource { get { return state[E_PID.eResizerFontFillSource]; } }
             /// <summary>
             /// The on flag for the background reads eResizerFontOn, in line with the other PIDs of
             /// this class.
             /// </summary>
             public IProperty ResizerBkgdOn { get { return state[E_PID.eResizerFontOn]; } }

             public PathControl PathControl { get { return _pathControl; } }

             internal ResizerBkgdColor(E_DID DID, DeviceState State, E_DID pathDID)
             {
                 did = DID;
                 state = State;
                 _pathControl = new PathControl("ResizerBkgdColorPath", pathDID);
             }
         }

         /// <summary>
         /// Holds a crop on flag, a path control and two children for crop edges and softness that
         /// share the crop's DID and state.
         /// </summary>
         public class ResizerCrop
         {
             E_DID did;
             DeviceState state;
             CropEdge edge;
             CropSoftness softness;
             PathControl _pathControl;

             /// <summary>
             /// The crop on flag is its own PID, held apart from the edge and softness values.
             /// </summary>
             public IProperty ResizerCropOn { get { return state[E_PID.eResizerCropON]; } }

             public PathControl PathControl { get { return _pathControl; } }
             
             public CropEdge Edge
             {
                 get
                 {
                     return edge;
                 }
             }

             public CropSoftness Softness
             {
                 get
                 {
                     return softness;
                 }
             }

             internal ResizerCrop(E_DID DID, DeviceState State, E_DID pathDID)
             {
                 did = DID;
                 state = State;
                 // Edge and softness are given no path DID, so they only read state through the
                 // crop's DID.
                 edge = new CropEdge(did, state);
                 softness = new CropSoftness(did, state);
                 _pathControl = new PathControl("ResizerCropPath", pathDID);
             }

             /// <summary>
             /// TopBottom and LeftRight are separate PIDs from the four single sides. This class
             /// does not link or derive them from one another.
             /// </summary>
             public class CropEdge
             {
                 E_DID did;
                 DeviceState state;

                 public IProperty Top { get { return state[E_PID.eResizerCropTop]; } }
                 public IProperty Bottom { get { return state[E_PID.eResizerCropBottom]; } }
                 public IProperty Left { get { return state[E_PID.eResizerCropLeft]; } }
                 public IProperty Right { get { return state[E_PID.eResizerCropRight]; } }
                 public IProperty TopBottom { get { return state[E_PID.eResizerCropTopBottom]; } }
                 public IProperty LeftRight { get { return state[E_PID.eResizerCropLeftRight]; } }

                 internal CropEdge(E_DID DID, DeviceState State)
                 {
                     did = DID;
                     state = State;
                 }
             }

             /// <summary>
             /// Four per-side softness values. Unlike CropEdge, it has no combined TopBottom or
             /// LeftRight entries.
             /// </summary>
             public class CropSoftness
             {
                 E_DID did;
                 DeviceState state;

                 public IProperty SoftnessTop { get { return state[E_PID.eResizerSoftTop]; } }
                 public IProperty SoftnessBottom { get { return state[E_PID.eResizerSoftBottom]; } }
                 public IProperty SoftnessLeft { get { return state[E_PID.eResizerSoftLeft]; } }
                 public IProperty SoftnessRight { get { return state[E_PID.eResizerSoftRight]; } }

                 internal CropSoftness(E_DID DID, DeviceState State)
                 {
                     did = DID;
                     state = State;
                 }
             }
         }

         /// <summary>
         /// Resizer Edge
         /// </summary>
         public class ResizerEdge
         {
             /// <summary>
             /// Copied from the parent Resizer in the constructor below.
             /// </summary>
             E_DID did;
             DeviceState state;
             PathControl _pathControl;

             /// <summary>
             /// On flag for the edge pin; the four side values follow.
             /// </summary>
             public IProperty EdgePinOn { get { return state[E_PID.eResizerEdgePinOn]; } }
             public IProperty Left { get { return state[E_PID.eResizerEdgePinLeft]; } }
             public IProperty Right { get { return state[E_PID.eResizerEdgePinRight]; } }
             public IProperty Top { get { return state[E_PID.eResizerEdgePinTop]; } }
             public IProperty Bottom { get { return state[E_PID.eResizerEdgePinBottom]; } }

             /// <summary>
             /// Opacity and the see-through enable are kept in the same state as the pin sides.
             /// </summary>
             public IProperty Opacity { get { return state[E_PID.eResizerEdgePinOpacity]; } }
             public IProperty SeeThruModeEnable { get { return state[E_PID.eResizerEdgePinSeeThruModeEnable]; } }

             public PathControl PathControl { get { return _pathControl; } }

             internal ResizerEdge(E_DID DID, DeviceState State, E_DID pathDID)
             {
                 did = DID;
                 state = State;
                 _pathControl = new PathControl("ResizerEdgePath", pathDID);
             }
         }

         /// <summary>
         /// Returns the edge part made at the +768 offset.
         /// </summary>
         public ResizerEdge Edge
         {
             get
             {
                 return edge;
             }
         }
         /// <summary>
         /// Returns the crop part made at the +512 offset.
         /// </summary>
         public ResizerCrop Crop
         {
             get
             {
                 return crop;
             }
         }

         /// <summary>
         /// Returns the border made at the +1024 offset.
         /// </summary>
         public OutsideBorder OutsideBorder
         {
             get
             {
                 return border;
             }
         }

         /// <summary>
         /// Returns the background colour part made at the +1280 offset.
         /// </summary>
         public ResizerBkgdColor BkgdColor
         {
             get
             {
                 return bkgdColor;
             }
         }

         /// <summary>
         /// Returns the skew part made at the +1536 offset.
         /// </summary>
         public ResizerSkew Skew
         {
             get
             {
                 return resizerSkew;
             }
         }

         /// <summary>
         /// Returns the aspect part made at the +256 offset.
         /// </summary>
         public ResizerAspect Aspect
         {
             get
             {
                 return resizerAspect;
             }
         }
         /// <summary>
         /// Returns the perspective part made at the +1792 offset.
         /// </summary>
         public ResizerPerspective Perspective
         {
             get
             {
                 return resizerPerspective;
             }
         }

         /// <summary>
         /// Returns the interpolation part named from the keyer ids.
         /// </summary>
         public ResizerInterpolation Interpolation
         {
             get { return _interpolation; }
         }



         /// <summary>
         /// ResizerOn and GlobalEnable read two different PIDs; this class does not combine them
         /// into a single enabled value.
         /// </summary>
         public IProperty ResizerOn { get { return state[E_PID.eResizerOn]; } }

         public IProperty GlobalEnable { get { return state[E_PID.eKeyer_GlobalReizerEnable]; } }
        
         /// <summary>
         /// The four reverse flags split front and back, each into vertical and horizontal, and
         /// each is its own PID.
         /// </summary>
         public IProperty EnableFrontVerticalReverse { get { return state[E_PID.eResizerEnableFrontVerticalReverse]; } }

         public IProperty EnableFrontHorizontalReverse { get { return state[E_PID.eResizerEnableFrontHorizontalReverse]; } }

         public IProperty EnableBackVerticalReverse { get { return state[E_PID.eResizerEnableBackVerticalReverse]; } }

         public IProperty EnableBackHorizontalReverse { get { return state[E_PID.eResizerEnableBackHorizontalReverse]; } }

         /// <summary>
         /// Returns the resizer's own path device, made at offset +0 from pathDID.
         /// </summary>
         public PathControl PathControl
         {
             get { return path; }
         }
     }
}
