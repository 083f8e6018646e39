/// <summary>
/// Converts managed strings into the native text that Module1's imports take.
/// </summary>
internal class CTools
{    
    public CTools()
    {
        
    }

    /// <summary>
    /// Returns a null-terminated ANSI copy of value in a block from Module1.new. The caller owns
    /// the block and releases it with Module1.delete.
    /// </summary>
    internal static unsafe sbyte* ConvertStringToCharPtr(string value)
    {
        fixed (char* wide = value)
        {
            // With a count of -1 the terminator is converted too; the first call only sizes it.
            int size = Module1.WideCharToMultiByte(0, 0, wide, -1, null, 0, null, null);
            sbyte* result = (sbyte*)Module1.@new((uint)size);
            Module1.WideCharToMultiByte(0, 0, wide, -1, result, size, null, null);
            return result;
        }
    }
}
