/*
 * Hosts a page bound to the shared ModIPControlVM instance and snaps its board scroller to one of
 * four fixed offsets. Resubscribe and CleanUpResources hand subscription and disposal to the view
 * model before the base handling runs.
 */
namespace MMS_Master.Pages.EngSetup.ModIO
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using MMS_Master;
    using MMS_Master.ViewModels.EngSetup.ModIO;

    /// <summary>
    /// Interaction logic for ModIPControl.xaml
    /// </summary>
    public partial class ModIPControl : PageBase
    {
        /// <summary>
        /// Flipped on every nonzero scroll change, so only every other such change is handled. This
        /// lets the handler skip the change event raised by its own snap.
        /// </summary>
        private bool _isScrolling = false;

        public ModIPControl()
        {
            DataContext = ModIPControlVM.Instance;
            InitializeComponent();
            scrollBoards.ScrollToVerticalOffset(15.0);
        }

        public override void Resubscribe()
        {
            ViewModel.Subscribe();
            base.Resubscribe();
        }

        public override void CleanUpResources()
        {
            ViewModel.Dispose();
            base.CleanUpResources();
        }

        public ModIPControlVM ViewModel => (ModIPControlVM)DataContext;

        public override PageModelBase PageModel
        {
            get => (ModIPControlVM)DataContext;
            protected set => DataContext = (ModIPControlVM)value;
        }

        private void scrollBoards_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ((ModIPControlVM)DataContext).IsModeChooserVisible = Visibility.Collapsed;
            // The mode chooser is hidden on every scroll event, even one with no vertical
            // movement.
            if (e.VerticalChange == 0) return;
            _isScrolling = !_isScrolling;
            if (_isScrolling == true) return;

            int offset = (int)scrollBoards.VerticalOffset;
            // Both branches pick the next stop in the scroll direction. For example, moving down
            // from 400 gives 720, and moving down from 1100 wraps to 15.
            if (e.VerticalChange < 0)
            {
                // Scrolling up the page
                if (offset < 381) offset = 15;
                else if (offset < 741) offset = 370;
                else if (offset < 1081) offset = 720;
                else offset = 1070;
            }
            else
            {
                // Scrolling down the page
                if (offset < 381) offset = 370;
                else if (offset < 741) offset = 720;
                else if (offset < 1081) offset = 1070;
                else offset = 15;
            }
            ((ModIPControlVM)DataContext).ScrollBoardsOffset = offset;
            // A target that equals the current offset raises no further change event. Setting the
            // flag to true means the next change flips it back to false and gets handled.
            if (Math.Max(0.0, Math.Min(offset, scrollBoards.ScrollableHeight)) == scrollBoards.VerticalOffset) _isScrolling = true;
            scrollBoards.ScrollToVerticalOffset(offset);
        }
    }
}
