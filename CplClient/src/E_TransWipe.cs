/*
 * Two transition wipes, 0 and 1, and TransitionWipeAll is 2.
 */
namespace CplClient
{
    public enum E_TransWipe
    {
        TransitionWipe1 = 0,
        TransitionWipe2,
        TransitionWipeAll
    }
}
