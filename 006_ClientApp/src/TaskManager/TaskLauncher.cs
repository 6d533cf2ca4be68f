/*
 * Turns a requested lifecycle action on a set of handlers into a TaskBox job. For each TaskType,
 * Execute builds a title from the service name and a resource string, then passes a matching pair
 * of functions: a PreLaunch that labels each handler's state before any work, and a Launch that
 * acts on it. Each Launch receives the TaskResult its PreLaunch built and overwrites its Command
 * only when it actually issues a command. Commands are sent with the configured CommndTimeout,
 * followed by a fixed per-action UI waiting pause before the new state is reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.ManagementConsole;
using ZenroTo.Common.ControlSnapIn.BaseClasses;
using ZenroTo.Common.ControlSnapIn.Interfaces;
using ZenroTo.Common.ControlSnapIn.Properties;

namespace ZenroTo.Common.ControlSnapIn.TaskManager
{
    /// <summary>
    /// Менеджер задач, поддерживает выполнения нескольких задач
    /// </summary>
    public static class TaskLauncher
    {
        /// <summary>
        /// Выполняет список задач
        /// </summary>
        public static void Execute(IEnumerable<HandlerBase> objList, TaskType task, string serviceName, AsyncStatus status)
        {
            // A null list is rejected before the status is touched. The status itself may be null,
            // and every use of it below is guarded.
            if (objList == null)
            {
                throw new NullReferenceException("objList == null");
            }

            if (status != null)
            {
                status.EnableManualCompletion();
            }

            // With no handlers, no TaskBox is built and the status, if given, is completed at once
            // with an empty message and true.
            if (objList.Count() <= 0)
            {
                if (status != null)
                {
                    status.Complete(String.Empty, true);
                }
                return;
            }

            TaskBox box;

            // Each supported case builds its own TaskBox with matching pre and launch functions.
            // Run and AutoRun share PreRun and Run and differ only in calling ExecuteByUser
            // instead of Execute.
            switch (task)
            {
                case TaskType.Run:
                    box = new TaskBox(String.Format("{0}: {1}", serviceName, Resources.LauncherRun));
                    box.PushExecutionList(objList, PreRun, Run);
                    box.Execute(status);
                    break;

                case TaskType.AutoRun:
                    box = new TaskBox(String.Format("{0}: {1}", serviceName, Resources.LauncherAutorun));
                    box.PushExecutionList(objList, PreRun, Run);
                    box.ExecuteByUser(status);
                    break;

                case TaskType.Stop:
                    box = new TaskBox(String.Format("{0}: {1}", serviceName, Resources.LauncherStop));
                    box.PushExecutionList(objList, PreStop, Stop);
                    box.Execute(status);
                    break;

                // Restart is rejected with the same exception as an unknown value.
                case TaskType.Restart:
                    throw new InvalidOperationException("This task not exist!");

                case TaskType.Suspend:
                    box = new TaskBox(String.Format("{0}: {1}", serviceName, Resources.LauncherSuspend));
                    box.PushExecutionList(objList, PreSuspend, Suspend);
                    box.Execute(status);
                    break;

                case TaskType.Resume:
                    box = new TaskBox(String.Format("{0}: {1}", serviceName, Resources.LauncherResume));
                    box.PushExecutionList(objList, PreResume, Resume);
                    box.Execute(status);
                    break;

                default:
                    throw new InvalidOperationException("This task not exist!");
            }
        }

        #region Функции выполнения задачи
        /// <summary>
        /// Отображает состояние перед работой
        /// </summary>
        public static TaskResult PreRun(HandlerBase handler)
        {
            TaskResult result = new TaskResult();

            // A handler that is not stopped is labelled as started at once, and Run will leave it
            // alone.
            if (handler.IsStopped() == false)
            {
                result.Command = Resources.StateStarted;
            }
            else
            {
                result.Command = Resources.StateStarting;
            }

            return result;
        }

        public static TaskResult Run(HandlerBase handler, TaskResult preResult)
        {
            // Only a stopped handler is started; otherwise preResult comes back unchanged, keeping
            // the label PreRun chose.
            if (handler.IsStopped())
            {
                handler.RunAsync(Settings.Default.CommndTimeout);
                // The handler is reported as started after the fixed UiWaitingRunInterval pause,
                // without re-reading its state.
                Thread.Sleep(Settings.Default.UiWaitingRunInterval);
                preResult.Command = Resources.StateStarted;
            }

            return preResult;
        }

        /// <summary>
        /// Отображает состояние перед работой
        /// </summary>
        public static TaskResult PreStop(HandlerBase handler)
        {
            TaskResult result = new TaskResult();

            if (handler.IsStopped())
            {
                result.Command = Resources.StateStopped;
            }
            else
            {
                result.Command = Resources.StateStopping;
            }

            return result;
        }

        public static TaskResult Stop(HandlerBase handler, TaskResult preResult)
        {
            // This mirrors Run: only a handler that is not stopped gets StopAsync, followed by the
            // UiWaitingStopInterval pause.
            if (handler.IsStopped() == false)
            {
                handler.StopAsync(Settings.Default.CommndTimeout);
                Thread.Sleep(Settings.Default.UiWaitingStopInterval);
                preResult.Command = Resources.StateStopped;
            }

            return preResult;
        }

        /// <summary>
        /// Отображает состояние перед работой
        /// </summary>
        public static TaskResult PreSuspend(HandlerBase handler)
        {
            TaskResult result = new TaskResult();

            // The two checks are independent. A handler that is neither working nor suspended
            // keeps the Command of a fresh TaskResult, and if both checks report true, the later
            // suspended label wins.
            if (handler.IsWorking())
            {
                result.Command = Resources.StateSuspending;
            }

            if (handler.IsSuspended())
            {
                result.Command = Resources.StateSuspended;
            }

            return result;
        }

        public static TaskResult Suspend(HandlerBase handler, TaskResult preResult)
        {
            // Only working handlers are suspended; an already suspended one keeps the label from
            // PreSuspend.
            if (handler.IsWorking())
            {
                handler.SuspendAsync(Settings.Default.CommndTimeout);
                Thread.Sleep(Settings.Default.UiWaitingSuspendInterval);
                preResult.Command = Resources.StateSuspended;
            }

            return preResult;
        }

        /// <summary>
        /// Отображает состояние перед работой
        /// </summary>
        public static TaskResult PreResume(HandlerBase handler)
        {
            TaskResult result = new TaskResult();

            if (handler.IsWorking())
            {
                result.Command = Resources.StateResumed;
            }

            // As in PreSuspend, the later check wins if both are true, and neither label is set if
            // both are false.
            if (handler.IsSuspended())
            {
                result.Command = Resources.StateResuming;
            }

            return result;
        }

        public static TaskResult Resume(HandlerBase handler, TaskResult preResult)
        {
            // Only suspended handlers are resumed; working ones keep the resumed label from
            // PreResume.
            if (handler.IsSuspended())
            {
                handler.ResumeAsync(Settings.Default.CommndTimeout);
                Thread.Sleep(Settings.Default.UiWaitingResumeInterval);
                preResult.Command = Resources.StateResumed;
            }

            return preResult;
        }
        #endregion
    }
}
