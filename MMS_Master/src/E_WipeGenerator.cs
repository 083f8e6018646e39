/*
 * Names the wipe generators: P1, P2, S1, S2, U1, U2, box and two key generators.
 */
namespace MMS_Master
{
    public enum E_WipeGenerator
    {
        kWipeGenP1,
        kWipeGenP2,
        kWipeGenS1,
        kWipeGenS2,
        kWipeGenU1,
        kWipeGenU2,
        kWipeGenBox,
        kWipeGenKey,
        kWipeGenKey2
    }
}
