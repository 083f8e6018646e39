/*
 * Numbers background chains 1 to 5; chain 5 equals Max, so All is 6.
 */
namespace CplClient
{
    public enum E_BkdChainID
    {
        kBkdChainNone,
        kBkdChain1,
        kBkdChain2,
        kBkdChain3,
        kBkdChain4,
        kBkdChainMax,
        kBkdChain5 = kBkdChainMax,
        kBkdChainAll
    }
}
