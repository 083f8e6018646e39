/*
 * Lists the ARC format choices: none, 16x9 or 4x3, valued 0 to 2.
 */
namespace CplClient
{
    public enum E_ARCFormatType
    {
        kARC_None,
        kARC_16x9,
        kARC_4x3  
    }
} 
