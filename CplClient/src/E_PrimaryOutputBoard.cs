/*
 * Output boards are indexed 0 to 3, and kPrimaryOutputBoards, at 4, is their count.
 */
namespace CplClient
{
    public enum E_PrimaryOutputBoard
    {
        kPrimaryOut1_16 = 0,
        kPrimaryOut17_32,
        kPrimaryOut33_48,
        kPrimaryOut49_64,
        kPrimaryOutputBoards
    }
}
