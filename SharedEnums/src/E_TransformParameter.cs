/*
 * Indexes transform parameters 0 to 10; Axis shares its value with Locate, and SkewX to SkewZ
 * share theirs with SpinSource X to Z.
 */
namespace SharedEnums
{
	public enum E_TransformParameter : int
	{
		Locate	= 0,
		Axis = 0,
		Rotate	= 1,
		SpinSourceX = 2,
		SkewX = 2,
		SpinSourceY = 3,
		SkewY = 3,
		SpinSourceZ = 4,
		SkewZ = 4,
		SpinTargetX = 5,
		SpinTargetY = 6,
		SpinTargetZ = 7,
		Aspect = 8,
		Perspective	= 9,
		PostLocate = 10,
	};
}
