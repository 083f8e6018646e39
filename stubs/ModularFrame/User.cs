// Stand-in for the user settings of the frame library: the logged-in user and its privilege level
// (User_Settings.User.PrivLevel), read through AbstractModel.User. The level is the setting
// ModularFrame\PrivilegeLevel (a PrivLevel name; FullAccess when unset, as no sign-in
// service stands behind the stand-in).
using System;
using CsLib;

namespace ModularFrame.User_Settings
{
    public class User
    {
        public enum PrivLevel
        {
            NoAccess,
            FullAccess,
        }

        public PrivLevel PrivelegeLevel
        {
            get { return (PrivLevel)Enum.Parse(typeof(PrivLevel), GvRegistry.The.GetString("PrivilegeLevel", PrivLevel.FullAccess.ToString(), "ModularFrame")); }
        }
    }
}
