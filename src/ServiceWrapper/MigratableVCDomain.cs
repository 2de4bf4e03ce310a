/*
 * Data shapes for a task-style resource: MigratableVCDomain carries the task type, state and
 * status, progress numbers, owner and timestamps, links to an AssociatedResource, and holds a list
 * of TaskError entries, each with a message, code, details, recommended actions and an empty Data
 * object.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OVRAT_Project.ServiceWrapper
{
    public class MigratableVCDomain
    {
        public string type { get; set; }

        public string taskType { get; set; }
        
        public bool hidden { get; set; }
        
        public object data { get; set; }
        
        public string category { get; set; }
        
        public AssociatedResource associatedResource { get; set; }
        
        public string stateReason { get; set; }
        
        public string taskState { get; set; }

        /// <summary>
        /// Stays null when the payload has no taskErrors entry, so check it before iterating.
        /// </summary>
        public List<TaskError> taskErrors { get; set; }
        
        public List<object> taskOutput { get; set; }
        
        public string taskStatus { get; set; }
        
        public object parentTaskUri { get; set; }
        
        public bool userInitiated { get; set; }

        public int completedSteps { get; set; }
        
        /// <summary>
        /// Both computedPercentComplete and percentComplete are kept as given; nothing here relates
        /// them to completedSteps or totalSteps.
        /// </summary>
        public int computedPercentComplete { get; set; }
        
        public int expectedDuration { get; set; }
        
        public int percentComplete { get; set; }
        
        public List<object> progressUpdates { get; set; }
        
        public int totalSteps { get; set; }
        
        public object associatedTaskUri { get; set; }

        public string name { get; set; }
        
        public string owner { get; set; }

        public string eTag { get; set; }
        
        public string created { get; set; }
        
        public string modified { get; set; }
        
        public string uri { get; set; }
    }
    public class TaskError
    {
        public string details { get; set; }
        
        public object errorSource { get; set; }
        
        public List<string> recommendedActions { get; set; }
        
        public List<object> nestedErrors { get; set; }
        

        public Data data { get; set; }
        
        public string errorCode { get; set; }

        public string message { get; set; }
    }

    /// <summary>
    /// Empty class: Newtonsoft.Json skips unknown members by default, so any object under data
    /// yields an instance that keeps nothing.
    /// </summary>
    public class Data
    {
    
    }
}
