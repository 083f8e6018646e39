using CsLib;

namespace KSP.ViewModels
{
    /// <summary>
    /// Data context of the main window; the last one created is Instance.
    /// </summary>
    public class KSPViewModel : BaseViewModel
    {
        public KSPViewModel()
        {
            Instance = this;
        }

        public static KSPViewModel Instance { get; private set; }
    }
}
