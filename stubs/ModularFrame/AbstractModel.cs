// Stand-in for the frame library's AbstractModel: holds the logged-in user.
using ModularFrame.User_Settings;

public static class AbstractModel
{
    public static User User { get; set; } = new User();
}
