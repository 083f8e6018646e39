namespace MMS_Master.Pages.EMEMTimeline
{
    /// <summary>
    /// eDPM timeline view: the levels of the wide timeline view of the timeline model
    /// (ViewableLevels_View). Only the level list is shown; the timeline itself is not drawn.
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
