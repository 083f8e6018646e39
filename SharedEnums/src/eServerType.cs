/*
 * Server types numbered 0 to 7, with Max equal to the last type (7). All is computed as Max + 1,
 * which is 8, so adding a type means moving Max.
 */
namespace SharedEnums
{
	public enum eServerType
	{
		kServerTypeGeneric = 0,
		kServerTypeASC300,
		kServerTypeThunder,
		kServerType360System,
		kServerTypeAirspace,
		kServerTypeProfileXP,
		kServerTypeClickEffects,
		kServerTypeDaktronics,
		kServerTypeMax = kServerTypeDaktronics,
		kServerTypeMin = kServerTypeGeneric,
		kServerTypeAll = kServerTypeMax + 1,
		kServerTypeDefault = kServerTypeGeneric
	}
}
