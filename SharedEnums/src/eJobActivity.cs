/*
 * Job activity codes from 0 to 24, with several names sharing one value.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eJobActivity
	{
		kNoop               =   0,
		kLoad_Deprecated    =   1,
		kSave_Deprecated    =   2,
		kCopy_Deprecated    =   3,
		kMove_Deprecated    =   4,
		kDeleteImage           = 5,
		kCopyFile              = 6,
		kMoveFile              = 7,
		kDeleteFile            = 8,
		kChnRecord             = 9,
		kNormalizeEdit         = 10,
		kSplitEdit             = 11,
		kJoinEdit              = 12,
		kTrimEdit              = 13,
		kBuildEdit             = 14,
		/// <summary>
		/// kLoadFile through kMoveImage reuse 1 to 4 from the deprecated names, so converting one
		/// of these values back to a name may yield either spelling.
		/// </summary>
		kLoadFile              = 1,
		kSaveFile              = 2,
		kCopyImage             = 3,
		kMoveImage             = 4,
		Backup = 15,
		COPYIN = 16,
		eCacheToImageStore = 17,
		ERROR = 18,
		IMAGE_DL = 19,
		IMAGE_UL = 20,
		IN_FLOW = 21,
		INACTIVE = 22,
		JA_COPY_SINGLE_IMAGE = 23,
		Restore = 24,
		Load = kLoadFile,
		Normalize = kNormalizeEdit,
		Save = kSaveFile,
	}
}
