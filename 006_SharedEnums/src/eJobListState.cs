using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eJobListState
	{
		/// <summary>
		/// The codes follow HTTP status classes. 2xx is success, 3xx is redirection, 4xx is a
		/// request error, and 5xx is a server error. Codes 505 to 515 are extensions specific to
		/// this system.
		/// </summary>
		kOK								    =		200,
		kCreated							=		201,
		kAccepted							=		202,
		kPartialInformation					=		203,
		/// <summary>
		/// kFirstError is 300, so a simple check treats any value of 300 or more as not OK.
		/// </summary>
		kFirstError					    	=		300,
		kMoved						    	=		301,
		kFound						    	=		302,
		kMethod						    	=		303,
		kNotModified				    	=		304,
		kBadRequest					    	=		400,
		kUnauthorized				    	=		401,
		kForbidden					    	=		403,
		kNotFound					    	=		404,
		kJobCancelled				    	=		405,
		kInternalError				    	=		500,
		kNotImplemented				    	=		501,
		kOverloaded					    	=		502,
		kTimeout					    	=		503,
		kSizeExceeded				    	=		504,
		kInsufficientSpace			    	=		505,
		kImageNotFound				    	=		506,
		kFileNotFound				    	=		507,
		kFileError					    	=		508,
		kImageLocked				    	=		509,
		kAudioFileNotFound					=		510,
		kVideoTrackNotPresent				=		511,
		kKeyTrackNotPresent					=		512,
		kAudioTrackNotPresent				=		513,
		kMarksOutOfRange					=		514,
		kOffsetOutOfRange					=		515
	}
}
