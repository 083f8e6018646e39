namespace MMS_Master.Pages.UserSetups
{
    /// <summary>
    /// Collection of UI update messages
    /// </summary>
    class UIUpdateMessageFactory
    {
        /// <summary>
        /// Message that page needs to show the setup page
        /// when the UI is in the correct state
        /// </summary>
        public ShowUserSetupPageMessage ShowUserSetupPageMessage { get; private set; }


        /// <summary>
        /// Initialize the UIUpdateMessages
        /// </summary>
        /// <param name="parent">The user interface element that has this instance</param>
        public UIUpdateMessageFactory(IParentPage parent)
        {            
            // This one message instance is reused for every tab change, so each post targets the
            // same parent page.
            ShowUserSetupPageMessage = new ShowUserSetupPageMessage()
            {
                ParentPage = parent
            };            
        }           
    }
}
