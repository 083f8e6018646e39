namespace Devices
{
    /// <summary>
    /// Sections of a DPM channel's path parameters (bits 8-15 of a path DID). The source
    /// positioner takes five sections (locate, rotate, spin X/Y/Z), the target eight.
    /// </summary>
    public enum E_Section
    {
        eCmControl = 0,
        eCmLocatePositionerSource = 1,
        eCmLocatePositionerTarget = 6,
        eCmPerspective = 14,
        eCmPostLocate = 15,
        eCmDynamicOutputAspectRatio = 16
    }
}
