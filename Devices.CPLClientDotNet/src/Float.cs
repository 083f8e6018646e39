/*
 * Holds a float value that is built from float or double only by explicit conversion but converts
 * implicitly back to float or double, so it can be used directly in arithmetic. The static
 * MaxValue and MinValue bounds are not applied by its constructors or operators. ToString prints
 * three decimals, so 1.5 becomes 1.500.
 */
namespace CplClient
{
  public struct Float
  {

    public static float MaxValue = 300.0f;
    public static float MinValue = 0.0f;
    float _value;

    public Float(double v)
    {
      _value = (float)v;
    }

    public Float(float v)
    {
      _value = v;
    }

    public static explicit operator Float(double val)
    {
      Float ret;

      ret._value = (float)val;

      return ret;
    }

    public static explicit operator Float(float val)
    {
      Float ret;

      ret._value = val;

      return ret;
    }

    public static implicit operator float(Float val)
    {
      return val._value;
    }

    public static implicit operator double(Float val)
    {
      return val._value;
    }

    public static Float operator +(Float val1, Float val2)
    {
      Float ret;

      ret._value = (float)(val1._value + val2._value);

      return ret;
    }

    public static Float operator -(Float val1, Float val2)
    {
      Float ret;

      ret._value = (float)(val1._value - val2._value);

      return ret;
    }

    public override string ToString()
    {
      return _value.ToString("0.000");
    }

  }


}
