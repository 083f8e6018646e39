namespace Devices
{
	/// <summary>
	/// Where an attachment goes relative to existing content.
	/// </summary>
	public enum AttachmentType
	{
		PRE,
		REPLACE,
		POST,
		/// <summary>No attachment kind: a macro SID that names the widget alone.</summary>
		Undefined
	}
}
