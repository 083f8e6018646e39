#define TRACE

using System;
using System.Collections.Generic;
using System.Diagnostics;

public class TC
{
    public const uint INVALID_MASK      = 0x80000000; // 32 bits 0f TimeCode value
    public const uint NTSC_MASK         = 0x40000000; // 32 bits 0f TimeCode value
    public const uint DROPFRAME_MASK    = 0x20000000; // 32 bits 0f TimeCode value
    public const uint FLAGS_MASK        = 0xf0000000; // 32 bits 0f TimeCode value
    public const uint TIMECODE_MASK     = 0x00ffffff; // 32 bits 0f TimeCode value
    public const uint PROGRESSIVE_MASK  = 0x10000000; // 32 bits 0f TimeCode value

    private uint            m_uTC;              // internal 32 bit type


    /// <summary>
    /// Reads one packed BCD byte: the high nibble holds tens and the low nibble holds units, so
    /// 0x59 gives 59.
    /// </summary>
    private static UInt32 BCD2DEC(UInt32 x)  { return (((x & 0xf0) >> 4) * 10 + (x & 0x0f));}
    
    /// <summary>
    /// Packs a value of 0 to 99 into one BCD byte, so 59 gives 0x59; larger values spill past the
    /// byte.
    /// </summary>
    private static UInt32 DEC2BCD(UInt32 x) {return (x / 10 << 4) + (x % 10);}
    private static UInt32 RoundUp( double dbl) {
   	    return System.Convert.ToUInt32(Math.Ceiling(dbl));
    }

    private static uint Drop(uint uNonDropFieldCount)
    {
        // Scales a non-drop count by 29.97/30 and rounds up, so 30 becomes 29.97, which is ceiled
        // to 30.
        return RoundUp(uNonDropFieldCount * 29.97/30.0);
    }

    private static uint Undrop(uint uDropFieldCount)
    {
        // Scales a drop count back by 30/29.97 and rounds up, so 2997 becomes 3000.
        return RoundUp(uDropFieldCount * 30.0/29.97);
    }

    void SetVal(int uVal) {
      SetVal((uint) uVal);
    }

    void SetVal(uint uVal)
    {
        // Only the value bits are replaced; the flag bits in the top nibble are kept, so the
        // callers must pass a value that fits in TIMECODE_MASK.
        m_uTC = uVal | (m_uTC & FLAGS_MASK);
    }

    uint GetVal()
    {
        // The flag bits are masked off, so every field-count calculation sees only the low 24
        // bits.
        return m_uTC & TIMECODE_MASK;
    }


    /**
     * Format
     * Puts the input timecode string into a standard form. For example, a raw input timecode may be "1201". This timecode
     * would put as a timecode at twelve frames into the first second of the day. Let's say that we want to put this time
     * on a specific channel and set an in point at this timecode. Format would turn that string into valid timecode
     * strings, in this case, "00:00:12" or "00:00:12:00" and then set the out value of out point to be one frame after
     * the in value. As mentioned above, if bDuration is true, "1201" would resolve to "00:00:12" and out point would be
     * '00:00:12:10". Another thing to note is that the ':' character is a valid timecode separator in the official documentation
     * and '.' is supported as well. Also, ';' and ',' indicate that this timecode is a drop frame timecode and we don't verify
     * that where you use an indication such as that, that you are using the correct format. We simply replace ';' and ','
     * with ':'.
     * The above description applies in the case that bUseFields is true and in that case, the third way of timing is used,
     * second:frame:field.
     *
     * @param   instrTimecode       a plain string representing a user-input timecode string that is to be formatted.
     * @param   strTimecode         returns the formatted string. If the input values for timecode are invalid, strTimecode
     *                              will be an empty string.
     * @param   bDuration           boolean indicating whether the input string is a duration or a time. This matters for such
     *                              things as, using the example above, whether "1201" should be formatted 00:00:12, or
     *                              00:00:12:00. Duration or a specific timecode is also used to determine whether the field
     *                              to use is the second or the third in the string. This matters for "1201" which could be
     *                              "00:00:12" or "00:00:00:12". If bDuration == true, "1201" will be formatted as 00:00:12.
     * @param   bUseFields          Indicates whether to use the third in the timecode string, second:frame:field.
     * @return  Returns either true or false indicating whether the formatting was successful.
     */
    public static bool Format(string instrTimecode, out string strTimecode)
    {

        return Format(instrTimecode, out strTimecode, true);

    }

    public static bool Format(string instrTimecode, out string strTimecode, bool bDuration)
    {
        return Format(instrTimecode, out strTimecode, bDuration, false);
    }

    public static bool Format(string instrTimecode, out string strTimecode, bool bDuration, bool bUseField)
    {
       // The parsing works on a copy, so the caller's string is left untouched.
       string lpszHMSf = (string)instrTimecode.Clone();

       strTimecode = "";

       int iLen = lpszHMSf.Length;
       if(iLen == 0) 
       {
            lpszHMSf = "";
            return false;
       }

       // Eleven characters is the longest form accepted, "HH:MM:SS:FF".
       if(iLen>11) 
       {
           lpszHMSf = "";
           return false;
       }


       for(int i=0;i<iLen;i++) 
       {
          char cur = lpszHMSf[i];
          switch(cur) {
              case '.':
              case ':': 
              case ';': 
              case ',': 
                  break;

              default: 
          {
            // Only digits and the four separators are allowed; any other character fails the whole
            // parse before any value is built.
            if(cur>'9'|| cur<'0') 
            {
              lpszHMSf = "";
              return false;
            }
          }
          break;
          }
       }

        bool bVarToOne = false;

        // Only at 100 or 120 fields per second with fields requested does the separator before the
        // last number choose the field parity, so the separators are examined here, before they
        // are normalised below.
        if ((TCSTD.GetDefaultFieldsPerSec() == TCSTD.NTSCPROG_FIELDS_PER_SEC ||
        TCSTD.GetDefaultFieldsPerSec() == TCSTD.PALPROG_FIELDS_PER_SEC) && bUseField)
        {

            char curChar = lpszHMSf[iLen - 1];

            if (curChar == ':' || curChar == ';' || curChar == ',' || curChar == '.')
            {
                // A trailing separator is padded with "0" so that the character checks below and
                // the later split both see a final number.
                lpszHMSf += "0"; //add onto the end of the string so that the last character (frame number) is valid.
                iLen++;
            }

            char allButOneChar = '\0', allButTwoChar = '\0';

            if (iLen > 1)
            {
                allButOneChar = lpszHMSf[iLen - 2];
            }
            if (iLen > 2)
            {
                allButTwoChar = lpszHMSf[iLen - 3];
            }

            

            // A colon or semicolon as the second or third character from the end marks the second
            // field of a frame; '.' and ',' mark the first.
            if (allButOneChar == ':' || allButOneChar == ';' ||
                allButTwoChar == ':' || allButTwoChar == ';')
            {
                bVarToOne = true;   //true if the field number is to be 1, false if the field number is zero
            }
            
          }

        // All separators become ':' here, so any drop-frame marking given by ';' or ',' is not
        // kept in the parsed value.
        lpszHMSf = lpszHMSf.Replace('.',':');
        lpszHMSf = lpszHMSf.Replace(';',':');
        lpszHMSf = lpszHMSf.Replace(',',':');

        
        // After normalising, a trailing ':' would give an empty last element when split, so it is
        // padded with "0".
        if( lpszHMSf[(lpszHMSf.Length)-1] == ':')
        {
            lpszHMSf += "0";
            iLen++;
        }



        // A leading separator is removed by taking the last iLen-1 characters.
        if(lpszHMSf.Length != 0 && lpszHMSf[0]==':')
        {
            lpszHMSf = lpszHMSf.Substring(lpszHMSf.Length-(iLen-1));

        }

        



        List<string> sAry = new List<string>(); //temporary storage string
        string finalStr = "";

        // Whitespace control characters are split out and the pieces joined again, which removes
        // them before splitting on ':'.
        sAry.AddRange(lpszHMSf.Split(new char[] { '\r', '\n', '\t', '\f' },
        StringSplitOptions.RemoveEmptyEntries));

        foreach (string s in sAry)
        {
            finalStr += s;
        }

        sAry.Clear(); //clear the list because we don't need it for this step anymore

        //put the string in the split list. flatten once again.
        sAry.AddRange(finalStr.Split(new char[] {':'}));


        if (sAry.Count == 0)
        {
            lpszHMSf = "";
            return false;
        }



            // A single element means there were no separators; the digits are then read as packed
            // pairs taken from the right.
            if (sAry.Count == 1)
            {
                int iValue = 0;

                if (bDuration)
                {
                    int.TryParse(sAry[0], out iValue);
                    // For a duration, the whole number is read as frames and doubled into fields,
                    // then wrapped into a day by the int constructor.
                    TC atc = new TC(iValue*2);
                    if (atc.IsValid())
                    {
                        strTimecode = atc.ToString(bUseField);
                        return true;
                    }
                    else
                    {
                        lpszHMSf = "";
                        return false;
                    }


                }
                else    
                {
                    int frame = 0;
                    int second = 0;
                    int minute = 0;
                    int hour = 0;

                    int len = lpszHMSf.Length;
               

                    // For a time, the digits are read from the right in pairs: up to 2 digits give
                    // frames, up to 4 give seconds and frames, and so on.
                    if(len <=2)
                    {
                        int.TryParse(lpszHMSf, out frame);

                    }
                    else if(len <=4)
                    {
                        string framestr = lpszHMSf.Substring(lpszHMSf.Length-2);
                        string secondstr = lpszHMSf.Substring(0, len-2);                                        
                        int.TryParse(framestr, out frame);
                        int.TryParse(secondstr, out second);
                    }
                    else if(len <=6)
                    {
                        string framestr = lpszHMSf.Substring(lpszHMSf.Length-2);
                        string minutestr =  lpszHMSf.Substring(lpszHMSf.Length-4);
                        minutestr = minutestr.Substring(0,2);
                       
                        string hourstr = lpszHMSf.Substring(0, len - 4);
                        int.TryParse(framestr, out frame);
                        // With 5 or 6 digits the pairs are read into second and minute, so "1201"
                        // style packing shifts one unit compared with the 4-digit case.
                        int.TryParse(minutestr, out second);
                        int.TryParse(hourstr, out minute);

                    }
                    else 
                    {
                        string framestr = lpszHMSf.Substring(lpszHMSf.Length-2);
                        string secondstr = lpszHMSf.Substring(lpszHMSf.Length-4);
                        secondstr = secondstr.Substring(0,2);
                        string minutestr =  lpszHMSf.Substring(lpszHMSf.Length-6);
                        minutestr = minutestr.Substring(0,2);
                        string hourstr = lpszHMSf.Substring(0, len - 6);
                        int.TryParse(framestr, out frame);
                        int.TryParse(secondstr, out second);
                        int.TryParse(minutestr, out minute);
                        int.TryParse(hourstr, out hour);
                      

                    }                    

                    if ((TCSTD.GetDefaultFieldsPerSec() == TCSTD.NTSCPROG_FIELDS_PER_SEC ||
                        TCSTD.GetDefaultFieldsPerSec() == TCSTD.PALPROG_FIELDS_PER_SEC) && bUseField)
                        {
                            // At progressive rates with fields requested the typed number counts
                            // frames, so it is doubled and the parity flag adds one for the second
                            // field.
                            frame *= 2; //this updates field count so that the frame number is correct

                            if (bVarToOne == true)
                                {
                                    frame++;
                                }
                            
                        }

                    TC tc = new TC();

                    // Frame counts of a second or more are carried into the seconds; the test
                    // compares against the current total of a fresh TC rather than against one
                    // second.
                    if ((frame * 2) >= tc.GetTotalFields())
                        {
                            int fieldremainder = frame % (tc.GetFieldsPerSec() / 2);
                            int divided = frame / (tc.GetFieldsPerSec() / 2);

                            frame = fieldremainder;
                            second += divided;

                        }

                    // Frames are turned into fields here, so the TC constructor receives a field
                    // count.
                    int timevalue = frame*2;
                                       
                    Trace.WriteLine(String.Format("tc(nHour[{0}], nMinute[{1}], nSecond[{2}], nFrame[{3}] @ nField[{4}]", hour, minute, second, frame, timevalue));
                    TC aTC = new TC((uint)hour, (uint)minute, (uint)second, (uint)timevalue);
                    if (aTC.IsValid())
                    {
                        strTimecode = aTC.ToString(bUseField);
                        return true;
                    }
                    else
                    {
                        lpszHMSf = "";
                        return false;
                    }
                }


            }
            else
            {
                int iFrame=0;
                int iSecond = 0;
                int iMinute = 0;
                int iHour = 0;
                // Groups map from the right: four groups give h:m:s:f, three give m:s:f, two give
                // s:f.
                if (sAry.Count == 4)
                {
                    int.TryParse(sAry[0],out iHour);
                    int.TryParse(sAry[1],out iMinute);
                    int.TryParse(sAry[2],out iSecond);
                    int.TryParse(sAry[3],out iFrame);
                }
                else if (sAry.Count == 3)
                {
                    int.TryParse(sAry[0],out iMinute);
                    int.TryParse(sAry[1],out iSecond);
                    int.TryParse(sAry[2],out iFrame);
                }
                else if (sAry.Count == 2)
                {
                    int.TryParse(sAry[0],out iSecond);
                    int.TryParse(sAry[1],out iFrame);
                }
                else if (sAry.Count == 1)
                {
                    int.TryParse(sAry[0],out iFrame);
                }
                else if(sAry.Count >4)
                {
                    // With more than four groups only the last four are used and any leading
                    // groups are ignored.
                    int count = sAry.Count;
                    int.TryParse(sAry[count-4],out iHour);
                    int.TryParse(sAry[count-3],out iMinute);
                    int.TryParse(sAry[count-2],out iSecond);
                    int.TryParse(sAry[count-1],out iFrame);
                }
                else
                {
                   strTimecode = "";
                    return false;
                }

               
                 

             if ((TCSTD.GetDefaultFieldsPerSec() == TCSTD.NTSCPROG_FIELDS_PER_SEC ||
                TCSTD.GetDefaultFieldsPerSec() == TCSTD.PALPROG_FIELDS_PER_SEC) && bUseField)
                {
                    iFrame *= 2; //this updates field count so that the frame number is correct
                    if (bVarToOne == true)
                        {
                            iFrame++;
                        }
                }

                    TC tc = new TC();

                    if ((iFrame*2) >= tc.GetTotalFields())
                    {

                        int fieldremainder = iFrame % (tc.GetFieldsPerSec() / 2);
                        int divided = iFrame / (tc.GetFieldsPerSec() / 2);

                        iFrame = fieldremainder;
                        iSecond += divided;
                    }
                    
                    // The frame number is doubled into fields before the value is assembled;
                    // Assign then carries any overflow into the higher units.
                    TC atc = new TC((uint)iHour, (uint)iMinute, (uint)iSecond, (uint)(iFrame * 2));
                    if (atc.IsValid())
                    {
                        strTimecode = atc.ToString(bUseField);
                        return true;
                    }
                    else
                    {
                        lpszHMSf = "";
                        return false;
                    }

            }
    }
   /**
    * Add
    *
    *  Adds the input nFields to the current timecode, wrapping around at the end of the day.
    *
    * @param  nFields       the number of fields to add to the timecode
    *
    */
    public void Add(int nFields)
    {
        if (nFields < 0)
        {
            Subtract(-nFields);
            return;
        }
        // The sum may pass one day; it is reduced by at most one day, so a count larger than a
        // whole day is not fully wrapped.
        uint uTime = (uint)(GetVal() + nFields);

        if (IsNTSC())
        {
            if ((int)uTime >= GetFieldsPerDay())
            {
                uTime -= (uint)GetFieldsPerDay();
            }
        }
        else if ((int)uTime >= GetFieldsPerDay())
        {
            uTime -= (uint)GetFieldsPerDay();
        }
        SetVal(uTime);
        return;
    }
   /**
    * Subtract
    *
    *  Subtracts the input nFields from the current timecode, wrapping around at the start of the day.
    *
    * @param  nFields       the number of fields to subtract to the timecode
    *
    */
    public void Subtract(int nFields)
    {
        if (nFields < 0)
        {
            Add(-nFields);
            return;
        }
        // A result below zero wraps by one day; a difference larger than a day stays out of range.
        uint uTime = (uint)(GetVal() - nFields);
        
        if ((int)uTime < 0)
        {
            uTime += (uint)GetFieldsPerDay();
        }
        SetVal(uTime);
        return;
    }
   /**
    * Operator+
    *
    * Returns c1 + nFields
    * See Add for detailed description.
    */
    public static TC operator +(TC c1, int nFields)
    {
        TC newTC = new TC(c1);
        newTC.Add(nFields);
        return newTC;
    }
   /**
    * Operator-
    *
    * Returns c1 - nFields
    * See Subtract for detailed description.
    */
    public static TC operator -(TC c1, int nFields)
    {
        TC newTC = new TC(c1);
        newTC.Subtract(nFields);
        return newTC;
    }

        /**
     * Constructor
     *
     *  The TC class was created as a convenient representation of a timecode many methods
     *  that have another way of representing timecode could be easily used with this class.
     *  By default, uses the default timecode standard.
     *
     *  In the current implementation of TC, the timecode is still stored internally as a 32 bit
     *  unsigned int but has methods for getting the hour, minute, second, and field in string (readable)
     *  format or in a 32 bit value with the hour, minute, second, and field all counting individually up as
     *  standard timecode does. Also, it can be assigned to another TC or compared to a readable string.
     *  ** Please look under the headings below for the different types of timecode you can take the
     *  above def to mean. ** (= We use the word field two ways here, please see later).
     *
     * @param   void     
     */

    public TC() : this(gTCSTD_Default.Instance) { }

    
    /**
     * Constructor
     *
     *  The TC class was created as a convenient representation of a timecode many methods
     *  that have another way of representing timecode could be easily used with this class.
     *
     *  In the current implementation of TC, the timecode is still stored internally as a 32 bit
     *  unsigned int but has methods for getting the hour, minute, second, and field in string (readable)
     *  format or in a 32 bit value with the hour, minute, second, and field all counting individually up as
     *  standard timecode does. Also, it can be assigned to another TC or compared to a readable string.
     *  ** Please look under the headings below for the different types of timecode you can take the
     *  above def to mean. ** (= We use the word field two ways here, please see later).
     *
     * @param   rStd     Represents an object that holds information about the current timecode standard settings.
     */
    public TC(TCSTD rStd)
    {
        // The flag bits are taken from the standard; the field count starts at 0.
        m_uTC = rStd.IsNTSC() ? NTSC_MASK : 0;
        m_uTC |= rStd.IsDropFrame() ? DROPFRAME_MASK : 0;
        m_uTC |= rStd.IsProgressive() ? PROGRESSIVE_MASK : 0;
    }
    
    /**
     * Constructor
     *
     *  Creates a TC from a given hour, minute, second, and uField number.
     *  By default, uses the default timecode standard.
     *
     *  **See uField in class definition documentation**
     *
     * @param  uHour      hours
     * @param  uMin       minutes
     * @param  uSec       seconds
     * @param  uField     fields - if 2 bits specified for field (ex: "uField = 1 << 1"), counting begins for uField in leftmost 2 bits
     */
    public TC(uint uHour, uint uMin, uint uSec, uint uFields) : this(uHour, uMin, uSec, uFields, gTCSTD_Default.Instance) { }

    /**
     * Constructor
     *
     *  Creates a TC from a given hour, minute, second, and field number.
     *
     *
     *  **See uField in class definition documentation**
     *
     * @param  uHour      hours
     * @param  uMin       minutes
     * @param  uSec       seconds
     * @param  uField     fields - if 2 bits specified for field (ex: "uField = 1 << 1"), counting begins for uField in leftmost 2 bits
     * @param  rStd       Represents an object that holds information about the current timecode standard settings.
     */
    public TC(uint uHour, uint uMin, uint uSec, uint uFields, TCSTD rStd)
    {
        m_uTC = rStd.IsNTSC() ? NTSC_MASK : 0;
        m_uTC |= rStd.IsDropFrame() ? DROPFRAME_MASK : 0;
        m_uTC |= rStd.IsProgressive() ? PROGRESSIVE_MASK : 0;
        Assign((int)uHour, (int)uMin, (int)uSec, (int)uFields);
    }
    
    /**
     * Constructor
     *
     *  By default, uses the default timecode standard.
     *  By default, uses fields for the third part of the timing equation (input should be second:frame:field).
     *  By default, uses a duration string as input (I/O).
     *
     * @param  lpszHMSf   string for hours, minutes, seconds and fields
     */
    public TC(string lpszHMSf) : this(lpszHMSf, true) { }
    
    /**
     * Constructor
     *
     *  By default, uses the default timecode standard.
     *  By default, uses a duration string as input (I/O).
     *
     * @param  lpszHMSf         string for hours, minutes, seconds and fields
     * @param  bUseField        indicates whether the timecode string has fields as the third part of a timing equation (second:frame:field)
     *                          as opposed to the standard frames (second:frame).
     */
    public TC(string lpszHMSf, bool bUseField) : this(lpszHMSf, bUseField, true) { }

    /**
     * Constructor
     *
     *  By default, uses the default timecode standard.
     *
     * @param  lpszHMSf         string for hours, minutes, seconds and fields.
     * @param  bUseField        indicates whether the timecode string has fields as the third part of a timing equation (second:frame:field)
     *                          as opposed to the standard frames (second:frame).
     * @param  bDuration        indicates whether the string is a duration, which changes the formatting for the timecode.
     */
    public TC(string lpszHMSf, bool bUseField, bool bDuration) : this(lpszHMSf, bUseField, bDuration, gTCSTD_Default.Instance) { }
    /**
     * Constructor
     *
     *  Creates a TC by parsing the given timecode string.
     *
     * @param  lpszHMSf    hours:minutes:seconds:fields
     * @param  bUseField   use the third entity in lpszHMSf as fields as opposed to frames.
     * @param  bDuration   indicates whether the string is a duration, which changes the formatting for the timecode.
     * @param  rStd        Represents an object that holds information about the current timecode standard settings.
     */
    public TC(string lpszHMSf, bool bUseField, bool bDuration, TCSTD rStd)
    {
        m_uTC = rStd.IsNTSC() ? NTSC_MASK : 0;
        m_uTC |= rStd.IsDropFrame() ? DROPFRAME_MASK : 0;
        m_uTC |= rStd.IsProgressive() ? PROGRESSIVE_MASK : 0;
        this.Assign(lpszHMSf, bUseField, bDuration);
    }

    /**
     * Constructor
     *
     * Creates a copy of the TC that is input.
     *
     * @param   rTC     TC to be copied from.
     */
    public TC(TC rTC)
    {
        // The whole raw value is copied, flags included.
        m_uTC = rTC.m_uTC;
    }

    /**
     * Constructor
     *
     *  By default, uses the default timecode standard.
     *  The field count is wrapped into a single day.
     *
     * @param  nFieldCount       number of fields which will determine the hours minutes seconds and fields.
     */
    public TC(int nFieldCount) : this(nFieldCount, gTCSTD_Default.Instance) { }
    /**
     * Constructor
     *
     *  The field count is wrapped into a single day.
     *
     * @param  nFieldCount       number of fields which will determine the hours minutes seconds and fields.
     * @param  rStd              gives the class a standard at which to use when giving timecode values and holds information
     *                           about whether the current standard is NTSC, PAL, etc.
     */
    public TC(int nFieldCount, TCSTD rStd)
    {
        m_uTC = rStd.IsNTSC() ? NTSC_MASK : 0;
        m_uTC |= rStd.IsDropFrame() ? DROPFRAME_MASK : 0;
        m_uTC |= rStd.IsProgressive() ? PROGRESSIVE_MASK : 0;
        this.Assign(nFieldCount, rStd.IsDropFrame());
    }
    /**
     * Constructor
     *
     *  By default, uses the default timecode standard.
     *
     * @param  nFieldCount        number of fields which will determine the hours minutes seconds and fields.
     * @param  bDropFrameCount    passed on to Assign; the field count is not rescaled.
     */
    public TC(int nFieldCount, bool bDropFrameCount) : this(nFieldCount, bDropFrameCount, gTCSTD_Default.Instance) { }

    /**
     * Constructor
     *
     *  The field count is wrapped into a single day.
     *
     * @param  nFieldCount        number of fields which will determine the hours minutes seconds and fields.
     * @param  bDropFrameCount    passed on to Assign; the field count is not rescaled.
     * @param  rStd               gives the class a standard at which to use when giving timecode values and holds information
     *                            about whether the current standard is NTSC, PAL, etc.
     */
    public TC(int nFieldCount, bool bDropFrameCount, TCSTD rStd)
	{
        m_uTC = rStd.IsNTSC() ? NTSC_MASK : 0;
        m_uTC |= rStd.IsDropFrame() ? DROPFRAME_MASK : 0;
        m_uTC |= rStd.IsProgressive() ? PROGRESSIVE_MASK : 0;
        this.Assign(nFieldCount, bDropFrameCount);
	}

   /**
    * ToValue
    *
    * Returns the value of m_uTC.
    */
    public uint ToValue()
    {
        return m_uTC;
    }

   /**
    * FromValue
    *
    * Sets m_uTC to given dwVal value
    * @param   dwVal    raw internal value, including the flag bits.
    */
    public void FromValue(uint dwVal)
    {
        m_uTC = dwVal;
    }

   /**
    * IsValid
    *
    * Returns true only if the invalid flag is not set.
    */
    public bool IsValid()
    {
        return ((m_uTC & TC.INVALID_MASK) == 0);
        
    }

   /**
    * SetValid
    *
    * Depending on value of input bValid, either sets the valid flag of the
    * internal 32-bit unsigned integer or ors with the invalid mask.
    * @param    bValid      if true, current 32-bit integer's valid/invalid flag is
    *                       made valid, if not, flag made invalid.
    */
     public void SetValid(bool bValid)
     {
         if (bValid)
         {
             m_uTC &= ~INVALID_MASK;
         }
         else
         {
             m_uTC |= INVALID_MASK;
         }
     }
   /**
    * GetHour
    *
    * Gets the number of hours that the fields in a day translate to with respect to
    * this TC object's standard.
    */
     public int GetHour()
    {
        // The hour is found by dividing by the exact rate, so at 59.94 one hour is 215784 fields
        // rather than 216000.
        return (int)((double)GetVal() / (3600.0 * GetExactFieldsPerSec()));
    }
   /**
    * GetMinute
    *
    * Gets the number of minutes that this TC object's FPS timecode translates to.
    */
    public int GetMinute()
    {
        if (IsDropFrame())
        {
            // The hour part is removed using the exact rate, matching Assign, so the same base is
            // subtracted that Assign added.
            int remainingfields = (int)((GetVal() - (GetHour() * 60 * 60 * GetExactFieldsPerSec())));

            int minutes = 0;

            // This walks minute by minute, with the same full-length tenth minutes and shortened
            // other minutes that Assign uses, so that GetMinute inverts Assign in drop-frame mode.
            for (int i = 0; i < 60; i++)
            {
                int minfields = 0;

                if ((i == 0) || (i == 10) || (i == 20) || (i == 30) || (i == 40) || (i == 50))
                {
                    minfields = (60 * GetFieldsPerSec());
                }
                else
                {
                    minfields = (int)((60 * GetExactFieldsPerSec()));
                }

                if (remainingfields < minfields)
                {
                    break;
                }
                minutes++;
                remainingfields -= minfields;
            }

            return minutes;
        }
        else
        {
            // In non-drop mode the exact rate is a whole number (50, 60, 100 or 120), so this
            // division is exact.
            return (int)((GetVal() / (60 * GetExactFieldsPerSec())) % 60);
        }
    
    }

   /**
    * GetSecond
    *
    * Indicates the number of seconds that internal timecode translates to
    * considering the current FPS and NTSC/PAL.
    */
    public int GetSecond()
    {
        if(IsDropFrame())
        {
            int remainingfields = (int)((GetVal() - (GetHour() * 60 * 60 * GetExactFieldsPerSec())));

            int minutes =0;

            for (int i = 0; i < 60; i++)
            {
                int minfields = 0;

                if ((i == 0) || (i == 10) || (i == 20) || (i == 30) || (i == 40) || (i == 50))
                {
                    minfields = (60 * GetFieldsPerSec());
                }
                else
                {
                    minfields = (int)((60 * GetExactFieldsPerSec()));
                }

                if (remainingfields < minfields)
                {
                    break;
                }
                minutes++;
                remainingfields -= minfields;
            }

            // In a tenth minute nothing is dropped, so the seconds are simply the remaining fields
            // divided by the rounded rate.
            switch (minutes)
            {
                case 0:
                case 10:
                case 20:
                case 30:
                case 40:
                case 50:
                    return (remainingfields / GetFieldsPerSec());

                
            }

            int seconds = 0;

            for (int i = 0; i < 60; i++)
            {
                int minfields = ((60 * GetFieldsPerSec()) - ((int)((60 * GetExactFieldsPerSec()))));

                int secfields = GetFieldsPerSec();
                 
                // Second 0 of a non-tenth minute holds GetFieldsPerSec() minus the dropped count,
                // 60 - 4 = 56 fields at NTSC interlaced, which mirrors the shortened first second
                // in Assign.
                if (i == 0)
                {
                    secfields = secfields - minfields ;
                }

                if (remainingfields < secfields)
                {
                    break;
                }
                seconds++;
                remainingfields -= secfields;
            }
            return seconds;
        }
        else
        {
            return (int)((GetVal() / GetExactFieldsPerSec()) % 60);
        }
    }

   /**
    * GetField
    *
    * Indicates the number of fields that this internal timecode translates to
    * considering the current FPS and NTSC/PAL.
    */
    public int GetField()
    {
        if (IsDropFrame())
        {
            int remainingfields = (int)((GetVal() - (GetHour() * 60 * 60 * GetExactFieldsPerSec())));

            int minutes = 0;
            for (int i = 0; i < 60; i++)
            {
                int minfields =0;

                if ((i == 0) || (i == 10) || (i == 20) || (i == 30) || (i == 40) || (i == 50))
                {
                    minfields = (60 * GetFieldsPerSec());
                }
                else
                {
                    minfields = (int)((60 * GetExactFieldsPerSec()));
                }

                if (remainingfields < minfields)
                {
                    break;
                }
                minutes++;
                remainingfields -= minfields;
            }

            switch (minutes)
            {
                case 0:
                case 10:
                case 20:
                case 30:
                case 40:
                case 50:
                    return (remainingfields % GetFieldsPerSec());
            }

            int seconds = 0;

            for (int i = 0; i < 60; i++)
            {
                int secfields = GetFieldsPerSec();
                // The first second of a non-tenth minute is shortened by minfields fields; the
                // first minfields field numbers of that second are not stored, so minfields is
                // added to the remainder and the field number returned still counts from 0 at
                // the start of the second.
                if (i == 0)
                {
                    int minfields = ((60 * GetFieldsPerSec()) - ((int)((60 * GetExactFieldsPerSec()))));

                    secfields = secfields - minfields;

                    if (remainingfields >=  secfields)
                    {
                        remainingfields -= secfields;
                        seconds++;
                    }
                    else
                    {
                        // Second 0 of that minute starts at field number minfields, so the stored
                        // remainder is offset by the dropped count, as Assign stores it.
                        remainingfields += minfields;
                        break;
                    }
                }
                else
                {

                    if (remainingfields < secfields)
                    {
                        break;
                    }
                    remainingfields -= secfields;
                    seconds++;
                }
            }
            return remainingfields;
        }
        else
        {
            return (int)(GetVal() % GetFieldsPerSec());
        }

    }

   /**
    * GetFrame
    *
    * Returns the number of frames this TC translates to considering the current FPS.
    */
    public int GetFrame()
    {
        return GetField() / 2;
    }

   /*
    GetFieldCount()
    use GetTotalFields() instead
    */
    public int GetFieldCount()
    {
        return GetTotalFields();
    }

   /**
    * GetTotalFields
    *
    * Returns the timecode without the possible flags that are overlaid and represented or'ed bits
    * in the internal uint. See also: GetVal().
    */
    public int GetTotalFields()
    {
        return (int)GetVal();
    }

    public double GetTotalSeconds()
    {
        // GetVal() is a uint and the exact rate is a double, so the division is done in floating
        // point and the result keeps its fractional part.
        return (double)(GetVal() / GetExactFieldsPerSec());
    }

    public double GetExactTotalSeconds()
    {
        return (double)(GetVal() / GetExactFieldsPerSec());
    }

   /**
    * Decompose
    *
    * Puts the values for hours, minutes, seconds, and fields into the passed unsigned integers.
    * @param    ruHour      unsigned int to hold hours
    * @param    ruMin       unsigned int to hold minutes
    * @param    ruSec       unsigned int to hold seconds
    * @param    ruField     unsigned int to hold fields
    */
    public void Decompose(out uint ruHour, out uint ruMin, out uint ruSec, out uint ruField)
    {
        ruHour = (uint)GetHour();
        ruMin = (uint)GetMinute();
        ruSec = (uint)GetSecond();
        ruField = (uint)GetField();
    }

   /**
    * GetTimecode
    *
    * Returns the internal timecode in 32-bit format (hour*2^24 + minute*2^16 + second*2^8 + field).
    */
    public uint GetTimecode()
    {
        int uHour = GetHour();
        uint uMin = (uint)GetMinute();
        uint uSec = (uint)GetSecond();
        uint uField = (uint)GetField();
        // Each unit takes one byte, so GetHour 1, minute 2, second 3 and field 4 pack to
        // 0x01020304.
        return (uint)((uHour << 24) + (uMin << 16) + (uSec << 8) + uField) ;
    }

    public uint GetBCDTimecode()
    {
        int uHour = GetHour();
        uint uMin = (uint)GetMinute();
        uint uSec = (uint)GetSecond();
        uint uField = (uint)(GetField());
        // Fields are halved to frames before BCD packing, so the low byte carries frames and
        // AssignBCDTC must double it.
        return (DEC2BCD((uint)uHour) << 24) + (DEC2BCD(uMin) << 16) + (DEC2BCD(uSec) << 8) + DEC2BCD(uField/2);
    }

   /**
    * IsPAL
    *
    * Returns true if the NTSC flag is not set in the internal 32-bit encoded timecode.
    */
    public bool IsPAL()
    {
        return ((m_uTC & NTSC_MASK) == 0);

    }
   /**
    * IsNTSC
    *
    * Returns the NTSC flag from the internal 32-bit encoded timecode.
    */
    public bool IsNTSC()
    {
        return ((m_uTC & NTSC_MASK) == (NTSC_MASK));

    }

   /**
    * IsSDPAL
    *
    * Returns true only if the progressive flag is set to false and the
    * NTSC flag is not on in this internal 32-bit encoded timecode.
    * Otherwise, returns false.
    */
    public bool IsSDPAL()
    {
        return (IsPAL() && (!IsProgressive()));                         // PAL && !Progressive
    }

   /**
    * IsSDNTSC
    *
    * Returns true only if the progressive flag is set to false and the
    * NTSC flag is on in this internal 32-bit encoded timecode.
    * Otherwise, returns false.
    */
    public bool IsSDNTSC()
    {
        return (IsNTSC() && (!IsProgressive()));                         // NTSC && !Progressive
    }

   /**
    * IsProgressivePAL
    *
    * Returns true only if the progressive flag is set to true and the
    * NTSC flag is not on in this internal 32-bit encoded timecode.
    * Otherwise, returns false.
    */
    public bool IsProgressivePAL()
    {
        return (IsPAL() && IsProgressive());                         // PAL && Progressive
    }

   /**
    * IsProgressiveNTSC
    *
    * Returns true only if the progressive flag is set to true and the
    * NTSC flag is on in this internal 32-bit encoded timecode.
    * Otherewise, returns false.
    */
    public bool IsProgressiveNTSC()
    {
        return (IsNTSC() && IsProgressive());                         // NTSC && Progressive
    }

   /**
    * IsProgressive
    *
    * Returns the value of the progressive flag in the internal 32-bit encoded timecode.
    */
    public bool IsProgressive()
    {
        return ((m_uTC & PROGRESSIVE_MASK) == (PROGRESSIVE_MASK));
    }

   /**
    * IsDropFrame
    *
    * Returns the value of the drop frame flag in the internal 32-bit encoded timecode.
    */
    public bool IsDropFrame()
    {
        return ((m_uTC & DROPFRAME_MASK) == (DROPFRAME_MASK));
    }
    
   /**
    * GetFieldsPerSec
    *
    * Returns the value of the fields per second as it corresponds to the internal 32 bits.
    * (progressive and NTSC/PAL bits) Rounds anything that is truly fractional.
    * For one that is fractional, see GetExactFieldsPerSec.
    *
    */
    public int GetFieldsPerSec()
    {
        if (IsProgressive() == true)
        {
            if (IsNTSC() == false)
            {
                return 100;                                // PAL
            }
            else
            {
                return 120;                                        // NTSC
            }
        }
        else
        {
            if (IsNTSC() == false)
            {
                return 50;
            }
            else
            {
                return 60;
            }
        }
    }
   /**
    * GetFieldsPerDay
    *
    * Returns the number of fields that are contained in 24 hours for
    * this standard.
    */
    public int GetFieldsPerDay()
    {
        // The product is truncated to an int; at 59.94 fields per second a day is
        // (int)(86400*59.94) = 5178816 fields.
        return (int)(60 * 60 * 24 * GetExactFieldsPerSec()); 
    }

   /**
    * GetExactFieldsPerSec
    *
    * Returns the value of the fields per second as it corresponds to the internal 32 bits.
    * (progressive and NTSC/PAL bits) Does not round fractional values.
    * For rounding, see GetFieldsPerSec.
    */
    public double GetExactFieldsPerSec()
    {
        if (IsProgressive())
        {
            if (IsNTSC())
            {
                double nFPS = 119.88;                                                    //NTSC progressive field rate
                // The reduced rate applies only while the drop-frame flag is set; without it NTSC
                // progressive counts a whole 120 fields per second.
                return (IsDropFrame())? nFPS : 120;
            }
            else
            {
                return 100;                               //PAL progressive field rate
            }
        }
        else
        {
            if (IsNTSC())
            {
                double nFPS = 59.94;                                                     //NTSC field rate
                // The reduced rate applies only while the drop-frame flag is set; without it NTSC
                // interlaced counts a whole 60 fields per second.
                return (IsDropFrame())? nFPS : 60;
            }
            else
            {
                return 50;                               //PAL field rate
            }
        }
     }

    public int GetExactFieldsPerDay()
    {
        return (int)(60 * 60 * 24 * GetExactFieldsPerSec());
    }

   /**
    * Assign
    *
    * Sets the timecode to the input field count, wrapped into a single day.
    *
    * @param     nFieldCount           the number of fields that this timecode has counted since 00:00:00 00
    * @param     bDropFrameCount       not used; the field count is stored as given.
    */
    public void Assign(int nFieldCount, bool bDropFrameCount)
    {
        int dayFields = GetExactFieldsPerDay();

        // A count exactly equal to dayFields is not wrapped, because the test is strictly greater
        // than; only larger counts are reduced modulo the day.
        if (nFieldCount > dayFields)
        { 
            nFieldCount = nFieldCount % dayFields;
        }
        else if (nFieldCount < 0)
        {
            // A negative count is wrapped once by adding a day, so counts below minus one day
            // remain negative and become large values when cast to uint.
            nFieldCount = (nFieldCount + dayFields) % dayFields;
        }

        SetVal((uint)nFieldCount);
    }

    /**
     * Assign
     *
     *  Sets the values of the uint at which this method is called to the four parameters. Only accurately sets the values up to
     *  the field count of the TC at which Assign is called.
     *    
     * @param  nHour        hours
     * @param  nMin         minutes
     * @param  nSec         seconds
     * @param  nField       fields  
     */
    public void Assign(uint nHour, uint nMin, uint nSec, uint nField)
    {
        Assign((int)nHour, (int)nMin, (int)nSec, (int)nField);
    }

   /**
    * Assign
    *
    * Sets the timecode from hours, minutes, seconds and fields. Overflowing fields, seconds and minutes are carried
    * into the next unit, and in drop frame mode the dropped fields of each minute are accounted for.
    *
    * @param  nHour        hours
    * @param  nMin         minutes
    * @param  nSec         seconds
    * @param  nField       fields  
    */
    public void Assign(int nHour, int nMin, int nSec, int nField)
    {
        
        // The carries run in this order, fields then seconds then minutes, so that each overflow
        // has already reached the next unit before that unit is normalised; for example 0:59:59
        // plus 60 fields at 60 fields/s becomes 1:00:00 plus 0.
        while (nField >= GetFieldsPerSec()) { nField -= GetFieldsPerSec(); nSec++; }
        while (nSec >= 60) { nSec -= 60; nMin++; }
        int extrahours = 0;
        while (nMin >= 60) { nMin -= 60; extrahours++; }
        // Carried hours are applied only if the result stays below 24; otherwise the extra hours
        // are discarded and the original nHour is kept.
        if (nHour + extrahours < 24 ) nHour += extrahours;
        // In drop-frame mode the hour base uses the exact rate, so one hour at 59.94 is
        // (int)(3600*59.94) = 215784 fields rather than 216000; the per-minute loop below then
        // adds whole minutes on top of that base.
        uint nNewVal = (uint)(nHour * 60 * 60 * GetExactFieldsPerSec());

        if (IsDropFrame())
        {
            for (int i = 0; i < nMin; i++)
            {
                uint minfields = 0;

                // Minutes 0, 10, 20, 30, 40 and 50 count the full rounded rate (60*60 = 3600
                // fields at 60), every other minute counts the truncated exact rate
                // ((int)(60*59.94) = 3596 fields), which is where the dropped fields go.
                if ((i == 0) || (i == 10) || (i == 20) || (i == 30) || (i == 40) || (i == 50))
                {
                    minfields = (uint)(60 * GetFieldsPerSec());
                }
                else
                {
                    minfields = (uint)(60 * GetExactFieldsPerSec());
                }
                nNewVal += minfields;
            }
            switch (nMin)
            {
                case 0:
                case 10:
                case 20:
                case 30:
                case 40:
                case 50:
                    nNewVal += (uint)(nSec * GetFieldsPerSec());
                    nNewVal += (uint)nField;
                    SetVal(nNewVal);
                    return;
            }

            // minfields2 is the number of fields dropped at the start of a non-tenth minute: 60*60
            // - (int)(60*59.94) = 3600 - 3596 = 4 at NTSC interlaced.
            uint minfields2 = (uint)(60 * GetFieldsPerSec() - ((int)((60 * GetExactFieldsPerSec()))));

            // In a non-tenth minute second 0 is short by minfields2 fields, so it contributes only
            // GetFieldsPerSec() - minfields2 (60 - 4 = 56), and each later second contributes a
            // full GetFieldsPerSec().
            if (nSec > 0)
            {
                nNewVal += (uint)(GetFieldsPerSec() - minfields2);
                nNewVal += (uint)((nSec - 1) * GetFieldsPerSec());
                nNewVal += (uint)nField;
            }
            else
            {
                // At second 0 of a non-tenth minute, field numbers below minfields2 do not exist,
                // so they are left out and the value lands on the first counted field of that
                // minute; field minfields2 is the first stored field of the minute.
                if (nField >= minfields2)
                {
                    nNewVal += (uint)(nField - minfields2);
                }
            }
        }
        else
        {
            nNewVal += (uint)(nMin * 60 * GetExactFieldsPerSec());
            nNewVal += (uint)(nSec * GetExactFieldsPerSec());
            nNewVal += (uint)nField;
        }

        SetVal(nNewVal);


       
    }

   /**
    * AssignTC
    *
    * Assigns the hour, minute, second, and field to a 32-bit value.
    * @param  uTC       32-bit timecode in which m_uTC takes the values from translated
    *                   into contiguous hour, minute, second, and field timing.
    */
    public void AssignTC(uint uTC)
    {
        // The field masks take 5 bits for hours and 7 bits for minutes, seconds and fields (up to
        // 119 at progressive rates), matching the layout produced by GetTimecode.
        Assign((uTC >> 24) & 0x1f,
                (uTC >> 16) & 0x7f,
                (uTC >> 8) & 0x7f,
                uTC & 0x7f);
    }

   /**
    * AssignBCDTC
    *
    * Assigns the hour, minute, second, and field to a 32-bit value in binary coded decimal format.
    * @param  uTC       32-bit timecode in which m_uTC takes the values from translated
    *                   into contiguous hour, minute, second, and field timing.
    */
    public void AssignBCDTC(uint uBCDTC)
    {
        // The last BCD byte holds frames, so it is doubled into fields; this mirrors
        // GetBCDTimecode, which packs uField/2. In BCD, hours (up to 0x23) need six bits and
        // frames (up to 0x59) seven.
        Assign(BCD2DEC((uBCDTC>>24)&0x3f),
               BCD2DEC((uBCDTC>>16)&0x7f),
               BCD2DEC((uBCDTC>>8)&0x7f),
               BCD2DEC(uBCDTC&0x7f)*2);
    }

    /**
     * Assign
     *
     *  Copies the timecode, assuming that we are talking about actual timecode values and not durations and
     *  that fields are the third entity in the timecode string (second:frame:field), returns the result.
     *
     * @param     lpszHMSf       string for hours, minutes, seconds, and fields.
     * @return    bool           true if the formatting works out, false otherwise.
     */
    public bool Assign(string lpszHMSf)
    {
        return Assign(lpszHMSf, true, false);
    }

   /**
    * AssignTimecode
    *
    * Copies the timecode..
    *
    * @param     lpszHMSf       string for hours, minutes, seconds, and fields.
    * @param     bUseField      indicates whether or not you are sending field numbers or frame numbers as the third entry in the timing equation.
    * @param     bDuration      indicates whether or not the timecode string is a duration or a timecode. If it is a timecode, the default
    *                               formatting does not apply that there will be an extra value on the end because you are formatting for a real timecode
    *                               and not a duration, i.e., Format("0:1:2") = 00:01:02 but Format("0:1:2:0", false) = 00:01:02:00.
    * @return    bool           true if the formatting works out, false otherwise.
    */
    public bool Assign(string lpszHMSf, bool bUseField, bool bDuration)
    {
        string tempHMSF;
        if (TC.Format(lpszHMSf, out tempHMSF, bDuration, bUseField) == false)
        {
            SetVal(0);
            SetValid(false);
            return false;
        }

        SetValid(true);

        // Format always yields "HH:MM:SS?FF", so fixed offsets are used: 0 for hours, 3 for
        // minutes, 6 for seconds and 9 for the last number, with the separators at 2, 5 and 8.
        string valueString = tempHMSF.Substring(9,2);

        uint uVal;
        int valueint;
        int.TryParse(valueString, out valueint);


        // In progressive mode with fields, the separator before the last number gives the parity:
        // '.' or ',' for an even field and ':' or ';' for an odd one.
        if (IsProgressive() && bUseField)
        {
            if (tempHMSF[8] == '.' || tempHMSF[8] == ',')
            {
                valueint *= 2;
            }
            else if (tempHMSF[8] == ':' || tempHMSF[8] == ';')
            {
                valueint *= 2;
                valueint += 1;
            }
        }

        int valueintmult2 = valueint * 2;


        uVal = (uint)(valueintmult2);

        // Any computed field number of one second or more marks the value invalid, but parsing
        // goes on so that the time is still stored.
        if (uVal >= (uint)GetFieldsPerSec())
        {
            SetValid(false);
        }
        if ((IsProgressive() == false) && (bUseField == true))
        {
            if (tempHMSF[8] == ':')
            {
                uVal += 1;
            }
        }

        // uVal is built here only for the range checks; the stored value comes from the Assign
        // call below.
        int fps = (int)GetExactFieldsPerSec();

        valueString = tempHMSF.Substring(6, 2);
        int value;
        int.TryParse(valueString, out value);
        uVal += (uint)(value * fps);

        if (IsProgressive() == false)
        {
            // A second above 60 or an unexpected separator marks the value invalid; a second of
            // exactly 60 passes this check.
            if ((value > 60) || (tempHMSF[5] != ':' && tempHMSF[5] != '.'))
            {
                SetValid(false);
            }
        }

        valueString = tempHMSF.Substring(3, 2);
        int minuteValue;
        int.TryParse(valueString, out minuteValue);
        uVal += (uint)(((minuteValue * fps) * 60));

        if (IsProgressive() == false)
        {
            if ((minuteValue >= 60) || (tempHMSF[2] != ':' && tempHMSF[2] != '.'))
            {
                SetValid(false);
            }
        }

        valueString = tempHMSF.Substring(0, 2);
        int hourValue;
        int.TryParse(valueString, out hourValue);
        uVal += (uint)(hourValue * fps * 60 * 60);
        // Hours of 24 or more mark the value invalid but are still passed to Assign.
        if (hourValue >= 24)
        {
            SetValid(false);
        }

        // Assign normalises the parts and writes the value; SetVal leaves the flags alone, so a
        // validity flag already cleared above survives this call.
        Assign(hourValue, minuteValue, value, valueintmult2);

        return this.IsValid();
        

    }

   /**
    * Assign
    *
    * Assigns a TC object to this TC object, copying m_uTC along with all of its flags.
    * @param    rTC            TC  object to be assigned
    */
    public void Assign(TC rTC)
    {
        m_uTC = rTC.m_uTC;
    }

   /**
    * Clear
    *
    * Clears the value of m_uTC (the timecode encoded bits) (sets to 0)
    */
    public void Clear()
    {
        SetVal(0);
    }
   /**
    * IsNull
    *
    * Returns true if the value of the timecode in the internal value of this
    * TC is null. Otherwise, returns false.
    */
    public bool IsNull()
    {
        return (GetVal() == 0);
    }

    public void ToString(out string rStr)
    {
        ToString(out rStr, true);
    }
    /**
     * ToString
     *
     * Returns a readable timecode string of the value in each of the four
     * bit-spaces that corespond to idividual tens and fields and seconds and fields and minutes
     * and fields and hours and fields in that order, it is assumed that we are using white space
     * between 12 and 2 am as the date change over.
     * @param    rStr    Returns readable string
     * @param    bUseField   use the third field to indicate the number of fields rather than the number of frames.
     */
    public void ToString(out string rStr, bool bUseField)
    {
        rStr = "";

        if (!IsValid())
        {
            rStr = "";
            return;
        }

        // Only bit 0 of the raw value is tested, so ':' is chosen for odd field counts and '.' for
        // even ones.
        uint fFlag = (uint)(bUseField ? m_uTC & 0x0001 : 0);
        uint uHour = (uint)GetHour();
        uint uMin = (uint)GetMinute();
        uint uSec = (uint)GetSecond();
        uint uFrame = (uint)GetFrame();

        if (IsProgressive())
        {
            if (bUseField)
            {
                bool oddFrame = false;
                if ((uFrame % 2) != 0)
                {
                    oddFrame = true;
                }
                // Here uFrame is a progressive field-pair count; halving gives the frame and the
                // odd bit chooses the separator.
                uFrame = uFrame / 2;
                if (oddFrame)
                {
                    if (IsDropFrame())
                    {
                        rStr = String.Format( "{0:00}:{1:00}:{2:00};{3:00}", uHour, uMin, uSec, uFrame);
                        return;
                    }
                    else
                    {
                        rStr = String.Format("{0:00}:{1:00}:{2:00}:{3:00}", uHour, uMin, uSec, uFrame);
                        return;
                    }

                }
                else
                {
                    if (IsDropFrame())
                    {
                        rStr = String.Format("{0:00}:{1:00}:{2:00},{3:00}", uHour, uMin, uSec, uFrame);
                        return;
                    }
                    else
                    {
                        rStr = String.Format("{0:00}:{1:00}:{2:00}.{3:00}", uHour, uMin, uSec, uFrame);
                        return;
                    }

                }
            }
            else
            {
                if (IsDropFrame())
                {
                    rStr = String.Format("{0:00}:{1:00}:{2:00},{3:00}", uHour, uMin, uSec, uFrame);
                    return;
                }
                else
                {
                    rStr = String.Format("{0:00}:{1:00}:{2:00}.{3:00}", uHour, uMin, uSec, uFrame);
                    return;
                }
            }
        }
        else
        {
            rStr = String.Format((fFlag != 0) ? "{0:00}:{1:00}:{2:00}:{3:00}" : "{0:00}:{1:00}:{2:00}.{3:00}",uHour, uMin, uSec, uFrame);
        }

        return;
    }



    /**
     * ToString
     *
     * Returns a readable string that will always format each of the tree numbers
     * to two possible digits even if one of the values, say hour, is zero. It is assumed
     * that fields, frames, and seconds, and hours and minutes are counted from 0 to
     * 59, 2/24 / 60 and do not have values that are greater to the left.
     *
     * @return   string      readable output of internal timecode.
     */
    public override string ToString()
    {
        return this.ToString(true);
    }

   /**
    * ToString
    *
    * Provides a string with the timecode. Input parameter indicates whether or not the user is asking for
    * fields as the third parameter in the readable format or not. If it's asking for frames, then fields will
    * never contain an odd number.
    *
    *
    * @return   string      readable output of internal timecode.
    */
    public string ToString(bool bUseField)
    {
        string s;
        this.ToString(out s, bUseField);
        return s;
    }
    
    /**
     * ToShortString
     *
     * Provides a short string of the fields counted in this timecode. The string format is minute:second without
     * any possibiltiy of error checking.
     *
     * @return   string      readable output of internal timecode.
     */
    public string ToShortString()
    {
        return ToShortString(true);
    }

    /*
     * ToShortString
     *
     * Provides a minute:second string of the timecode, or "--:--" if the timecode is invalid.
     *
     *
     * @return   string      readable output of internal timecode.
     */
     public string ToShortString(bool bUseField)
    {
        if (!IsValid())
        {
            return "--:--";
        }
        uint fields = GetVal();

        uint s;
        uint m;
        uint tempfields = fields;
        // This always uses the interlaced rates, 60 or 50, even when the progressive flag is set.
        uint fieldspersec = (uint)((IsNTSC()) ? 60 : 50);
        uint totalSeconds = tempfields / fieldspersec;
        tempfields = totalSeconds;
        s = tempfields % 60;
        tempfields /= 60;
        m = tempfields % 60;

        return String.Format("{0:00}:{1:00}", m, s);

    }

   /**
    * ToPAL
    *
    * Changes the current standard to be PAL. I.E., clears the flag that indicates NTSC in this standard.
    */
    public void ToPAL()
    {
        this.ToPAL(true);
    }

   /**
    * ToPAL
    *
    * Changes the current standard to be PAL. I.E., clears the flag that indicates NTSC in this standard.
    * Also can be used to adjust the time to preserve the count, but in a different way. This is good if you want
    * to get the timecode string in PAL terms, but it may not be useful for getting the field count. It would likely
    * always be better to Convert the TC.
    * @param    bAdjust     true uses Decompose, changes the PAL/NTSC flag, then rebuilds with Assign, false just changes the flag.
    */
    public void ToPAL(bool bAdjust)
    {
        if (this.IsNTSC())
        {
            if (bAdjust)
            {
                uint uHour, uMin, uSec, uField;
                Decompose(out uHour, out uMin, out uSec, out uField);

                // The field number is clamped to the PAL maximum before rebuilding, because NTSC
                // allows more fields per second than PAL.
                if (this.IsProgressive())
                {
                    if (uField >= 100)
                    {
                        uField = 99;
                    }
                }
                else if (uField >= 50)
                {
                    uField = 49;
                }
                //mask out to ensure a PAL TC
                m_uTC &= ~NTSC_MASK;
                Assign(uHour, uMin, uSec, uField);
            }
            else
            {
                //mask out to ensure a PAL TC
                m_uTC &= ~NTSC_MASK;
            }
        }
    }


    /**
     * ToNTSC
     *
     * Changes the current standard to be NTSC. I.E., sets the flag that indicates NTSC in this standard.
     */
    public void ToNTSC()
    {
        this.ToNTSC(true);
    }
    /**
     * ToNTSC
     *
     * Changes the current standard to be NTSC. I.E., sets the flag that indicates NTSC in this standard.
     * Also can be used to adjust the time to preserve the count, but in a different way. This is good if you want
     * to get the timecode string in NTSC terms, but it may not be useful for getting the field count. It would likely
     * always be better to Convert the TC.
     * @param    bAdjust     true uses Decompose, changes the PAL/NTSC flag, then rebuilds with Assign, false just changes the flag.
     */
    public void ToNTSC(bool bAdjust)
    {
        if (IsPAL())
        {
           if(bAdjust)
           {
               uint uHour, uMin, uSec, uField;
               Decompose(out uHour,out  uMin,out uSec,out uField);
               //set the flag to ensure an NTSC TC
               m_uTC |= NTSC_MASK;
               Assign(uHour, uMin, uSec, uField);
           }
           else
           {
                //set the flag to ensure an NTSC TC
                m_uTC |= NTSC_MASK;
           }
        }
       
    }

   /**
    * Convert
    *
    * Converts the current timecode represented by this TC object to a timecode with the standard defined in the
    * TCSTD object sent into the function.
    *
    * @param    rRefStandard        A standard we want this timecode to be converted to.
    */
    public void Convert(TCSTD rRefStandard)
    {
        TC theRefTC = new TC(rRefStandard);

        this.Convert(theRefTC);
    }

    /**
     * Convert
     *
     * Converts the current timecode represented by this TC to a timecode represented by the TC object
     * sent in, rRefStandard.
     *
     * @param    rRefStandard     A TC object with the internal standard to which this TC object will be
     *                            converted.
     */
    public void Convert(TC rRefStandard)
    {
        int baseFps = rRefStandard.GetFieldsPerSec();

        uint newVal = GetVal();

        if (baseFps != GetFieldsPerSec())
        {
           int curFpsPS = GetFieldsPerSec();
            int remainder;
            // Whole seconds are kept and moved to the new rate; the leftover fields are clamped,
            // so 1 second and 55 fields at 60 become 1*50 + 50 at PAL.
            int times = System.Math.DivRem((int)newVal, curFpsPS, out remainder);
            newVal = (uint)(times * baseFps);
            
            
            newVal += (uint)((remainder >= baseFps)? baseFps: remainder);

        }

        // The flags are taken from the reference as well, so after this call the standard,
        // drop-frame and progressive bits all match rRefStandard.
        m_uTC = (rRefStandard.m_uTC & FLAGS_MASK) | newVal;
        return;
    }

    /**
     * SetDropFrame
     *
     * Changes the internal drop frame flag to the value of the input bDropFrame parameter.
     *
     * @param    bDropFrame      indicates whether to set the drop frame flag on or off.
     */
    public void SetDropFrame(bool bDropFrame)
    {
        this.SetDropFrame(bDropFrame, true);
    }
    /**
     * SetDropFrame
     *
     * Changes the internal drop frame flag to the value of the input bDropFrame parameter.
     *
     * @param    bDropFrame      indicates whether to set the drop frame flag on or off.
     * @param    bAdjust         not used; the field count is left unchanged.
     */
    public void SetDropFrame(bool bDropFrame, bool bAdjust)
    {
        if (bDropFrame)
        {
            m_uTC |= DROPFRAME_MASK;
        }
        else
        {
            m_uTC &= ~DROPFRAME_MASK;
        }
    }

   /**
    * Add
    *
    * Adds the input timecode to the internal timecode after appropriately converting units etc.
    *
    * @param    rTC      timecode to be added
    */
    public void Add(TC rTC)
    {
        uint uTime;

        // Only a difference in the NTSC flag triggers a conversion; a difference in drop-frame or
        // progressive is ignored here.
        if (((m_uTC ^ rTC.m_uTC) & NTSC_MASK) != 0) 
        {
            TC tempTC = new TC(rTC);
            tempTC.Convert(this);

            uTime = GetVal() + tempTC.GetVal();
        }
        else
        {
            uTime = GetVal() + rTC.GetVal();
        }
        

        if ((int)uTime >= GetExactFieldsPerDay())
        {
            uTime -= (uint)GetExactFieldsPerDay();
        }

        SetVal(uTime);

    }

   /**
    * Subtract
    *
    * Subtracts the input timecode from the internal timecode after appropriately converting units etc.
    *
    * @param    rTC      timecode to be subtracted
    */
    public void Subtract(TC rTC)
    {
        uint uTime;
        if (((m_uTC ^ rTC.m_uTC) & NTSC_MASK) != 0) 
        {
            TC tempTC = new TC(rTC);
            tempTC.Convert(this);

            uTime = GetVal() - tempTC.GetVal();
        }
        else
        {
            uTime = GetVal() - rTC.GetVal();
        }

        if ((int)uTime < 0) 
        {
            uTime += (uint) GetExactFieldsPerDay();
        }
        SetVal(uTime);
    }

   /*
    * Negate
    */
    public void Negate()
    {
       // Subtracting a copy of itself twice turns v into -v, wrapped by one day: 0 - v + day = day
       // - v.
       TC tc = new TC(this);
       Subtract(tc);
       Subtract(tc);
    }

    public override bool Equals(Object obj)
    {
        if (!(obj is TC))
        {
            return false;
        }

        TC tcobj = obj as TC;

        return this == tcobj;
    }

    public override int GetHashCode()
    {
        return m_uTC.GetHashCode();
    }

   /**
    * Operator+
    *
    * Returns c1 + c2
    * See Add for detailed description.
    */
    public static TC operator +(TC c1, TC c2)
    {
        TC newTC = new TC(c1);
        newTC.Add(c2);
        return newTC;
    }

   /**
    * Operator-
    *
    * Returns c1 - c2
    * See Subtract for detailed description.
    */
    public static TC operator -(TC c1, TC c2)
    {
        TC newTC = new TC(c1);
        newTC.Subtract(c2);
        return newTC; 
    }

   /*
    * Operator==
    * Returns boolean indicating whether the two are the same value.
    */
    public static bool operator ==(TC c1, TC c2)
    {
        // Equality and the ordering operators compare the whole m_uTC, flags included, so an
        // invalid flag or a different drop-frame flag changes the result; a null operand throws.
        if (((c1.m_uTC ^ c2.m_uTC) & NTSC_MASK) != 0)
        {
            TC tempTC = new TC(c2);
            tempTC.Convert(c1);
            return (c1.m_uTC == tempTC.m_uTC);
        }
        else
        {
            return (c1.m_uTC == c2.m_uTC);
        }
    }

   /*
    * Operator!=
    * Returns boolean indicating whether the two are not the same value.
    */
    static public bool operator !=(TC c1, TC c2)
    {
        if (((c1.m_uTC ^ c2.m_uTC) & NTSC_MASK) != 0)
        {
            TC tempTC = new TC(c2);
            tempTC.Convert(c1);
            return (c1.m_uTC != tempTC.m_uTC);
        }
        else
        {
            return (c1.m_uTC != c2.m_uTC);
        }
    }
   /*
    * Operator<=
    * Returns boolean indicating whether the first value is LESS than
    * OR EQUAL to the second value.
    */
    static public bool operator <=(TC c1, TC c2)
    {
        if (((c1.m_uTC ^ c2.m_uTC) & NTSC_MASK) != 0)
        {
            TC tempTC = new TC(c2);
            tempTC.Convert(c1);
            return (c1.m_uTC <= tempTC.m_uTC);
        }
        else
        {
            return (c1.m_uTC <= c2.m_uTC);
        }
    }
   /*
    * Operator>=
    * Returns boolean indicating whether the first value is GREATER than OR
    * EQUAL to the second value.
    */
    static public bool operator >=(TC c1, TC c2)
    {
        if (((c1.m_uTC ^ c2.m_uTC) & NTSC_MASK) != 0)
        {
            TC tempTC = new TC(c2);
            tempTC.Convert(c1);
            return (c1.m_uTC >= tempTC.m_uTC);
        }
        else
        {
            return (c1.m_uTC >= c2.m_uTC);
        }
    }
   /*
    * Operator<
    * Returns boolean indicating whether the first value is LESS than
    * the second value.
    */
    static public bool operator <(TC c1, TC c2)
    {
        if (((c1.m_uTC ^ c2.m_uTC) & NTSC_MASK) != 0)
        {
            TC tempTC = new TC(c2);
            tempTC.Convert(c1);
            return (c1.m_uTC < tempTC.m_uTC);
        }
        else
        {
            return (c1.m_uTC < c2.m_uTC);
        }
    }
   /*
    * Operator>
    * Returns boolean indicating whether the first value is GREATER
    * than the second value.
    */
    static public bool operator >(TC c1, TC c2)
    {
        if (((c1.m_uTC ^ c2.m_uTC) & NTSC_MASK) != 0)
        {
            TC tempTC = new TC(c2);
            tempTC.Convert(c1);
            return (c1.m_uTC > tempTC.m_uTC);
        }
        else
        {
            return (c1.m_uTC > c2.m_uTC);
        }
    }

   /**
    * HitTest
    *
    * Returns true if the internal timecode is greater than or equal to
    * the input tcIn and less than the given tcOut or is greater than tcOut
    * and less than tcIn.
    * @param     tcIn   timecode in to be compared.
    * @param     tcOut  timecode out to be compared.
    */
    public bool HitTest(TC tcIn, TC tcOut) 
    {

        if (tcOut >= tcIn) 
        {
            if (this >= tcIn && this < tcOut) 
            {
                return true;
            }
        }
        else {
            // For a range that wraps past midnight, a hit is either from tcIn to the end of the
            // day or from the start of the day to tcOut.
            if (this >= tcIn && (int)GetVal() < GetFieldsPerDay()) 
            {
                return true;
            }
            if (GetVal() >= 0 && this < tcOut) 
            {
                return true;
            }
        }
        return false;
    }
    
    public TC FromTC(uint uTC, TCSTD rStd)
    {
        TC projTC = new TC(rStd);
        projTC.AssignTC(uTC);
        return projTC;
    }

    public TC FromBCDTC(uint uBCDTC, TCSTD rStd)
    {
        TC projTC = new TC(rStd);
        projTC.AssignBCDTC(uBCDTC);
        return projTC;
    }

    public TC Span(TC rtcStart, TC rtcEnd)
    {
        if (rtcEnd >= rtcStart)
        {
            return rtcEnd-rtcStart;
        }
        // When the end comes before the start, the span wraps midnight: end + (day - start).
        TC tcStart = new TC(rtcStart);
        tcStart.Negate();
        return rtcEnd + tcStart;
    }

    public TC CreateInvalidTC()
    {
        TC tc = new TC();
        // A fresh TC has a field count of 0, so an invalid TC built here still reports IsNull() as
        // true.
        tc.SetValid(false);
        return tc;
    }
}
