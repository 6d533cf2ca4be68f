// Заглушка mmc.exe (консоль MMC): создаёт класс оснастки, названный в командной строке, инициализирует её,
// показывает её дерево, списки с действиями и страницы свойств в окне WinForms и завершает её при закрытии окна.
// Запуск: mono mmc.exe <путь к сборке оснастки> <полное имя класса оснастки>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.ManagementConsole.Host
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("mmc.exe <сборка оснастки> <класс оснастки>");
                return 2;
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(args[0]));
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string path = Path.Combine(dir, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };
            Application.EnableVisualStyles();
            // The snap-in comes from an assembly path and a class name on the command line,
            // whereas the real mmc.exe opens .msc console files and loads registered snap-ins.
            var snapIn = (SnapIn)Activator.CreateInstance(Assembly.LoadFrom(args[0]).GetType(args[1], true));
            snapIn.Initialize();
            Application.Run(new ConsoleForm(snapIn));
            snapIn.Shutdown();
            return 0;
        }
    }

    /// <summary>Окно консоли: дерево, список выбранного узла, панель действий, строка состояния</summary>
    internal class ConsoleForm : Form
    {
        private readonly SnapIn _snapIn;
        private readonly TreeView _tree = new TreeView { Dock = DockStyle.Left, Width = 220, HideSelection = false };
        private readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
        private readonly FlowLayoutPanel _actions = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 170, FlowDirection = FlowDirection.TopDown };
        private readonly StatusStrip _statusStrip = new StatusStrip();
        private readonly ToolStripStatusLabel _status = new ToolStripStatusLabel();
        private readonly Dictionary<ScopeNode, MmcListView> _views = new Dictionary<ScopeNode, MmcListView>();
        private MmcListView _view;

        public ConsoleForm(SnapIn snapIn)
        {
            _snapIn = snapIn;
            Text = "Консоль: " + snapIn.RootNode.DisplayName;
            Width = 900;
            Height = 500;
            _statusStrip.Items.Add(_status);
            var menu = new MenuStrip();
            menu.Items.Add(new ToolStripMenuItem("Консоль", null, new ToolStripMenuItem("Выход", null, (s, e) => Close())));
            Controls.Add(_list);
            Controls.Add(_actions);
            Controls.Add(_tree);
            Controls.Add(_statusStrip);
            Controls.Add(menu);
            _tree.ImageList = Images();
            _tree.Nodes.Add(Build(snapIn.RootNode));
            _tree.ExpandAll();
            _tree.AfterSelect += (s, e) => ShowNode((ScopeNode)e.Node.Tag);
            _list.SelectedIndexChanged += (s, e) =>
            {
                _view.SelectedNodes.Clear();
                _view.SelectedNodes.AddRange(_list.SelectedItems.Cast<ListViewItem>().Select(i => (ResultNode)i.Tag));
            };
        }

        private ImageList Images()
        {
            var images = new ImageList();
            for (int i = 0; i < _snapIn.SmallImages.Count; i++)
                images.Images.Add(_snapIn.SmallImages[i]);
            return images;
        }

        private static TreeNode Build(ScopeNode node)
        {
            var item = new TreeNode(node.DisplayName, node.ImageIndex, node.SelectedImageIndex) { Tag = node };
            item.Nodes.AddRange(node.Children.Select(Build).ToArray());
            return item;
        }

        private AsyncStatus NewStatus()
        {
            var status = new AsyncStatus();
            status.Changed += (s, e) => BeginInvoke(new MethodInvoker(() => _status.Text = status.StatusText));
            return status;
        }

        private void ShowNode(ScopeNode node)
        {
            _view = null;
            if (node.ViewDescriptions.Count > 0 && !_views.TryGetValue(node, out _view))
            {
                // Only the default view description is ever shown, with no way to switch views as
                // the real console allows.
                _view = (MmcListView)Activator.CreateInstance(node.ViewDescriptions[node.ViewDescriptions.DefaultIndex].ViewType);
                _view.Initialize(NewStatus());
                _views[node] = _view;
            }
            _actions.Controls.Clear();
            if ((node.EnabledStandardVerbs & StandardVerbs.Properties) != 0)
                AddButton("Свойства", () => ShowProperties(node));
            // The actions pane lists only Properties and the list view's own actions; node and
            // selection actions are not shown, unlike the real console.
            if (_view != null)
                foreach (var action in _view.ActionsPaneItems)
                    AddButton(action.DisplayName, () => { _view.DoAction(action, NewStatus()); Render(); });
            Render();
        }

        private void AddButton(string text, System.Action click)
        {
            var button = new Button { Text = text, Width = 160 };
            button.Click += (s, e) => click();
            _actions.Controls.Add(button);
        }

        private void Render()
        {
            _list.Clear();
            if (_view == null) return;
            _list.SmallImageList = Images();
            foreach (var column in _view.Columns)
                _list.Columns.Add(column.Title, column.SetWidth);
            foreach (var node in _view.ResultNodes)
            {
                var item = new ListViewItem(new[] { node.DisplayName }.Concat(node.SubItems).ToArray(), node.ImageIndex) { Tag = node };
                _list.Items.Add(item);
                item.Selected = _view.SelectedNodes.Contains(node);
            }
        }

        private void ShowProperties(ScopeNode node)
        {
            var pages = new PropertyPageCollection();
            node.AddPropertyPages(pages);
            var sheet = new Form { Text = node.DisplayName + ": свойства", Width = 600, Height = 560 };
            var tabs = new TabControl { Dock = DockStyle.Fill };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            foreach (var page in pages)
            {
                page.Initialize();
                page.Control.Dock = DockStyle.Fill;
                var tab = new TabPage(page.Title);
                tab.Controls.Add(page.Control);
                tabs.TabPages.Add(tab);
            }
            var apply = new Button { Text = "Применить" };
            var cancel = new Button { Text = "Отмена" };
            var ok = new Button { Text = "OK" };
            apply.Click += (s, e) => pages.ForEach(p => p.Apply());
            cancel.Click += (s, e) => { pages.ForEach(p => p.Cancel()); sheet.Close(); };
            ok.Click += (s, e) => { if (pages.All(p => p.OK())) sheet.Close(); };
            buttons.Controls.AddRange(new Control[] { apply, cancel, ok });
            sheet.Controls.Add(tabs);
            sheet.Controls.Add(buttons);
            sheet.ShowDialog(this);
        }
    }
}
