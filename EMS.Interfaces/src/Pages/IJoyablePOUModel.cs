/*
 * Both methods report success as a bool and return X, Y and Z indexes through out parameters,
 * which the language requires each implementation to assign before returning.
 */
namespace EMS.Interfaces.Pages
{
    public interface IJoyablePOUModel
    {
        bool SetJoystickRouting(bool restore, bool zClickable, bool pouEnableCheck, out int indexOutX, out int indexOutY, out int indexOutZ);
        bool SetKnob(int index, bool zClickable, bool pouEnableCheck, out int indexOutX, out int indexOutY, out int indexOutZ);
    }
}
