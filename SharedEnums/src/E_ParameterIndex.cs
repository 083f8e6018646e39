namespace SharedEnums
{
	/// <summary>
	/// Parameters that pages compare with a property's PID. The values lie above the 16-bit PID
	/// range, so no other E_PID parameter is taken for them.
	/// </summary>
	public enum E_ParameterIndex
	{
		OscInfo_Rate = 0x10000,
	}
}
