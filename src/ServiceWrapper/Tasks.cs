/*
 * Holds the state of one task as plain public get/set properties with no behavior: identity, owner
 * and timestamps, progress counters, state and status strings, and lists of progress updates,
 * errors and output.
 */
using System.Collections.Generic;

namespace OVRAT_Project.ServiceWrapper
{
    public class Tasks
    {
        public string type { get; set; }
        public string taskType { get; set; }
        public AssociatedResource associatedResource { get; set; }
        public string stateReason { get; set; }
        public bool hidden { get; set; }
        /// <summary>
        /// Typed as object, so any assigned value is kept as it is with no conversion;
        /// associatedTaskUri and parentTaskUri work the same way.
        /// </summary>
        public object data { get; set; }
        public string category { get; set; }
        public object associatedTaskUri { get; set; }
        public int completedSteps { get; set; }
        public int computedPercentComplete { get; set; }
        public int expectedDuration { get; set; }
        public object parentTaskUri { get; set; }
        public int percentComplete { get; set; }
        /// <summary>
        /// These list properties start out null until assigned, so callers must check before
        /// iterating.
        /// </summary>
        public List<ProgressUpdate> progressUpdates { get; set; }
        public List<TaskError> taskErrors { get; set; }
        public List<object> taskOutput { get; set; }
        public string taskState { get; set; }
        public string taskStatus { get; set; }
        public int totalSteps { get; set; }
        public bool userInitiated { get; set; }
        public string name { get; set; }
        public string owner { get; set; }
        /// <summary>
        /// Timestamps are kept as strings; nothing here parses or validates them.
        /// </summary>
        public string created { get; set; }
        public string eTag { get; set; }
        public string modified { get; set; }
        public string uri { get; set; }
    }
}
