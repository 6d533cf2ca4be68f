namespace ZenroTo.Common.ControlSnapIn.BaseClasses
{
    /// <summary>
    /// Обработчик службы: состояние и команды управления
    /// </summary>
    public abstract class HandlerBase
    {
        /// <summary>
        /// Состояние обработчика
        /// </summary>
        public enum HandlerState
        {
            Initialization,
            Error,
            Working,
            Stopped,
            Waiting,
            Unknown,
            Suspended
        }

        /// <summary>
        /// Режим запуска обработчика
        /// </summary>
        public enum RunType
        {
            ManualMode,
            AutomaticMode
        }

        /// <summary>
        /// Имя обработчика
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// Описание обработчика
        /// </summary>
        public string Description { get; protected set; }

        /// <summary>
        /// Режим запуска
        /// </summary>
        public RunType RunMode { get; protected set; }

        /// <summary>
        /// Текущее состояние, полученное от службы
        /// </summary>
        public abstract HandlerState State { get; }

        /// <summary>
        /// Each call reads State again, so two helpers called in a row may see different states.
        /// </summary>
        public bool IsStopped()
        {
            return State == HandlerState.Stopped;
        }

        /// <summary>
        /// State is read once into a local so both comparisons see the same value, since each read
        /// of State may return a new state from the service.
        /// </summary>
        public bool IsWorking()
        {
            HandlerState state = State;
            // Waiting counts as working here, so IsWorking and IsStopped can both be false, e.g.
            // for Suspended, Error or Unknown.
            return state == HandlerState.Working || state == HandlerState.Waiting;
        }

        public bool IsSuspended()
        {
            return State == HandlerState.Suspended;
        }

        /// <summary>
        /// Команды службе; ждут смены состояния не дольше timeout (мс)
        /// </summary>
        public abstract void RunAsync(int timeout);

        /// <summary>
        /// Same timeout rule as RunAsync: milliseconds to wait for the state change.
        /// </summary>
        public abstract void StopAsync(int timeout);

        public abstract void SuspendAsync(int timeout);

        public abstract void ResumeAsync(int timeout);
    }
}
