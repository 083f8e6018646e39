namespace SharedEnums
{
	/////////////////////////////////////////////////////////////////////////////
	/// DEPRECATED:  LikePattern specifier, use E_LikeLevelInfo instead
	///
	/// Similar to LikeLevel value, this value indicates whether or not the 
	/// sublevels in the ULxLs (or ULxL's defaulted URNames and Source values)
	/// are like or unlike.  
	/// Level info relating to these sublevels will still be ignored and defaulted
	/// in a ULxL, however these sublevels will be "smart defaulted"
	/// throughout the whole array.
	/////////////////////////////////////////////////////////////////////////////
	public enum E_LikeSubLevelInfo
	{
		/// <summary>
		/// Mirrors E_LikeLevelInfo: -1 for none, 0 for unlike.
		/// </summary>
		None = -1,	// this is a valid value - means no like/unlike info available

		UnlikeSubLevel = 0,	// this is a valid value, meaning NO like/unlike sublevel information.

		/// <summary>
		/// Values run 1 to 7 in order, with ABU1U2LikeSublevel at 7, so reordering changes stored
		/// codes.
		/// </summary>
		KeyerLikeSublevel = UnlikeSubLevel + 1,	// used by ULxL ONLY.  Not currently used in EDPM settings, but will be legal
		SimpleKeyerLikeSublevel,					// used by ULxL ONLY.  Not currently used in EDPM settings, but will be legal
		TELikeSublevel,								// used by ULxL and EDPM
		GlobalTELikeSublevel,						// used by EDPM
		TranLikeSublevel,							// used by EDPM
		WipeLikeSublevel,							// used by ULxL and EDPM
		ABU1U2LikeSublevel,							// used by EDPM
		LikeABus,
		LikeCut,
		LikeDissolve,
		LikeDVE,
		LikeKeyerOn,
		LikePostKeyType,
		MixedLike,
		GlobalTE = GlobalTELikeSublevel,
		Key = KeyerLikeSublevel,
		LikeNone = None,
		LikeWipe = WipeLikeSublevel,
		MainTE = TELikeSublevel,
		NONE = None,
		Wipe = WipeLikeSublevel,
	}
}
