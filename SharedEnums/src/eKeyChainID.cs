using System.Xml.Serialization;

namespace SharedEnums
{
    /// <summary>
    /// Chain IDs start at 1. Zero is the invalid value.
    /// </summary>
    public enum eKeyChainID
    {
        kKeyChainNone       = 0,    // invalid value
        
        kKeyChain1          = 1,    // chain names start at 1 for K2's history
        kKeyChain2          = 2,
        kKeyChain3          = 3,

        kKeyChain4          = 4,
        kKeyChain5          = 5,
        kKeyChain6          = 6,
        kKeyChain7          = 7,
        kKeyChain8          = 8,
        kKeyChain9          = 9,
        kKeyChain10         = 10,
        kKeyChain11         = 11,
        kKeyChain12         = 12,
        kKeyChain13         = 13,
        kKeyChain14         = 14,
        kKeyChain15         = 15,
        
        /// <summary>
        /// kKeyChainMax is an inclusive bound of 15. kKeyChainAll is 16, one past it, so a loop up
        /// to Max never selects All.
        /// </summary>
        kKeyChainMax        = kKeyChain15,  // max chains (not including kKeyChainAll)
        kKeyChainAll        = 16,       // all 12 chains (not including 3 legacy chains of kKeyChainMax)
    }
}
