/*
 * Input boards are indexed 0 to 4, and the last member, 5, is their count.
 */
namespace CplClient
{
    public enum E_PrimaryInputBoard
    {
        kPrimaryIn1_32 = 0,
        kPrimaryIn33_64,
        kPrimaryIn65_96,
        kPrimaryIn97_128,
        kPrimaryIn129_160,
        kPrimaryInputBoards
    }
}
