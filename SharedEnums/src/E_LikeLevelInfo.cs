namespace SharedEnums
{
	/////////////////////////////////////////////////////////////////////////////
	/// LikeLevel specifier
	///
	/// This value indicates whether or not the levels AND sublevels in the LxLs 
	/// (or ULxL's defaulted ULRNames and ULRSource values) are like or unlike.  
	/// All sublevel info will be ignored if this value is _UnlikeLevel.
	/// 
	/// A word about ULxL (unlike keyframe/like level) ... ULxL ignores all level
	/// information in the KFs.  I.E. if an operation specifies that only MEs 
	/// 2 and 3's levels and sublevels should be ignored, the ULxL will ignore
	/// input on for MEs 2 and 3's levels and sublevels and use the defaulted 
	/// values in the same way that an UL does.
	/// 
	/// For a LxL op, ignore the unlike holders on all levels and sublevels, except
	/// the sublevels in the Keyer and Wipe sublevel holders.
	/// 
	/// For a ULxL op, ignore the unlike holders on all levels and sublevels, except
	/// member unlike members in the __Keyer__, __TE__, or __Wipe__ SublevelHolder.
	/////////////////////////////////////////////////////////////////////////////
	public enum E_LikeLevelInfo
	{
		/// <summary>
		/// Negative, so the underlying type must stay signed.
		/// </summary>
		None = -1,	// this is a valid value - means no like/unlike info available

		UnlikeLevel = 0,	// this is a valid value

		/// <summary>
		/// Equals 1; the members after it count up to AuxLikeLevel at 5.
		/// </summary>
		BkgdLikeLevel = UnlikeLevel + 1,

		MELikeLevel,
		HalfMELikeLevel,
		SSLikeLevel,
		AuxLikeLevel,
		BackgroundGenerator = 6,
		EDPM = 7,
		LIKELEVELGROUP_KEYER_WIPE_BACKGROUND = 8,
		LikeMENone = 9,
		LikePreview = 10,
		LikeProgramTrans = 11,
		MixedLike = 12,
		TransitionElements = 13,
		AuxilaryVVK = AuxLikeLevel,
		Background = BkgdLikeLevel,
		LIKELEVELGROUP_BACKGROUND = BkgdLikeLevel,
		MixEffect = MELikeLevel,
	}
}
