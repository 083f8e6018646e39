/*
 * Angle, speed and magnitude take 0 to 2 and all takes 3, with short aliases for the first three.
 */
namespace SharedEnums
{
	public enum RotationIDType : int
	{
		kRotationAngle = 0,
		kRotationSpeed,
		kRotationMagnitude,

		//API_BreakForCPL - for cpl compatibility
		kRotationAll,
		Angle = kRotationAngle,
		Magnitude = kRotationMagnitude,
		Speed = kRotationSpeed,
	};
}
