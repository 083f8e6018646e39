/*
 * Twelve test patterns are numbered 0 to 11 by position, from SMPTE bars to
 * kTestPatternPathologicalEQ.
 */
namespace SharedEnums {
    public enum eTestPatternTestSignal: int {
        kTestPatternSmpteBars,
        kTestPatternBars100Percent,
        kTestPatternHTimingPulse,
        kTestPatternFrequencySweep,
        kTestPatternPulseAndBar,
        kTestPatternChromaRainbow,
        kTestPatternHorizontalRamp,
        kTestPatternPathological,
        kTestPatternSplitBars,
        kTestPatternBars75Percent,
        kTestPatternPathologicalPLL,
        kTestPatternPathologicalEQ,

        /// <summary>
        /// SMPTE bars at 0 is both first and default. Last at 11 bounds the range, so a pattern
        /// appended after it also needs Last moved.
        /// </summary>
        kTestPatternFirst = kTestPatternSmpteBars,
        kTestPatternDefault = kTestPatternSmpteBars,
        kTestPatternLast = kTestPatternPathologicalEQ,
    }
}
