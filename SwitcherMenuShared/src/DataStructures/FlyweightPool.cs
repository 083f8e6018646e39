using System.Collections.Generic;

namespace SwitcherMenuShared.DataStructures
{
  /// <summary>
  /// Provides an instance of an object from an internal object pool
  /// thus minimizing object creation and destruction. - Flyweight Pattern.
  /// </summary>
  /// <typeparam name="TKey">The type of the key.</typeparam>
  /// <typeparam name="TValue">The type of the value.</typeparam>
  /// <remarks>
  /// PURPOSE
  /// Use sharing to support large numbers of fine-grained objects efficiently.
  /// 
  /// """
  /// Pitfall: Unshared Concrete Flyweight
  /// Not all singletons are concrete flyweights. It is possible to have a subclass of Flyweight where the full gamut of Flyweight responsibilities (getting extrinsic state, sharing, etc.) is not needed. These Flyweight subclasses would be implemented as singletons.
  /// """
  /// </remarks>
  public abstract class FlyweightPool<TKey, TValue> where TValue : class
  {
    /// <summary>
    /// Each instance is kept for the pool's lifetime; nothing removes entries.
    /// </summary>
    private Dictionary<TKey, TValue> objects = new Dictionary<TKey, TValue>();
    protected abstract TValue Create(TKey key);

    /// <summary>
    /// Finds an instance of an object based on the specified key.
    /// </summary>
    /// <param name="key">The lookup key.</param>
    /// <returns>An instance of the object related to the key.</returns>
    public TValue Find(TKey key)
    {
      TValue value = default(TValue);
      // A null key throws ArgumentNullException from the dictionary.
      if (!this.objects.TryGetValue(key, out value))
      { // not found
        // Create runs once per key. If it throws, nothing is stored. If it returns null, that null
        // is stored and returned later without calling Create again.
        value = Create(key);
        objects[key] = value;
      }
      return value;
    }

    /// <summary>
    /// Determines whether the specified key exists.
    /// </summary>
    /// <param name="key">The key to search for.</param>
    /// <returns><c>true</c> if the specified key exists; otherwise, <c>false</c>.</returns>
    public bool ContainsKey(TKey key)
    {
      return this.objects.ContainsKey(key);
    }

    /// <summary>
    /// Determines whether the specified value exists.
    /// </summary>
    /// <param name="value">The value to search for.</param>
    /// <returns><c>true</c> if the specified value exists; otherwise, <c>false</c>.</returns>
    public bool ContainsValue(TValue value)
    {
      // Scans every entry, comparing with TValue's Equals.
      return this.objects.ContainsValue(value);
    }
  }
}
