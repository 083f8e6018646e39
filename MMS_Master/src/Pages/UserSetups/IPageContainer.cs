/*
 * Internal interfaces for page containers: showing the current page and tracking whether the page
 * model was propagated.
 */
using MMS_Master.Pages;

namespace MMS_Master.Pages.UserSetups
{
    interface IParentPage
    {
        void ShowCurrentPage();
    }

    interface IPageContainer : MMS_Master.IPageControlContainer
    {
        /// <summary>
        /// IsPageModelPropagated
        /// </summary>
        bool IsPageModelPropagated { get; set; }
    }
}
