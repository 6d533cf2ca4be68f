/*
 * An MMC list of the service's handlers. It is filled once in OnInitialize, and its icons and
 * subitems are refreshed after every action. Actions carrying a TaskType run commands on the
 * selected handlers, and those carrying a bool switch the icon scheme.
 */
using System.Linq;
using Microsoft.ManagementConsole;
using ZenroTo.Common.ControlSnapIn.BaseClasses;
using ZenroTo.Common.ControlSnapIn.Service;
using ZenroTo.Common.ControlSnapIn.TaskManager;
using ZenroTo.Common.ControlSnapIn.PKS.Properties;

namespace ZenroTo.Common.ControlSnapIn.PKS.HandlersSheet
{
    /// <summary>
    /// Обработчики ПК "Связь" со значком состояния и командами Запустить/Остановить/Приостановить/Возобновить
    /// </summary>
    public class HandlersListView : MmcListView
    {
        protected override void OnInitialize(AsyncStatus status)
        {
            // The extra columns follow the order in which ShowStates adds subitems: description,
            // start mode, last change.
            Columns[0].Title = "Обработчик";
            Columns.Add(new MmcListViewColumn("Описание", 250));
            Columns.Add(new MmcListViewColumn("Режим запуска", 120));
            Columns.Add(new MmcListViewColumn("Состояние изменено", 150));

            // The Tag decides the branch in OnAction: these four carry a TaskType, and the two
            // scheme actions below carry a bool.
            ActionsPaneItems.Add(new Action("Запустить", "Запустить обработчик", (int)IconLoader.Icon.Run, TaskType.Run));
            ActionsPaneItems.Add(new Action("Остановить", "Остановить обработчик", (int)IconLoader.Icon.Stop, TaskType.Stop));
            ActionsPaneItems.Add(new Action("Приостановить", "Приостановить обработчик", (int)IconLoader.Icon.Suspend, TaskType.Suspend));
            ActionsPaneItems.Add(new Action("Возобновить", "Возобновить работу обработчика", (int)IconLoader.Icon.Resume, TaskType.Resume));
            ActionsPaneItems.Add(new Action("Контрастные значки", "Высококонтрастная схема значков", (int)IconLoader.Icon.Empty, true));
            ActionsPaneItems.Add(new Action("Обычные значки", "Обычная схема значков", (int)IconLoader.Icon.Empty, false));

            // Each Handler built here queries the service for its options, and each node keeps its
            // handler in Tag.
            foreach (Handler handler in Config.GetHandlers())
            {
                ResultNodes.Add(new ResultNode { DisplayName = handler.Name, Tag = handler });
            }
            ShowStates();
        }

        protected override void OnAction(Action action, AsyncStatus status)
        {
            if (action.Tag is bool)
            {
                IconLoader.ChangeScheme((bool)action.Tag);
            }
            else
            {
                // Only the selected nodes are passed, each Tag cast to HandlerBase.
                TaskLauncher.Execute(SelectedNodes.Select(node => (HandlerBase)node.Tag), (TaskType)action.Tag, Resources.PKSFullName, status);
            }
            // Runs after either branch, so the icons follow the state after the action.
            ShowStates();
        }

        /// <summary>
        /// Значок состояния и время его смены для каждого обработчика
        /// </summary>
        private void ShowStates()
        {
            foreach (ResultNode node in ResultNodes)
            {
                Handler handler = (Handler)node.Tag;
                // State is read first because that read also sets the LastChange shown in the last
                // column.
                node.ImageIndex = IconLoader.GetHandlerIconId(handler.State);
                // Clearing first keeps repeated refreshes from adding the subitems again.
                node.SubItems.Clear();
                node.SubItems.Add(handler.Description);
                node.SubItems.Add(handler.RunMode == HandlerBase.RunType.AutomaticMode ? "Автоматический" : "Ручной");
                node.SubItems.Add(handler.LastChange);
            }
        }
    }
}
