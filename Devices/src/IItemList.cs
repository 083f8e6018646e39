/*
 * A list holder with a subscribe and unsubscribe pair and a ListReady event. The generic form
 * hides ItemList behind a typed sequence of T.
 */
using System;
using System.Collections.Generic;

namespace Devices
{
  public interface IItemList
  {
    object ItemList { get; }
    void Subscribe();
    void Unsubscribe();
    event EventHandler ListReady;
  }

  public interface IItemList<T> : IItemList
  {
    new IEnumerable<T> ItemList { get; }
	}
}
