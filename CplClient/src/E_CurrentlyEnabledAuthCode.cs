/*
 * Auth code outcomes: default, invalid, add permanent or duplicate, valued 0 to 3.
 */
namespace CplClient
{
    public enum E_CurrentlyEnabledAuthCode
    {
        kAuthCodeDefault,
        kInvalidAuthCode,
        kAddPermanentAuthCode,
        kDuplicateAuthCode
    }
}
