/*
 * Carries a single command string as a task's result.
 */
using System;

namespace ZenroTo.Common.ControlSnapIn.TaskManager
{
    public class TaskResult
    {
        public String Command { get; set; }

        public TaskResult()
        {
        }
    }
}
