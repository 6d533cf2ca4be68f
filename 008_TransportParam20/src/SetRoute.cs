/*
 * Dialog that creates, retypes or duplicates a route, depending on the code passed to the
 * constructor. It applies the result to the parent form's grid, to Program.PCRouteCollection, and
 * to either the registry store (Program.rM) or the MF side (Program.RemM). The type can be typed
 * as a number or picked from a list, and the two controls keep each other in sync through their
 * change handlers. The name and type handlers together decide whether OK is enabled.
 * OkButton_Click validates the input, builds the route object through CreateNewRoute from the
 * templates in TPConstants, stores it, updates the grid, logs the change and then closes the
 * dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TransportParam_2_0.Properties;
using System.Text.RegularExpressions;
using TransportParam_2_0;
using System.Reflection;

namespace TransportParam_2_0
{
    public class SetRoute : Form
    {
        /// <summary>
        /// Mode: 1 changes the type of an existing route with its name locked, 0 creates a new
        /// route, and any other value duplicates the selected route under a new name.
        /// </summary>
        int code;     
        /// <summary>
        /// Owner form whose grids, ShowData and GetRouteBySelection are used when OK is pressed.
        /// </summary>
        Form1 parentForm;
        /// <summary>
        /// Index of the current route in the grid and in Program.PCRouteCollection; a type change
        /// overwrites this index, while creation and duplication insert at position + 1.
        /// </summary>
        private int position;
        private Label label1;
        private TextBox RouteNameText;
        private ComboBox RouteTypeChoice;
        private TextBox RouteTypeText;
        private Label label2;
        private Button BackButton;
        private Button OkButton;
        public bool RetCode
        {
            get { return retcode; }
            set { retcode = value; }
        }
        private bool retcode = false;
        /// <summary>
        /// Selects the MF variant: the MF type list, 8-character ASCII alphanumeric names,
        /// dataGridView2 and Program.RemM instead of dataGridView1 and the registry.
        /// </summary>
        private bool mf = false;
        private IContainer components = null;

        public SetRoute(Form1 pf, int code, int pos, bool useMF )
        {
            mf = useMF;
            position = pos;
            this.code = code;
            parentForm = pf;
            InitializeComponent();
            // Opens the dialog at the mouse pointer rather than at a default position.
            this.StartPosition = FormStartPosition.Manual;
            this.Location = System.Windows.Forms.Cursor.Position;
            //Инициализауия RouteType
            if (useMF)
            {
                foreach (String s in TPConstants.MFTypesEnum)
                {
                    RouteTypeChoice.Items.Add(s);
                }
                // MF route names are capped at 8 characters; RouteNameText_TextChanged adds the
                // character rules.
                RouteNameText.MaxLength = 8;
            }
            else
            {
                foreach (String s in TPConstants.TypesEnum)
                {
                    RouteTypeChoice.Items.Add(s);
                }
            }
            switch (code)
            {
                case 1:
                    //Переименование маршрута
                    RouteNameText.ReadOnly = true;
                    // Setting the text fires the name handler, so OK is enabled when the existing
                    // name passes the checks; in this mode only the type can be edited.
                    RouteNameText.Text = Program.RouteName;
                    RouteTypeText.Text = Program.RouteType.ToString();
                    break;
                case 0:
                    //Создание маршрута
                    RouteTypeChoice.SelectedItem = RouteTypeChoice.Items[2];
                    // The name is still empty here, so OK stays off until
                    // RouteNameText_TextChanged sees a valid name.
                    OkButton.Enabled = false;
                    break;
                default:
                    //Создание дубля
                    RouteNameText.Text = Program.RouteName;
                    RouteTypeText.Text = Program.RouteType.ToString();
                    // In duplicate mode the type is fixed to the source route's type and only the
                    // name can be changed.
                    RouteTypeChoice.Enabled = false;
                    RouteTypeText.Enabled = false;
                    break;
            }

        }

        /// <summary>
        /// Copies the numeric code in front of the first space of the chosen item into
        /// RouteTypeText, e.g. "2053 - ..." gives "2053". The last item (" Другой тип") has no
        /// code, so choosing it leaves the typed number as it is and lets any other type be
        /// entered.
        /// </summary>
        private void RouteTypeChoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!RouteTypeChoice.SelectedItem.Equals(RouteTypeChoice.Items[RouteTypeChoice.Items.Count - 1]))
                RouteTypeText.Text = RouteTypeChoice.SelectedItem.ToString().Substring(0, RouteTypeChoice.SelectedItem.ToString().IndexOf(' '));
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Each branch signals its own validation failures by throwing a local Exception instance
        /// and recognising it by reference in the catch. Those failures show a plain message, while
        /// any other exception is shown and logged with an error code.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            DataGridView dgw;
            // MF routes live in the second grid, all others in the first.
            if (mf) dgw = parentForm.dataGridView2; else dgw = parentForm.dataGridView1;
            if (code==1)
            {
            //переименовываем
                Exception te = new Exception("Зарезервированный тип маршрута");
                DialogResult dialogResult;
                // The new object is built from a template holding only the name, so settings of
                // the old type are not carried over; hence the confirmation.
                dialogResult = MessageBox.Show("Изменение типа маршрута приведет к потере его старых данных. Продолжить?", "Изменение типа маршрута", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (dialogResult == DialogResult.Yes)
                {
                    try
                    {
                        // Types 5 to 15 inclusive are refused for non-MF routes (e.g. 7 raises
                        // te), while MF allows them, since its list offers 5. Non-numeric text
                        // makes Convert.ToInt32 throw FormatException.
                        if (Convert.ToInt32(RouteTypeText.Text) >= 5
                       && Convert.ToInt32(RouteTypeText.Text) <= 15 && !mf)
                            throw te;
                        object newType = CreateNewRoute(Convert.ToInt32(RouteTypeText.Text), 
                            RouteNameText.Text, RouteTypeText.Text);
                        Program.RouteType = Convert.ToInt32(RouteTypeText.Text);
                        if (mf)
                            Program.RemM.SendToMF(newType, RouteNameText.Text, true);
                        else
                        {
                            // The old entry is deleted first and the new object is then written
                            // under the same name, replacing the stored data with the fresh
                            // template.
                            Program.rM.DelRouteFromReg(RouteNameText.Text, mf);
                            Program.rM.WriteRouteToRegistry(RouteNameText.Text, newType, true, mf);
                        }
                        // Grid cell 1 holds the type code; the grid row and the collection entry
                        // at position are both replaced so they stay in step.
                        dgw.Rows[position].Cells[1].Value = RouteTypeText.Text;
                        Program.PCRouteCollection[position] = newType;
                        Program.RouteType = Convert.ToInt32(RouteTypeText.Text);
                        this.parentForm.ShowData(mf);
                        ApplicationLogRecord.SendLog(0, 2, "Тип маршрута " + RouteNameText.Text + " изменен");
                    }
                    catch (Exception ex)
                    {
                        // An OverflowException (a number beyond Int32) is not singled out here and
                        // goes to the logged error branch.
                        if (ex is FormatException)
                            MessageBox.Show("Маршрут не может иметь такой тип!");
                        else
                            if (ex == te)
                                MessageBox.Show(ex.Message);
                            else
                            {
                                ApplicationLogRecord.ShowErrorMessage(1, 0xE52DD493, "Ошибка изменения типа",
                                    "Невозможно изменить тип маршрута " + RouteNameText.Text + " так как " + ex.Message);
                                ApplicationLogRecord.SendLog(1, 0xE52DD493, "Невозможно изменить тип маршрута " + RouteNameText.Text + 
                                    " так как " + ex.Message);
                            }
                    }
                }
                    
            }
            else if (code == 0)
            {
                //создаем новый маршрут
                Exception te = new Exception(), eq = new Exception(); ;
                try
                {

                    // Same reserved range as for a type change: non-MF types 5 to 15 are refused.
                    if ((Convert.ToInt32(RouteTypeText.Text) >= 5 && Convert.ToInt32(RouteTypeText.Text) <= 15) && !mf)
                        throw te;
                    foreach (PCUndefTP s in Program.PCRouteCollection)
                    {
                        // Names must be unique ignoring case, compared against the part after the
                        // last backslash of each stored Name; with no backslash, LastIndexOf gives
                        // -1 and the whole Name is compared. For example, a stored "X\ROUTE1"
                        // blocks "route1".
                        if (this.RouteNameText.Text.Equals(s.Name.Substring(s.Name.LastIndexOf("\\") + 1), StringComparison.OrdinalIgnoreCase))
                            throw eq;
                    }
                    object newRoute = CreateNewRoute(Convert.ToInt32(RouteTypeText.Text), 
                        RouteNameText.Text, RouteTypeText.Text);
                    if (mf)
                    {
                        Program.RouteType = Convert.ToInt32(RouteTypeText.Text); 
                        Program.RemM.SendToMF(newRoute, RouteNameText.Text, true);
                    }
                    else
                        Program.rM.WriteRouteToRegistry(RouteNameText.Text, newRoute, true, mf);
                    ApplicationLogRecord.SendLog(0, 3, "Маршрут с именем " + RouteNameText.Text + " создан");
                    // The route is inserted after the current row in both the collection and the
                    // grid, and the grid is then re-sorted by name.
                    Program.PCRouteCollection.Insert(position + 1, newRoute);
                    Object[] row = { RouteNameText.Text, RouteTypeText.Text };
                    dgw.Rows.Insert(position + 1, row);
                    dgw.Sort(dgw.Columns[0], ListSortDirection.Ascending);
                    // After sorting, the row with the new name is found again (case-sensitive,
                    // first match) so it can be selected and scrolled into view.
                    foreach (DataGridViewRow dr in dgw.Rows)
                    {
                        if (dr.Cells[0].Value.ToString().Equals(RouteNameText.Text))
                        {
                            Program.RouteType = Convert.ToInt32(RouteTypeText.Text);
                            dgw.ClearSelection();   // Mono не снимает выделение прежней строки (MultiSelect = false)
                            dgw.Rows[dr.Index].Selected = true;
                            dgw.FirstDisplayedScrollingRowIndex = (dr.Index);
                            break;
                        }
                    }
                 }
                 catch (Exception ex)
                 {
                     if (ex == te)
                         MessageBox.Show("Маршруты с типом от 5 до 15 зарезервированы системой, поэтому их нельзя создавать!");
                     else
                         if (ex == eq)
                             MessageBox.Show("Маршрут с таким именем уже есть!");
                         else
                             if (ex is FormatException || ex is OverflowException)
                                 MessageBox.Show("Нельзя создать маршрут с таким типом!");
                             else
                             {
                                 ApplicationLogRecord.ShowErrorMessage(1, 0xE52DD494, "Ошибка создания маршрута",
                                        "Не удалось создать маршрут по причине: " + ex.Message);
                                 ApplicationLogRecord.SendLog(1, 0xE52DD494, "Не удалось создать маршрут по причине: " + ex.Message);
                             }
                 }
            }
            else
            {
                //это создание дубликата
                Exception eq = new Exception(); ;
                try
                {
                    foreach (PCUndefTP s in Program.PCRouteCollection)
                    {
                        if (this.RouteNameText.Text.Equals(s.Name.Substring(s.Name.LastIndexOf("\\") + 1), StringComparison.OrdinalIgnoreCase))
                            throw eq;
                    }
                    // Name of the first selected row, used only in the log line.
                    String oldName = dgw.SelectedRows[0].Cells[0].Value.ToString();
                    // Program.buffer holds the source route object while its values are copied,
                    // and it is cleared after success.
                    Program.buffer = parentForm.GetRouteBySelection(Program.RouteName, Program.RouteType);
                    object newRouteDup = CreateNewRoute(Convert.ToInt32(RouteTypeText.Text), 
                        RouteNameText.Text, RouteTypeText.Text);
                    PropertyInfo[] properties = Program.buffer.GetType().GetProperties();
                    // Copies every public property of the source onto the fresh object by name.
                    // The new type must have each of those properties with a setter, or the lookup
                    // or SetValue throws and the generic error branch runs.
                    foreach (PropertyInfo pi in properties)
                    {
                        newRouteDup.GetType().GetProperty(pi.Name).SetValue(newRouteDup, pi.GetValue(Program.buffer, null), null);
                    }
                    // Name is set last because the property copy also brought over the source
                    // route's name.
                    newRouteDup.GetType().GetProperty("Name").SetValue(newRouteDup, RouteNameText.Text, null);
                    if (mf)
                    {
                        // Program.RouteType is updated here only when no template matched and the
                        // route is a PCUnknownTP.
                        if (newRouteDup.GetType().Equals(typeof(PCUnknownTP)))
                            Program.RouteType = Convert.ToInt32(RouteTypeText.Text); 
                        Program.RemM.SendToMF(newRouteDup, RouteNameText.Text, true);
                    }
                    else
                        Program.rM.WriteRouteToRegistry(RouteNameText.Text, newRouteDup, true, mf);
                    Program.PCRouteCollection.Insert(position + 1, newRouteDup);
                    Object[] row = { RouteNameText.Text, RouteTypeText.Text };
                    dgw.Rows.Insert(position+1, row);
                    dgw.Sort(dgw.Columns[0], ListSortDirection.Ascending);
                    foreach (DataGridViewRow dr in dgw.Rows)
                    {
                        if (dr.Cells[0].Value.ToString().Equals(RouteNameText.Text))
                        {
                            Program.RouteType = Convert.ToInt32(RouteTypeText.Text);
                            dgw.ClearSelection();   // Mono не снимает выделение прежней строки (MultiSelect = false)
                            dgw.Rows[dr.Index].Selected = true;
                            dgw.FirstDisplayedScrollingRowIndex = (dr.Index);
                            break;
                        }
                    }
                    Program.buffer = null;
                    ApplicationLogRecord.SendLog(0, 5, "Создан дубликат маршрута " + oldName + " с именем " + RouteNameText.Text);
                }
                catch (Exception ex)
                {
                    // Only the duplicate-name case gets its own message; any other failure is
                    // shown and logged without the exception text.
                    if (ex == eq)
                         MessageBox.Show("Маршрут с таким именем уже существует!");
                    else
                    {
                        ApplicationLogRecord.ShowErrorMessage(1, 0xE52DD495, "Ошибка создания маршрута",
                            "Не удалось создать дубликат маршрута " + RouteNameText.Text);
                        ApplicationLogRecord.SendLog(1, 0xE52DD495, "Не удалось создать дубликат маршрута " + RouteNameText.Text);
                    }
                }                

            }
            // Reached on every path, so the dialog also closes after a refused type, an error or a
            // No in the confirmation.
            this.Close();
        }

        /// <summary>
        /// Метод для создания нового маршрута. 
        /// </summary>
        /// <param name="rt">Тип</param>
        /// <param name="newRouteName">Имя</param>
        /// <param name="newRouteType">Тип в текстовом виде</param>
        /// <returns>Созданный объект маршрута</returns>
        private object CreateNewRoute(int rt, String newRouteName, String newRouteType)
        {
            bool okCode = false;
            // A matching template type must have a public constructor taking one String, the route
            // name; otherwise GetConstructor returns null and Invoke fails.
            Type[] paramList = { typeof(String) };
            Object[] objParams = { newRouteName };
            //определяем какой из шаблонов имеет требуемый тип, для создания нового экземпляра
            //с определенным типом из этого шаблона
            foreach (Object cl in TPConstants.RouteTemplates)
            {
                // Only attributes declared directly on the template's type are checked. The
                // routeType field of a RouteType attribute is compared with rt, and the first
                // template in RouteTemplates order that matches is instantiated with the new name.
                foreach (Attribute ca in cl.GetType().GetCustomAttributes(false))
                    if (ca is RouteType && Convert.ToInt32(ca.GetType().GetField("routeType").GetValue(ca)) == rt)
                    {
                        okCode = true;
                        return cl.GetType().GetConstructor(paramList).Invoke(objParams);
                    }
            }
            if (okCode == false)
            {
                // When no template carries rt, the route becomes a PCUnknownTP built from the text
                // form of the type, and the routeType field of its RouteType attribute instance is
                // set to rt. In every call here, rt and newRouteType come from the same
                // RouteTypeText value.
                PCUnknownTP cl = new PCUnknownTP(newRouteName, Convert.ToInt32(newRouteType));
                foreach (Attribute ca in cl.GetType().GetCustomAttributes(false))
                {
                    if (ca is RouteType)
                    {
                        ca.GetType().GetField("routeType").SetValue(ca, rt);
                    }
                }
                return cl;
            }
            else
            {
                ApplicationLogRecord.ShowErrorMessage(1, 0xE52DD496, "Ошибка создания маршрута",
                    "Не удалось создать маршрут из-за неизвестной его структуры");
                ApplicationLogRecord.SendLog(1, 0xE52DD496, "Не удалось создать маршрут по причине отсутствия его шаблона");
                return null;
            }
        }

        /// <summary>
        /// Keeps the list in step with the typed number and re-runs the name check, so OK needs
        /// both a type and a valid name.
        /// </summary>
        private void RouteTypeText_TextChanged(object sender, EventArgs e)
        {
            bool flag1 = false;
            if (RouteTypeText.Text.Equals(""))
                OkButton.Enabled = false;
            else
                RouteNameText_TextChanged(sender, e);   // ОК - только с допустимым именем

            try
            {
                foreach (object s in RouteTypeChoice.Items)
                {
                    // Compares the typed number with each item's leading code: "3" selects "3 -
                    // ...", and "03" also matches 3, after which the selection handler rewrites
                    // the box to "3".
                    if (Convert.ToInt32(s.ToString().Substring(0, s.ToString().IndexOf(' '))) == Convert.ToInt32(RouteTypeText.Text))
                    {
                        flag1 = true;
                        RouteTypeChoice.SelectedItem = s;
                        break;
                    }
                }
                // If nothing matches, or the text is not a valid Int32, the last item is selected.
                // Reaching the last item in the loop also throws, because its code part is empty,
                // so the catch makes the same choice.
                if (!flag1)
                    RouteTypeChoice.SelectedItem = RouteTypeChoice.Items[RouteTypeChoice.Items.Count - 1];
            }
            catch
            {
                RouteTypeChoice.SelectedItem = RouteTypeChoice.Items[RouteTypeChoice.Items.Count - 1];
            }
            
        }

        private void RouteNameText_TextChanged(object sender, EventArgs e)
        {
            // MF names must not start with a digit and may contain only ASCII letters and digits:
            // "1ABC" and "AB_C" fail, while "ABC1" passes. Other routes only need a non-empty
            // name.
            String regexpCheckMF = @"(^\d+)|([^0-9a-zA-Z]+)";
            if (RouteNameText.Text == "" || (new Regex(regexpCheckMF).IsMatch(RouteNameText.Text) && mf))
                OkButton.Enabled = false;
            else
                OkButton.Enabled = true;
        }

        /// <summary>
        /// Filters RouteTypeText keystrokes: digits and control keys such as Backspace pass, and
        /// everything else is swallowed.
        /// </summary>
        private void TB_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;//запрещаем ввод всех символов кроме цифр и управляющих
            if (Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar))
                e.Handled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and layout. It wires the two TextChanged handlers and the digit
        /// filter on RouteTypeText, makes OK the Enter button and makes Back the Escape button.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetRoute));
            this.label1 = new System.Windows.Forms.Label();
            this.RouteNameText = new System.Windows.Forms.TextBox();
            this.RouteTypeChoice = new System.Windows.Forms.ComboBox();
            this.RouteTypeText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.BackButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Имя";
            // 
            // RouteNameText
            // 
            this.RouteNameText.Location = new System.Drawing.Point(60, 7);
            this.RouteNameText.Name = "RouteNameText";
            this.RouteNameText.Size = new System.Drawing.Size(374, 20);
            this.RouteNameText.TabIndex = 1;
            this.RouteNameText.TextChanged += new System.EventHandler(this.RouteNameText_TextChanged);
            // 
            // RouteTypeChoice
            // 
            this.RouteTypeChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RouteTypeChoice.FormattingEnabled = true;
            this.RouteTypeChoice.Location = new System.Drawing.Point(130, 47);
            this.RouteTypeChoice.Name = "RouteTypeChoice";
            this.RouteTypeChoice.Size = new System.Drawing.Size(304, 21);
            this.RouteTypeChoice.TabIndex = 2;
            this.RouteTypeChoice.SelectedIndexChanged += new System.EventHandler(this.RouteTypeChoice_SelectedIndexChanged);
            // 
            // RouteTypeText
            // 
            this.RouteTypeText.Location = new System.Drawing.Point(60, 47);
            this.RouteTypeText.Name = "RouteTypeText";
            this.RouteTypeText.Size = new System.Drawing.Size(60, 20);
            this.RouteTypeText.TabIndex = 3;
            this.RouteTypeText.TextChanged += new System.EventHandler(this.RouteTypeText_TextChanged);
            this.RouteTypeText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Тип";
            // 
            // BackButton
            // 
            this.BackButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BackButton.Location = new System.Drawing.Point(343, 78);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(89, 24);
            this.BackButton.TabIndex = 5;
            this.BackButton.Text = "Назад";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(249, 78);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(88, 23);
            this.OkButton.TabIndex = 6;
            this.OkButton.Text = "ОК";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // SetRoute
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BackButton;
            this.ClientSize = new System.Drawing.Size(444, 114);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.RouteTypeText);
            this.Controls.Add(this.RouteTypeChoice);
            this.Controls.Add(this.RouteNameText);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SetRoute";
            this.ShowInTaskbar = false;
            this.Text = "Введите имя и тип маршрута";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
