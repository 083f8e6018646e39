using CplClient;

namespace CplClient
{
	/// <summary>
	/// Matches E_RecordState value for value, 0 to 3.
	/// </summary>
	public enum E_RecordStatus
	{
		kIdle,				// Not doing anything (after capture is done)			
		kRestore,			// Auto-restore mode (not used on codec, automatically restored in state machine)
		kSSLoop,			// Looping mode (not used in ACC selection, looping automatically entered when not capturing, RRLoop in Media Manager)
		kCapturing			// Capturing clips
        		
	}

	public enum E_boardStateNum
	{
		kBoardStateNumMin = 0,	        
		kBoardStateNotInserted		=0,     
		kBoardStateOpen			    =1,     
		kBoardStateExtOpen		    =2,     
		kBoardStateOperational		=3,     
		kBoardStateFailure		    =4,     
		kBoardStateOutOfService		=5,     
		kBoardStateNumUnknown 		=-1,    
		/// <summary>
		/// The count is 6 (states 0 to 5), and Unknown (-1) falls outside Min..Max.
		/// </summary>
		kNumBoardStateNum = kBoardStateOutOfService + 1,
		kBoardStateNumMax = kBoardStateOutOfService	
	}

	public enum E_PstBlkStatusType
	{
		/// <summary>
		/// Implicit values run 0 to 3, with Off first.
		/// </summary>
		kPstBlkOff,				
		kPstBlkFirstTrans,	
		kPstBlkInBlack,		
		kPstBlkSecondTrans	
	}
}
