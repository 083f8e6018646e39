/*
 * Idle is 0. Five operations then each take a Run, Done and Error triple in that order, from
 * acquire-resource at 1 to 3 through release-all at 13 to 15.
 */
namespace SharedEnums {
    public enum eSuiteAssignEventStatus : int {
        kEventSuiteAssignIdle = 0,
        kEventAcquireResourceRun,
        kEventAcquireResourceDone,
        kEventAcquireResourceError,
        kEventReleaseResourceRun,
        kEventReleaseResourceDone,
        kEventReleaseResourceError,
        kEventAcquireDesiredRun,
        kEventAcquireDesiredDone,
        kEventAcquireDesiredError,
        kEventReleaseUndesiredRun,
        kEventReleaseUndesiredDone,
        kEventReleaseUndesiredError,
        kEventReleaseAllRun,
        kEventReleaseAllDone,
        kEventReleaseAllError,

        /// <summary>
        /// Default and First are both idle at 0, while Last is kEventReleaseAllDone at 14.
        /// </summary>
        kEventStatusDefault = kEventSuiteAssignIdle,
        kEventStatusFirst = kEventSuiteAssignIdle,
        kEventStatusLast = kEventReleaseAllDone
    }
}
