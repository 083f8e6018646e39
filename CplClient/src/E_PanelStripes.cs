/*
 * ME stripes run 0 to 3, with PanelStripeLastME at 3; the aux stripe is 4 and PanelStripeAll is 5.
 */
namespace CplClient
{
    public enum E_PanelStripes
    {
        PanelStripeFirst = 0,
        PanelStripe1 = PanelStripeFirst,
        PanelStripe2,
        PanelStripe3,
        PanelStripeLastME = PanelStripe3 + 1,
        PanelStripe4 = PanelStripeLastME,
        PanelStripeLast = PanelStripe4 + 1,
        PanelStripeAux = PanelStripeLast,
        PanelStripeAll
    }
}
