// Заглушка DevExpress.XtraLayout (DevExpress WinForms): LayoutControl и его элементы. Поля стоят там,
// куда их поставил дизайнер; LayoutControl показывает Text каждого элемента надписью слева от его поля.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Custom }

    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string CustomizationFormText { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool TextVisible { get; set; } = true;
        public Size TextSize { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public bool AllowHotTrack { get; set; } = true;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public int TextToControlDistance { get; set; } = 5;
    }

    public class EmptySpaceItem : BaseLayoutItem { }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;
        public LayoutGroupItemCollection Items { get; } = new LayoutGroupItemCollection();
    }

    public class OptionsCustomizationForm
    {
        public Rectangle? DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public class LayoutControl : Control, ISupportInitialize, IStyleController
    {
        public bool AllowCustomizationMenu { get; set; } = true;
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public LayoutControlGroup Root { get; set; }

        public void BeginInit() { }

        /// <summary>Надписи элементов: от левого края элемента до поля, по высоте поля.</summary>
        public void EndInit()
        {
            if (Root == null) return;
            // Only Root's direct items get labels, not the items of nested groups. No item's
            // Location, Size or constraints move or resize its control, unlike DevExpress, which
            // arranges the controls itself.
            foreach (BaseLayoutItem item in Root.Items)
            {
                var ci = item as LayoutControlItem;
                if (ci?.Control == null || !ci.TextVisible || string.IsNullOrEmpty(ci.Text)) continue;
                // TextSize and TextToControlDistance are ignored; the label fills the gap up to
                // the control.
                int left = ci.Location.X + 12;
                Controls.Add(new Label
                {
                    Text = ci.Text,
                    TextAlign = ContentAlignment.MiddleLeft,
                    Bounds = new Rectangle(left, ci.Control.Top, ci.Control.Left - left - 2, ci.Control.Height)
                });
            }
        }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
    }
}
