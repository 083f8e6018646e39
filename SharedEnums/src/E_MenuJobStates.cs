/*
 * Menu job states numbered 0 to 10 by declaration order, with two aliases for the zero state.
 */
namespace SharedEnums
{
	public enum E_MenuJobStates
	{
		E_MenuJobStateNone=0,
		E_MenuJobStateMainQueueJobInProgress,
		E_MenuJobStateMainQueueJobEnd,
		E_MenuJobStateRegQueueJobInProgress,
		E_MenuJobStateRegQueueJobEnd,
		E_MenuJobStateMainQueueJobPrep,
		E_MenuJobStateRegMainQueueJobEnd,
		E_MenuJobStateRegMainQueueJobStart,
		E_MenuJobStateRegQueueJobPrep,
		/// <summary>
		/// FILES_PREP_LOAD and FILES_PREP_SAVE take 9 and 10, after the queue job states.
		/// </summary>
		FILES_PREP_LOAD,
		FILES_PREP_SAVE,
		/// <summary>
		/// E_MenuJobStateIdle and NoJob both equal E_MenuJobStateNone, which is 0.
		/// </summary>
		E_MenuJobStateIdle = E_MenuJobStateNone,
		NoJob = E_MenuJobStateNone,
	}
}
