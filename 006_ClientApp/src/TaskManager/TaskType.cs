using ZenroTo.Common.ControlSnapIn.BaseClasses;

namespace ZenroTo.Common.ControlSnapIn.TaskManager
{
    /// <summary>
    /// Тип задачи для обработчиков, который будет выполняться в многопоточном режиме
    /// </summary>
    public enum TaskType
    {
        /// <summary>
        /// AutoRun is fixed at 0, making it the default value; the rest count up from it, Run = 1
        /// through Resume = 5.
        /// </summary>
        AutoRun = 0,
        Run,
        Stop,
        Restart,
        Suspend,
        Resume
    }

    /// <summary>
    /// Делегат предварительного отображения состояния
    /// </summary>
    public delegate TaskResult PreLaunch(HandlerBase handler);

    /// <summary>
    /// Делегат выполнения задачи
    /// </summary>
    public delegate TaskResult Launch(HandlerBase handler, TaskResult preResult);
}
