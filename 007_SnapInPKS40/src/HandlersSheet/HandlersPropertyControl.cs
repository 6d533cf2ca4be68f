/*
 * Shows a PKSPropertyList in a docked PropertyGrid and keeps a snapshot of its values in _saved.
 * InitializePageControl and SaveChanges clear the snapshot and refill it from the list through
 * Save. CancelChanges hands the snapshot back through Load. Cancel relies on an earlier initialize
 * or save, because before that the snapshot is empty.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ZenroTo.Common.ControlSnapIn.Interfaces;
using ZenroTo.Common.ControlSnapIn.Property;
using ZenroTo.Common.ControlSnapIn.PKS.Property;

namespace ZenroTo.Common.ControlSnapIn.PKS.HandlersSheet
{
    /// <summary>
    /// Параметры ПК "Связь" в PropertyGrid: правки пишутся в реестр сразу, отмена возвращает сохранённые значения
    /// </summary>
    public class HandlersPropertyControl : UserControl, IPropertyControl
    {
        private readonly PropertyGrid _grid = new PropertyGrid { Dock = DockStyle.Fill };
        private readonly PKSPropertyList _properties = new PKSPropertyList();
        private readonly List<PropertyListBase.OptionValue> _saved = new List<PropertyListBase.OptionValue>();

        public HandlersPropertyControl()
        {
            Controls.Add(_grid);
        }

        public void InitializePageControl()
        {
            _saved.Clear();
            _properties.Save(_saved);
            _grid.SelectedObject = _properties;
        }

        public bool CancelChanges()
        {
            _properties.Load(_saved);
            // Without Refresh the grid would keep showing the edited values after Load.
            _grid.Refresh();
            return true;
        }

        public bool SaveChanges()
        {
            _saved.Clear();
            _properties.Save(_saved);
            return true;
        }
    }
}
