using System.Xml.Serialization;

namespace SharedEnums
{
    /// <summary>
    /// Aspect conversions numbered 0 to 2; the default is 1:1, value 2.
    /// </summary>
    public enum eMatchDefAspectRatio
    {
        kMatchDefAspect16x9to4x3		=	0,
        kMatchDefAspect4x3to16x9    	=	1,
        kMatchDefAspect1to1            	=	2,

        kMatchDefAspectDefault			=	kMatchDefAspect1to1,
    }
}
