/*
 * Crossbar types run from 0 (k35Button, also the default) to 2 (k15Button), and All is 3.
 */
namespace CplClient
{
    public enum E_CrossbarTypes
    {
        CrossbarDefault,
        First = 0,
        k35Button = CrossbarDefault,
        k25Button,
        k15Button,
        Last = k15Button,
        All
    }
}
