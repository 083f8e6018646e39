/*
 * Holds a percentage as a float. Conversion in from float or double is explicit; conversion out is
 * explicit to float but implicit to double, and DValue returns the same double. MaxValue and
 * MinValue are not applied by the constructors or operators, so 150 plus 100 gives 250. ToString
 * prints one decimal and a percent sign.
 */
namespace CplClient
{
  public struct Percent
  {

    public static float MaxValue = 200.0f;
    public static float MinValue = 0.0f;

    float _value;

    public Percent(double v)
    {
      _value = (float)v;
    }


    public Percent(float v)
    {
      _value = v;
    }

    public double DValue
    {
      get { return _value; }
    }

    public static explicit operator Percent(double val)
    {
      Percent ret;

      ret._value = (float)val;

      return ret;
    }

    public static explicit operator Percent(float val)
    {
      Percent ret;

      ret._value = val;

      return ret;
    }

    public static explicit operator float(Percent val)
    {
      return val._value;
    }

    public static implicit operator double(Percent val)
    {
      return val._value;
    }

    public static Percent operator +(Percent val1, Percent val2)
    {
      Percent ret;

      ret._value = (float)(val1._value + val2._value);

      return ret;
    }

    public static Percent operator -(Percent val1, Percent val2)
    {
      Percent ret;

      ret._value = (float)(val1._value - val2._value);

      return ret;
    }

    public override string ToString()
    {
      return _value.ToString("0.0") + "%";
    }

  }


}
