/*
 * Connects one named handler of the service to the native Basic calls. The constructor loads its
 * number, description and start mode. Every read of State asks the service again and refreshes
 * LastChange. Each command sends an action code and then polls State until it differs from the
 * value seen before the command, or until the timeout runs out.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using ZenroTo.Core.Event;
using ZenroTo.Wrapper.Native;
using ZenroTo.Common.ControlSnapIn.PKS;

namespace ZenroTo.Common.ControlSnapIn.BaseClasses
{
    /// <summary>
    /// Обработчик ПК "Связь": параметры, состояние и команды — через службу (Basic, CSMMCCN)
    /// </summary>
    public class Handler : HandlerBase
    {
        /// <summary>
        /// Capacity of each error buffer, passed to the native calls as the limit they may write.
        /// </summary>
        private const int ErrorLength = 1024;

        /// <summary>
        /// Действия службы над обработчиком (HandlerService)
        /// </summary>
        private enum ServiceAction
        {
            /// <summary>
            /// The int values are what the service receives as the action, so they must not be
            /// renumbered.
            /// </summary>
            Run = 0,
            Stop = 1,
            Suspend = 2,
            Resume = 3
        }

        /// <summary>
        /// Номер обработчика в службе
        /// </summary>
        public int Number { get; private set; }

        /// <summary>
        /// Время последней смены состояния
        /// </summary>
        public string LastChange { get; private set; }

        public Handler(string name)
        {
            Name = name;
            // Stays -1 when loading options fails; Description and RunMode then keep their
            // defaults.
            Number = -1;
            Basic.HandlerOptionsStruct options;
            StringBuilder error = new StringBuilder(ErrorLength);
            // A negative return means failure, with the message in the error buffer.
            if (Basic.ReceiveOptionsHandler(EntryPoint.ServicePath, EntryPoint.ServicePath.Length, IntPtr.Zero, name, out options, error, error.Capacity) < 0)
            {
                Logging.Instance.WriteError(error.ToString());
                return;
            }
            Number = options.HandlerNumber;
            Description = options.Description;
            // Any nonzero AutoRun value counts as automatic.
            RunMode = options.AutoRun != 0 ? RunType.AutomaticMode : RunType.ManualMode;
        }

        public override HandlerState State
        {
            get
            {
                StringBuilder time = new StringBuilder(128);
                StringBuilder error = new StringBuilder(ErrorLength);
                int state = Basic.UpdateStateTimeService(EntryPoint.ServicePath, EntryPoint.ServicePath.Length, IntPtr.Zero, Number, time, error, error.Capacity);
                if (state < 0)
                {
                    // On failure LastChange keeps its previous value.
                    return HandlerState.Unknown;
                }
                LastChange = time.ToString();
                // The service number maps to HandlerState by declaration order, e.g. 2 gives
                // Working, while 9 or any other undefined value gives Unknown.
                return Enum.IsDefined(typeof(HandlerState), state) ? (HandlerState)state : HandlerState.Unknown;
            }
        }

        public override void RunAsync(int timeout)
        {
            Command(ServiceAction.Run, timeout);
        }

        public override void StopAsync(int timeout)
        {
            Command(ServiceAction.Stop, timeout);
        }

        public override void SuspendAsync(int timeout)
        {
            Command(ServiceAction.Suspend, timeout);
        }

        public override void ResumeAsync(int timeout)
        {
            Command(ServiceAction.Resume, timeout);
        }

        /// <summary>
        /// Отдаёт команду службе и ждёт смены состояния не дольше timeout (мс)
        /// </summary>
        private void Command(ServiceAction action, int timeout)
        {
            // The state is read before the command so the loop below can tell when it has changed.
            HandlerState before = State;
            StringBuilder error = new StringBuilder(ErrorLength);
            // A failed command throws with the service's message, and no waiting follows.
            if (Basic.StartAndStopHandlerService(EntryPoint.ServicePath, EntryPoint.ServicePath.Length, IntPtr.Zero, Number, (int)action, error, error.Capacity) < 0)
            {
                throw new InvalidOperationException(error.ToString());
            }
            Stopwatch watch = Stopwatch.StartNew();
            // Each pass asks the service again, 100 ms apart. A timeout of 0 returns right after
            // the command, and on timeout the method returns without error.
            while (State == before && watch.ElapsedMilliseconds < timeout)
            {
                Thread.Sleep(100);
            }
        }
    }
}
