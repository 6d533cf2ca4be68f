// Заглушка DevExpress.XtraBars (DevExpress WinForms): BarManager с панелями; элементы панели
// (BarStaticItem) показываются надписями в BarDockControl той стороны, к которой пристыкована панель.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum BarCanDockStyle { Bottom = 8 }

    public enum BarDockStyle { Bottom }

    public class BarDockControl : Control { }

    public class BarItem : Component
    {
        private string caption;
        internal Label View { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public string Caption { get => caption; set { caption = value; if (View != null) View.Text = value; } }
    }

    public class BarStaticItem : BarItem
    {
        /// <summary>
        /// The alignment is stored but never applied to the caption label in this stub, unlike
        /// DevExpress, which aligns the static item's text with it.
        /// </summary>
        public StringAlignment TextAlignment { get; set; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] links) { foreach (var l in links) Add(l); }
    }

    public class OptionsBar
    {
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableClose { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public OptionsBar OptionsBar { get; } = new OptionsBar();
    }

    public class Bars : Collection<Bar>
    {
        public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
    }

    public class BarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container) { container?.Add(this); }

        public bool AllowCustomization { get; set; } = true;
        public Bars Bars { get; } = new Bars();
        public Collection<BarDockControl> DockControls { get; } = new Collection<BarDockControl>();
        public BarItems Items { get; } = new BarItems();
        public Control Form { get; set; }
        public int MaxItemId { get; set; }
        public Bar StatusBar { get; set; }

        public void BeginInit() { }

        /// <summary>Каждая панель — надписи своих элементов в нижнем BarDockControl (панели 004 пристыкованы снизу).</summary>
        public void EndInit()
        {
            foreach (Bar bar in Bars)
            {
                // Each bar's items go to the first bottom-docked BarDockControl whatever the bar's
                // DockStyle; with no such control they are not shown. DevExpress docks each bar at
                // its own side.
                BarDockControl dock = DockControls.FirstOrDefault(d => d.Dock == DockStyle.Bottom);
                if (dock == null) continue;
                foreach (LinkPersistInfo link in bar.LinksPersistInfo.Reverse())
                {
                    link.Item.View = new Label { Text = link.Item.Caption, AutoSize = true, Dock = DockStyle.Left, Padding = new Padding(4) };
                    dock.Controls.Add(link.Item.View);
                }
            }
        }
    }
}
