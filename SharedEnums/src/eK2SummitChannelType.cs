using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eK2SummitChannelType
	{
		//NOTE:  The last value in this enum defines the total number of channel types that exist.  Therefore, it must not change without ensuring
		//		 the "kChnType..." entries of the k2esw_class_defs list which are generated from this file do also change (see file
		//		 Materials/k2/tools/AddCodec3rdPartySources.py).
		//NOTE:	 This also affects "k2aux::maGetNombreExteriorEnumChnType" in file "k2/include/common/k2aux_functions.h" and the accompanying
		//       "get_channel_type_name" function in file "k2/aux/k2aux_functions.cpp".

		//       Also, this enum needs to be accurate for Summit, because if a non-supported type occurs in the database, plugs and clips cannot be saved
		//NOTE:  All of the following need to match what's in the Gibraltar application's SDI_plug.proto file
		kChnTypeUnknown					=		0,		//;Valid channel type value successfully configured
		/// <summary>
		/// Channel types are numbered from 1. Zero is Unknown.
		/// </summary>
		kChnTypePlayerRecorder			=		1,		//;PlayerRecorder channel (C3, C4)
		kChnType3DVidKeyRecorder		=		2,		//;3DVidKeyRecorder channel (C5, C6)
		kChnType3DVidKeyPlayer			=		3,		//;3DVidKeyPlayer channel (C7, C8)
		kChnTypeMultiCamRecorder        =		4,      //;MultiCamRecorder channel
		kChnTypeSupSloMoRecorder        =		5,		//;Super SlowMo recorder channel
		/// <summary>
		/// kChnTypeMax equals the last real type, 5, not a count. Including Unknown there are 6
		/// values, so an array indexed by type needs Max plus 1 entries. Adding a type means
		/// raising Max as well.
		/// </summary>
		kChnTypeMax						=		5,		//;must be at end - marker to indicate
		DEFAULT = kChnTypePlayerRecorder,
		Default = kChnTypePlayerRecorder,
		eKeyFillPlayer = kChnType3DVidKeyPlayer,
		eKeyFillRecorder = kChnType3DVidKeyRecorder,
		eMultiCamRecorder = kChnTypeMultiCamRecorder,
		ePlayer = kChnTypePlayerRecorder,
		eSloMoRecorder = kChnTypeSupSloMoRecorder,
		eUnknown = kChnTypeUnknown,
		KEYFILLPLAYER = kChnType3DVidKeyPlayer,
		KeyFillPlayer = kChnType3DVidKeyPlayer,
		KEYFILLRECORDER = kChnType3DVidKeyRecorder,
		KeyFillRecorder = kChnType3DVidKeyRecorder,
		MULTICAMRECORDER = kChnTypeMultiCamRecorder,
		MultiCamRecorder = kChnTypeMultiCamRecorder,
		NA = kChnTypeUnknown,
		None = kChnTypeUnknown,
		SLOMORECORDER = kChnTypeSupSloMoRecorder,
		SloMoRecorder = kChnTypeSupSloMoRecorder,
	}
}
