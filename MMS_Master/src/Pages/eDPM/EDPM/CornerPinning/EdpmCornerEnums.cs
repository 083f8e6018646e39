namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
    /// <summary>
    /// CropEdge type enum.
    /// </summary>
    public enum CropEdgeType
    {
        Crop,
        Pan,
        Scan,
        None
    }

    /// <summary>
    /// corner param enum.
    /// </summary>
    public enum CornerCropParam
    {
        /// <summary>
        /// Only TopLeft is explicit. The rest count on from it, so CropEdge is 4 and None is 10.
        /// </summary>
        TopLeft = 0,
        TopRight,
        BottomLeft,
        BottomRight,
        CropEdge,
        CropSoftness,
        Curve,
        All,
        Edge,
        ViewThru,
        None
    }
}
