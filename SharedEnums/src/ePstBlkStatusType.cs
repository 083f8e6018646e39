/*
 * Off, first transition, in black and second transition as 0 to 3.
 */
namespace SharedEnums
{
  public enum ePstBlkStatusType
  {
    kPstBlkOff = 0,
    kPstBlkFirstTrans,
    kPstBlkInBlack,
    kPstBlkSecondTrans,
    PST_BLK_OFF = kPstBlkOff,
  };

}
