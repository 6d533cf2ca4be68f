/*
 * Runs the PKS snap-in against the seeded registry and a new service store for each test. The
 * tests cover launch registration and shutdown, the single-instance rule checked with a second
 * real host process, and the scope tree with its result views. They also cover handler state
 * changes through console actions and through auto-run, the property page that writes to the
 * registry, and the switch of icon scheme. Every test uses the one snap-in held by PksSetup, so
 * several tests set back the registry values and settings they change.
 */
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.ManagementConsole;
using Microsoft.Win32;
using Xunit;
using ZenroTo.Common.ControlSnapIn.BaseClasses;
using ZenroTo.Common.ControlSnapIn.PKS;
using ZenroTo.Common.ControlSnapIn.PKS.HandlersSheet;
using ZenroTo.Common.ControlSnapIn.PKS.ModulesSheet;
using ZenroTo.Common.ControlSnapIn.PKS.Property;
using ZenroTo.Common.ControlSnapIn.Service;
using ZenroTo.Common.ControlSnapIn.TaskManager;
using PksSettings = ZenroTo.Common.ControlSnapIn.PKS.Properties.Settings;
using CommonSettings = ZenroTo.Common.ControlSnapIn.Properties.Settings;

namespace ClientApps.Tests.SnapIn
{
    public class SnapInJobsTests
    {
        public SnapInJobsTests()
        {
            // Gives each test a new store; the snap-in itself is created only on the first call in
            // the process.
            PksSetup.Start();
        }

        private static ScopeNode Node(string name)
        {
            // Single throws if the name is missing or appears twice among the root's children.
            return PksSetup.SnapIn.RootNode.Children.Single(n => n.DisplayName == name);
        }

        [Fact]
        public void Load_RegistersLaunch_UpdatesConfig_LoadsIcons_AndShutdownDeregisters()
        {
            SnapInPKS snapIn = PksSetup.SnapIn;
            Assert.Equal(Process.GetCurrentProcess().Id, PksSetup.RegisteredPid);
            Assert.Contains("Приём файлов клиента", PksSettings.Default.Modules);
            Assert.Equal(21, snapIn.SmallImages.Count);
            Assert.Equal(21, snapIn.LargeImages.Count);

            snapIn.Shutdown();
            // Shutdown deletes the LaunchedPid value rather than blanking it.
            Assert.Null(PksSetup.OptionsKey.GetValue("LaunchedPid"));
        }

        [Fact]
        public void SecondStart_EndsItself_AndLeavesTheFirstRunning()
        {
            PksSetup.Start();
            // первая копия - процесс той же программы (mono); PID другой программы вторая копия заняла бы
            using (Process first = Process.Start("csharp", "-e \"System.Threading.Thread.Sleep(60000);\""))
            {
                using (RegistryKey key = PksSetup.OptionsKey)
                    key.SetValue("LaunchedPid", first.Id);   // Close - запись на диск для второго процесса
                // The second instance runs in its own mono process through the stub console host,
                // given the snap-in assembly and type name. It can learn about the first instance
                // only from LaunchedPid in the registry.
                Process second = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" \"{1}\" {2}",
                    Path.Combine(PksSetup.Root, "stubs/Microsoft.ManagementConsole/Host/bin/Debug/net48/mmc.exe"),
                    typeof(SnapInPKS).Assembly.Location, typeof(SnapInPKS).FullName)) { UseShellExecute = false });
                // Passes only if the second host exits by itself within 30 s; on timeout it is
                // killed so the run does not leave a stray process behind.
                bool ended = second.WaitForExit(30000);
                if (!ended) second.Kill();
                Assert.True(ended);
                Assert.False(first.HasExited);
                first.Kill();
                // Removes the planted id so later tests, which share the registry, do not see a
                // live instance.
                PksSetup.OptionsKey.DeleteValue("LaunchedPid", false);
            }
        }

        [Fact]
        public void Tree_HasHandlersAndModulesNodesWithTheirViews()
        {
            ScopeNode root = PksSetup.SnapIn.RootNode;
            Assert.Equal("ПК \"Связь\"", root.DisplayName);
            Assert.Equal((int)IconLoader.Icon.Server, root.ImageIndex);
            Assert.Equal(new[] { "Обработчики", "Модули" }, root.Children.Select(n => n.DisplayName));

            ScopeNode handlers = Node("Обработчики");
            Assert.IsType<HandlersScopeNode>(handlers);
            // Properties must be among the enabled standard verbs for the property page to be
            // reachable.
            Assert.True((handlers.EnabledStandardVerbs & StandardVerbs.Properties) != 0);
            Assert.Equal(typeof(HandlersListView), handlers.ViewDescriptions[0].ViewType);
            Assert.Equal((int)IconLoader.Icon.ModulesView, Node("Модули").SelectedImageIndex);

            // The view is built and initialized directly, outside the console; with the seed data
            // it gives six modules, each with the Module icon.
            var modules = new ModulesListView();
            modules.Initialize(new AsyncStatus());
            Assert.Equal(6, modules.ResultNodes.Count);
            Assert.All(modules.ResultNodes, n => Assert.Equal((int)IconLoader.Icon.Module, n.ImageIndex));
        }

        [Fact]
        public void HandlersView_RunSuspendResumeStop_ShowStateIcons()
        {
            var view = new HandlersListView();
            view.Initialize(new AsyncStatus());
            // All three handlers start stopped because the store was just copied from the seed.
            Assert.Equal(new[] { "PKSInClient", "PKSInFin", "PKSOut" }, view.ResultNodes.Select(n => n.DisplayName));
            ResultNode node = view.ResultNodes[0];
            Assert.Equal((int)IconLoader.Icon.HandlerStop, node.ImageIndex);
            // Actions work on the selected nodes, so the node must be selected before DoAction.
            view.SelectedNodes.Add(node);

            // Each step starts from the state the previous one left: run, suspended, run again,
            // then stopped.
            var steps = new[]
            {
                new { Task = TaskType.Run, Icon = IconLoader.Icon.HandlerRun },
                new { Task = TaskType.Suspend, Icon = IconLoader.Icon.HandlerSuspended },
                new { Task = TaskType.Resume, Icon = IconLoader.Icon.HandlerRun },
                new { Task = TaskType.Stop, Icon = IconLoader.Icon.HandlerStop }
            };
            foreach (var step in steps)
            {
                var status = new AsyncStatus();
                // Finds the action by the TaskType held in its Tag; the status text becomes the
                // failure message if the step fails.
                view.DoAction(view.ActionsPaneItems.Single(a => step.Task.Equals(a.Tag)), status);
                Assert.True(status.IsCompleted && status.Succeeded, status.StatusText);
                Assert.Equal((int)step.Icon, node.ImageIndex);
            }
            // The second handler was never selected, so its icon stays at stopped.
            Assert.Equal((int)IconLoader.Icon.HandlerStop, view.ResultNodes[1].ImageIndex);
        }

        [Fact]
        public void AutomaticHandlers_AreStartedByAutoRun()
        {
            var handlers = Config.GetHandlers().ToList();
            // Only handlers in automatic mode are passed, with a null status; the loop then polls
            // for up to 50 × 100 ms, five seconds, until the first two report working.
            TaskLauncher.Execute(handlers.Where(n => n.RunMode == HandlerBase.RunType.AutomaticMode), TaskType.AutoRun, "ПК", null);

            for (int i = 0; i < 50 && !handlers.Take(2).All(h => h.IsWorking()); i++)
                Thread.Sleep(100);
            // The third handler was filtered out as not automatic, so it stays stopped.
            Assert.Equal(new[] { HandlerBase.HandlerState.Working, HandlerBase.HandlerState.Working, HandlerBase.HandlerState.Stopped },
                handlers.Select(h => h.State).ToArray());
        }

        [Fact]
        public void PropertyPage_EditsRegistry_CancelRestores_OkKeeps()
        {
            var pages = new PropertyPageCollection();
            Node("Обработчики").AddPropertyPages(pages);
            // The Handlers node adds exactly one page; Initialize has to run before its Control
            // holds the property grid.
            PropertyPage page = pages.Single();
            page.Initialize();
            Assert.IsAssignableFrom<ZenroTo.Common.ControlSnapIn.Interfaces.IPropertyControl>(page.Control);
            var list = (PKSPropertyList)page.Control.Controls.OfType<PropertyGrid>().Single().SelectedObject;
            PropertyDescriptor keyUnit = TypeDescriptor.GetProperties(list)["KeyUnit"];
            // The registry stores a DLL name while the grid shows a display name; the converter
            // maps between the two, here for fdt_et.dll.
            Assert.Equal("eToken", keyUnit.Converter.ConvertToString(keyUnit.GetValue(list)));

            keyUnit.SetValue(list, keyUnit.Converter.ConvertFromString("iKey"));
            // A property set writes to the registry at once, before OK.
            Assert.Equal("fdt_ik.dll", PksSetup.OptionsKey.GetValue("KeyUnit"));
            // Cancel writes back the value the page started with.
            page.Cancel();
            Assert.Equal("fdt_et.dll", PksSetup.OptionsKey.GetValue("KeyUnit"));

            keyUnit.SetValue(list, "fdt_tm.dll");
            // After OK the new value becomes the page's baseline, so the following Cancel leaves
            // it in place.
            Assert.True(page.OK());
            page.Cancel();
            Assert.Equal("fdt_tm.dll", PksSetup.OptionsKey.GetValue("KeyUnit"));
            // Sets the seeded value back for the tests that follow.
            list.KeyUnit = "fdt_et.dll";
        }

        [Fact]
        public void ChangeScheme_SwapsStateIcons_AndSavesSetting()
        {
            SnapInPKS snapIn = PksSetup.SnapIn;
            int run = (int)IconLoader.Icon.HandlerRun;
            // The scheme is saved in the common settings and the images are rebuilt in place. The
            // list still holds 21 images, and the run icon's centre pixel turns from (0,255,0) to
            // (0,128,0).
            IconLoader.ChangeScheme(true);
            Assert.True(CommonSettings.Default.UiHighContrastScheme);
            Assert.Equal(21, snapIn.SmallImages.Count);
            Assert.Equal(Color.FromArgb(0, 128, 0).ToArgb(), snapIn.SmallImages[run].ToBitmap().GetPixel(8, 8).ToArgb());

            // Switching back restores the default icons and the setting for the tests that follow.
            IconLoader.ChangeScheme(false);
            Assert.False(CommonSettings.Default.UiHighContrastScheme);
            Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), snapIn.SmallImages[run].ToBitmap().GetPixel(8, 8).ToArgb());
        }
    }
}
