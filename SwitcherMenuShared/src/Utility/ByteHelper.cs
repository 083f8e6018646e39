/*
 * Reverses bytes in place, either over an inclusive index range or over a whole array.
 */
using System.Runtime.CompilerServices;

namespace SwitcherMenuShared.Utility
{
  public static class ByteHelper
  {
    public static void SwapByteOrder(byte[] data, int startPosition, int endPosition)
    {
      int start = startPosition;
      int end = endPosition;
      // Example: range 1..4 swaps 1 with 4, then 2 with 3; an odd-length range leaves its middle
      // byte alone.
      while (start < end)
      {
        byte temp = data[start];
        data[start] = data[end];
        data[end] = temp;
        start++;
        end--;
      }
    }

    public static void SwapByteOrder(byte[] data)
    {
      SwapByteOrder(data, 0, data.Length - 1);
    }
  }
}
