/*
 * Recall and learn actions, with partial and sequence variants of learn.
 */
namespace MMS_Master.Pages.EMEMTimeline
{
    public enum RecallRunOperation
    {
        Recall,
        Learn,
        LearnPartial,
        LearnSequence
    }
}
