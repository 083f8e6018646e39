/*
 * Converts between float seconds and seconds-and-frames text at a chosen line rate. StringToSec
 * divides the frame parts by half the line rate. SecToString uses the full rate to write seconds,
 * a colon, two-digit frames and an f for an odd field. Values built from text keep it, so a later
 * LineRate change parses it again; values built from numbers or arithmetic do not. Constructors
 * without a rate use eVFPS60, and arithmetic keeps the left operand's rate.
 */
using System;
using SharedEnums;
using System.CodeDom;


namespace CplClient
{
  /// <summary>
  /// A time stored as float seconds with a line rate used to split it into seconds and frames for
  /// display. A value typed as text is kept and read again at the line rate that is set later.
  /// </summary>
  public struct SecFrame
  {
    private float _value;
    private bool _IsInput;
    private eVideoFrameRate _lineRate;
    /// <summary>
    /// The text this value was parsed from, or null for numeric and arithmetic results. The
    /// LineRate setter re-parses only when this is non-null.
    /// </summary>
    private string _input;

    #region Utility Functions

    private string SecToString(double value, bool isInput)
    {
      double FPS = (int)_lineRate;
      int feet;
      int frames;
      int secs;
      string framesText = "F";
      string halfFrame = "";
      bool bSecIsNeg = false;

      if (value < 0)
      {
        value = value * -1;
        bSecIsNeg = true;
      }

      // Adding half a field, 1/(2·rate), before subtracting 0.5 and rounding gives whole seconds
      // that round up only within half a field of the next second. At (int)_lineRate 60, 1.5 gives
      // round(1.0083) = 1 and 1.995 gives round(1.5033) = 2. Math.Round rounds exact halves to
      // even.
      secs = (int)Math.Round(1.0 / (FPS * 2.0) + (value - 0.5));
      // Counts fields past the whole seconds. At a rate of 60, 1.5 gives round(90 − 60) = 30, and
      // 1.995 gives round(−0.3) = 0, so that value prints as 2:00.
      frames = (int)Math.Round(FPS*value - secs * FPS);

      // An odd field count adds an f suffix and is lowered to even before halving, so 31 fields
      // print as 15f.
      if (frames % 2 != 0)
      {
        halfFrame = "f";
        frames -= 1;  // make it even!
      }
      frames = frames / 2;


      if (frames < 10)
      {
        framesText = "0" + frames.ToString();
      }
      else
        framesText = frames.ToString();


      string strValue;

      if (bSecIsNeg == true)
      {
        strValue = "-" + secs.ToString() + ":" + framesText + halfFrame;
      }
      else
      {
        strValue = secs.ToString() + ":" + framesText + halfFrame;
      }
      return strValue;
    }

    /// <summary>
    /// An empty part counts as 0. A part outside the Int16 range throws OverflowException, and
    /// non-digits throw FormatException.
    /// </summary>
    private int ToInt(string value)
    {
      int result = 0;

      if (value != string.Empty)
        result = Convert.ToInt16(value);

      return result;
    }

    #endregion
    #region properties

    public bool IsInput
    {
      get { return _IsInput; }
      set { _IsInput = value; }
    }

    public eVideoFrameRate LineRate
    {
      get { return _lineRate; }
      set
      {
        _lineRate = value;
        // Example: text 1.15 built at a rate of 60 parses to 1.5, and setting a rate of 50 parses
        // it again as 1 + 15/25 = 1.6. Numeric values keep _value unchanged.
        if (_input != null)
          _value = StringToSec(_input);
      }
    }

    #endregion

    #region constructors

    public SecFrame(string v, eVideoFrameRate lineRate)
    {
      _IsInput = false;
      _lineRate = lineRate;
      _value = 0.0f;
      _input = v;
      _value = StringToSec(v);

    }

    public SecFrame(string v)
    {
      _IsInput = false;
      _lineRate = eVideoFrameRate.eVFPS60;
      _value = 0.0f;
      _input = v;
      _value = StringToSec(v);

    }

    public SecFrame(double v, eVideoFrameRate lineRate)
    {
      _value = (float)v;
      _IsInput = false;
      _lineRate = lineRate;
      _input = null;

    }

    public SecFrame(double v)
    {
      _value = (float)v;
      _IsInput = false;
      _lineRate = eVideoFrameRate.eVFPS60;
      _input = null;

    }

    public SecFrame(float v, eVideoFrameRate lineRate)
    {
      _value = v;
      _IsInput = false;
      _lineRate = lineRate;
      _input = null;

    }

    public SecFrame(float v)
    {
      _value = v;
      _IsInput = false;
      _lineRate = eVideoFrameRate.eVFPS60;
      _input = null;

    }

    #endregion

    #region functions

    /// <summary>
    /// The float conversion is implicit, so a SecFrame can be passed wherever float seconds are
    /// expected. The double conversion is explicit.
    /// </summary>
    public static implicit operator float(SecFrame val)
    {
      return val._value;
    }

    public static explicit operator double(SecFrame val)
    {
      return val._value;
    }

    public static SecFrame operator +(SecFrame val1, SecFrame val2)
    {
      SecFrame ret;

      ret._value = (float)(val1._value + val2._value);
      ret._IsInput = false;
      ret._lineRate = val1._lineRate;
      // Clearing _input means a later LineRate change will not re-parse the sum.
      ret._input = null;

      return ret;
    }

    public static SecFrame operator -(SecFrame val1, SecFrame val2)
    {

      SecFrame ret;

      ret._value = (float)(val1._value - val2._value);
      ret._IsInput = false;
      ret._lineRate = val1._lineRate;
      ret._input = null;

      return ret;
    }

    public override string ToString()
    {
      if (_IsInput)
      {
        return SecToString(_value, true);
      }
      else
      {
        return SecToString(_value, false);
      }
    }

    public string SecToDisplay()
    {
      return SecToString(_value, true);
    }

    public float StringToSec(string input)
    {

      string[] TemStr;
      int sNum;
      // Integer division halves the rate. A rate below 2 makes fps 0, and the double divisions
      // below then give infinity or NaN instead of throwing.
      int fps = ((int)_lineRate) / 2;
      double H = 0.0;
      double M = 0.0;
      double S = 0.0;
      double Fs = 0.0;

      bool bSecNeg = false;

      char[] delimiter = new char[1];
      delimiter[0] = '-';
      // Any dash marks the whole value negative, but Trim strips dashes only at the ends, so an
      // inner dash reaches Convert and throws. Null input throws at Contains.
      if (input.Contains("-"))
      {
        input = input.Trim(delimiter);
        bSecNeg = true;
      }

      char[] delimiter2 = new char[1];
      delimiter2[0] = '.';
      TemStr = input.Split(delimiter2);

      sNum = TemStr.Length;
      // A single part counts frames, so 15 at a rate of 60 is 15/30 = 0.5 s. Five or more parts
      // match no branch and give 0.
      if (sNum == 1)
      {
        string StrTempNumber = TemStr[0];
        int iTempNumber = 0;

        if (StrTempNumber != string.Empty)
        {
          iTempNumber = Convert.ToInt16(TemStr[0]);
        }

        S = iTempNumber;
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


      // Worked example at a rate of 60 (fps 30): 1.15.1 has M=1, S=15 and Fs=1, giving 1 + 15/30 +
      // 1/60 ≈ 1.5167, which SecToString prints as 1:15f.
      double doubleValue = H * 60 + M + S / fps + Fs / (fps * 2);

      if (bSecNeg)
      {
        doubleValue = -doubleValue;
      }

      return (float)doubleValue;
    }

    #endregion
    }

}
