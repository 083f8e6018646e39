/*
 * Holds a signed count of fields together with a video line rate, and converts it to and from
 * dot-separated text. StringToField folds the text parts into one field count. FieldToString
 * splits a count by the line rate into seconds, two-digit frames and a half-frame mark, using a
 * separator chosen by IsInput. Addition and subtraction keep the left operand's line rate and
 * reset IsInput.
 */
using System;
using SharedEnums;
using System.CodeDom;

namespace CplClient
{
  public struct CycleSecFrame
  {
    #region static variables

    /// <summary>
    /// Static but not readonly, so changing it would alter parsing for every instance.
    /// </summary>
    static int fieldPerFrame = 2;

    /// <summary>
    /// value is the signed field count, and lineRate's integer value is the divisor FieldToString
    /// uses to split value into seconds and leftover fields.
    /// </summary>
    int value;
    eVideoFrameRate lineRate;
    #endregion
    #region utility functions

    

    /// <summary>
    /// An empty part counts as 0. A part outside the Int16 range throws OverflowException, and
    /// non-digits throw FormatException.
    /// </summary>
    private int ToInt(string inValue)
    {
      int result = 0;

      if (inValue != string.Empty)
        result = Convert.ToInt16(inValue);

      return result;
    }

    private bool _IsInput;

    public bool IsInput
    {
      get { return _IsInput; }
      set { _IsInput = value; }
    }

    public CycleSecFrame(string input, eVideoFrameRate lineRate)
    {
      this.lineRate = lineRate;
      _IsInput = false;

      value = 0;
      // value is assigned before the parse call because a struct constructor must set every field
      // before it can call an instance method.
      value = StringToField(input);
    }

    public CycleSecFrame(int value, eVideoFrameRate lineRate)
    {
      this.value = value;
      this.lineRate = lineRate;
      _IsInput = false;
    }

		public eVideoFrameRate LineRate()
		{
			return lineRate;
		}

    #endregion

    #region explicit conversion functions to change the type.

    public static explicit operator int(CycleSecFrame secFrame)
    {
      return Convert.ToInt32(secFrame.value);
    }



    /// <summary>
    /// The result keeps val1's line rate without comparing it to val2's, and IsInput is reset.
    /// </summary>
    public static CycleSecFrame operator +(CycleSecFrame val1, CycleSecFrame val2)
    {
      CycleSecFrame ret;

      ret.value = val1.value + val2.value;
      ret.lineRate = val1.lineRate;
      ret._IsInput = false;

      return ret;
    }

    public static CycleSecFrame operator -(CycleSecFrame val1, CycleSecFrame val2)
    {
      CycleSecFrame ret;

      ret.value = val1.value - val2.value;
      ret.lineRate = val1.lineRate;
      ret._IsInput = false;

      return ret;
    }
    
    #endregion

    #region Class Functions: String to Cycle Sec/Frame

    public int StringToField(string input)
    {
      string[] TemStr;
      int sNum;
      int H = 0, M = 0, S = 0, Fs = 0;

      bool bSecNeg = false;

      char[] delimiter = new char[1];
      delimiter[0] = '-';
      // Any dash marks the whole value negative, but Trim strips dashes only at the ends. A dash
      // inside the text reaches Convert and throws, and null input throws at Contains.
      if (input.Contains("-"))
      {
        input = input.Trim(delimiter);
        bSecNeg = true;
      }

      char[] delimiter2 = new char[1];
      delimiter2[0] = '.';
      TemStr = input.Split(delimiter2);

      sNum = TemStr.Length;
      // A single part is a plain field count, so 7 gives 7 fields. Five or more parts match no
      // branch and give 0.
      if (sNum == 1)
      {
        string StrTempNumber = TemStr[0];
        int iTempNumber = 0;

        if (StrTempNumber != string.Empty)
        {
          iTempNumber = Convert.ToInt16(TemStr[0]);
        }

        Fs = iTempNumber;
      }
      else if (sNum == 2)
      {

        M = ToInt(TemStr[0]);
        S = ToInt(TemStr[1]);
      }

      else if (sNum == 3)
      {

        M = ToInt(TemStr[0]);
        S = ToInt(TemStr[1]);
        Fs = ToInt(TemStr[2]);
      }

      else if (sNum == 4)
      {
        H = ToInt(TemStr[0]);
        M = ToInt(TemStr[1]);
        S = ToInt(TemStr[2]);
        Fs = ToInt(TemStr[3]);
      }


      // Worked example with (int)lineRate equal to 60: 1.05 gives M=1 and S=5, so 5·2 + 0 + 60·1 =
      // 70 fields. 1.05.1 adds Fs=1, giving 71.
      int iField = S * fieldPerFrame + Fs + (int)lineRate  * (H * 60 + M);

      if (bSecNeg)
      {
        iField = -iField;
      }

      return iField;
    }

    #endregion
    #region Class Functions: Cycle Sec/Frame to a String

    public String FieldToString(int val)
    {

      string halfFrame;
      string framesText;
      string separator;
      int frame;
      int iSeconds;
      int rFields;
      bool bFieldNeg = false;

      if (val < 0)
      {
        val = -val;
        bFieldNeg = true;
      }

      // Integer division: 71 at a rate of 60 gives 1 second and 11 leftover fields, which are 5
      // frames with a remainder of 1. A line rate of 0, as in a default struct, throws
      // DivideByZeroException.
      iSeconds = (int)(Math.Floor(Convert.ToDouble((val / (int)lineRate))));
      rFields = val % (int)lineRate;
      frame = rFields / 2;
      int remain = rFields % 2;

      if (frame < 10)
      {
        framesText = "0" + frame.ToString();
      }
      else
        framesText = frame.ToString();


      // IsInput picks the format. With it set, 71 prints as 1.05.1, which StringToField reads
      // back; otherwise it prints as 1:05f.
      if (_IsInput)
      {
        separator = ".";
      }
      else
      {
        separator = ":";
      }

      halfFrame = "";
      if (remain == 1)
      {
        if (_IsInput)
        {
          halfFrame = ".1";
        }
        else
        {
          halfFrame = "f";
        }
      }

      string szValue;
      if (bFieldNeg == true)
      {
        szValue = "-" + iSeconds + separator + framesText + halfFrame;
      }
      else
        szValue = iSeconds + separator + framesText + halfFrame;

      return szValue;
    }

    #endregion
    public override string ToString()
    {
      return FieldToString(this.value);
    }
  }
}
