namespace MMS_Master.Pages.Shared
{
    /// <summary>
    /// DPMContent type
    /// </summary>
    public enum DPMContent
    {
        /// <summary>
        /// Bit 0 is set for the resizer variants, bit 1 for the BME ones and bit 2 for the
        /// backgrounds. For example, ResizerKeyerBME is 3.
        /// </summary>
        IDPMKeyer = 0,
        ResizerKeyer = 1,
        IDPMKeyerBME = 2,
        ResizerKeyerBME = 3,
        IDPMBackground = 4,
        ResizerBackground = 5
    }

    /// <summary>
    /// idpm function selection for frame
    /// to control the selector
    /// </summary>
    public enum iDPMFrFeature
	{
		/// <summary>
		/// Values run from ClearXForm 0 to None 54. Inserting a member renumbers all that follow.
		/// </summary>
		ClearXForm,
		ClearAll,
		SLinear,
		Linear,
		Curve,
		PathHold,
		AllXForm,
		CropOn,
		CropEdge,
		CropSoftness,
		TransSrcLocate,
		TransSrcAxis,
		TransSrcRotate,
		TransSrcSpin,
		TransTrgLocate,
		TransTrgAxis,
		TransTrgRotate,
		TransTrgSpin,
		TransSkew,
		TransAspect,
		TransPer,
		TransXform,
		TransBkgdClr,
		TransRAspect,
		TransClrBkgdOn,
		TransResizer,
		TransFrtHRev,
		TransBckHRev,
		TransFrtVRev,
		TransBckVRev,
		TransGlobal,
		TransKeyOff,
		TransEasyCube,
		CornerPinning,
		CornerViewThru,
		FilmStrobeOn,
		FilmInputFreeze,
		FilmThreadHold,
		FilmBlurPath,
		KurlPath,
		SplitMirrorPath,
		DefocusPath,
		LightPath,
		RecursivePath,
		ShadowPath,
		GlowPath,
		EdgePinning,
		EdgeViewThru,
		ResizerBkgdOn,
		ResizerTgtRotate,
		ResizerSkew,
		ResizerAspect,
		ResizerPer,
        ResizerXform,
        None
	}
}
