/*
 * The wash generator is 0, the matte generator is 1, and TransWipeGenAll is 2.
 */
namespace CplClient
{
    public enum E_TransWipeGenType
    {
        TransWipeWashGen = 0,
        TransWipeMatteGen,
        TransWipeGenAll
    }
}
