/*
 * Stripe button rows are numbered 0 to 3: Row4 and RowLast share 3, and PanelStripeButtonRowAll
 * follows at 4.
 */
namespace CplClient
{
    public enum E_PanelStripeButtonRows
    {
        PanelStripeButtonRowFirst = 0,
        PanelStripeButtonRow1 = PanelStripeButtonRowFirst,
        PanelStripeButtonRow2,
        PanelStripeButtonRow3,
        PanelStripeButtonRowLast = PanelStripeButtonRow3 + 1,
        PanelStripeButtonRow4 = PanelStripeButtonRowLast,
        PanelStripeButtonRowAll
    }
}
