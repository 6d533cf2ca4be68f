/*
 * Holds the state and logic of the window that lists transport routes and shows the parameters of
 * the selected one. One grid lists routes read from the local registry, and a second grid lists
 * routes kept on z/OS when the remote connection opens. Both grids feed Program.PCRouteCollection,
 * whose entries sit at the same index as their grid rows. ShowData reloads the selected route,
 * stores it at that index and shows the panel that matches its type. The changed flag marks
 * unsaved edits, and Program.UseMF chooses which grid, store and save path the handlers work on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;


namespace TransportParam_2_0
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Designer-created controls. The panels Route0 to Route5, Route16, Route999 and Route2053
        /// to Route2064 each hold the fields of one route type. ShowData hides all of them and
        /// passes the one for the current type to SetPanel.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private GroupBox groupBox1;
        private TextBox textBox_RouteDescription;
        private Label Label_RouteDescription;
        private Button button_SaveRouteSettings;
        private Button button_ChangeTypeOfRoute;
        private Button button_DeleteRoute;
        private Button button_AddRoute;
        public DataGridView dataGridView1;
        private Button button_Exit;
        private GroupBox groupBox_RouterParams;
        private Label label2;
        private ComboBox RMQSType;
        private Label label1;
        private TextBox RMQManager;
        private Label label_MQManager;
        private ComboBox ROptimization;
        private Label label_OptimizationRoute;
        private Button SaveRouter;
        private GroupBox groupBox2;
        private CheckBox RZip;
        private CheckBox RCrypt;
        private CheckBox RAuth;
        private ComboBox RMQTransportType;
        private TextBox RWaitInterval;
        private TextBox RConnectionName;
        private Label label6;
        private Label label5;
        private TextBox RChannelName;
        private TextBox ROutputQueue;
        private TextBox RInputQueue;
        private Label label4;
        private Label label3;
        private OpenFileDialog SoundDialog;
        private ContextMenuStrip contextRoutePC;
        private ToolStripMenuItem toolStripMenuItem_Delete;
        private ToolStripMenuItem toolStripMenuItem_Add;
        private ToolStripMenuItem toolStripMenuItem_Save;
        private ToolStripMenuItem toolStripMenuItem_CopyContents;
        private ToolStripMenuItem toolStripMenuItem_PasteContents;
        private ToolStripMenuItem toolStripMenuItem_CopyRoute;
        private DataGridViewTextBoxColumn RouteName;
        private DataGridViewTextBoxColumn RouteType;
        private Panel Route0;
        private CheckBox RemCall0;
        private TextBox Path0;
        private Label PathLabel0;
        private Panel Route1;
        private TextBox AddParams1;
        private Label AddParamsLabel1;
        private TextBox Blksize1;
        private Label BlksizeLabel1;
        private TextBox lrecl1;
        private Label lreclLabel1;
        private TextBox Recfm1;
        private Label RecfmLabel1;
        private CheckBox RemCall1;
        private TextBox Path1;
        private Label PathLabel1;
        private Panel Route2;
        private GroupBox TransportType2;
        private CheckBox Zip2;
        private CheckBox Crypt2;
        private CheckBox Auth2;
        private ComboBox Transport2;
        private TextBox RemoteCodeTable2;
        private Label label14;
        private TextBox LocalCodeTable2;
        private Label label13;
        private TextBox Format2;
        private Label label12;
        private TextBox WaitInterval2;
        private Label label11;
        private TextBox ConnectionName2;
        private Label ConnLabel2;
        private ComboBox MQSType2;
        private Label MQSTLabel2;
        private TextBox GetQueue2;
        private Label label8;
        private TextBox PutQueue2;
        private Label label9;
        private TextBox ChannelName2;
        private Label label10;
        private TextBox QueueManager2;
        private Label MQManager;
        private CheckBox RemCall2;
        private TextBox Path2;
        private Label PathLabel2;
        private Panel Route3;
        private GroupBox NodeID3;
        private Button UpdateNode3;
        private TextBox NodeIDVal3;
        private CheckBox RemCall3;
        private TextBox Path3;
        private Label label25;
        private Panel Route4;
        private TextBox WaitInterval4;
        private Label label16;
        private CheckBox RemCall4;
        private TextBox Path4;
        private Label label15;
        private Panel Route2053;
        private Panel panel1;
        private Button button_ErrorSound;
        private Button button_WarningSound;
        private Button button_NotificationSound;
        private Button button_StopSound;
        private Button button_StartSound;
        private TextBox ErrorSound;
        private TextBox WarningSound;
        private TextBox NotificationSound;
        private TextBox StopSound;
        private TextBox StartSound;
        private Label label22;
        private Label label21;
        private Label label20;
        private Label label19;
        private Label label17;
        private CheckBox RemCall2053;
        private CheckBox AllowSounds;
        private CheckBox LogEvents2053;
        private TextBox LogName2053;
        private CheckBox ShowMessages2053;
        private TextBox Dllname2053;
        private Label label18;
        private Panel Route2054;
        private CheckBox SignOut;
        private CheckBox FormatOut;
        private CheckBox SignIn;
        private CheckBox FormatIn;
        private ComboBox Carrier2054;
        private Label label24;
        private ComboBox DllName2054;
        private Label label23;
        private CheckBox RemCall2054;
        private ComboBox Path2054;
        private Label label29;
        private ComboBox Trash;
        private Label label28;
        private ComboBox ArchiveOut;
        private Label label27;
        private ComboBox ArchiveIn;
        private Label label26;
        private Panel Route2055;
        private CheckBox Decrypt2055;
        private CheckBox Encrypt2055;
        private Label label35;
        private CheckBox RemCall2055;
        private RadioButton PC2055;
        private RadioButton User2055;
        private TextBox Path2055;
        private Label label30;
        private TextBox DllName2055;
        private Panel Route2058;
        private TextBox DllName2058;
        private Label label32;
        private CheckBox RemCall2058;
        private Panel Route16;
        private TextBox DllName16;
        private Label label31;
        private CheckBox RemCall16;
        private TextBox Path16;
        private Label label33;
        private Panel Route999;
        private TextBox DllName999;
        private Label label36;
        private CheckBox RemCall999;
        private Button button_SaveMFRouteSettings;
        private Button button_ChangeTypeOfMFRoute;
        private Button button_DeleteMFRoute;
        private Button button_AddMFRoute;
        public DataGridView dataGridView2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private Label label38;
        private TextBox RLongInterval;
        private Label label37;
        private TextBox RShortInterval;
        private Label label34;
        private TextBox RLongRetry;
        private Label label7;
        private TextBox RShortRetry;
        private Panel Route5;
        private RadioButton trk;
        private RadioButton cyl;
        private Label label47;
        private TextBox Secondary5;
        private Label label46;
        private TextBox Primary5;
        private Label label45;
        private TextBox Lrecl5;
        private Label label44;
        private TextBox Blksize5;
        private Label label43;
        private TextBox Recfm5;
        private Label label42;
        private TextBox Volser5;
        private Label label41;
        private Label label40;
        private TextBox AdditionalParams5;
        private TextBox DatasetName;
        private Label label39;
        private CheckBox RemCall5;
        private Panel Route2064;
        private Label label48;
        private TextBox PlanName2064;
        private Label label51;
        private TextBox SchemaName2064;
        private Label label52;
        private TextBox SubsysName2064;
        private TextBox Dllname2064;
        private Label label56;
        private CheckBox RemCall2064;
        private Label NodeIDName;
        private Label lblSchema;
        private TextBox Schema999;
        private ToolTip toolTip1;
        private Button regButton;

        private bool retCode;
        /// <summary>
        /// Edit-mode flag, set once in the constructor. SetForm uses it to hide the editing
        /// controls, and ShowData passes it to SetPanel for whichever route panel it shows.
        /// </summary>
        private bool acsessMode;

        public bool RetCode
        {
            get { return retCode; }
            set { retCode = value; }
        }
        public bool AcsessMode
        {
            get { return acsessMode; }
            set { acsessMode = value; }
        }

        /// <summary>
        /// Dirty flag for the route shown on the right. SetRouteGroups, ShowData and the selection
        /// handler clear it after loading. Adding, retyping, changing rows and exiting check it
        /// before they leave the route.
        /// </summary>
        private bool changed = false;
        private System.ComponentModel.IContainer components = null;

        /// <param name="accMode"> Accmode=true -> режим редактирования, Accmode=false -> режим просмотра</param>
        public Form1(bool accMode)
        {
            // AcsessMode must be set before SetForm and SetPCTabControl run. Both the control
            // layout and the panel that ShowData shows through the selection handler depend on it.
            AcsessMode = accMode;
            InitializeComponent();
            // Paste starts hidden. SetPCTabControl and SetMFTabControl only ever hide it again,
            // and only while Program.buffer is null.
            this.toolStripMenuItem_PasteContents.Visible = false;
            SetForm(AcsessMode);
            // The local tab is filled before the remote connection is tried, so local routes are
            // shown even when that connection fails.
            SetPCTabControl();
          
            // If the remote route table cannot be opened, the tab at index 2 (the third tab) is
            // removed. Program.UseMF is forced false, so later handlers work on the local grid and
            // registry.
            if (!Program.RemM.SetConnection("RemoteRouteTable"))
            {
                Program.UseMF = false;
                this.tabControl1.TabPages.RemoveAt(2);
            }
        }
        /// <summary>
        /// Отображение данных вкладки маршрутов с ПК
        /// </summary>
        private void SetPCTabControl()
        {
            // regButton is shown only on the local tab; SetMFTabControl hides it.
            regButton.Visible = true;
            // Hiding every panel first leaves the right side blank when the registry holds no
            // routes.
            SetRouteGroups();
            dataGridView1.Rows.Clear();
            GetPCRoutes(Program.rM);
            if (dataGridView1.Rows.Count != 0)
            {
                // The first row becomes the current route. With no rows, Program.RouteName and
                // Program.RouteType keep whatever values they had.
                Program.RouteName = dataGridView1.Rows[0].Cells[0].Value.ToString();
                Program.RouteType = Program.rM.GetRouteType(Program.RouteName, Program.UseMF);
                dataGridView1.Rows[0].Selected = true;
                // The handler chooses its grid from Program.UseMF, not from the sender, and it
                // skips rows whose first cell is still null. Calling it here loads row 0 once the
                // cells are filled.
                dataGridView1_SelectionChanged(dataGridView1, EventArgs.Empty);   // Mono выделил строку 0 до заполнения ячеек
                // ShowData has just loaded the route, so there is nothing to save yet.
                button_SaveRouteSettings.Enabled = false;
                dataGridView1.Focus();
            }
            if (Program.buffer == null)
                this.toolStripMenuItem_PasteContents.Visible = false;
        }
        /// <summary>
        /// Отображение данных вкладки маршрутов с z/OS
        /// </summary>
        void SetMFTabControl()
        {
            if (Program.buffer == null)
                this.toolStripMenuItem_PasteContents.Visible = false;
            // UseMF must be true before the handler call below, because the handler picks
            // dataGridView2 only from this flag.
            Program.UseMF = true;
            regButton.Visible = false;
            dataGridView2.Rows.Clear();
            // The shared collection is rebuilt for the remote grid, so entries loaded for the
            // local grid are discarded.
            Program.PCRouteCollection.Clear();
            // A null list leaves the grid and the collection empty; the code then skips the
            // selection step and just focuses the empty grid.
            List<string> RouteNames = Program.RemM.ExtractMFRoutes();
            if (RouteNames != null)
                foreach (string name in RouteNames)
                {
                    // Empty names are skipped in both places, so grid rows and collection entries
                    // stay paired one to one by index.
                    if (name != "")
                    {
                        // Each remote route starts as a PCUndefTP holding only its name. ShowData
                        // replaces it with the full route from GetMFRoute when its row is
                        // selected.
                        Program.PCRouteCollection.Add(new PCUndefTP(name));
                        // Column 1 takes a type of 0 and is hidden by SetForm; only the name is
                        // visible.
                        dataGridView2.Rows.Add(
                                                name,
                                                0
                                               );
                    }
                }
            if (dataGridView2.Rows.Count != 0)
            {
                Program.RouteName = dataGridView2.Rows[0].Cells[0].Value.ToString();
                Program.RouteType = GetRouteType(Program.PCRouteCollection[0]);
                dataGridView2.Rows[0].Selected = true;
                dataGridView1_SelectionChanged(dataGridView2, EventArgs.Empty);
                button_SaveMFRouteSettings.Enabled = false;
            }
            dataGridView2.Focus();
        }

        /// <param name="ch"> Запись правильного состояния опций маршрута в checkbox.</param>
        private void SetOptionsCheckbox(int val, int i, List<CheckBox> ch)
        {
            // Spreads the bits of val over the checkboxes, lowest bit first. For val 5 and three
            // boxes: 5 is odd, so ch[0] is checked; 2 is even, so ch[1] is cleared; 1 is odd, so
            // ch[2] is checked. Recursion stops when i reaches ch.Count, so bits above the last
            // box are ignored. i must start at 0 for bit 0 to reach the first box.
            if (i < ch.Count)
            {
                if (val % 2 != 0)
                    ch[i].Checked = true;
                else
                    ch[i].Checked = false;
                SetOptionsCheckbox(val / 2, i + 1, ch);
                return;
            }
        }

        /// <summary>
        /// Скрыть панели
        /// </summary>
        private void SetRouteGroups()
        {
            // Every route panel is hidden so that ShowData can reveal only the one for the current
            // type. Clearing changed here means a panel switch does not carry an earlier edit
            // forward as unsaved.
            Route0.Hide();
            Route1.Hide();
            Route2.Hide();
            Route3.Hide();
            Route4.Hide();
            Route5.Hide();
            Route2053.Hide();
            Route2054.Hide();
            Route2055.Hide();
            Route2058.Hide();
            Route2064.Hide();
            Route16.Hide();
            Route999.Hide();
            changed = false;
        }
        /// <summary>
        /// Настройка формы. 
        /// </summary>
        /// <param name="m"> m=true - режим редактирования, m=false - режим просмотра</param>
        private void SetForm(bool m)
        {
            // Column 1 holds the route type and is hidden in both modes, so only the name column
            // is seen.
            dataGridView1.Columns[1].Visible = false;
            dataGridView2.Columns[1].Visible = false;
            // In view mode the description box is disabled, every add, retype, delete and save
            // button on both tabs is hidden, and both grids are grown to 570 pixels tall.
            if (!m)
            {
                this.Text = "Настройка параметров транспорта [Режим просмотра]";
                textBox_RouteDescription.Enabled = false;
                button_AddRoute.Hide();
                button_ChangeTypeOfRoute.Hide();
                button_DeleteRoute.Hide();
                button_SaveRouteSettings.Hide();
                button_SaveMFRouteSettings.Hide();
                button_ChangeTypeOfMFRoute.Hide();
                button_DeleteMFRoute.Hide();
                button_AddMFRoute.Hide();
                dataGridView1.Height = 570;
                dataGridView2.Height = 570;
                // The route context menu is disabled and disposed, so its add, delete, save, copy
                // and paste items are not available in view mode.
                contextRoutePC.Enabled=false;
                contextRoutePC.Dispose();
            }
        }
        /// <summary>
        /// Загрузка маршрутов из реестра ПК
        /// </summary>
        /// <param name="rM"> Менеджер реестра</param>
        private void GetPCRoutes(RegistryManager rM)
		{
            // Rebuilds the grid and Program.PCRouteCollection in the same order, so row i and
            // collection entry i describe the same registry subkey.
            dataGridView1.Rows.Clear();
            string[] PCRouteNames = Program.rM.RouterKey.GetSubKeyNames();
            // Sorting is ordinal and ignores case. For example, route2 comes before Route3, and
            // Route10 comes before Route2.
            Array.Sort(PCRouteNames, StringComparer.OrdinalIgnoreCase);   // порядок реестра Windows
            Program.PCRouteCollection.Clear();
			foreach( string i in PCRouteNames)
			{
                // Each subkey is opened and converted into its route object. Its row shows the key
                // name, with 0 in the hidden type column.
                Program.PCRouteCollection.Add(rM.ConvertToRoute(rM.RouterKey.OpenSubKey(i)));
                dataGridView1.Rows.Add(
                                        i,
                                        0
                                       );
			}
		}

        private void button_AddRoute_Click(object sender, EventArgs e)
        {
            // Unsaved edits are offered for saving first. On Yes the route is saved and reloaded;
            // on No the edits stay and the add dialog opens anyway.
            if (changed)
            {
                MessageBoxButtons b = MessageBoxButtons.YesNo;
                DialogResult d = MessageBox.Show("Имеются несохраненные изменения в маршруте " + Program.RouteName + ". Желаете их сохранить?", "Несохраненные изменения", b);
                if (d == DialogResult.Yes)
                {
                    SaveRoute(Program.UseMF);
                    ShowData(Program.UseMF);
                }
            }
            AddRoute(Program.UseMF);
        }
        /// <summary>
        /// Добавление беcконфликтного имени маршрута, чтобы не было совпадений в реестре
        /// </summary>
        /// <param name="useMF"> True - для маршрутов, хранящихся на z/OS, false - на ПК</param>
        private void AddRoute(bool useMF)
        {
            // SetRoute opens modeless with this form, mode 0, and the selected row index or -1
            // when nothing is selected. The retype handler passes mode 1 and needs a selection.
            DataGridView temp = GetDataGrid(useMF);
            SetRoute F = new SetRoute(this, 0, temp.SelectedRows.Count > 0 ? temp.SelectedRows[0].Index : -1, useMF);
            F.Show();
        }

        private void button_DeleteRoute_Click(object sender, EventArgs e)
        {
            DeleteRoute();
        }

        private void DeleteRoute()
        {
            // A dedicated exception object lets the catch block tell, by reference, a leftover
            // collection entry apart from any other failure.
            Exception routeException = new Exception("Коллекция маршрутов не изменена! Перезапустите сессию программы");
            DataGridView temp;
            string name;
            int selectedRowIndex=0;
            

            if (Program.UseMF) temp = dataGridView2; else temp = dataGridView1;
            // With no selected row nothing is asked or deleted.
            if (temp.SelectedRows.Count == 0) return;
            // The name is captured before rows are removed, because the collection removal and the
            // leftover check below still need it after the row is gone.
            name = temp.SelectedRows[0].Cells[0].Value.ToString();
            try
            {
                MessageBoxButtons button = MessageBoxButtons.YesNo;
                DialogResult dialogresult;
                dialogresult = MessageBox.Show("Удаление маршрута приведет к потере его данных. Удалить этот маршрут?", "Удаление маршрута", button, MessageBoxIcon.Warning);
                if (dialogresult == DialogResult.Yes)
                {
                    // Remote routes are deleted by passing a null route with the name to SendToMF;
                    // local routes are removed from the registry. A failure in either jumps to the
                    // catch block before any row is touched.
                    if (Program.UseMF) Program.RemM.SendToMF(null, temp.SelectedRows[0].Cells[0].Value.ToString(), false);
                    else Program.rM.DelRouteFromReg(temp.SelectedRows[0].Cells[0].Value.ToString(), Program.UseMF);
                    ApplicationLogRecord.SendLog(0, 6, "Маршрут " + temp.SelectedRows[0].Cells[0].Value.ToString() + " успешно удален");
                    foreach (DataGridViewRow item in temp.SelectedRows)
                    {
                        // The neighbour to select is the next row, unless the row is one of the
                        // last two, in which case it is the previous row. With five rows, index 2
                        // selects 3 and index 3 selects 2. In a grid of two rows, index 0 gives -1
                        // and nothing is selected.
                        if (item.Index < temp.Rows.Count - 2)
                            selectedRowIndex = item.Index + 1; else selectedRowIndex = item.Index - 1;
                        if (selectedRowIndex >= 0)
                            temp.Rows[selectedRowIndex].Selected = true;
                        temp.Rows.RemoveAt(item.Index);
                    }
                    // из коллекции - после RemoveAt: Mono показывает соседний маршрут по индексам строк до удаления
                    Program.PCRouteCollection.Remove(GetRouteBySelection(name));

                    // Verifies the removal: if any entry still carries the name, routeException is
                    // thrown. Every entry is cast to PCUndefTP here, and a failed cast also ends
                    // in the catch block.
                    foreach (object r in Program.PCRouteCollection)
                    {
                        if (((PCUndefTP)r).Name == name)
                            throw routeException;
                    }

                }
            }
            catch (Exception routeEx)
            {
                // Only in the leftover case is a second removal tried, this time by name and
                // Program.RouteType. The error is shown and logged in every case.
                if (routeEx == routeException)
                {
                    Program.PCRouteCollection.Remove(GetRouteBySelection(name, Program.RouteType));
                }
                ApplicationLogRecord.ShowErrorMessage(1, 3897688070, "Ошибка удаления маршрута", "Не удалось удалить этот маршрут, так как " + routeEx.Message);
                ApplicationLogRecord.SendLog(1, 3897688070, "Ошибка удаления маршрута. Не удалось удалить маршрут по причине " + routeEx.Message);
            }
        }
        private void button_Exit_Click(object sender, EventArgs e)
        {
            // Tab index 1 is the router settings tab, whose edits go through SaveRouterValues; on
            // any other tab pending route edits go through SaveRoute. Both save without asking
            // before the window closes.
            if (changed && tabControl1.SelectedIndex == 1) SaveRouterValues();   // вкладка "Маршрутизатор"
            else if (changed) SaveRoute(Program.UseMF);
            Close(); // Application.Exit в Mono закрывает форму без FormClosed, и выход не попадает в журнал
        }

        private void button_ChangeTypeOfRoute_Click(object sender, EventArgs e)
        {
            // As when adding, unsaved edits are offered for saving before the dialog opens.
            if (changed)
            {
                MessageBoxButtons b = MessageBoxButtons.YesNo;
                DialogResult d = MessageBox.Show("Имеются несохраненные изменения в маршруте " + Program.RouteName + ". Желаете их сохранить?", "Несохраненные изменения", b);
                if (d == DialogResult.Yes)
                {
                    SaveRoute(Program.UseMF);
                    ShowData(Program.UseMF);
                }
            }
            DataGridView temp=GetDataGrid(Program.UseMF);
            DataGridViewSelectedRowCollection x = temp.SelectedRows;
            // Retyping needs a selected row; SetRoute gets mode 1 and that row's index.
            if (x.Count == 0) return;
            SetRoute F = new SetRoute(this, 1, temp.SelectedRows[0].Index, Program.UseMF);
            F.Show();
        }
        
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
         
            // The grid comes from Program.UseMF, not from sender, so any code that switches tabs
            // must set the flag before calling this.
            DataGridView temp=GetDataGrid(Program.UseMF);
             // Rows whose first cell is still null, such as a row still being built, are ignored
             // and leave the current route and flag unchanged.
             if (temp.SelectedRows.Count != 0 && temp.SelectedRows[0].Cells[0].Value != null)
             {
               if (changed)
                {
                    MessageBoxButtons b = MessageBoxButtons.YesNo;
                    DialogResult d = MessageBox.Show("Имеются несохраненные изменения в маршруте " + Program.RouteName + ". Желаете их сохранить?", "Несохраненные изменения", b);
                    if (d == DialogResult.Yes)
                    {
                        // SaveRoute runs while Program.RouteName still names the edited route,
                        // before it is overwritten with the newly selected row's name.
                        SaveRoute(Program.UseMF);
                        groupBox1.Text = temp.SelectedRows[0].Cells[0].Value.ToString();
                        Program.RouteName = temp.SelectedRows[0].Cells[0].Value.ToString();
                        ShowData(Program.UseMF);
                    }
                     else
                    {
                        groupBox1.Text = temp.SelectedRows[0].Cells[0].Value.ToString();
                        Program.RouteName = temp.SelectedRows[0].Cells[0].Value.ToString();
                        ShowData(Program.UseMF);
                    }
                }
                else
                {
                    groupBox1.Text = temp.SelectedRows[0].Cells[0].Value.ToString();
                    Program.RouteName = temp.SelectedRows[0].Cells[0].Value.ToString();
                    ShowData(Program.UseMF);
                }
                // ShowData clears the flag only when loading succeeds. Clearing it here also
                // covers a failed load, so the same edits are not offered again.
                changed = false;
             }
        }


        /// <summary>
        /// Задает значения для отображения 
        /// </summary>
        /// <param name="tb"> TextBox, в котором выводится значение переменной </param>
        /// <param name="r"> Маршрут</param>
        /// <param name="propname"> Имя переменной, значение которой выводится в TextBox</param>
        private void FillTextBox(TextBox tb, object r, string propname)
        {
            // Reads the property by name through reflection and writes it as text. Null becomes
            // empty and strings are shown unchanged. Any other type is converted to int, with 0
            // shown as empty, so 0 gives an empty box and 42 gives "42".
            try
            {
                if (r.GetType().GetProperty(propname).GetValue(r, null)==null)
                    tb.Text = "";
                else
                if (r.GetType().GetProperty(propname).PropertyType == typeof(string))
                    tb.Text = r.GetType().GetProperty(propname).GetValue(r, null).ToString();
                else
                    if (System.Convert.ToInt32(r.GetType().GetProperty(propname).GetValue(r, null))==0)tb.Text = ""; else
                    tb.Text = r.GetType().GetProperty(propname).GetValue(r, null).ToString();
            }
            catch (Exception ex)
            {
                // A name with no matching property makes GetProperty return null, which throws
                // NullReferenceException and clears the box. Other failures, such as a value that
                // does not convert to int, leave the previous text. Both cases are shown and
                // logged.
                if (ex is NullReferenceException) tb.Text = "";
                ApplicationLogRecord.ShowErrorMessage(1, 3897688076, "Ошибка чтения параметра", "Не удалось загрузить значение параметра " + propname);
                ApplicationLogRecord.SendLog(1, 3897688076, "Ошибка чтения параметра. Не удалось загрузить значение параметра " + propname);
            }
        }
        public void ShowData(bool mf)
        {
            // Reloads the selected row's route from its store, places it at that row's index in
            // Program.PCRouteCollection, fills the panel for its type and resets the unsaved
            // state. With no selected row, SelectedRows[0] throws, and the error is shown and
            // logged.
            try
            {
                DataGridView dg = dataGridView2;
                object route;
                string temp;
                int rt;
                object r;
                if (mf) dg = dataGridView2; else dg = dataGridView1;
                if (mf)
                {
                    // A remote route is fetched by name and replaces the entry at the row index,
                    // which may still be the PCUndefTP placeholder added by SetMFTabControl.
                    route = Program.RemM.GetMFRoute(dg.SelectedRows[0].Cells[0].Value.ToString());
                    Program.PCRouteCollection[dg.SelectedRows[0].Index] = route;
                }
                else
                {
                    route = Program.rM.ConvertToRoute(Program.rM.GetRoute(dg.SelectedRows[0].Cells[0].Value.ToString(), mf));
                    // The text after the last backslash of Name is the key name: a Name of X\Y
                    // gives Y, and one with no backslash is kept whole. The entry with that name
                    // is removed and the fresh route is inserted at the row index, keeping rows
                    // and entries aligned.
                    temp = route.GetType().GetProperty("Name").GetValue(route, null).ToString();
                    temp = temp.Substring(temp.LastIndexOf(@"\") + 1);
                    Program.PCRouteCollection.Remove(GetRouteBySelection(temp));
                    Program.PCRouteCollection.Insert(dg.SelectedRows[0].Index, route);
                }
                if (Program.UseMF)
                {
                    r = Program.PCRouteCollection[dg.SelectedRows[0].Index].GetType().GetCustomAttributes(false)[0];
                    // Remote routes take their type from Program.RouteType, set before the call;
                    // local routes read it from the registry.
                    rt = Program.RouteType;
                }
                else
                rt = Program.rM.GetRouteType(dg.SelectedRows[0].Cells[0].Value.ToString(), Program.UseMF);
                if (!mf)
                {
                    textBox_RouteDescription.Text = route.GetType().GetProperty("Description").GetValue(route, null).ToString();
                    textBox_RouteDescription.ReadOnly = false;
                }
                else
                {
                    // Remote descriptions come from the type number and are read-only; local
                    // descriptions come from the route itself and can be edited.
                    textBox_RouteDescription.Text = GetRouteDescription(rt);
                    textBox_RouteDescription.ReadOnly = true;
                }
                // Each case hides all panels, fills one panel and hands it to SetPanel with the
                // access mode. For local routes only, it also sets a tooltip with the additional
                // parameters. A type with no case, such as 999 or 2100, uses the Route999 panel.
                switch (rt)
                {
                    case 0:
                        SetRouteGroups();
                        SetRoute0(route);
                        SetPanel(Route0, AcsessMode);
                        if (!mf)
                            toolTip1.SetToolTip(Route0, Program.rM.GetAdditionalParams(route, dg.SelectedRows[0].Cells[0].Value.ToString()));
                        break;
                    case 1:
                        SetRouteGroups();
                        SetRoute1(route);
                        SetPanel(Route1, AcsessMode);
                        if (!mf) toolTip1.SetToolTip(Route1, Program.rM.GetAdditionalParams(route, dg.SelectedRows[0].Cells[0].Value.ToString()));
                        break;
                    case 2:
                        SetRouteGroups();
                        SetRoute2(route);
                        SetPanel(Route2, AcsessMode);
                       if (!mf)  toolTip1.SetToolTip(Route2, Program.rM.GetAdditionalParams(route, dg.SelectedRows[0].Cells[0].Value.ToString()));
                        break;
                    case 3:
                        SetRouteGroups();
                        SetRoute3(route);
                        SetPanel(Route3, AcsessMode);
                        if (!mf) toolTip1.SetToolTip(Route3, Program.rM.GetAdditionalParams(route, dg.SelectedRows[0].Cells[0].Value.ToString()));
                        break;
                    case 4:
                        SetRouteGroups();
                        SetRoute4(route);
                        SetPanel(Route4, AcsessMode);
                        if (!mf) toolTip1.SetToolTip(Route4, Program.rM.GetAdditionalParams(route, dg.SelectedRows[0].Cells[0].Value.ToString()));
                        break;
                    case 5:
                        SetRouteGroups();
                        SetRoute5(route);
                        SetPanel(Route5, AcsessMode);
                        if (!mf) toolTip1.SetToolTip(Route5, Program.rM.GetAdditionalParams(route, dg.SelectedRows[0].Cells[0].Value.ToString()));
                        break;
                    case 2053:
                        SetRouteGroups();
                        SetRoute2053(route);
                        SetPanel(Route2053, AcsessMode);
                        if (!mf) toolTip1.SetToolTip(Route2053, Program.rM.GetAdditionalParams(route, dg.SelectedRows[0].Cells[0].Value.ToString()));
                        break;
                    case 2054:
                        SetRouteGroups();
                        SetRoute2054(route);
                        SetPanel(Route2054, AcsessMode);
                        if (!mf) toolTip1.SetToolTip(Route2054, Program.rM.GetAdditionalParams(route, dg.SelectedRows[0].Cells[0].Value.ToString()));
                        break;
                    case 2055:
                        SetRouteGroups();
                        SetRoute2055(route);
                        SetPanel(Route2055, AcsessMode);
                        if (!mf) toolTip1.SetToolTip(Route2055, Program.rM.GetAdditionalParams(route, dg.SelectedRows[0].Cells[0].Value.ToString()));
                        break;
                    case 2058:
                        SetRouteGroups();
                        SetRoute2058(route);
                        SetPanel(Route2058, AcsessMode);
                        if (!mf) toolTip1.SetToolTip(Route2058, Program.rM.GetAdditionalParams(route, dg.SelectedRows[0].Cells[0].Value.ToString()));
                        break;
                    case 16:
                        SetRouteGroups();
                        SetRoute16(route);
                        SetPanel(Route16, AcsessMode);
                        if (!mf) toolTip1.SetToolTip(Route16, Program.rM.GetAdditionalParams(route, dg.SelectedRows[0].Cells[0].Value.ToString()));
                        break;
                    case 2064:
                        SetRouteGroups();
                        SetRoute2064(route);
                        SetPanel(Route2064, AcsessMode);
                        if (!mf) toolTip1.SetToolTip(Route2064, Program.rM.GetAdditionalParams(route, dg.SelectedRows[0].Cells[0].Value.ToString()));
                        break;
                    default:
                        SetRouteGroups();
                        SetRoute999(route);
                        SetPanel(Route999, AcsessMode);
                        if (!mf) toolTip1.SetToolTip(Route999, Program.rM.GetAdditionalParams(route, dg.SelectedRows[0].Cells[0].Value.ToString()));
                    break;
                }
                // The type is stored last. The flag and both save buttons are reset after the
                // panel is filled, so freshly loaded values do not count as edits.
                Program.RouteType = rt;
                changed = false;
                button_SaveMFRouteSettings.Enabled = false;
                button_SaveRouteSettings.Enabled = false;
               
            }
            catch (Exception ex)
            {
                ApplicationLogRecord.ShowErrorMessage(1, 3897688068, "Ошибка чтения маршрута", "Не удалось получить параметры маршрута: " + ex.Message);
                ApplicationLogRecord.SendLog(1, 3897688068, "Не удалось получить параметры маршрута.");
            }
        }
    }
}
