/*
 * Runs the management console snap-in. The constructor sets up logging, library access, launch
 * registration, settings and icons, in that order. `OnInitialize` checks the service state and
 * either kills its own process or builds the scope tree. `MakeConsole` creates a root node with a
 * handlers branch and a modules branch, each showing one list view, and for users who are not
 * administrators starts the handlers set to automatic mode. `OnShutdown` removes the launch
 * registration under the same options key the constructor used.
 */
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;
using Microsoft.ManagementConsole;
using ZenroTo.Core.Event;
using ZenroTo.Core.ProcessEx;
using ZenroTo.Core.Configs;
using ZenroTo.Core.Security;
using ZenroTo.Common.ControlSnapIn.TaskManager;
using ZenroTo.Common.ControlSnapIn.BaseClasses;
using ZenroTo.Common.ControlSnapIn.PKS.Properties;
using ZenroTo.Common.ControlSnapIn.PKS.ModulesSheet;
using ZenroTo.Common.ControlSnapIn.PKS.HandlersSheet;
using ZenroTo.Common.ControlSnapIn.Service;
namespace ZenroTo.Common.ControlSnapIn.PKS
{
    /// <summary>
    /// Оснастка ПК "Связь"
    /// </summary>
    [SnapInSettings("{A47EAFA0-987B-4EC2-B867-215FB23C4888}",
    DisplayName = "СПФИ. ПК \"Связь\"",
    Vendor = "Демо Разработчик ©2013",
    Description = "Используется для управления компонентами ПК \"Связь\" в системе передачи финансовой информации.")]
    [SnapInAbout("SnapInResource10.dll",
    ApplicationBaseRelative = true,
    VersionId = 102,
    IconId = 112,
    SmallFolderBitmapId = 122,
    SmallFolderSelectedBitmapId = 122
    )]

    public class SnapInPKS : SnapIn
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SnapInPKS()
        {
            // Регистрация провайдера журнала событий
            Logging.Instance.Initialize(Resources.LogSnapInName, Resources.PKSFullName);
            // Инициализация переменных для доступа к библиотекам
            EntryPoint.Initialization();
            // Регистрация оснастки как запущенного процесса
            Launcher.RegisterLaunch(Config.GetOptionsKey());
            // Обновляем файл конфигурации оснастки
            ConfigManager.UpdateConfigFromFolder(Settings.Default, typeof(Settings).FullName, Assembly.GetExecutingAssembly());
            // Загрузка изображений 
            IconLoader.LoadImages(this);

        }
        /// <summary>
        /// Первоначальная обработка параметров консоли
        /// </summary>
        protected override void OnInitialize()
        {
            //Проверяем состояние службы СОТС
            bool isServiceStarted = ToSManager.Check(Config.GetBaseBTCKey(), TypeOfService.ITS_PKS);
            //Если служба не запущена - закрываем оснастку
            if (!isServiceStarted) 
            {
                //Завершаем процесс оснастки
                Process.GetCurrentProcess().Kill();
            }
            // Runs after the service check, so the tree is built only when the service reports as
            // started.
            MakeConsole();
        }

        /// <summary>
        /// Событие, вызываемое при закрытии оснастки
        /// </summary>
        /// <param name="status">Состояние вызова</param>
        protected override void OnShutdown(AsyncStatus status)
        {
            // Регистрация оснастки как завершенного работу процесса
            Launcher.DeregisterLaunch(Config.GetOptionsKey());
            // Deregisters with the same key `RegisterLaunch` received in the constructor, keeping
            // the two calls paired before the base shutdown runs.
            base.OnShutdown(status);
        }

        #region Вспомогательные методы

        /// <summary>
        /// Создает Ветку для модулей ПК
        /// </summary>
        private void CreateModules()
        {
            // The image indexes refer to the images `IconLoader.LoadImages` added in the
            // constructor, which must therefore run before the tree is built.
            ScopeNode moduleNode = new ScopeNode()
            {
                DisplayName = Resources.ModuleNodeMame,
                ImageIndex = (int)IconLoader.Icon.Modules,
                SelectedImageIndex = (int)IconLoader.Icon.ModulesView
            };

            // `ExcludeScopeNodes` keeps child scope nodes out of the result list, and
            // `SingleSelect` allows one selected item at a time; the console creates
            // `ModulesListView` from `ViewType`.
            MmcListViewDescription moduleListView = new MmcListViewDescription()
            {
                ViewType = typeof(ModulesListView),
                Options = MmcListViewOptions.SingleSelect | MmcListViewOptions.ExcludeScopeNodes,
                DisplayName = Resources.ModuleNodeMame
            };

            moduleNode.ViewDescriptions.Add(moduleListView);
            // With only one view added, index 0 makes it the view shown when the node is selected.
            moduleNode.ViewDescriptions.DefaultIndex = 0;

            // Добавляем ветку в список дочерних веток
            RootNode.Children.Add(moduleNode);
        }

        /// <summary>
        /// Создает Ветку для обработчиков ПК
        /// </summary>
        private void CreateHandlers()
        {
            HandlersScopeNode handlerNode = new HandlersScopeNode()
            {
                DisplayName = Resources.WorkerNodeName,
                ImageIndex = (int)IconLoader.Icon.Handlers,
                SelectedImageIndex = (int)IconLoader.Icon.HandlersView
            };

            // Enables the Properties and Rename verbs on the handlers node; the modules node
            // enables none.
            handlerNode.EnabledStandardVerbs = StandardVerbs.Properties | StandardVerbs.Rename;

            MmcListViewDescription handlerListView = new MmcListViewDescription()
            {
                ViewType = typeof(HandlersListView),
                Options = MmcListViewOptions.SingleSelect | MmcListViewOptions.ExcludeScopeNodes,
                DisplayName = Resources.WorkerNodeName
            };

            handlerNode.ViewDescriptions.Add(handlerListView);
            handlerNode.ViewDescriptions.DefaultIndex = 0;

            // Добавляем ветку в список дочерних веток
            RootNode.Children.Add(handlerNode);
        }

        private void MakeConsole()
        {
            // Создаем корневую ветвь
            RootNode = new ScopeNode()
            {
                DisplayName = Resources.PKSDisplayName,
                ImageIndex = (int)IconLoader.Icon.Server,
                SelectedImageIndex = (int)IconLoader.Icon.ServersView
            };

            // Both helpers add to `RootNode.Children`, so `RootNode` must be assigned first.
            // Handlers are added before modules and so appear first under the root.
            CreateHandlers();
            CreateModules();

            // Если не админ - запускаем задачу для обработчиков с автоматическим режимом
            bool isAdmin = Identity.IsAnAdministrator();
            // Administrators get the console without the automatic launch.
            if (!isAdmin)
            {
                // `Where` is deferred, so the handler list is filtered as `TaskLauncher`
                // enumerates it, and only handlers whose `RunMode` is `AutomaticMode` are passed
                // on.
                IEnumerable<Handler> handlers = Config.GetHandlers().Where(n => n.RunMode == HandlerBase.RunType.AutomaticMode);
                TaskLauncher.Execute(handlers, TaskType.AutoRun, Resources.PKSFullName, null);
            }
        }

        #endregion
    }
}
