/*
 * Keying mode: no key, chroma key or linear key.
 */
namespace MMS_Master.Pages.EngSetup
{
    public enum E_KeyMode
    {
        NoKey,
        ChromaKey,
        LinearKey
    }
}
