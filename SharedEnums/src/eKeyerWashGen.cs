using System.Xml.Serialization;

namespace SharedEnums
{
    /// <summary>
    /// Two wash generators, 0 and 1; kWashGenAll (2) also serves as their count.
    /// </summary>
    public enum eKeyerWashGen
    {
        kFillWashGen            =   0,
        kPstPttnBlineWashGen	=	1,
        kWashGenAll             =   2,

        kWashGen1st             =   kFillWashGen,
    }
}
