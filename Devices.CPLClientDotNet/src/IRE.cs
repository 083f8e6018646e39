/*
 * Holds an IRE level as a float. Conversions to and from float and double are all explicit, and
 * addition and subtraction return a new IRE. The bounds in MaxValue and MinValue are not applied
 * here, so 80 plus 30 gives 110. ToString prints one decimal and an IRE suffix, as in 110.0 IRE.
 */
namespace CplClient
{
  public struct IRE
  {
    public static float MaxValue = 100f;
    public static float MinValue = 0.0f;

    float _value;

    public IRE(double v)
    {
      _value = (float)v;
    }


    public IRE(float v)
    {
      _value = v;
    }

    public static explicit operator IRE(double val)
    {
      IRE ret;

      ret._value = (float)val;

      return ret;
    }

    public static explicit operator IRE(float val)
    {
      IRE ret;

      ret._value = val;

      return ret;
    }

    public static explicit operator float(IRE val)
    {
      return val._value;
    }

    public static explicit operator double(IRE val)
    {
      return val._value;
    }

    public static IRE operator +(IRE val1, IRE val2)
    {
      IRE ret;

      ret._value = (float)(val1._value + val2._value);

      return ret;
    }

    public static IRE operator -(IRE val1, IRE val2)
    {
      IRE ret;

      ret._value = (float)(val1._value - val2._value);

      return ret;
    }

    public override string ToString()
    {
      return _value.ToString("0.0") + " IRE";
    }



  }


}
