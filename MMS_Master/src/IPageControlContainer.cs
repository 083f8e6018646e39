/*
 * Lets a container hand out its page through an out parameter, returning a bool along with it.
 */
using MMS_Master.Pages;
namespace MMS_Master
{
    public interface IPageControlContainer
    {
        bool GetPage(out PageBase page);
    }
}
