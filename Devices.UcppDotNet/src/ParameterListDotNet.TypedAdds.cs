namespace Devices.UcppDotNet
{
	public partial class ParameterListDotNet
	{
		/// <summary>
		/// Each Add appends one named value to the native list; names may repeat.
		/// </summary>
		public unsafe void AddNumeric(string name, int value)
		{
			Module1.ucppListAddNumeric(this.parameterList, name, value);
		}

		public unsafe void AddBoolean(string name, bool value)
		{
			Module1.ucppListAddBoolean(this.parameterList, name, value);
		}

		public unsafe void AddFloat(string name, float value)
		{
			Module1.ucppListAddFloat(this.parameterList, name, value);
		}

		public unsafe void AddString(string name, string value)
		{
			Module1.ucppListAddString(this.parameterList, name, value);
		}
	}
}
