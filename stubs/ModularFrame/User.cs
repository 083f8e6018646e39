// Stand-in for the user settings of the frame library: the logged-in user and its privilege level
// (User_Settings.User.PrivLevel), read through AbstractModel.User.
namespace ModularFrame.User_Settings
{
    public class User
    {
        public enum PrivLevel
        {
            NoAccess,
        }

        public PrivLevel PrivelegeLevel { get; set; }
    }
}
