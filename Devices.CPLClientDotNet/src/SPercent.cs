/*
 * Holds one float percentage; casts in and out and the + and - operators work on that float
 * directly, and ToString formats it for display.
 */
namespace CplClient
{
  /// <summary>
  /// Percentage wrapper limited to 0 to 100, unlike Percent which allows up to 200; the limit is
  /// not enforced.
  /// </summary>
  public struct SPercent
  {

		/// <summary>
		/// These bounds are public and not readonly, so any code can change them for every user of
		/// the type.
		/// </summary>
		public static float MaxValue = 100.0f;
		public static float MinValue = 0.0f;

		float _value;


		/// <summary>
		/// The double is narrowed to float, so precision beyond float is lost.
		/// </summary>
		public SPercent(double v)
    {
      _value = (float)v;
    }


    public SPercent(float v)
    {
      _value = v;
    }

    public static explicit operator SPercent(double val)
    {
      SPercent ret;

      ret._value = (float)val;

      return ret;
    }

    public static explicit operator SPercent(float val)
    {
      SPercent ret;

      ret._value = val;

      return ret;
    }

    public static explicit operator float(SPercent val)
    {
      return val._value;
    }

    public static explicit operator double(SPercent val)
    {
      return val._value;
    }

    public static SPercent operator +(SPercent val1, SPercent val2)
    {
      SPercent ret;

      ret._value = (float)(val1._value + val2._value);

      return ret;
    }

    /// <summary>
    /// The result can fall below MinValue, e.g. 10 - 25 gives -15.
    /// </summary>
    public static SPercent operator -(SPercent val1, SPercent val2)
    {
      SPercent ret;

      ret._value = (float)(val1._value - val2._value);

      return ret;
    }

    public override string ToString()
    {
      // Same format as Percent, e.g. 42 shows as "42.0%".
      return _value.ToString("0.0") + "%";
    }

  }



}
