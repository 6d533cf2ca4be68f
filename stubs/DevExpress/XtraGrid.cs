// Заглушка DevExpress.XtraGrid (DevExpress WinForms): GridControl на DataGridView, GridView со столбцами,
// фокусной строкой и раскладкой столбцов (порядок, ширина) в реестре HKCU.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using Microsoft.Win32;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        private BaseView mainView;

        public GridControl()
        {
            // The table is always read-only, so OptionsColumn.AllowEdit and ReadOnly have no
            // effect here, unlike a DevExpress GridView, which allows editing by default.
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true, RowHeadersVisible = false,
                AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToOrderColumns = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
            };
            Controls.Add(Grid);
        }

        /// <summary>Таблица, что показывает строки.</summary>
        public DataGridView Grid { get; }
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        public BaseView MainView { get => mainView; set { mainView = value; if (value != null) value.GridControl = this; } }
        public object DataSource { get => Grid.DataSource; set { ForceInitialize(); Grid.DataSource = value; } }

        public void ForceInitialize() { if (Grid.Columns.Count == 0) mainView?.Populate(); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Repository
{
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public abstract void SaveLayoutToRegistry(string path);
        public abstract void RestoreLayoutFromRegistry(string path);
        internal abstract void Populate();
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        /// <summary>
        /// This event is never raised in this stub, which has no column filtering, unlike
        /// DevExpress, which raises it when a column filter changes.
        /// </summary>
        public event EventHandler ColumnFilterChanged;

        private DataGridView Grid => GridControl?.Grid;
        public int RowCount => Grid?.Rows.Count ?? 0;
        public object GetFocusedRow() => Grid?.CurrentRow?.DataBoundItem;

        /// <summary>Столбцы таблицы по видимым GridColumn в порядке VisibleIndex.</summary>
        internal override void Populate()
        {
            Grid.Columns.Clear();
            foreach (var c in Columns.Where(c => c.Visible && c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex))
            {
                var col = new DataGridViewTextBoxColumn
                {
                    Name = c.Name, DataPropertyName = c.FieldName, HeaderText = c.Caption, ToolTipText = c.ToolTip, Tag = c
                };
                // MaxWidth is not applied, so the user can widen a column past it, unlike
                // DevExpress.
                if (c.Width > 0) col.Width = c.Width;
                col.DefaultCellStyle.Format = c.DisplayFormat.FormatString;
                Grid.Columns.Add(col);
            }
        }

        /// <summary>Значение на столбец: "VisibleIndex;Width" (-1 — скрыт), как их видит пользователь сейчас.</summary>
        public override void SaveLayoutToRegistry(string path)
        {
            foreach (DataGridViewColumn col in Grid.Columns)
            {
                var c = (GridColumn)col.Tag;
                c.VisibleIndex = col.DisplayIndex;
                c.Width = col.Width;
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
                foreach (GridColumn c in Columns)
                    key.SetValue(c.Name, (c.Visible ? c.VisibleIndex : -1) + ";" + c.Width);
        }

        public override void RestoreLayoutFromRegistry(string path)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
            {
                if (key == null) return;
                foreach (GridColumn c in Columns)
                {
                    string[] v = (key.GetValue(c.Name) as string ?? string.Empty).Split(';');
                    if (v.Length != 2 || !int.TryParse(v[0], out int index) || !int.TryParse(v[1], out int width)) continue;
                    c.Visible = index >= 0;
                    c.VisibleIndex = index;
                    c.Width = width;
                }
            }
            Populate();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string ToolTip { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; }
        public int MaxWidth { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
    }
}
