// Заглушка Microsoft.ManagementConsole (MMC 3.0): список (MmcListView) с его узлами, действиями и AsyncStatus.
using System;
using System.Collections.Generic;

namespace Microsoft.ManagementConsole
{
    /// <summary>Состояние асинхронного вызова оснастки; хост показывает его текст</summary>
    public class AsyncStatus
    {
        internal bool ManualCompletion { get; private set; }
        public bool IsCompleted { get; private set; }
        public bool Succeeded { get; private set; }
        public string StatusText { get; private set; }
        public event EventHandler Changed;

        public void EnableManualCompletion() { ManualCompletion = true; }

        /// <summary>
        /// This stub ignores workProcessed and totalWork: it keeps only the text and raises
        /// Changed. In MMC 3.0 the two counts drive the progress the console shows.
        /// </summary>
        public void ReportProgress(int workProcessed, int totalWork, string statusText)
        {
            StatusText = statusText;
            if (Changed != null) Changed(this, EventArgs.Empty);
        }

        public void Complete(string statusText, bool succeeded)
        {
            IsCompleted = true;
            Succeeded = succeeded;
            ReportProgress(1, 1, statusText);
        }
    }

    public class Action
    {
        /// <summary>
        /// This stub drops description and imageIndex, unlike MMC 3.0, where Action keeps them as
        /// its Description and ImageIndex.
        /// </summary>
        public Action(string displayName, string description, int imageIndex, object tag)
        {
            DisplayName = displayName;
            Tag = tag;
        }

        public string DisplayName { get; set; }
        public object Tag { get; set; }
    }

    public class ResultNode
    {
        private readonly List<string> _subItems = new List<string>();
        public string DisplayName { get; set; }
        public int ImageIndex { get; set; }
        public object Tag { get; set; }
        public List<string> SubItems { get { return _subItems; } }
    }

    public class MmcListViewColumn
    {
        public MmcListViewColumn(string title, int width) { Title = title; SetWidth = width; }
        public string Title { get; set; }
        public int SetWidth { get; set; }
    }

    public class MmcListView
    {
        private readonly List<MmcListViewColumn> _columns = new List<MmcListViewColumn> { new MmcListViewColumn("", 200) };
        private readonly List<ResultNode> _resultNodes = new List<ResultNode>();
        private readonly List<ResultNode> _selectedNodes = new List<ResultNode>();
        private readonly List<Action> _actions = new List<Action>();

        public List<MmcListViewColumn> Columns { get { return _columns; } }
        public List<ResultNode> ResultNodes { get { return _resultNodes; } }
        public List<ResultNode> SelectedNodes { get { return _selectedNodes; } }
        public List<Action> ActionsPaneItems { get { return _actions; } }

        protected virtual void OnInitialize(AsyncStatus status) { }

        protected virtual void OnAction(Action action, AsyncStatus status) { }

        // Вызовы хоста (mmc)
        internal void Initialize(AsyncStatus status) { OnInitialize(status); }

        // Без EnableManualCompletion вызов завершён, когда метод вернулся
        internal void DoAction(Action action, AsyncStatus status)
        {
            OnAction(action, status);
            if (!status.ManualCompletion && !status.IsCompleted) status.Complete(action.DisplayName, true);
        }
    }
}
