/*
 * Channels 1-6 are 0-5, A-D are 6-9, and U1 and U2 are 10 and 11.
 */
namespace Devices.CPLClientDotNet
{
    public enum TEChannelIDType
    { 
        kTEChannel1 = 0,   
        kTEChannel2,    
        kTEChannel3,    
        kTEChannel4,    
        kTEChannel5,    
        kTEChannel6,    
        kTEChannelA,    
        kTEChannelB,    
        kTEChannelC,    
        kTEChannelD,    
        kTEChannelU1,
        kTEChannelU2,
        /// <summary>
        /// kTEChannelNone follows at 12.
        /// </summary>
        kTEChannelNone
    }
}
