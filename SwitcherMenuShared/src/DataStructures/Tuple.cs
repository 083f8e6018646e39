using System;

namespace SwitcherMenuShared.DataStructures
{
  /// <summary>
  /// Basic Tuple class.
  /// </summary>
  /// <typeparam name="T1">The type of the first item.</typeparam>
  /// <typeparam name="T2">The type of the second item.</typeparam>
  public class Tuple<T1, T2>
  {
    public T1 Item1 { get; private set; }
    public T2 Item2 { get; private set; }

    public Tuple(T1 item1, T2 item2)
    {
      this.Item1 = item1;
      this.Item2 = item2;
    }

    /// <summary>
    /// Items are compared with object.Equals, so two nulls match.
    /// </summary>
    public override bool Equals(object obj)
    {
      bool equals = false;
      Tuple<T1, T2> tuple = obj as Tuple<T1, T2>;
      if (tuple != null)
      {
        equals = object.Equals(tuple.Item1, this.Item1) &&
                 object.Equals(tuple.Item2, this.Item2);
      }

      return equals;
    }

    public override int GetHashCode()
    {
      // XOR makes swapped pairs collide, and equal items cancel out; e.g. (5, 5) hashes to 0 for
      // int items.
      return (this.Item1 == null ? 0 : this.Item1.GetHashCode()) ^ (this.Item2 == null ? 0 : this.Item2.GetHashCode());
    }

  }
}
