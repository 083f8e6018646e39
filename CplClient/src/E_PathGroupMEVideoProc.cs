/*
 * Video processing path groups are numbered from zero: the default is 0 and keyers are 1 to 6.
 */
namespace CplClient
{
    public enum E_PathGroupMEVideoProc
    {
        PathGroupVideoProcDef,          
        PathGroupVideoProcKeyer1,       
        PathGroupVideoProcKeyer2,      
        PathGroupVideoProcKeyer3,      
        PathGroupVideoProcKeyer4,      
        PathGroupVideoProcKeyer5,      
        PathGroupVideoProcKeyer6,      
        /// <summary>
        /// Background groups run from 7 (A) to 12 (U2).
        /// </summary>
        PathGroupVideoProcBkgdA,       
        PathGroupVideoProcBkgdB,       
        PathGroupVideoProcBkgdC,       
        PathGroupVideoProcBkgdD,       
        PathGroupVideoProcBkgdU1,      
        PathGroupVideoProcBkgdU2,      
    }
}
