using System;

/**
 * TCSTD
 *
 * A timecode standard: NTSC or PAL, drop frame or not, progressive or interlaced. Every TC takes
 * its flag bits from one of these; a TC built without one uses the default standard,
 * gTCSTD_Default.Instance, which SetDefault changes.
 */
public class TCSTD
{
    public const int PAL_FIELDS_PER_SEC       = 50;
    public const int NTSC_FIELDS_PER_SEC      = 60;
    public const int PALPROG_FIELDS_PER_SEC   = 100;
    public const int NTSCPROG_FIELDS_PER_SEC  = 120;

    private bool m_bNTSC;
    private bool m_bDropFrame;
    private bool m_bProgressive;

    public TCSTD(bool bNTSC, bool bDropFrame, bool bProgressive)
    {
        Set(bNTSC, bDropFrame, bProgressive);
    }

    public void Set(bool bNTSC, bool bDropFrame, bool bProgressive)
    {
        m_bNTSC = bNTSC;
        m_bDropFrame = bDropFrame;
        m_bProgressive = bProgressive;
    }

    public bool IsNTSC()
    {
        return m_bNTSC;
    }

    public bool IsDropFrame()
    {
        return m_bDropFrame;
    }

    public bool IsProgressive()
    {
        return m_bProgressive;
    }

   /**
    * GetFieldsPerSec
    *
    * Returns the rounded field rate of this standard, as TC.GetFieldsPerSec does for a timecode.
    */
    public int GetFieldsPerSec()
    {
        if (m_bProgressive)
        {
            return m_bNTSC ? NTSCPROG_FIELDS_PER_SEC : PALPROG_FIELDS_PER_SEC;
        }
        return m_bNTSC ? NTSC_FIELDS_PER_SEC : PAL_FIELDS_PER_SEC;
    }

   /**
    * SetDefault
    *
    * Changes the default standard that TC objects built without a standard take.
    */
    public static void SetDefault(bool bNTSC, bool bDropFrame, bool bProgressive)
    {
        gTCSTD_Default.Instance.Set(bNTSC, bDropFrame, bProgressive);
    }

    public static int GetDefaultFieldsPerSec()
    {
        return gTCSTD_Default.Instance.GetFieldsPerSec();
    }
}

/**
 * gTCSTD_Default
 *
 * Holds the one default standard; it starts as PAL, interlaced, without drop frame.
 */
public static class gTCSTD_Default
{
    public static readonly TCSTD Instance = new TCSTD(false, false, false);
}
