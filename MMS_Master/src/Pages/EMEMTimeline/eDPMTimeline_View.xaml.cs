namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// eDPM timeline view: the eDPM E-MEM levels of the timeline model (Levels) with their register,
    /// time cursor and timeline delegate. The timeline itself is not drawn.
    /// </summary>
    public partial class eDPMTimeline_View : PageBase
    {
        public eDPMTimeline_View()
        {
            DataContext = TimelineEdpmModel.Instance;
            PageModel = TimelineEdpmModel.Instance;
            InitializeComponent();
        }
    }
}
