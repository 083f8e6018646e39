namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// eDPM timeline: the eDPM E-MEM levels the timeline model shows (ViewableLevels). Only the
    /// level list is shown; the timeline itself is not drawn.
    /// </summary>
    public partial class eDPMTimeline : PageBase
    {
        public eDPMTimeline()
        {
            DataContext = TimelineEdpmModel.Instance;
            PageModel = TimelineEdpmModel.Instance;
            InitializeComponent();
        }
    }
}
