using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.ManagementConsole;
using ZenroTo.Core.Event;
using ZenroTo.Common.ControlSnapIn.BaseClasses;

namespace ZenroTo.Common.ControlSnapIn.TaskManager
{
    /// <summary>
    /// Список задач для обработчиков: состояние до выполнения, выполнение, итог в строке состояния консоли
    /// </summary>
    public class TaskBox
    {
        /// <summary>
        /// One task: the handler, the step that picks its pre-launch text and the step that
        /// launches it. Items pushed in one call share the same two delegates.
        /// </summary>
        private class Item
        {
            public HandlerBase Handler;
            public PreLaunch Pre;
            public Launch Launch;
        }

        private readonly string _title;
        private readonly List<Item> _items = new List<Item>();

        public TaskBox(string title)
        {
            _title = title;
        }

        /// <summary>
        /// Добавляет задачу для каждого обработчика
        /// </summary>
        public void PushExecutionList(IEnumerable<HandlerBase> handlers, PreLaunch pre, Launch launch)
        {
            foreach (HandlerBase handler in handlers)
            {
                _items.Add(new Item { Handler = handler, Pre = pre, Launch = launch });
            }
        }

        /// <summary>
        /// Выполняет задачи по команде консоли и завершает её вызов
        /// </summary>
        public void Execute(AsyncStatus status)
        {
            // Starts as the title, so with no items the console is completed with the title alone.
            string text = _title;
            bool succeeded = true;
            // The first exception ends the loop, so later items are not run. The error text then
            // replaces the last success text.
            try
            {
                for (int i = 0; i < _items.Count; i++)
                {
                    Item item = _items[i];
                    TaskResult result = item.Pre(item.Handler);
                    // status is null when no console call is waiting; progress and completion are
                    // then skipped.
                    if (status != null)
                    {
                        // Progress uses the index before launch. With 3 items it reports 0, 1 and
                        // 2 of 3, each with that item's pre-launch text.
                        status.ReportProgress(i, _items.Count, String.Format("{0}: {1} {2}", _title, item.Handler.Name, result.Command));
                    }
                    result = item.Launch(item.Handler, result);
                    text = String.Format("{0}: {1} {2}", _title, item.Handler.Name, result.Command);
                }
            }
            catch (Exception ex)
            {
                succeeded = false;
                text = String.Format("{0}: {1}", _title, ex.Message);
                Logging.Instance.WriteError(text);
            }
            if (status != null)
            {
                status.Complete(text, succeeded);
            }
        }

        /// <summary>
        /// Выполняет задачи в фоне, пока пользователь работает с консолью, и по окончании завершает её вызов
        /// </summary>
        public void ExecuteByUser(AsyncStatus status)
        {
            // Returns at once, and Complete is called from the worker thread. A background thread
            // does not keep the process alive on exit.
            new Thread(() => Execute(status)) { IsBackground = true }.Start();
        }
    }
}
