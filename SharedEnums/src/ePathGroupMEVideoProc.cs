/*
 * Default is 0, keyers 1 to 6 are 1 to 6, backgrounds A, B, U1 and U2 are 7 to 10, and keyers 7
 * and 8 are 11 and 12.
 */
namespace SharedEnums
{
	public enum ePathGroupMEVideoProc
	{
		kPathGroupVideoProcDef,
		kPathGroupVideoProcKeyer1,
		kPathGroupVideoProcKeyer2,
		kPathGroupVideoProcKeyer3,
		kPathGroupVideoProcKeyer4,
		kPathGroupVideoProcKeyer5,
		kPathGroupVideoProcKeyer6,
		kPathGroupVideoProcBkgdA,
		kPathGroupVideoProcBkgdB,
		kPathGroupVideoProcBkgdU1,
		kPathGroupVideoProcBkgdU2,
		kPathGroupVideoProcKeyer7,
		kPathGroupVideoProcKeyer8,
		/// <summary>
		/// Location members continue the numbering from 13 through 18.
		/// </summary>
		eLocation0,
		eLocation1,
		eUsr1Loc,
		eUsr1Loc2,
		eUsr2Loc,
		eUsr2Loc2,
	};
}
