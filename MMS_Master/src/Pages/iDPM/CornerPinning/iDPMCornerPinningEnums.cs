using System;

namespace MMS_Master.Pages.iDPM.CornerPinning
{
    /// <summary>
    /// Event handler for page to level
    /// </summary>
    /// <param name="joyable">Whether the POUs is joyable or not</param>
    /// <param name="pouType">Type of POU</param>
    public delegate void ParameterGroupChangedHandler(bool joyable, int pouType);


    /// <summary>
    /// The crop edge type types
    /// </summary>
    public enum CropEdgeType
    {
        /// <summary>Crop</summary>
        Crop,
        /// <summary>Pan</summary>
        Pan,
        /// <summary>Scan</summary>
        Scan,
        /// <summary>None</summary>
        None
    }


    /// <summary>
    /// Corner cropping parameters
    /// </summary>
    public enum CornerCropParam
    {
        /// <summary>Position of top left</summary>
        TopLeft,
        /// <summary>Position of top right</summary>
        TopRight,
        /// <summary>Position of bottom left</summary>
        BottomLeft,
        /// <summary>Position of bottom right</summary>
        BottomRight,
        /// <summary>Edge size</summary>
        CropEdge,
        /// <summary>Edge softness</summary>
        CropSoftness,
        /// <summary>Animation's curveTime</summary>
        Curve,
        /// <summary>Joystick all 4 corners</summary>
        All,
        /// <summary>Select an edge to control</summary>
        Edge,
        /// <summary>Joystick controls viewthru</summary>
        ViewThru
    }
}
