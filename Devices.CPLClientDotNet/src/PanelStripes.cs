/*
 * Panel stripes and their button rows, each with First and Last bounds and an All value one past
 * Last.
 */
namespace Devices.CPLClientDotNet
{
    public enum PanelStripes
    {
        kPanelStripe1 = 0,
        kPanelStripe2,
        kPanelStripe3,
        kPanelStripe4,
        kPanelStripeAux,

        kPanelStripeFirst = 0,
        kPanelStripeLast = 4,
        kPanelStripeAll = 5,

        /// <summary>
        /// kPanelStripeLastME is 3, so M/E stripes are 0-3 and Aux (4) is left out.
        /// </summary>
        kPanelStripeLastME = 3
    }

    public enum PanelStripeButtonRows
    {
        kPanelStripeButtonRow1 = 0,
        kPanelStripeButtonRow2,
        kPanelStripeButtonRow3,
        kPanelStripeButtonRow4,

        kPanelStripeButtonRowFirst = 0,
        kPanelStripeButtonRowLast = 3,
        kPanelStripeButtonRowAll = 4
    }
}
