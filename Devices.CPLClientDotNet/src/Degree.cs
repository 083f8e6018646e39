/*
 * Holds an angle as a float, with explicit conversions both ways to float and double, plus
 * addition and subtraction. MaxValue and MinValue are mutable public statics that no constructor
 * or operator applies. Values outside them are therefore kept as given, and sums do not wrap: 350
 * plus 20 gives 370. ToString prints one decimal followed by a degree sign.
 */
namespace CplClient
{
  public struct Degree
  {
    public static float MaxValue = 359.5f;
    public static float MinValue = 0.0f;

    float _value;

    public Degree(double v)
    {
      _value = (float)v;
    }


    public Degree(float v)
    {
      _value = v;
    }

    public static explicit operator Degree(double val)
    {
      Degree ret;

      ret._value = (float)val;

      return ret;
    }

    public static explicit operator Degree(float val)
    {
      Degree ret;

      ret._value = val;

      return ret;
    }

    public static explicit operator float(Degree val)
    {
      return val._value;
    }

    public static explicit operator double(Degree val)
    {
      return val._value;
    }

    public static Degree operator +(Degree val1, Degree val2)
    {
      Degree ret;

      ret._value = (float)(val1._value + val2._value);

      return ret;
    }

    public static Degree operator -(Degree val1, Degree val2)
    {
      Degree ret;

      ret._value = (float)(val1._value - val2._value);

      return ret;
    }

    public override string ToString()
    {
      return _value.ToString("0.0") + "°";
    }

  }


}
