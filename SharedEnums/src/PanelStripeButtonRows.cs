/*
 * Four button rows take 0 to 3; kPanelStripeButtonRowAll follows Last, so it is 4.
 */
namespace SharedEnums
{
	public enum PanelStripeButtonRows : int
	{
		kPanelStripeButtonRow1 = 0,
		kPanelStripeButtonRow2,
		kPanelStripeButtonRow3,
		kPanelStripeButtonRow4,

		kPanelStripeButtonRowFirst = kPanelStripeButtonRow1,
		kPanelStripeButtonRowLast = kPanelStripeButtonRow4,
		kPanelStripeButtonRowAll,
	};
}
