namespace Devices.CPLClientDotNet
{
    /// <summary>
    /// The three patterns are 0 to 2; kPatternAll is 3.
    /// </summary>
    public enum PatternIDType
    {
        kPatternMatteFill = 0,
        kPatternPreset,
        kPatternBorderLine,
        kPatternAll
    }
}
