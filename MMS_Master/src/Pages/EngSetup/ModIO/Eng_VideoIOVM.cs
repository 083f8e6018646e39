/*
 * Adds one visibility value to the page's view model: Visible when IsEnchilada or IsSchooner is
 * true, Collapsed otherwise.
 */
using System.Windows;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    public class Eng_VideoIOVM : PageModelBase
    {
        public Eng_VideoIOVM()
        {
        }

        public Visibility ShowforEnchiladaSchooner
        {
            get
            {
                if (IsEnchilada || IsSchooner)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }


    }
}
