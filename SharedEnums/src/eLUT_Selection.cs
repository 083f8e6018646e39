namespace SharedEnums
{
    public enum eLUT_Selection
    {
            kLutNone,

        // File LUTs are 4096 entries each 
            kLutFileFirst,
            kLutFileLast = 16,
        
            /// <summary>
            /// A selection that represents All luts in the context
            /// of getting or clearing luts this is a pseudo selection
            /// it will include all the others so make sure you handle it
            /// any place luts get set.
            /// </summary>
            kLUTSelectionAll


    }
}
