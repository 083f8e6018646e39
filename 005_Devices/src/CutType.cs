namespace Devices
{
	/// <summary>
	/// Off or On argument for a keyer cut.
	/// </summary>
	public enum CutType
	{
		Off,
		On
    }
}
