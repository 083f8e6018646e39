/*
 * Gearboxing model direction, with explicit values 0 to 2 and None as the default.
 */
namespace SharedEnums
{
	public enum E_GearboxingModelType
	{

		None = 0,
		Input = 1,
		Output = 2
	}
}
