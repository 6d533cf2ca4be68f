// Заглушка DevExpress.XtraEditors (DevExpress WinForms): форма, окно сообщения, поля ввода, кнопка,
// надпись, их Properties (маска, кнопки, список, форматы) и DXErrorProvider — на System.Windows.Forms.
// Поля ввода — это TextBox: TextChanged и Validating приходят с самим полем в sender.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Тот, кто задаёт оформление полей (LayoutControl).</summary>
    public interface IStyleController { }

    public class XtraForm : Form { }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) =>
            Show(text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None);

        /// <summary>Модальное окно: текст в Label с именем "message", кнопка OK.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (var form = new XtraForm())
            {
                Icon picture = icon == MessageBoxIcon.Error ? SystemIcons.Error : icon == MessageBoxIcon.Warning ? SystemIcons.Warning
                    : icon == MessageBoxIcon.Information ? SystemIcons.Information : icon == MessageBoxIcon.Question ? SystemIcons.Question : null;
                var message = new Label { Name = "message", Text = text, Location = new Point(picture == null ? 12 : 56, 14) };
                message.Size = TextRenderer.MeasureText(text, message.Font, new Size(440, 0), TextFormatFlags.WordBreak) + new Size(8, 4);
                if (picture != null)
                    form.Controls.Add(new PictureBox { Image = picture.ToBitmap(), Location = new Point(12, 12), Size = new Size(32, 32) });
                // Only an OK button is shown, whatever buttons asks for, so Yes, No or Retry can
                // never be returned, unlike DevExpress, which shows the requested buttons.
                var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Size = new Size(88, 24) };
                form.Text = caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = form.MaximizeBox = form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ClientSize = new Size(Math.Max(message.Right + 12, 200), Math.Max(message.Bottom, 44) + 46);
                ok.Location = new Point((form.ClientSize.Width - ok.Width) / 2, form.ClientSize.Height - 36);
                form.Controls.Add(message);
                form.Controls.Add(ok);
                form.AcceptButton = form.CancelButton = ok;
                return form.ShowDialog();
            }
        }
    }

    public class SimpleButton : Button
    {
        public IStyleController StyleController { get; set; }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; Appearance = new AppearanceObject(this); }
        public AppearanceObject Appearance { get; }
        public IStyleController StyleController { get; set; }
    }

    public class AppearanceObject
    {
        private readonly Control owner;
        public AppearanceObject(Control owner) { this.owner = owner; }
        public Font Font { get => owner.Font; set => owner.Font = value; }
    }

    /// <summary>Поле ввода: строка TextBox, EditValue — его значение.</summary>
    public class BaseEdit : TextBox
    {
        public IStyleController StyleController { get; set; }
        /// <summary>
        /// For BaseEdit and TextEdit the value read back is the text as a string, so setting 5
        /// reads back "5", whereas a DevExpress editor keeps the assigned object.
        /// </summary>
        public virtual object EditValue { get => Text; set => Text = value?.ToString() ?? string.Empty; }
    }

    public class TextEdit : BaseEdit
    {
        private readonly RepositoryItemTextEdit properties;
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        protected TextEdit(RepositoryItemTextEdit properties) { this.properties = properties; properties.Owner = this; }
        public RepositoryItemTextEdit Properties => properties;
    }

    /// <summary>Список: EditValue — выбранный элемент; его можно задать раньше Items. Выбор — F4, Alt+↓, щелчок, ↑/↓.</summary>
    public class ComboBoxEdit : TextEdit
    {
        private object value;
        public ComboBoxEdit() : base(new RepositoryItemComboBox()) { }
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

        public override object EditValue
        {
            // Typed text never reaches this value. Only EditValue, SelectedIndex or a popup choice
            // changes it, unlike DevExpress, where text typed in a Standard-style combo becomes
            // the edit value.
            get => value;
            set { this.value = value; base.EditValue = value; }
        }

        public int SelectedIndex
        {
            get => value == null ? -1 : Properties.Items.IndexOf(value);
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null;
        }

        public object SelectedItem => SelectedIndex < 0 ? null : Properties.Items[SelectedIndex];

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (Properties.TextEditStyle != TextEditStyles.Standard) e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!ReadOnly && (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))) ShowPopup();
            else if (!ReadOnly && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
                SelectedIndex = Math.Max(0, Math.Min(Properties.Items.Count - 1, SelectedIndex + (e.KeyCode == Keys.Up ? -1 : 1)));
            base.OnKeyDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (!ReadOnly) ShowPopup();
            base.OnMouseClick(e);
        }

        public void ShowPopup()
        {
            var menu = new ContextMenuStrip();
            foreach (object item in Properties.Items)
                menu.Items.Add(item.ToString(), null, (s, a) => EditValue = item);
            menu.Show(this, new Point(0, Height));
        }
    }

    /// <summary>Дата: текст в формате DisplayFormat; EditValue null даёт DateTime.MinValue.</summary>
    public class DateEdit : TextEdit
    {
        private object value;
        private bool formatting;
        /// <summary>
        /// Unlike DevExpress, there is no drop-down calendar or time editor here. EditFormat and
        /// the Vista options are kept but unused, and typed text is read with DateTime.TryParse in
        /// the current culture.
        /// </summary>
        public DateEdit() : base(new RepositoryItemDateEdit()) { }
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

        public override object EditValue
        {
            get => value;
            set
            {
                this.value = value;
                formatting = true;
                string format = string.IsNullOrEmpty(Properties.DisplayFormat.FormatString) ? "g" : Properties.DisplayFormat.FormatString;
                try { Text = value is DateTime d ? d.ToString(format) : string.Empty; }
                finally { formatting = false; }
            }
        }

        public DateTime DateTime { get => value is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!formatting) value = DateTime.TryParse(Text, out DateTime d) ? (object)d : null;
            base.OnTextChanged(e);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;
        internal BaseEdit Owner { get; set; }
        public bool ReadOnly { get => readOnly; set { readOnly = value; if (Owner != null) Owner.ReadOnly = value; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private bool password;
        /// <summary>
        /// The mask is only stored: in this stub input is not restricted by EditMask, unlike
        /// DevExpress, which enforces the mask while typing.
        /// </summary>
        public MaskProperties Mask { get; } = new MaskProperties();
        /// <summary>
        /// A limit of 0 or less becomes TextBox's default of 32767 characters, while in DevExpress
        /// 0 means no limit.
        /// </summary>
        public int MaxLength { get => maxLength; set { maxLength = value; if (Owner != null) Owner.MaxLength = value > 0 ? value : 32767; } }
        public bool UseSystemPasswordChar { get => password; set { password = value; if (Owner != null) Owner.UseSystemPasswordChar = value; } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public DefaultBoolean VistaEditTime { get; set; }
        public RepositoryItemButtonEdit VistaTimeProperties { get; } = new RepositoryItemButtonEdit();
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public enum TextEditStyles { Standard, DisableTextEditor }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
    }

    public class ComboBoxItemCollection : Collection<object>
    {
        public void AddRange(object[] items) { foreach (var i in items) Add(i); }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { RegEx }

    public class MaskProperties
    {
        public string EditMask { get; set; } = string.Empty;
        public MaskType MaskType { get; set; }
        public bool BeepOnError { get; set; }
        public bool ShowPlaceHolders { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { Default, Critical }

    /// <summary>Ошибки полей: значок ErrorProvider у поля; HasErrors — есть ли у какого-нибудь поля ошибка.</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        private readonly ErrorProvider shown = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        private readonly Dictionary<Control, ErrorType> errors = new Dictionary<Control, ErrorType>();

        public DXErrorProvider(IContainer container) { container?.Add(this); }

        public ContainerControl ContainerControl { get => shown.ContainerControl; set => shown.ContainerControl = value; }
        public bool HasErrors => errors.Count > 0;

        public void SetError(Control control, string errorText) => SetError(control, errorText, ErrorType.Default);

        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            if (string.IsNullOrEmpty(errorText)) errors.Remove(control);
            else errors[control] = errorType;
            // The same default icon shows for every ErrorType, whereas DevExpress shows a distinct
            // icon for Critical errors.
            shown.SetError(control, errorText ?? string.Empty);
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) shown.Dispose();
            base.Dispose(disposing);
        }
    }
}
