using LogNut;


namespace MMS_Master.Pages.UserSetups
{
    /// <summary>
    /// Contains all of the UserSetup Pages
    /// </summary>
    class PageContainer<TPageType> : PageControlContainer<TPageType>, IPageContainer where TPageType : PageBase, new()
    {
        /// <summary>
        /// Does the page need the model that the view has
        /// when loaded.
        /// </summary>
        public bool IsPageModelPropagated { get; set; }
    }
}
