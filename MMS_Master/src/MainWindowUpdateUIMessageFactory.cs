using Devices;
using UIShared.UIUpdate;

namespace MMS_Master
{
    /// <summary>
    /// Builds the UI update messages of the main window: the drop tab presses, the sub-delegation
    /// of a panel POP, and the eDPM and clip store state refreshes. Each message runs its window
    /// method on the window's dispatcher when UIUpdater's pump takes it from the queue.
    /// </summary>
    public class MainWindowUpdateUIMessageFactory : UIMessageFactory<MMS_Window1>
    {
        public MainWindowUpdateUIMessageFactory(MMS_Window1 owner)
            : base(owner)
        {
        }

        public UIUpdateMessage CreateDropTabDownMessage(int tabNumber)
        {
            return new DropTabDownMessage(tabNumber) { TargetControl = Owner };
        }

        public UIUpdateMessage CreateDropTabUpMessage(int tabNumber)
        {
            return new DropTabUpMessage(tabNumber) { TargetControl = Owner };
        }

        public UIUpdateMessage CreateSelectSubDelegationMessage(PageContentManager pageContentManager, SubDelegation subDelegation)
        {
            return new SelectSubDelegationMessage(pageContentManager, subDelegation) { TargetControl = Owner };
        }

        public UIUpdateMessage CreateEDPMStateMessage()
        {
            return new EDPMStateMessage { TargetControl = Owner };
        }

        public UIUpdateMessage CreateClipstoreStateMessage()
        {
            return new ClipstoreStateMessage { TargetControl = Owner };
        }

        private class DropTabDownMessage : UIUpdateMessage<MMS_Window1>
        {
            private readonly int _tabNumber;

            public DropTabDownMessage(int tabNumber)
            {
                _tabNumber = tabNumber;
            }

            public override void UpdateUI()
            {
                TargetControl.DoDropTabDown(_tabNumber);
            }
        }

        private class DropTabUpMessage : UIUpdateMessage<MMS_Window1>
        {
            private readonly int _tabNumber;

            public DropTabUpMessage(int tabNumber)
            {
                _tabNumber = tabNumber;
            }

            public override void UpdateUI()
            {
                TargetControl.DoDropTabUp(_tabNumber);
            }
        }

        /// <summary>
        /// Hands the delegation to the page shown when the message runs, which is the page the
        /// POP switched to just before posting it.
        /// </summary>
        private class SelectSubDelegationMessage : UIUpdateMessage<MMS_Window1>
        {
            private readonly PageContentManager _pageContentManager;
            private readonly SubDelegation _subDelegation;

            public SelectSubDelegationMessage(PageContentManager pageContentManager, SubDelegation subDelegation)
            {
                _pageContentManager = pageContentManager;
                _subDelegation = subDelegation;
            }

            public override void UpdateUI()
            {
                if (_pageContentManager.CurrentPage != null)
                {
                    _pageContentManager.CurrentPage.SelectSubDelegation(_subDelegation);
                }
            }
        }

        private class EDPMStateMessage : UIUpdateMessage<MMS_Window1>
        {
            public override void UpdateUI()
            {
                TargetControl.UpdateEDPMState();
            }
        }

        private class ClipstoreStateMessage : UIUpdateMessage<MMS_Window1>
        {
            public override void UpdateUI()
            {
                TargetControl.UpdateClipstoreState();
            }
        }
    }
}
