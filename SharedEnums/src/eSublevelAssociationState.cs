/*
 * States 0 to 3 make up the range up to kSublevelMax. kSublevelNotSuiteAssigned continues from it
 * at 4.
 */
namespace SharedEnums
{
    public enum eSublevelAssociationState : int
    {
        kSublevelNotAssignable = 0,
        kSublevelAssigned,
        kSublevelDefinable,
        kSublevelPartitioned,
        kSublevelMax = kSublevelPartitioned,
        kSublevelNotSuiteAssigned
    }
}
