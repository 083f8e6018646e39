#region Using directives


#endregion

namespace CplClient
{
	/// <summary>
	/// <para>A list of the different reference input types.</para>
	/// </summary>

	/******************************** E_ReferenceInputType *********************************/
	public enum E_ReferenceInputType
	{
		RefInputAnalogHD = 0,
		RefInputAnalogSD = 1,
		RefInputDigitalHD	= 2,
		RefInputDigitalSD   = 3,
		/// <summary>
		/// The range is 0 to 3 and Default is First, RefInputAnalogHD (0). Every value is explicit,
		/// so the order of the aliases does not change any number.
		/// </summary>
		RefInputLast		= RefInputDigitalSD,
		RefInputFirst		= RefInputAnalogHD,
		RefInputDefault		= RefInputFirst
	}
}
