namespace Devices
{
	/// <summary>
	/// Where an attachment goes relative to existing content.
	/// </summary>
	public enum AttachmentType
	{
		PRE,
		REPLACE,
		POST
	}
}
