namespace SharedEnums
{
	/// <summary>
	/// ME stripes are 0-3 and Aux is 4, so LastME stops before Aux while Last includes it.
	/// </summary>
	public enum PanelStripes : int
	{
		kPanelStripe1 = 0,
		kPanelStripe2,

		kPanelStripe3, // overlaps macro section on Smalls version of Mustang Panel (SALSA SW)
		kPanelStripe4, // overlaps macro section on Smalls version of Mustang Panel (SALSA SW)

		kPanelStripeAux,

		kPanelStripeFirst = kPanelStripe1,
		kPanelStripeLast = kPanelStripeAux,
		kPanelStripeLastME = kPanelStripe4,// overlaps macro section on Smalls version of Mustang Panel
		/// <summary>
		/// Evaluates to 5.
		/// </summary>
		kPanelStripeAll = kPanelStripeLast + 1,
	};
}
