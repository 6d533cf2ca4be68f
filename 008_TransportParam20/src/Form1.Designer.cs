namespace TransportParam_2_0
{
  public partial class Form1 : System.Windows.Forms.Form
  {
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.button_SaveRouteSettings = new System.Windows.Forms.Button();
      this.button_ChangeTypeOfRoute = new System.Windows.Forms.Button();
      this.button_DeleteRoute = new System.Windows.Forms.Button();
      this.button_AddRoute = new System.Windows.Forms.Button();
      this.dataGridView1 = new System.Windows.Forms.DataGridView();
      this.RouteName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.RouteType = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.Route2 = new System.Windows.Forms.Panel();
      this.TransportType2 = new System.Windows.Forms.GroupBox();
      this.Zip2 = new System.Windows.Forms.CheckBox();
      this.Crypt2 = new System.Windows.Forms.CheckBox();
      this.Auth2 = new System.Windows.Forms.CheckBox();
      this.Transport2 = new System.Windows.Forms.ComboBox();
      this.RemoteCodeTable2 = new System.Windows.Forms.TextBox();
      this.label14 = new System.Windows.Forms.Label();
      this.LocalCodeTable2 = new System.Windows.Forms.TextBox();
      this.label13 = new System.Windows.Forms.Label();
      this.Format2 = new System.Windows.Forms.TextBox();
      this.label12 = new System.Windows.Forms.Label();
      this.WaitInterval2 = new System.Windows.Forms.TextBox();
      this.label11 = new System.Windows.Forms.Label();
      this.ConnectionName2 = new System.Windows.Forms.TextBox();
      this.ConnLabel2 = new System.Windows.Forms.Label();
      this.MQSType2 = new System.Windows.Forms.ComboBox();
      this.MQSTLabel2 = new System.Windows.Forms.Label();
      this.GetQueue2 = new System.Windows.Forms.TextBox();
      this.label8 = new System.Windows.Forms.Label();
      this.PutQueue2 = new System.Windows.Forms.TextBox();
      this.label9 = new System.Windows.Forms.Label();
      this.ChannelName2 = new System.Windows.Forms.TextBox();
      this.label10 = new System.Windows.Forms.Label();
      this.QueueManager2 = new System.Windows.Forms.TextBox();
      this.MQManager = new System.Windows.Forms.Label();
      this.RemCall2 = new System.Windows.Forms.CheckBox();
      this.Path2 = new System.Windows.Forms.TextBox();
      this.PathLabel2 = new System.Windows.Forms.Label();
      this.Route0 = new System.Windows.Forms.Panel();
      this.RemCall0 = new System.Windows.Forms.CheckBox();
      this.Path0 = new System.Windows.Forms.TextBox();
      this.PathLabel0 = new System.Windows.Forms.Label();
      this.Route2064 = new System.Windows.Forms.Panel();
      this.label48 = new System.Windows.Forms.Label();
      this.PlanName2064 = new System.Windows.Forms.TextBox();
      this.label51 = new System.Windows.Forms.Label();
      this.SchemaName2064 = new System.Windows.Forms.TextBox();
      this.label52 = new System.Windows.Forms.Label();
      this.SubsysName2064 = new System.Windows.Forms.TextBox();
      this.Dllname2064 = new System.Windows.Forms.TextBox();
      this.label56 = new System.Windows.Forms.Label();
      this.RemCall2064 = new System.Windows.Forms.CheckBox();
      this.Route5 = new System.Windows.Forms.Panel();
      this.trk = new System.Windows.Forms.RadioButton();
      this.cyl = new System.Windows.Forms.RadioButton();
      this.label47 = new System.Windows.Forms.Label();
      this.Secondary5 = new System.Windows.Forms.TextBox();
      this.label46 = new System.Windows.Forms.Label();
      this.Primary5 = new System.Windows.Forms.TextBox();
      this.label45 = new System.Windows.Forms.Label();
      this.Lrecl5 = new System.Windows.Forms.TextBox();
      this.label44 = new System.Windows.Forms.Label();
      this.Blksize5 = new System.Windows.Forms.TextBox();
      this.label43 = new System.Windows.Forms.Label();
      this.Recfm5 = new System.Windows.Forms.TextBox();
      this.label42 = new System.Windows.Forms.Label();
      this.Volser5 = new System.Windows.Forms.TextBox();
      this.label41 = new System.Windows.Forms.Label();
      this.label40 = new System.Windows.Forms.Label();
      this.AdditionalParams5 = new System.Windows.Forms.TextBox();
      this.DatasetName = new System.Windows.Forms.TextBox();
      this.label39 = new System.Windows.Forms.Label();
      this.RemCall5 = new System.Windows.Forms.CheckBox();
      this.Route3 = new System.Windows.Forms.Panel();
      this.NodeID3 = new System.Windows.Forms.GroupBox();
      this.NodeIDName = new System.Windows.Forms.Label();
      this.UpdateNode3 = new System.Windows.Forms.Button();
      this.NodeIDVal3 = new System.Windows.Forms.TextBox();
      this.RemCall3 = new System.Windows.Forms.CheckBox();
      this.Path3 = new System.Windows.Forms.TextBox();
      this.label25 = new System.Windows.Forms.Label();
      this.Route2053 = new System.Windows.Forms.Panel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.button_ErrorSound = new System.Windows.Forms.Button();
      this.button_WarningSound = new System.Windows.Forms.Button();
      this.button_NotificationSound = new System.Windows.Forms.Button();
      this.button_StopSound = new System.Windows.Forms.Button();
      this.button_StartSound = new System.Windows.Forms.Button();
      this.ErrorSound = new System.Windows.Forms.TextBox();
      this.WarningSound = new System.Windows.Forms.TextBox();
      this.NotificationSound = new System.Windows.Forms.TextBox();
      this.StopSound = new System.Windows.Forms.TextBox();
      this.StartSound = new System.Windows.Forms.TextBox();
      this.label22 = new System.Windows.Forms.Label();
      this.label21 = new System.Windows.Forms.Label();
      this.label20 = new System.Windows.Forms.Label();
      this.label19 = new System.Windows.Forms.Label();
      this.label17 = new System.Windows.Forms.Label();
      this.RemCall2053 = new System.Windows.Forms.CheckBox();
      this.AllowSounds = new System.Windows.Forms.CheckBox();
      this.LogEvents2053 = new System.Windows.Forms.CheckBox();
      this.LogName2053 = new System.Windows.Forms.TextBox();
      this.ShowMessages2053 = new System.Windows.Forms.CheckBox();
      this.Dllname2053 = new System.Windows.Forms.TextBox();
      this.label18 = new System.Windows.Forms.Label();
      this.Route1 = new System.Windows.Forms.Panel();
      this.AddParams1 = new System.Windows.Forms.TextBox();
      this.AddParamsLabel1 = new System.Windows.Forms.Label();
      this.Blksize1 = new System.Windows.Forms.TextBox();
      this.BlksizeLabel1 = new System.Windows.Forms.Label();
      this.lrecl1 = new System.Windows.Forms.TextBox();
      this.lreclLabel1 = new System.Windows.Forms.Label();
      this.Recfm1 = new System.Windows.Forms.TextBox();
      this.RecfmLabel1 = new System.Windows.Forms.Label();
      this.RemCall1 = new System.Windows.Forms.CheckBox();
      this.Path1 = new System.Windows.Forms.TextBox();
      this.PathLabel1 = new System.Windows.Forms.Label();
      this.Route4 = new System.Windows.Forms.Panel();
      this.WaitInterval4 = new System.Windows.Forms.TextBox();
      this.label16 = new System.Windows.Forms.Label();
      this.RemCall4 = new System.Windows.Forms.CheckBox();
      this.Path4 = new System.Windows.Forms.TextBox();
      this.label15 = new System.Windows.Forms.Label();
      this.Route2054 = new System.Windows.Forms.Panel();
      this.Path2054 = new System.Windows.Forms.ComboBox();
      this.label29 = new System.Windows.Forms.Label();
      this.Trash = new System.Windows.Forms.ComboBox();
      this.label28 = new System.Windows.Forms.Label();
      this.ArchiveOut = new System.Windows.Forms.ComboBox();
      this.label27 = new System.Windows.Forms.Label();
      this.ArchiveIn = new System.Windows.Forms.ComboBox();
      this.label26 = new System.Windows.Forms.Label();
      this.SignOut = new System.Windows.Forms.CheckBox();
      this.FormatOut = new System.Windows.Forms.CheckBox();
      this.SignIn = new System.Windows.Forms.CheckBox();
      this.FormatIn = new System.Windows.Forms.CheckBox();
      this.Carrier2054 = new System.Windows.Forms.ComboBox();
      this.label24 = new System.Windows.Forms.Label();
      this.DllName2054 = new System.Windows.Forms.ComboBox();
      this.label23 = new System.Windows.Forms.Label();
      this.RemCall2054 = new System.Windows.Forms.CheckBox();
      this.Route999 = new System.Windows.Forms.Panel();
      this.lblSchema = new System.Windows.Forms.Label();
      this.Schema999 = new System.Windows.Forms.TextBox();
      this.DllName999 = new System.Windows.Forms.TextBox();
      this.label36 = new System.Windows.Forms.Label();
      this.RemCall999 = new System.Windows.Forms.CheckBox();
      this.regButton = new System.Windows.Forms.Button();
      this.textBox_RouteDescription = new System.Windows.Forms.TextBox();
      this.Route16 = new System.Windows.Forms.Panel();
      this.Path16 = new System.Windows.Forms.TextBox();
      this.label33 = new System.Windows.Forms.Label();
      this.DllName16 = new System.Windows.Forms.TextBox();
      this.label31 = new System.Windows.Forms.Label();
      this.RemCall16 = new System.Windows.Forms.CheckBox();
      this.Label_RouteDescription = new System.Windows.Forms.Label();
      this.Route2055 = new System.Windows.Forms.Panel();
      this.PC2055 = new System.Windows.Forms.RadioButton();
      this.User2055 = new System.Windows.Forms.RadioButton();
      this.Path2055 = new System.Windows.Forms.TextBox();
      this.label30 = new System.Windows.Forms.Label();
      this.DllName2055 = new System.Windows.Forms.TextBox();
      this.Decrypt2055 = new System.Windows.Forms.CheckBox();
      this.Encrypt2055 = new System.Windows.Forms.CheckBox();
      this.label35 = new System.Windows.Forms.Label();
      this.RemCall2055 = new System.Windows.Forms.CheckBox();
      this.Route2058 = new System.Windows.Forms.Panel();
      this.DllName2058 = new System.Windows.Forms.TextBox();
      this.label32 = new System.Windows.Forms.Label();
      this.RemCall2058 = new System.Windows.Forms.CheckBox();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.SaveRouter = new System.Windows.Forms.Button();
      this.groupBox_RouterParams = new System.Windows.Forms.GroupBox();
      this.label38 = new System.Windows.Forms.Label();
      this.RLongInterval = new System.Windows.Forms.TextBox();
      this.label37 = new System.Windows.Forms.Label();
      this.RShortInterval = new System.Windows.Forms.TextBox();
      this.label34 = new System.Windows.Forms.Label();
      this.RLongRetry = new System.Windows.Forms.TextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.RShortRetry = new System.Windows.Forms.TextBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.RZip = new System.Windows.Forms.CheckBox();
      this.RCrypt = new System.Windows.Forms.CheckBox();
      this.RAuth = new System.Windows.Forms.CheckBox();
      this.RMQTransportType = new System.Windows.Forms.ComboBox();
      this.RWaitInterval = new System.Windows.Forms.TextBox();
      this.RConnectionName = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.RChannelName = new System.Windows.Forms.TextBox();
      this.ROutputQueue = new System.Windows.Forms.TextBox();
      this.RInputQueue = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.RMQSType = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.RMQManager = new System.Windows.Forms.TextBox();
      this.label_MQManager = new System.Windows.Forms.Label();
      this.ROptimization = new System.Windows.Forms.ComboBox();
      this.label_OptimizationRoute = new System.Windows.Forms.Label();
      this.tabPage3 = new System.Windows.Forms.TabPage();
      this.dataGridView2 = new System.Windows.Forms.DataGridView();
      this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.button_SaveMFRouteSettings = new System.Windows.Forms.Button();
      this.button_ChangeTypeOfMFRoute = new System.Windows.Forms.Button();
      this.button_DeleteMFRoute = new System.Windows.Forms.Button();
      this.button_AddMFRoute = new System.Windows.Forms.Button();
      this.contextRoutePC = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.toolStripMenuItem_Delete = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_Add = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_Save = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_CopyContents = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_PasteContents = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem_CopyRoute = new System.Windows.Forms.ToolStripMenuItem();
      this.button_Exit = new System.Windows.Forms.Button();
      this.SoundDialog = new System.Windows.Forms.OpenFileDialog();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.Route2.SuspendLayout();
      this.TransportType2.SuspendLayout();
      this.Route0.SuspendLayout();
      this.Route2064.SuspendLayout();
      this.Route5.SuspendLayout();
      this.Route3.SuspendLayout();
      this.NodeID3.SuspendLayout();
      this.Route2053.SuspendLayout();
      this.panel1.SuspendLayout();
      this.Route1.SuspendLayout();
      this.Route4.SuspendLayout();
      this.Route2054.SuspendLayout();
      this.Route999.SuspendLayout();
      this.Route16.SuspendLayout();
      this.Route2055.SuspendLayout();
      this.Route2058.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.groupBox_RouterParams.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.tabPage3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
      this.contextRoutePC.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage2);
      this.tabControl1.Controls.Add(this.tabPage3);
      this.tabControl1.Location = new System.Drawing.Point(14, 9);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(687, 605);
      this.tabControl1.TabIndex = 0;
      this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
      this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.button_SaveRouteSettings);
      this.tabPage1.Controls.Add(this.button_ChangeTypeOfRoute);
      this.tabPage1.Controls.Add(this.button_DeleteRoute);
      this.tabPage1.Controls.Add(this.button_AddRoute);
      this.tabPage1.Controls.Add(this.dataGridView1);
      this.tabPage1.Controls.Add(this.groupBox1);
      this.tabPage1.Location = new System.Drawing.Point(4, 22);
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage1.Size = new System.Drawing.Size(679, 579);
      this.tabPage1.TabIndex = 0;
      this.tabPage1.Text = "Маршруты (ПК)";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // button_SaveRouteSettings
      // 
      this.button_SaveRouteSettings.Location = new System.Drawing.Point(146, 545);
      this.button_SaveRouteSettings.Name = "button_SaveRouteSettings";
      this.button_SaveRouteSettings.Size = new System.Drawing.Size(128, 29);
      this.button_SaveRouteSettings.TabIndex = 5;
      this.button_SaveRouteSettings.Text = "Сохранить";
      this.toolTip1.SetToolTip(this.button_SaveRouteSettings, "Сохранить маршрут");
      this.button_SaveRouteSettings.UseVisualStyleBackColor = true;
      this.button_SaveRouteSettings.Click += new System.EventHandler(this.button_SaveRouteSettings_Click);
      // 
      // button_ChangeTypeOfRoute
      // 
      this.button_ChangeTypeOfRoute.Location = new System.Drawing.Point(6, 545);
      this.button_ChangeTypeOfRoute.Name = "button_ChangeTypeOfRoute";
      this.button_ChangeTypeOfRoute.Size = new System.Drawing.Size(134, 29);
      this.button_ChangeTypeOfRoute.TabIndex = 4;
      this.button_ChangeTypeOfRoute.Text = "Изменить тип";
      this.toolTip1.SetToolTip(this.button_ChangeTypeOfRoute, "Изменить тип выделенного маршрута");
      this.button_ChangeTypeOfRoute.UseVisualStyleBackColor = true;
      this.button_ChangeTypeOfRoute.Click += new System.EventHandler(this.button_ChangeTypeOfRoute_Click);
      // 
      // button_DeleteRoute
      // 
      this.button_DeleteRoute.Location = new System.Drawing.Point(146, 510);
      this.button_DeleteRoute.Name = "button_DeleteRoute";
      this.button_DeleteRoute.Size = new System.Drawing.Size(128, 29);
      this.button_DeleteRoute.TabIndex = 3;
      this.button_DeleteRoute.Text = "Удалить маршрут";
      this.toolTip1.SetToolTip(this.button_DeleteRoute, "Удалить выделенный маршрут");
      this.button_DeleteRoute.UseVisualStyleBackColor = true;
      this.button_DeleteRoute.Click += new System.EventHandler(this.button_DeleteRoute_Click);
      // 
      // button_AddRoute
      // 
      this.button_AddRoute.Location = new System.Drawing.Point(6, 510);
      this.button_AddRoute.Name = "button_AddRoute";
      this.button_AddRoute.Size = new System.Drawing.Size(134, 29);
      this.button_AddRoute.TabIndex = 2;
      this.button_AddRoute.Text = "Добавить маршрут";
      this.toolTip1.SetToolTip(this.button_AddRoute, "Добавить новый маршрут");
      this.button_AddRoute.UseVisualStyleBackColor = true;
      this.button_AddRoute.Click += new System.EventHandler(this.button_AddRoute_Click);
      // 
      // dataGridView1
      // 
      this.dataGridView1.AllowUserToAddRows = false;
      this.dataGridView1.AllowUserToDeleteRows = false;
      this.dataGridView1.AllowUserToResizeRows = false;
      this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
      this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Sunken;
      this.dataGridView1.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.Salmon;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Firebrick;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RouteName,
            this.RouteType});
      this.dataGridView1.Cursor = System.Windows.Forms.Cursors.Hand;
      this.dataGridView1.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
      this.dataGridView1.Location = new System.Drawing.Point(5, 5);
      this.dataGridView1.MultiSelect = false;
      this.dataGridView1.Name = "dataGridView1";
      this.dataGridView1.ReadOnly = true;
      this.dataGridView1.RowHeadersVisible = false;
      this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridView1.Size = new System.Drawing.Size(270, 500);
      this.dataGridView1.TabIndex = 0;
      this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
      this.dataGridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
      this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
      // 
      // RouteName
      // 
      this.RouteName.HeaderText = "Маршрут";
      this.RouteName.Name = "RouteName";
      this.RouteName.ReadOnly = true;
      // 
      // RouteType
      // 
      this.RouteType.HeaderText = "Тип";
      this.RouteType.MinimumWidth = 2;
      this.RouteType.Name = "RouteType";
      this.RouteType.ReadOnly = true;
      // 
      // groupBox1
      // 
      this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
      this.groupBox1.Controls.Add(this.Route2);
      this.groupBox1.Controls.Add(this.Route0);
      this.groupBox1.Controls.Add(this.Route2064);
      this.groupBox1.Controls.Add(this.Route5);
      this.groupBox1.Controls.Add(this.Route3);
      this.groupBox1.Controls.Add(this.Route2053);
      this.groupBox1.Controls.Add(this.Route1);
      this.groupBox1.Controls.Add(this.Route4);
      this.groupBox1.Controls.Add(this.Route2054);
      this.groupBox1.Controls.Add(this.Route999);
      this.groupBox1.Controls.Add(this.regButton);
      this.groupBox1.Controls.Add(this.textBox_RouteDescription);
      this.groupBox1.Controls.Add(this.Route16);
      this.groupBox1.Controls.Add(this.Label_RouteDescription);
      this.groupBox1.Controls.Add(this.Route2055);
      this.groupBox1.Controls.Add(this.Route2058);
      this.groupBox1.Location = new System.Drawing.Point(280, 0);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(400, 579);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "route_properties";
      // 
      // Route2
      // 
      this.Route2.Controls.Add(this.TransportType2);
      this.Route2.Controls.Add(this.RemoteCodeTable2);
      this.Route2.Controls.Add(this.label14);
      this.Route2.Controls.Add(this.LocalCodeTable2);
      this.Route2.Controls.Add(this.label13);
      this.Route2.Controls.Add(this.Format2);
      this.Route2.Controls.Add(this.label12);
      this.Route2.Controls.Add(this.WaitInterval2);
      this.Route2.Controls.Add(this.label11);
      this.Route2.Controls.Add(this.ConnectionName2);
      this.Route2.Controls.Add(this.ConnLabel2);
      this.Route2.Controls.Add(this.MQSType2);
      this.Route2.Controls.Add(this.MQSTLabel2);
      this.Route2.Controls.Add(this.GetQueue2);
      this.Route2.Controls.Add(this.label8);
      this.Route2.Controls.Add(this.PutQueue2);
      this.Route2.Controls.Add(this.label9);
      this.Route2.Controls.Add(this.ChannelName2);
      this.Route2.Controls.Add(this.label10);
      this.Route2.Controls.Add(this.QueueManager2);
      this.Route2.Controls.Add(this.MQManager);
      this.Route2.Controls.Add(this.RemCall2);
      this.Route2.Controls.Add(this.Path2);
      this.Route2.Controls.Add(this.PathLabel2);
      this.Route2.Location = new System.Drawing.Point(5, 70);
      this.Route2.Name = "Route2";
      this.Route2.Size = new System.Drawing.Size(380, 500);
      this.Route2.TabIndex = 11;
      // 
      // TransportType2
      // 
      this.TransportType2.Controls.Add(this.Zip2);
      this.TransportType2.Controls.Add(this.Crypt2);
      this.TransportType2.Controls.Add(this.Auth2);
      this.TransportType2.Controls.Add(this.Transport2);
      this.TransportType2.Location = new System.Drawing.Point(200, 345);
      this.TransportType2.Name = "TransportType2";
      this.TransportType2.Size = new System.Drawing.Size(170, 130);
      this.TransportType2.TabIndex = 23;
      this.TransportType2.TabStop = false;
      this.TransportType2.Text = "Тип транспорта";
      // 
      // Zip2
      // 
      this.Zip2.AutoSize = true;
      this.Zip2.Location = new System.Drawing.Point(5, 96);
      this.Zip2.Name = "Zip2";
      this.Zip2.Size = new System.Drawing.Size(104, 17);
      this.Zip2.TabIndex = 3;
      this.Zip2.Text = "Сжатие данных";
      this.toolTip1.SetToolTip(this.Zip2, "Выполнять ли сжатие данных");
      this.Zip2.UseVisualStyleBackColor = true;
      this.Zip2.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Crypt2
      // 
      this.Crypt2.AutoSize = true;
      this.Crypt2.Location = new System.Drawing.Point(5, 71);
      this.Crypt2.Name = "Crypt2";
      this.Crypt2.Size = new System.Drawing.Size(148, 17);
      this.Crypt2.TabIndex = 2;
      this.Crypt2.Text = "Канальное шифрование";
      this.toolTip1.SetToolTip(this.Crypt2, "Шифровать ли трафик в канале");
      this.Crypt2.UseVisualStyleBackColor = true;
      this.Crypt2.CheckedChanged += new System.EventHandler(this.Crypt2_CheckedChanged);
      // 
      // Auth2
      // 
      this.Auth2.AutoSize = true;
      this.Auth2.Location = new System.Drawing.Point(5, 47);
      this.Auth2.Name = "Auth2";
      this.Auth2.Size = new System.Drawing.Size(149, 17);
      this.Auth2.TabIndex = 1;
      this.Auth2.Text = "Аутентификация канала";
      this.toolTip1.SetToolTip(this.Auth2, "Выполнять ли аутентификацию в канале");
      this.Auth2.UseVisualStyleBackColor = true;
      this.Auth2.CheckedChanged += new System.EventHandler(this.Auth2_CheckedChanged);
      // 
      // Transport2
      // 
      this.Transport2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.Transport2.FormattingEnabled = true;
      this.Transport2.Items.AddRange(new object[] {
            "LOCAL",
            "LU 6.2",
            "TCP",
            "NETBIOS",
            "SPX",
            "DECNET",
            "UDP"});
      this.Transport2.Location = new System.Drawing.Point(5, 15);
      this.Transport2.Name = "Transport2";
      this.Transport2.Size = new System.Drawing.Size(160, 21);
      this.Transport2.TabIndex = 0;
      this.toolTip1.SetToolTip(this.Transport2, "Протокол связи");
      this.Transport2.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
      // 
      // RemoteCodeTable2
      // 
      this.RemoteCodeTable2.Location = new System.Drawing.Point(5, 455);
      this.RemoteCodeTable2.Name = "RemoteCodeTable2";
      this.RemoteCodeTable2.Size = new System.Drawing.Size(170, 20);
      this.RemoteCodeTable2.TabIndex = 22;
      this.toolTip1.SetToolTip(this.RemoteCodeTable2, "Кодировочная таблица, используемая на удаленном узле");
      this.RemoteCodeTable2.TextChanged += new System.EventHandler(this.ValueChanged);
      this.RemoteCodeTable2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
      // 
      // label14
      // 
      this.label14.AutoSize = true;
      this.label14.Location = new System.Drawing.Point(5, 435);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(120, 13);
      this.label14.TabIndex = 21;
      this.label14.Text = "Удаленная кодировка";
      // 
      // LocalCodeTable2
      // 
      this.LocalCodeTable2.Location = new System.Drawing.Point(5, 395);
      this.LocalCodeTable2.Name = "LocalCodeTable2";
      this.LocalCodeTable2.Size = new System.Drawing.Size(170, 20);
      this.LocalCodeTable2.TabIndex = 20;
      this.toolTip1.SetToolTip(this.LocalCodeTable2, "Кодировочная таблица, используемая на локальном узле");
      this.LocalCodeTable2.TextChanged += new System.EventHandler(this.ValueChanged);
      this.LocalCodeTable2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
      // 
      // label13
      // 
      this.label13.AutoSize = true;
      this.label13.Location = new System.Drawing.Point(5, 375);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(120, 13);
      this.label13.TabIndex = 19;
      this.label13.Text = "Локальная кодировка";
      // 
      // Format2
      // 
      this.Format2.Location = new System.Drawing.Point(5, 335);
      this.Format2.Name = "Format2";
      this.Format2.Size = new System.Drawing.Size(170, 20);
      this.Format2.TabIndex = 18;
      this.toolTip1.SetToolTip(this.Format2, "Формат сообщений MQSeries");
      this.Format2.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.Location = new System.Drawing.Point(5, 315);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(109, 13);
      this.label12.TabIndex = 17;
      this.label12.Text = "Формат сообщений";
      // 
      // WaitInterval2
      // 
      this.WaitInterval2.Location = new System.Drawing.Point(200, 155);
      this.WaitInterval2.Name = "WaitInterval2";
      this.WaitInterval2.Size = new System.Drawing.Size(170, 20);
      this.WaitInterval2.TabIndex = 16;
      this.toolTip1.SetToolTip(this.WaitInterval2, "Время ожидания ответа на запрос для транспортной системы");
      this.WaitInterval2.TextChanged += new System.EventHandler(this.ValueChanged);
      this.WaitInterval2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
      // 
      // label11
      // 
      this.label11.AutoSize = true;
      this.label11.Location = new System.Drawing.Point(200, 135);
      this.label11.Name = "label11";
      this.label11.Size = new System.Drawing.Size(152, 13);
      this.label11.TabIndex = 15;
      this.label11.Text = "Интервал ожидания ответов";
      // 
      // ConnectionName2
      // 
      this.ConnectionName2.Location = new System.Drawing.Point(200, 95);
      this.ConnectionName2.Name = "ConnectionName2";
      this.ConnectionName2.Size = new System.Drawing.Size(170, 20);
      this.ConnectionName2.TabIndex = 14;
      this.toolTip1.SetToolTip(this.ConnectionName2, "Сетевой адрес сервера, где установлен сервер MQSeries");
      this.ConnectionName2.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // ConnLabel2
      // 
      this.ConnLabel2.AutoSize = true;
      this.ConnLabel2.Location = new System.Drawing.Point(200, 75);
      this.ConnLabel2.Name = "ConnLabel2";
      this.ConnLabel2.Size = new System.Drawing.Size(92, 13);
      this.ConnLabel2.TabIndex = 13;
      this.ConnLabel2.Text = "Connection Name";
      // 
      // MQSType2
      // 
      this.MQSType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.MQSType2.FormattingEnabled = true;
      this.MQSType2.Items.AddRange(new object[] {
            "Клиент",
            "Сервер"});
      this.MQSType2.Location = new System.Drawing.Point(200, 35);
      this.MQSType2.Name = "MQSType2";
      this.MQSType2.Size = new System.Drawing.Size(170, 21);
      this.MQSType2.TabIndex = 12;
      this.toolTip1.SetToolTip(this.MQSType2, "Тип установленного на узле ПО WebSphereMQ");
      this.MQSType2.SelectedIndexChanged += new System.EventHandler(this.MQSType2_SelectedIndexChanged);
      // 
      // MQSTLabel2
      // 
      this.MQSTLabel2.AutoSize = true;
      this.MQSTLabel2.Location = new System.Drawing.Point(200, 15);
      this.MQSTLabel2.Name = "MQSTLabel2";
      this.MQSTLabel2.Size = new System.Drawing.Size(108, 13);
      this.MQSTLabel2.TabIndex = 11;
      this.MQSTLabel2.Text = "Тип локального MQ";
      // 
      // GetQueue2
      // 
      this.GetQueue2.Location = new System.Drawing.Point(5, 275);
      this.GetQueue2.Name = "GetQueue2";
      this.GetQueue2.Size = new System.Drawing.Size(350, 20);
      this.GetQueue2.TabIndex = 10;
      this.toolTip1.SetToolTip(this.GetQueue2, "Имя очереди на сервере MQSeries,\r\nиз которой транспортная подсистема забирает о" +
              "тветы на запросы");
      this.GetQueue2.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(5, 255);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(93, 13);
      this.label8.TabIndex = 9;
      this.label8.Text = "Очередь ответов";
      // 
      // PutQueue2
      // 
      this.PutQueue2.Location = new System.Drawing.Point(5, 215);
      this.PutQueue2.Name = "PutQueue2";
      this.PutQueue2.Size = new System.Drawing.Size(350, 20);
      this.PutQueue2.TabIndex = 8;
      this.toolTip1.SetToolTip(this.PutQueue2, "Имя очереди на сервере MQSeries,\r\n в которую транспортная подсистема отправляет запросы\r\n" +
              "на передачу/получение данных");
      this.PutQueue2.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(5, 195);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(101, 13);
      this.label9.TabIndex = 7;
      this.label9.Text = "Очередь запросов";
      // 
      // ChannelName2
      // 
      this.ChannelName2.Location = new System.Drawing.Point(5, 155);
      this.ChannelName2.Name = "ChannelName2";
      this.ChannelName2.Size = new System.Drawing.Size(170, 20);
      this.ChannelName2.TabIndex = 6;
      this.toolTip1.SetToolTip(this.ChannelName2, "Имя канала связи с MQSeries");
      this.ChannelName2.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label10
      // 
      this.label10.AutoSize = true;
      this.label10.Location = new System.Drawing.Point(5, 135);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(68, 13);
      this.label10.TabIndex = 5;
      this.label10.Text = "Имя канала";
      // 
      // QueueManager2
      // 
      this.QueueManager2.Location = new System.Drawing.Point(5, 95);
      this.QueueManager2.Name = "QueueManager2";
      this.QueueManager2.Size = new System.Drawing.Size(170, 20);
      this.QueueManager2.TabIndex = 4;
      this.toolTip1.SetToolTip(this.QueueManager2, "Имя менеджера очередей MQSeries");
      this.QueueManager2.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // MQManager
      // 
      this.MQManager.AutoSize = true;
      this.MQManager.Location = new System.Drawing.Point(5, 75);
      this.MQManager.Name = "MQManager";
      this.MQManager.Size = new System.Drawing.Size(79, 13);
      this.MQManager.TabIndex = 3;
      this.MQManager.Text = "MQ менеджер";
      // 
      // RemCall2
      // 
      this.RemCall2.AutoSize = true;
      this.RemCall2.Location = new System.Drawing.Point(200, 315);
      this.RemCall2.Name = "RemCall2";
      this.RemCall2.Size = new System.Drawing.Size(175, 17);
      this.RemCall2.TabIndex = 2;
      this.RemCall2.Text = "Разрешить удаленный вызов";
      this.toolTip1.SetToolTip(this.RemCall2, "Право на удаленный вызов маршрута");
      this.RemCall2.UseVisualStyleBackColor = true;
      this.RemCall2.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Path2
      // 
      this.Path2.Location = new System.Drawing.Point(5, 35);
      this.Path2.Name = "Path2";
      this.Path2.Size = new System.Drawing.Size(170, 20);
      this.Path2.TabIndex = 1;
      this.Path2.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // PathLabel2
      // 
      this.PathLabel2.AutoSize = true;
      this.PathLabel2.Location = new System.Drawing.Point(5, 15);
      this.PathLabel2.Name = "PathLabel2";
      this.PathLabel2.Size = new System.Drawing.Size(31, 13);
      this.PathLabel2.TabIndex = 0;
      this.PathLabel2.Text = "Путь";
      // 
      // Route0
      // 
      this.Route0.Controls.Add(this.RemCall0);
      this.Route0.Controls.Add(this.Path0);
      this.Route0.Controls.Add(this.PathLabel0);
      this.Route0.Location = new System.Drawing.Point(5, 70);
      this.Route0.Name = "Route0";
      this.Route0.Size = new System.Drawing.Size(380, 500);
      this.Route0.TabIndex = 2;
      // 
      // RemCall0
      // 
      this.RemCall0.AutoSize = true;
      this.RemCall0.Location = new System.Drawing.Point(5, 75);
      this.RemCall0.Name = "RemCall0";
      this.RemCall0.Size = new System.Drawing.Size(175, 17);
      this.RemCall0.TabIndex = 2;
      this.RemCall0.Text = "Разрешить удаленный вызов";
      this.toolTip1.SetToolTip(this.RemCall0, "Право на удаленный вызов маршрута");
      this.RemCall0.UseVisualStyleBackColor = true;
      this.RemCall0.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Path0
      // 
      this.Path0.Location = new System.Drawing.Point(5, 35);
      this.Path0.Name = "Path0";
      this.Path0.Size = new System.Drawing.Size(350, 20);
      this.Path0.TabIndex = 1;
      this.toolTip1.SetToolTip(this.Path0, "Полное имя файла или каталога для чтения и записи данных");
      this.Path0.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // PathLabel0
      // 
      this.PathLabel0.AutoSize = true;
      this.PathLabel0.Location = new System.Drawing.Point(5, 15);
      this.PathLabel0.Name = "PathLabel0";
      this.PathLabel0.Size = new System.Drawing.Size(31, 13);
      this.PathLabel0.TabIndex = 0;
      this.PathLabel0.Text = "Путь";
      // 
      // Route2064
      // 
      this.Route2064.Controls.Add(this.label48);
      this.Route2064.Controls.Add(this.PlanName2064);
      this.Route2064.Controls.Add(this.label51);
      this.Route2064.Controls.Add(this.SchemaName2064);
      this.Route2064.Controls.Add(this.label52);
      this.Route2064.Controls.Add(this.SubsysName2064);
      this.Route2064.Controls.Add(this.Dllname2064);
      this.Route2064.Controls.Add(this.label56);
      this.Route2064.Controls.Add(this.RemCall2064);
      this.Route2064.Location = new System.Drawing.Point(5, 70);
      this.Route2064.Name = "Route2064";
      this.Route2064.Size = new System.Drawing.Size(380, 500);
      this.Route2064.TabIndex = 33;
      // 
      // label48
      // 
      this.label48.AutoSize = true;
      this.label48.Location = new System.Drawing.Point(5, 75);
      this.label48.Name = "label48";
      this.label48.Size = new System.Drawing.Size(145, 13);
      this.label48.TabIndex = 26;
      this.label48.Text = "Идентификатор СУБД DB2";
      // 
      // PlanName2064
      // 
      this.PlanName2064.Location = new System.Drawing.Point(150, 135);
      this.PlanName2064.Name = "PlanName2064";
      this.PlanName2064.Size = new System.Drawing.Size(80, 20);
      this.PlanName2064.TabIndex = 25;
      this.PlanName2064.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label51
      // 
      this.label51.AutoSize = true;
      this.label51.Location = new System.Drawing.Point(150, 115);
      this.label51.Name = "label51";
      this.label51.Size = new System.Drawing.Size(33, 13);
      this.label51.TabIndex = 24;
      this.label51.Text = "План";
      // 
      // SchemaName2064
      // 
      this.SchemaName2064.Location = new System.Drawing.Point(5, 135);
      this.SchemaName2064.Name = "SchemaName2064";
      this.SchemaName2064.Size = new System.Drawing.Size(80, 20);
      this.SchemaName2064.TabIndex = 23;
      this.SchemaName2064.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label52
      // 
      this.label52.AutoSize = true;
      this.label52.Location = new System.Drawing.Point(5, 115);
      this.label52.Name = "label52";
      this.label52.Size = new System.Drawing.Size(39, 13);
      this.label52.TabIndex = 22;
      this.label52.Text = "Схема";
      // 
      // SubsysName2064
      // 
      this.SubsysName2064.Location = new System.Drawing.Point(160, 72);
      this.SubsysName2064.Name = "SubsysName2064";
      this.SubsysName2064.Size = new System.Drawing.Size(80, 20);
      this.SubsysName2064.TabIndex = 21;
      this.SubsysName2064.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Dllname2064
      // 
      this.Dllname2064.Location = new System.Drawing.Point(5, 35);
      this.Dllname2064.Name = "Dllname2064";
      this.Dllname2064.Size = new System.Drawing.Size(368, 20);
      this.Dllname2064.TabIndex = 15;
      this.Dllname2064.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label56
      // 
      this.label56.AutoSize = true;
      this.label56.Location = new System.Drawing.Point(5, 15);
      this.label56.Name = "label56";
      this.label56.Size = new System.Drawing.Size(123, 13);
      this.label56.TabIndex = 8;
      this.label56.Text = "Библиотека обработки";
      // 
      // RemCall2064
      // 
      this.RemCall2064.AutoSize = true;
      this.RemCall2064.Location = new System.Drawing.Point(5, 175);
      this.RemCall2064.Name = "RemCall2064";
      this.RemCall2064.Size = new System.Drawing.Size(175, 17);
      this.RemCall2064.TabIndex = 7;
      this.RemCall2064.Text = "Разрешить удаленный вызов";
      this.RemCall2064.UseVisualStyleBackColor = true;
      this.RemCall2064.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Route5
      // 
      this.Route5.Controls.Add(this.trk);
      this.Route5.Controls.Add(this.cyl);
      this.Route5.Controls.Add(this.label47);
      this.Route5.Controls.Add(this.Secondary5);
      this.Route5.Controls.Add(this.label46);
      this.Route5.Controls.Add(this.Primary5);
      this.Route5.Controls.Add(this.label45);
      this.Route5.Controls.Add(this.Lrecl5);
      this.Route5.Controls.Add(this.label44);
      this.Route5.Controls.Add(this.Blksize5);
      this.Route5.Controls.Add(this.label43);
      this.Route5.Controls.Add(this.Recfm5);
      this.Route5.Controls.Add(this.label42);
      this.Route5.Controls.Add(this.Volser5);
      this.Route5.Controls.Add(this.label41);
      this.Route5.Controls.Add(this.label40);
      this.Route5.Controls.Add(this.AdditionalParams5);
      this.Route5.Controls.Add(this.DatasetName);
      this.Route5.Controls.Add(this.label39);
      this.Route5.Controls.Add(this.RemCall5);
      this.Route5.Location = new System.Drawing.Point(5, 70);
      this.Route5.Name = "Route5";
      this.Route5.Size = new System.Drawing.Size(380, 500);
      this.Route5.TabIndex = 32;
      // 
      // trk
      // 
      this.trk.AutoSize = true;
      this.trk.Location = new System.Drawing.Point(300, 115);
      this.trk.Name = "trk";
      this.trk.Size = new System.Drawing.Size(47, 17);
      this.trk.TabIndex = 32;
      this.trk.TabStop = true;
      this.trk.Text = "TRK";
      this.trk.UseVisualStyleBackColor = true;
      this.trk.CheckedChanged += new System.EventHandler(this.trk_CheckedChanged);
      // 
      // cyl
      // 
      this.cyl.AutoSize = true;
      this.cyl.Location = new System.Drawing.Point(300, 95);
      this.cyl.Name = "cyl";
      this.cyl.Size = new System.Drawing.Size(45, 17);
      this.cyl.TabIndex = 31;
      this.cyl.TabStop = true;
      this.cyl.Text = "CYL";
      this.cyl.UseVisualStyleBackColor = true;
      this.cyl.CheckedChanged += new System.EventHandler(this.cyl_CheckedChanged);
      // 
      // label47
      // 
      this.label47.AutoSize = true;
      this.label47.Location = new System.Drawing.Point(300, 75);
      this.label47.Name = "label47";
      this.label47.Size = new System.Drawing.Size(38, 13);
      this.label47.TabIndex = 30;
      this.label47.Text = "alcunit";
      // 
      // Secondary5
      // 
      this.Secondary5.Location = new System.Drawing.Point(150, 215);
      this.Secondary5.Name = "Secondary5";
      this.Secondary5.Size = new System.Drawing.Size(80, 20);
      this.Secondary5.TabIndex = 29;
      this.Secondary5.TextChanged += new System.EventHandler(this.ValueChanged);
      this.Secondary5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
      // 
      // label46
      // 
      this.label46.AutoSize = true;
      this.label46.Location = new System.Drawing.Point(150, 195);
      this.label46.Name = "label46";
      this.label46.Size = new System.Drawing.Size(56, 13);
      this.label46.TabIndex = 28;
      this.label46.Text = "secondary";
      // 
      // Primary5
      // 
      this.Primary5.Location = new System.Drawing.Point(5, 215);
      this.Primary5.Name = "Primary5";
      this.Primary5.Size = new System.Drawing.Size(80, 20);
      this.Primary5.TabIndex = 27;
      this.Primary5.TextChanged += new System.EventHandler(this.ValueChanged);
      this.Primary5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
      // 
      // label45
      // 
      this.label45.AutoSize = true;
      this.label45.Location = new System.Drawing.Point(5, 195);
      this.label45.Name = "label45";
      this.label45.Size = new System.Drawing.Size(40, 13);
      this.label45.TabIndex = 26;
      this.label45.Text = "primary";
      // 
      // Lrecl5
      // 
      this.Lrecl5.Location = new System.Drawing.Point(150, 155);
      this.Lrecl5.Name = "Lrecl5";
      this.Lrecl5.Size = new System.Drawing.Size(80, 20);
      this.Lrecl5.TabIndex = 25;
      this.Lrecl5.TextChanged += new System.EventHandler(this.ValueChanged);
      this.Lrecl5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
      // 
      // label44
      // 
      this.label44.AutoSize = true;
      this.label44.Location = new System.Drawing.Point(150, 135);
      this.label44.Name = "label44";
      this.label44.Size = new System.Drawing.Size(26, 13);
      this.label44.TabIndex = 24;
      this.label44.Text = "lrecl";
      // 
      // Blksize5
      // 
      this.Blksize5.Location = new System.Drawing.Point(5, 155);
      this.Blksize5.Name = "Blksize5";
      this.Blksize5.Size = new System.Drawing.Size(80, 20);
      this.Blksize5.TabIndex = 23;
      this.Blksize5.TextChanged += new System.EventHandler(this.ValueChanged);
      this.Blksize5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
      // 
      // label43
      // 
      this.label43.AutoSize = true;
      this.label43.Location = new System.Drawing.Point(5, 135);
      this.label43.Name = "label43";
      this.label43.Size = new System.Drawing.Size(39, 13);
      this.label43.TabIndex = 22;
      this.label43.Text = "blksize";
      // 
      // Recfm5
      // 
      this.Recfm5.Location = new System.Drawing.Point(150, 95);
      this.Recfm5.MaxLength = 1;
      this.Recfm5.Name = "Recfm5";
      this.Recfm5.Size = new System.Drawing.Size(80, 20);
      this.Recfm5.TabIndex = 21;
      this.Recfm5.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label42
      // 
      this.label42.AutoSize = true;
      this.label42.Location = new System.Drawing.Point(150, 75);
      this.label42.Name = "label42";
      this.label42.Size = new System.Drawing.Size(38, 13);
      this.label42.TabIndex = 20;
      this.label42.Text = "Recfm";
      // 
      // Volser5
      // 
      this.Volser5.Location = new System.Drawing.Point(5, 95);
      this.Volser5.Name = "Volser5";
      this.Volser5.Size = new System.Drawing.Size(80, 20);
      this.Volser5.TabIndex = 19;
      this.Volser5.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label41
      // 
      this.label41.AutoSize = true;
      this.label41.Location = new System.Drawing.Point(5, 75);
      this.label41.Name = "label41";
      this.label41.Size = new System.Drawing.Size(57, 13);
      this.label41.TabIndex = 18;
      this.label41.Text = "Имя тома";
      // 
      // label40
      // 
      this.label40.AutoSize = true;
      this.label40.Location = new System.Drawing.Point(5, 285);
      this.label40.Name = "label40";
      this.label40.Size = new System.Drawing.Size(155, 13);
      this.label40.TabIndex = 17;
      this.label40.Text = "Дополнительные параметры";
      // 
      // AdditionalParams5
      // 
      this.AdditionalParams5.Location = new System.Drawing.Point(5, 305);
      this.AdditionalParams5.Name = "AdditionalParams5";
      this.AdditionalParams5.Size = new System.Drawing.Size(350, 20);
      this.AdditionalParams5.TabIndex = 16;
      this.AdditionalParams5.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // DatasetName
      // 
      this.DatasetName.Location = new System.Drawing.Point(5, 35);
      this.DatasetName.Name = "DatasetName";
      this.DatasetName.Size = new System.Drawing.Size(350, 20);
      this.DatasetName.TabIndex = 15;
      this.DatasetName.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label39
      // 
      this.label39.AutoSize = true;
      this.label39.Location = new System.Drawing.Point(5, 15);
      this.label39.Name = "label39";
      this.label39.Size = new System.Drawing.Size(108, 13);
      this.label39.TabIndex = 8;
      this.label39.Text = "Имя набора данных";
      // 
      // RemCall5
      // 
      this.RemCall5.AutoSize = true;
      this.RemCall5.Location = new System.Drawing.Point(5, 345);
      this.RemCall5.Name = "RemCall5";
      this.RemCall5.Size = new System.Drawing.Size(175, 17);
      this.RemCall5.TabIndex = 7;
      this.RemCall5.Text = "Разрешить удаленный вызов";
      this.RemCall5.UseVisualStyleBackColor = true;
      this.RemCall5.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Route3
      // 
      this.Route3.Controls.Add(this.NodeID3);
      this.Route3.Controls.Add(this.RemCall3);
      this.Route3.Controls.Add(this.Path3);
      this.Route3.Controls.Add(this.label25);
      this.Route3.Location = new System.Drawing.Point(5, 70);
      this.Route3.Name = "Route3";
      this.Route3.Size = new System.Drawing.Size(380, 500);
      this.Route3.TabIndex = 24;
      // 
      // NodeID3
      // 
      this.NodeID3.Controls.Add(this.NodeIDName);
      this.NodeID3.Controls.Add(this.UpdateNode3);
      this.NodeID3.Controls.Add(this.NodeIDVal3);
      this.NodeID3.Location = new System.Drawing.Point(5, 115);
      this.NodeID3.Name = "NodeID3";
      this.NodeID3.Size = new System.Drawing.Size(370, 90);
      this.NodeID3.TabIndex = 3;
      this.NodeID3.TabStop = false;
      this.NodeID3.Text = "groupBox4";
      // 
      // NodeIDName
      // 
      this.NodeIDName.AutoSize = true;
      this.NodeIDName.Location = new System.Drawing.Point(10, 28);
      this.NodeIDName.Name = "NodeIDName";
      this.NodeIDName.Size = new System.Drawing.Size(0, 13);
      this.NodeIDName.TabIndex = 2;
      // 
      // UpdateNode3
      // 
      this.UpdateNode3.Location = new System.Drawing.Point(209, 47);
      this.UpdateNode3.Name = "UpdateNode3";
      this.UpdateNode3.Size = new System.Drawing.Size(133, 22);
      this.UpdateNode3.TabIndex = 1;
      this.UpdateNode3.Text = "Обновить из реестра";
      this.toolTip1.SetToolTip(this.UpdateNode3, "Найти в реестре значение узла");
      this.UpdateNode3.UseVisualStyleBackColor = true;
      this.UpdateNode3.Click += new System.EventHandler(this.UpdateNode3_Click);
      // 
      // NodeIDVal3
      // 
      this.NodeIDVal3.Location = new System.Drawing.Point(6, 48);
      this.NodeIDVal3.Name = "NodeIDVal3";
      this.NodeIDVal3.Size = new System.Drawing.Size(175, 20);
      this.NodeIDVal3.TabIndex = 0;
      this.toolTip1.SetToolTip(this.NodeIDVal3, "Значение узла реестра");
      this.NodeIDVal3.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // RemCall3
      // 
      this.RemCall3.AutoSize = true;
      this.RemCall3.Location = new System.Drawing.Point(5, 75);
      this.RemCall3.Name = "RemCall3";
      this.RemCall3.Size = new System.Drawing.Size(175, 17);
      this.RemCall3.TabIndex = 2;
      this.RemCall3.Text = "Разрешить удаленный вызов";
      this.toolTip1.SetToolTip(this.RemCall3, "Право на удаленный вызов");
      this.RemCall3.UseVisualStyleBackColor = true;
      this.RemCall3.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Path3
      // 
      this.Path3.Location = new System.Drawing.Point(5, 35);
      this.Path3.Name = "Path3";
      this.Path3.Size = new System.Drawing.Size(350, 20);
      this.Path3.TabIndex = 1;
      this.toolTip1.SetToolTip(this.Path3, "Полное имя ветки реестра");
      this.Path3.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label25
      // 
      this.label25.AutoSize = true;
      this.label25.Location = new System.Drawing.Point(5, 15);
      this.label25.Name = "label25";
      this.label25.Size = new System.Drawing.Size(31, 13);
      this.label25.TabIndex = 0;
      this.label25.Text = "Путь";
      // 
      // Route2053
      // 
      this.Route2053.Controls.Add(this.panel1);
      this.Route2053.Controls.Add(this.RemCall2053);
      this.Route2053.Controls.Add(this.AllowSounds);
      this.Route2053.Controls.Add(this.LogEvents2053);
      this.Route2053.Controls.Add(this.LogName2053);
      this.Route2053.Controls.Add(this.ShowMessages2053);
      this.Route2053.Controls.Add(this.Dllname2053);
      this.Route2053.Controls.Add(this.label18);
      this.Route2053.Location = new System.Drawing.Point(5, 70);
      this.Route2053.Name = "Route2053";
      this.Route2053.Size = new System.Drawing.Size(380, 500);
      this.Route2053.TabIndex = 26;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.button_ErrorSound);
      this.panel1.Controls.Add(this.button_WarningSound);
      this.panel1.Controls.Add(this.button_NotificationSound);
      this.panel1.Controls.Add(this.button_StopSound);
      this.panel1.Controls.Add(this.button_StartSound);
      this.panel1.Controls.Add(this.ErrorSound);
      this.panel1.Controls.Add(this.WarningSound);
      this.panel1.Controls.Add(this.NotificationSound);
      this.panel1.Controls.Add(this.StopSound);
      this.panel1.Controls.Add(this.StartSound);
      this.panel1.Controls.Add(this.label22);
      this.panel1.Controls.Add(this.label21);
      this.panel1.Controls.Add(this.label20);
      this.panel1.Controls.Add(this.label19);
      this.panel1.Controls.Add(this.label17);
      this.panel1.Location = new System.Drawing.Point(5, 195);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(370, 145);
      this.panel1.TabIndex = 8;
      // 
      // button_ErrorSound
      // 
      this.button_ErrorSound.Location = new System.Drawing.Point(325, 113);
      this.button_ErrorSound.Name = "button_ErrorSound";
      this.button_ErrorSound.Size = new System.Drawing.Size(41, 23);
      this.button_ErrorSound.TabIndex = 14;
      this.button_ErrorSound.Text = "...";
      this.button_ErrorSound.UseVisualStyleBackColor = true;
      this.button_ErrorSound.Click += new System.EventHandler(this.button_ErrorSound_Click);
      // 
      // button_WarningSound
      // 
      this.button_WarningSound.Location = new System.Drawing.Point(325, 85);
      this.button_WarningSound.Name = "button_WarningSound";
      this.button_WarningSound.Size = new System.Drawing.Size(41, 23);
      this.button_WarningSound.TabIndex = 13;
      this.button_WarningSound.Text = "...";
      this.button_WarningSound.UseVisualStyleBackColor = true;
      this.button_WarningSound.Click += new System.EventHandler(this.button_WarningSound_Click);
      // 
      // button_NotificationSound
      // 
      this.button_NotificationSound.Location = new System.Drawing.Point(325, 58);
      this.button_NotificationSound.Name = "button_NotificationSound";
      this.button_NotificationSound.Size = new System.Drawing.Size(41, 23);
      this.button_NotificationSound.TabIndex = 12;
      this.button_NotificationSound.Text = "...";
      this.button_NotificationSound.UseVisualStyleBackColor = true;
      this.button_NotificationSound.Click += new System.EventHandler(this.button_NotificationSound_Click);
      // 
      // button_StopSound
      // 
      this.button_StopSound.Location = new System.Drawing.Point(325, 31);
      this.button_StopSound.Name = "button_StopSound";
      this.button_StopSound.Size = new System.Drawing.Size(41, 23);
      this.button_StopSound.TabIndex = 11;
      this.button_StopSound.Text = "...";
      this.button_StopSound.UseVisualStyleBackColor = true;
      this.button_StopSound.Click += new System.EventHandler(this.button_StopSound_Click);
      // 
      // button_StartSound
      // 
      this.button_StartSound.Location = new System.Drawing.Point(325, 6);
      this.button_StartSound.Name = "button_StartSound";
      this.button_StartSound.Size = new System.Drawing.Size(41, 23);
      this.button_StartSound.TabIndex = 10;
      this.button_StartSound.Text = "...";
      this.button_StartSound.UseVisualStyleBackColor = true;
      this.button_StartSound.Click += new System.EventHandler(this.button_StartSound_Click);
      // 
      // ErrorSound
      // 
      this.ErrorSound.Location = new System.Drawing.Point(107, 112);
      this.ErrorSound.Name = "ErrorSound";
      this.ErrorSound.Size = new System.Drawing.Size(209, 20);
      this.ErrorSound.TabIndex = 9;
      this.toolTip1.SetToolTip(this.ErrorSound, "Звук ошибки");
      this.ErrorSound.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // WarningSound
      // 
      this.WarningSound.Location = new System.Drawing.Point(107, 86);
      this.WarningSound.Name = "WarningSound";
      this.WarningSound.Size = new System.Drawing.Size(209, 20);
      this.WarningSound.TabIndex = 8;
      this.toolTip1.SetToolTip(this.WarningSound, "Звук предупреждения");
      this.WarningSound.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // NotificationSound
      // 
      this.NotificationSound.Location = new System.Drawing.Point(107, 58);
      this.NotificationSound.Name = "NotificationSound";
      this.NotificationSound.Size = new System.Drawing.Size(210, 20);
      this.NotificationSound.TabIndex = 7;
      this.toolTip1.SetToolTip(this.NotificationSound, "Звук уведомления");
      this.NotificationSound.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // StopSound
      // 
      this.StopSound.Location = new System.Drawing.Point(107, 32);
      this.StopSound.Name = "StopSound";
      this.StopSound.Size = new System.Drawing.Size(209, 20);
      this.StopSound.TabIndex = 6;
      this.toolTip1.SetToolTip(this.StopSound, "Звук остановки");
      this.StopSound.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // StartSound
      // 
      this.StartSound.Location = new System.Drawing.Point(107, 6);
      this.StartSound.Name = "StartSound";
      this.StartSound.Size = new System.Drawing.Size(210, 20);
      this.StartSound.TabIndex = 5;
      this.toolTip1.SetToolTip(this.StartSound, "Звук при запуске");
      this.StartSound.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label22
      // 
      this.label22.AutoSize = true;
      this.label22.Location = new System.Drawing.Point(7, 117);
      this.label22.Name = "label22";
      this.label22.Size = new System.Drawing.Size(47, 13);
      this.label22.TabIndex = 4;
      this.label22.Text = "Ошибка";
      // 
      // label21
      // 
      this.label21.AutoSize = true;
      this.label21.Location = new System.Drawing.Point(7, 89);
      this.label21.Name = "label21";
      this.label21.Size = new System.Drawing.Size(94, 13);
      this.label21.TabIndex = 3;
      this.label21.Text = "Предупреждение";
      // 
      // label20
      // 
      this.label20.AutoSize = true;
      this.label20.Location = new System.Drawing.Point(7, 62);
      this.label20.Name = "label20";
      this.label20.Size = new System.Drawing.Size(77, 13);
      this.label20.TabIndex = 2;
      this.label20.Text = "Уведомление";
      // 
      // label19
      // 
      this.label19.AutoSize = true;
      this.label19.Location = new System.Drawing.Point(7, 35);
      this.label19.Name = "label19";
      this.label19.Size = new System.Drawing.Size(31, 13);
      this.label19.TabIndex = 1;
      this.label19.Text = "Стоп";
      // 
      // label17
      // 
      this.label17.AutoSize = true;
      this.label17.Location = new System.Drawing.Point(7, 9);
      this.label17.Name = "label17";
      this.label17.Size = new System.Drawing.Size(36, 13);
      this.label17.TabIndex = 0;
      this.label17.Text = "Старт";
      // 
      // RemCall2053
      // 
      this.RemCall2053.AutoSize = true;
      this.RemCall2053.Location = new System.Drawing.Point(5, 370);
      this.RemCall2053.Name = "RemCall2053";
      this.RemCall2053.Size = new System.Drawing.Size(175, 17);
      this.RemCall2053.TabIndex = 7;
      this.RemCall2053.Text = "Разрешить удаленный вызов";
      this.toolTip1.SetToolTip(this.RemCall2053, "Право на удаленный доступ");
      this.RemCall2053.UseVisualStyleBackColor = true;
      this.RemCall2053.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // AllowSounds
      // 
      this.AllowSounds.AutoSize = true;
      this.AllowSounds.Location = new System.Drawing.Point(5, 175);
      this.AllowSounds.Name = "AllowSounds";
      this.AllowSounds.Size = new System.Drawing.Size(114, 17);
      this.AllowSounds.TabIndex = 6;
      this.AllowSounds.Text = "Разрешить звуки";
      this.toolTip1.SetToolTip(this.AllowSounds, "Разрешить ли звуки");
      this.AllowSounds.UseVisualStyleBackColor = true;
      this.AllowSounds.CheckedChanged += new System.EventHandler(this.AllowSounds_CheckedChanged);
      this.AllowSounds.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // LogEvents2053
      // 
      this.LogEvents2053.AutoSize = true;
      this.LogEvents2053.Location = new System.Drawing.Point(5, 75);
      this.LogEvents2053.Name = "LogEvents2053";
      this.LogEvents2053.Size = new System.Drawing.Size(234, 17);
      this.LogEvents2053.TabIndex = 5;
      this.LogEvents2053.Text = "Сохранять сообщения в журнал событий";
      this.toolTip1.SetToolTip(this.LogEvents2053, "Сохранять ли сообщения в журнал событий");
      this.LogEvents2053.UseVisualStyleBackColor = true;
      this.LogEvents2053.CheckedChanged += new System.EventHandler(this.LogEvents2053_CheckedChanged);
      // 
      // LogName2053
      // 
      this.LogName2053.Location = new System.Drawing.Point(5, 95);
      this.LogName2053.Name = "LogName2053";
      this.LogName2053.Size = new System.Drawing.Size(230, 20);
      this.LogName2053.TabIndex = 4;
      this.toolTip1.SetToolTip(this.LogName2053, "Название журнала событий");
      this.LogName2053.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // ShowMessages2053
      // 
      this.ShowMessages2053.AutoSize = true;
      this.ShowMessages2053.Location = new System.Drawing.Point(5, 135);
      this.ShowMessages2053.Name = "ShowMessages2053";
      this.ShowMessages2053.Size = new System.Drawing.Size(149, 17);
      this.ShowMessages2053.TabIndex = 2;
      this.ShowMessages2053.Text = "Показывать сообщения";
      this.toolTip1.SetToolTip(this.ShowMessages2053, "Показывать ли сообщения журнала");
      this.ShowMessages2053.UseVisualStyleBackColor = true;
      this.ShowMessages2053.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Dllname2053
      // 
      this.Dllname2053.Location = new System.Drawing.Point(5, 35);
      this.Dllname2053.Name = "Dllname2053";
      this.Dllname2053.Size = new System.Drawing.Size(350, 20);
      this.Dllname2053.TabIndex = 1;
      this.toolTip1.SetToolTip(this.Dllname2053, "Библиотека обработки");
      this.Dllname2053.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label18
      // 
      this.label18.AutoSize = true;
      this.label18.Location = new System.Drawing.Point(5, 15);
      this.label18.Name = "label18";
      this.label18.Size = new System.Drawing.Size(213, 13);
      this.label18.TabIndex = 0;
      this.label18.Text = "Библиотека обработки (KC_AdmNotify.dll)";
      // 
      // Route1
      // 
      this.Route1.Controls.Add(this.AddParams1);
      this.Route1.Controls.Add(this.AddParamsLabel1);
      this.Route1.Controls.Add(this.Blksize1);
      this.Route1.Controls.Add(this.BlksizeLabel1);
      this.Route1.Controls.Add(this.lrecl1);
      this.Route1.Controls.Add(this.lreclLabel1);
      this.Route1.Controls.Add(this.Recfm1);
      this.Route1.Controls.Add(this.RecfmLabel1);
      this.Route1.Controls.Add(this.RemCall1);
      this.Route1.Controls.Add(this.Path1);
      this.Route1.Controls.Add(this.PathLabel1);
      this.Route1.Location = new System.Drawing.Point(5, 70);
      this.Route1.Name = "Route1";
      this.Route1.Size = new System.Drawing.Size(380, 500);
      this.Route1.TabIndex = 3;
      // 
      // AddParams1
      // 
      this.AddParams1.Location = new System.Drawing.Point(5, 275);
      this.AddParams1.Name = "AddParams1";
      this.AddParams1.Size = new System.Drawing.Size(350, 20);
      this.AddParams1.TabIndex = 10;
      this.toolTip1.SetToolTip(this.AddParams1, "Параметры передачи данных через Personnal Communications");
      this.AddParams1.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // AddParamsLabel1
      // 
      this.AddParamsLabel1.AutoSize = true;
      this.AddParamsLabel1.Location = new System.Drawing.Point(5, 255);
      this.AddParamsLabel1.Name = "AddParamsLabel1";
      this.AddParamsLabel1.Size = new System.Drawing.Size(155, 13);
      this.AddParamsLabel1.TabIndex = 9;
      this.AddParamsLabel1.Text = "Дополнительные параметры";
      // 
      // Blksize1
      // 
      this.Blksize1.Location = new System.Drawing.Point(5, 215);
      this.Blksize1.Name = "Blksize1";
      this.Blksize1.Size = new System.Drawing.Size(170, 20);
      this.Blksize1.TabIndex = 8;
      this.toolTip1.SetToolTip(this.Blksize1, "Размер блока данных");
      this.Blksize1.TextChanged += new System.EventHandler(this.ValueChanged);
      this.Blksize1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
      // 
      // BlksizeLabel1
      // 
      this.BlksizeLabel1.AutoSize = true;
      this.BlksizeLabel1.Location = new System.Drawing.Point(5, 195);
      this.BlksizeLabel1.Name = "BlksizeLabel1";
      this.BlksizeLabel1.Size = new System.Drawing.Size(40, 13);
      this.BlksizeLabel1.TabIndex = 7;
      this.BlksizeLabel1.Text = "Blksize";
      // 
      // lrecl1
      // 
      this.lrecl1.Location = new System.Drawing.Point(5, 155);
      this.lrecl1.Name = "lrecl1";
      this.lrecl1.Size = new System.Drawing.Size(170, 20);
      this.lrecl1.TabIndex = 6;
      this.toolTip1.SetToolTip(this.lrecl1, "Длина логической записи");
      this.lrecl1.TextChanged += new System.EventHandler(this.ValueChanged);
      this.lrecl1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
      // 
      // lreclLabel1
      // 
      this.lreclLabel1.AutoSize = true;
      this.lreclLabel1.Location = new System.Drawing.Point(5, 135);
      this.lreclLabel1.Name = "lreclLabel1";
      this.lreclLabel1.Size = new System.Drawing.Size(26, 13);
      this.lreclLabel1.TabIndex = 5;
      this.lreclLabel1.Text = "lrecl";
      // 
      // Recfm1
      // 
      this.Recfm1.Location = new System.Drawing.Point(5, 95);
      this.Recfm1.MaxLength = 1;
      this.Recfm1.Name = "Recfm1";
      this.Recfm1.Size = new System.Drawing.Size(170, 20);
      this.Recfm1.TabIndex = 4;
      this.toolTip1.SetToolTip(this.Recfm1, "Формат записи");
      this.Recfm1.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // RecfmLabel1
      // 
      this.RecfmLabel1.AutoSize = true;
      this.RecfmLabel1.Location = new System.Drawing.Point(5, 75);
      this.RecfmLabel1.Name = "RecfmLabel1";
      this.RecfmLabel1.Size = new System.Drawing.Size(38, 13);
      this.RecfmLabel1.TabIndex = 3;
      this.RecfmLabel1.Text = "Recfm";
      // 
      // RemCall1
      // 
      this.RemCall1.AutoSize = true;
      this.RemCall1.Location = new System.Drawing.Point(5, 315);
      this.RemCall1.Name = "RemCall1";
      this.RemCall1.Size = new System.Drawing.Size(175, 17);
      this.RemCall1.TabIndex = 2;
      this.RemCall1.Text = "Разрешить удаленный вызов";
      this.toolTip1.SetToolTip(this.RemCall1, "Право на удаленный вызов маршрута");
      this.RemCall1.UseVisualStyleBackColor = true;
      this.RemCall1.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Path1
      // 
      this.Path1.Location = new System.Drawing.Point(5, 35);
      this.Path1.Name = "Path1";
      this.Path1.Size = new System.Drawing.Size(350, 20);
      this.Path1.TabIndex = 1;
      this.toolTip1.SetToolTip(this.Path1, "Полное имя места удаленного места хранения данных");
      this.Path1.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // PathLabel1
      // 
      this.PathLabel1.AutoSize = true;
      this.PathLabel1.Location = new System.Drawing.Point(5, 15);
      this.PathLabel1.Name = "PathLabel1";
      this.PathLabel1.Size = new System.Drawing.Size(31, 13);
      this.PathLabel1.TabIndex = 0;
      this.PathLabel1.Text = "Путь";
      // 
      // Route4
      // 
      this.Route4.Controls.Add(this.WaitInterval4);
      this.Route4.Controls.Add(this.label16);
      this.Route4.Controls.Add(this.RemCall4);
      this.Route4.Controls.Add(this.Path4);
      this.Route4.Controls.Add(this.label15);
      this.Route4.Location = new System.Drawing.Point(5, 70);
      this.Route4.Name = "Route4";
      this.Route4.Size = new System.Drawing.Size(380, 500);
      this.Route4.TabIndex = 25;
      // 
      // WaitInterval4
      // 
      this.WaitInterval4.Location = new System.Drawing.Point(5, 95);
      this.WaitInterval4.Name = "WaitInterval4";
      this.WaitInterval4.Size = new System.Drawing.Size(170, 20);
      this.WaitInterval4.TabIndex = 4;
      this.toolTip1.SetToolTip(this.WaitInterval4, "Время ожидания появления файла в каталоге");
      this.WaitInterval4.TextChanged += new System.EventHandler(this.ValueChanged);
      this.WaitInterval4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
      // 
      // label16
      // 
      this.label16.AutoSize = true;
      this.label16.Location = new System.Drawing.Point(5, 75);
      this.label16.Name = "label16";
      this.label16.Size = new System.Drawing.Size(109, 13);
      this.label16.TabIndex = 3;
      this.label16.Text = "Интервал ожидания";
      // 
      // RemCall4
      // 
      this.RemCall4.AutoSize = true;
      this.RemCall4.Location = new System.Drawing.Point(5, 135);
      this.RemCall4.Name = "RemCall4";
      this.RemCall4.Size = new System.Drawing.Size(175, 17);
      this.RemCall4.TabIndex = 2;
      this.RemCall4.Text = "Разрешить удаленный вызов";
      this.toolTip1.SetToolTip(this.RemCall4, "Право на удаленный вызов");
      this.RemCall4.UseVisualStyleBackColor = true;
      this.RemCall4.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Path4
      // 
      this.Path4.Location = new System.Drawing.Point(5, 35);
      this.Path4.Name = "Path4";
      this.Path4.Size = new System.Drawing.Size(350, 20);
      this.Path4.TabIndex = 1;
      this.toolTip1.SetToolTip(this.Path4, "Полное имя каталога для обработки");
      this.Path4.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label15
      // 
      this.label15.AutoSize = true;
      this.label15.Location = new System.Drawing.Point(5, 15);
      this.label15.Name = "label15";
      this.label15.Size = new System.Drawing.Size(31, 13);
      this.label15.TabIndex = 0;
      this.label15.Text = "Путь";
      // 
      // Route2054
      // 
      this.Route2054.Controls.Add(this.Path2054);
      this.Route2054.Controls.Add(this.label29);
      this.Route2054.Controls.Add(this.Trash);
      this.Route2054.Controls.Add(this.label28);
      this.Route2054.Controls.Add(this.ArchiveOut);
      this.Route2054.Controls.Add(this.label27);
      this.Route2054.Controls.Add(this.ArchiveIn);
      this.Route2054.Controls.Add(this.label26);
      this.Route2054.Controls.Add(this.SignOut);
      this.Route2054.Controls.Add(this.FormatOut);
      this.Route2054.Controls.Add(this.SignIn);
      this.Route2054.Controls.Add(this.FormatIn);
      this.Route2054.Controls.Add(this.Carrier2054);
      this.Route2054.Controls.Add(this.label24);
      this.Route2054.Controls.Add(this.DllName2054);
      this.Route2054.Controls.Add(this.label23);
      this.Route2054.Controls.Add(this.RemCall2054);
      this.Route2054.Location = new System.Drawing.Point(5, 70);
      this.Route2054.Name = "Route2054";
      this.Route2054.Size = new System.Drawing.Size(380, 500);
      this.Route2054.TabIndex = 27;
      // 
      // Path2054
      // 
      this.Path2054.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.Path2054.FormattingEnabled = true;
      this.Path2054.Location = new System.Drawing.Point(5, 375);
      this.Path2054.Name = "Path2054";
      this.Path2054.Size = new System.Drawing.Size(300, 21);
      this.Path2054.TabIndex = 23;
      this.toolTip1.SetToolTip(this.Path2054, "Имя маршрута для дальнейшей маршрутизации");
      this.Path2054.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
      this.Path2054.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label29
      // 
      this.label29.AutoSize = true;
      this.label29.Location = new System.Drawing.Point(5, 355);
      this.label29.Name = "label29";
      this.label29.Size = new System.Drawing.Size(128, 13);
      this.label29.TabIndex = 22;
      this.label29.Text = "Дальнейшая обработка";
      // 
      // Trash
      // 
      this.Trash.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.Trash.FormattingEnabled = true;
      this.Trash.Location = new System.Drawing.Point(5, 315);
      this.Trash.Name = "Trash";
      this.Trash.Size = new System.Drawing.Size(300, 21);
      this.Trash.TabIndex = 21;
      this.toolTip1.SetToolTip(this.Trash, "Имя маршрута для отправки отбракованных документов в точку обработки брака");
      this.Trash.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label28
      // 
      this.label28.AutoSize = true;
      this.label28.Location = new System.Drawing.Point(5, 295);
      this.label28.Name = "label28";
      this.label28.Size = new System.Drawing.Size(158, 13);
      this.label28.TabIndex = 20;
      this.label28.Text = "Сохранение/обработка брака";
      // 
      // ArchiveOut
      // 
      this.ArchiveOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ArchiveOut.FormattingEnabled = true;
      this.ArchiveOut.Location = new System.Drawing.Point(5, 255);
      this.ArchiveOut.Name = "ArchiveOut";
      this.ArchiveOut.Size = new System.Drawing.Size(300, 21);
      this.ArchiveOut.TabIndex = 19;
      this.toolTip1.SetToolTip(this.ArchiveOut, "Имя маршрута для отправки в архив исходящих документов");
      this.ArchiveOut.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label27
      // 
      this.label27.AutoSize = true;
      this.label27.Location = new System.Drawing.Point(5, 235);
      this.label27.Name = "label27";
      this.label27.Size = new System.Drawing.Size(226, 13);
      this.label27.TabIndex = 18;
      this.label27.Text = "Сохранение в архив исходящих сообщений";
      // 
      // ArchiveIn
      // 
      this.ArchiveIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ArchiveIn.FormattingEnabled = true;
      this.ArchiveIn.Location = new System.Drawing.Point(5, 195);
      this.ArchiveIn.Name = "ArchiveIn";
      this.ArchiveIn.Size = new System.Drawing.Size(300, 21);
      this.ArchiveIn.TabIndex = 17;
      this.toolTip1.SetToolTip(this.ArchiveIn, "Имя маршрута для сохранения в архив входящих документов");
      this.ArchiveIn.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label26
      // 
      this.label26.AutoSize = true;
      this.label26.Location = new System.Drawing.Point(5, 175);
      this.label26.Name = "label26";
      this.label26.Size = new System.Drawing.Size(220, 13);
      this.label26.TabIndex = 16;
      this.label26.Text = "Сохранение в архив входящих сообщений";
      // 
      // SignOut
      // 
      this.SignOut.AutoSize = true;
      this.SignOut.Location = new System.Drawing.Point(50, 135);
      this.SignOut.Name = "SignOut";
      this.SignOut.Size = new System.Drawing.Size(238, 17);
      this.SignOut.TabIndex = 15;
      this.SignOut.Text = "Проверять подпись входящих сообщений";
      this.toolTip1.SetToolTip(this.SignOut, "Проверять ли подпись входящих сообщений");
      this.SignOut.UseVisualStyleBackColor = true;
      this.SignOut.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // FormatOut
      // 
      this.FormatOut.AutoSize = true;
      this.FormatOut.Location = new System.Drawing.Point(25, 115);
      this.FormatOut.Name = "FormatOut";
      this.FormatOut.Size = new System.Drawing.Size(250, 17);
      this.FormatOut.TabIndex = 14;
      this.FormatOut.Text = "Форматный контроль входящих сообщений";
      this.toolTip1.SetToolTip(this.FormatOut, "Выполнять ли форматный контроль входящих сообщений");
      this.FormatOut.UseVisualStyleBackColor = true;
      this.FormatOut.CheckedChanged += new System.EventHandler(this.SignChanged);
      // 
      // SignIn
      // 
      this.SignIn.AutoSize = true;
      this.SignIn.Location = new System.Drawing.Point(50, 95);
      this.SignIn.Name = "SignIn";
      this.SignIn.Size = new System.Drawing.Size(214, 17);
      this.SignIn.TabIndex = 13;
      this.SignIn.Text = "Подписывать исходящие сообщения";
      this.toolTip1.SetToolTip(this.SignIn, "Выполнять ли подпись исходящих сообщений");
      this.SignIn.UseVisualStyleBackColor = true;
      this.SignIn.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // FormatIn
      // 
      this.FormatIn.AutoSize = true;
      this.FormatIn.Location = new System.Drawing.Point(25, 75);
      this.FormatIn.Name = "FormatIn";
      this.FormatIn.Size = new System.Drawing.Size(256, 17);
      this.FormatIn.TabIndex = 12;
      this.FormatIn.Text = "Форматный контроль исходящих сообщений";
      this.toolTip1.SetToolTip(this.FormatIn, "Выполнять ли форматный контроль исходящих сообщений");
      this.FormatIn.UseVisualStyleBackColor = true;
      this.FormatIn.CheckedChanged += new System.EventHandler(this.SignChanged);
      // 
      // Carrier2054
      // 
      this.Carrier2054.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.Carrier2054.FormattingEnabled = true;
      this.Carrier2054.Items.AddRange(new object[] {
            "eToken Pro",
            "iKey 100",
            "Server Container"});
      this.Carrier2054.Location = new System.Drawing.Point(195, 35);
      this.Carrier2054.Name = "Carrier2054";
      this.Carrier2054.Size = new System.Drawing.Size(160, 21);
      this.Carrier2054.TabIndex = 11;
      this.toolTip1.SetToolTip(this.Carrier2054, "Тип носителя, содержащего ключ ЭЦП");
      this.Carrier2054.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label24
      // 
      this.label24.AutoSize = true;
      this.label24.Location = new System.Drawing.Point(175, 15);
      this.label24.Name = "label24";
      this.label24.Size = new System.Drawing.Size(194, 13);
      this.label24.TabIndex = 10;
      this.label24.Text = "Тип носителя (Crypt_Doc\\PK_Source)";
      // 
      // DllName2054
      // 
      this.DllName2054.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.DllName2054.FormattingEnabled = true;
      this.DllName2054.Items.AddRange(new object[] {
            "DocSignc.dll",
            "DocSigns.dll"});
      this.DllName2054.Location = new System.Drawing.Point(5, 35);
      this.DllName2054.Name = "DllName2054";
      this.DllName2054.Size = new System.Drawing.Size(160, 21);
      this.DllName2054.TabIndex = 9;
      this.toolTip1.SetToolTip(this.DllName2054, "Имя библиотеки вычисления/проверки подписи документов");
      this.DllName2054.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label23
      // 
      this.label23.AutoSize = true;
      this.label23.Location = new System.Drawing.Point(5, 15);
      this.label23.Name = "label23";
      this.label23.Size = new System.Drawing.Size(149, 13);
      this.label23.TabIndex = 8;
      this.label23.Text = "Библиотека обработки (*.dll)";
      // 
      // RemCall2054
      // 
      this.RemCall2054.AutoSize = true;
      this.RemCall2054.Location = new System.Drawing.Point(5, 415);
      this.RemCall2054.Name = "RemCall2054";
      this.RemCall2054.Size = new System.Drawing.Size(175, 17);
      this.RemCall2054.TabIndex = 7;
      this.RemCall2054.Text = "Разрешить удаленный вызов";
      this.toolTip1.SetToolTip(this.RemCall2054, "Право на удаленный вызов маршрута");
      this.RemCall2054.UseVisualStyleBackColor = true;
      this.RemCall2054.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Route999
      // 
      this.Route999.Controls.Add(this.lblSchema);
      this.Route999.Controls.Add(this.Schema999);
      this.Route999.Controls.Add(this.DllName999);
      this.Route999.Controls.Add(this.label36);
      this.Route999.Controls.Add(this.RemCall999);
      this.Route999.Location = new System.Drawing.Point(5, 70);
      this.Route999.Name = "Route999";
      this.Route999.Size = new System.Drawing.Size(380, 500);
      this.Route999.TabIndex = 31;
      // 
      // lblSchema
      // 
      this.lblSchema.AutoSize = true;
      this.lblSchema.Location = new System.Drawing.Point(5, 115);
      this.lblSchema.Name = "lblSchema";
      this.lblSchema.Size = new System.Drawing.Size(39, 13);
      this.lblSchema.TabIndex = 35;
      this.lblSchema.Text = "Схема";
      this.lblSchema.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Schema999
      // 
      this.Schema999.Location = new System.Drawing.Point(5, 135);
      this.Schema999.Name = "Schema999";
      this.Schema999.Size = new System.Drawing.Size(170, 20);
      this.Schema999.TabIndex = 34;
      this.toolTip1.SetToolTip(this.Schema999, "Схема");
      this.Schema999.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // DllName999
      // 
      this.DllName999.Location = new System.Drawing.Point(5, 35);
      this.DllName999.Name = "DllName999";
      this.DllName999.Size = new System.Drawing.Size(350, 20);
      this.DllName999.TabIndex = 15;
      this.toolTip1.SetToolTip(this.DllName999, "Библиотека процесса обработки данных");
      this.DllName999.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label36
      // 
      this.label36.AutoSize = true;
      this.label36.Location = new System.Drawing.Point(5, 15);
      this.label36.Name = "label36";
      this.label36.Size = new System.Drawing.Size(149, 13);
      this.label36.TabIndex = 8;
      this.label36.Text = "Библиотека обработки (*.dll)";
      // 
      // RemCall999
      // 
      this.RemCall999.AutoSize = true;
      this.RemCall999.Location = new System.Drawing.Point(5, 75);
      this.RemCall999.Name = "RemCall999";
      this.RemCall999.Size = new System.Drawing.Size(175, 17);
      this.RemCall999.TabIndex = 7;
      this.RemCall999.Text = "Разрешить удаленный вызов";
      this.toolTip1.SetToolTip(this.RemCall999, "Право на удаленный вызов");
      this.RemCall999.UseVisualStyleBackColor = true;
      this.RemCall999.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // regButton
      // 
      this.regButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("regButton.BackgroundImage")));
      this.regButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.regButton.FlatAppearance.BorderSize = 0;
      this.regButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.regButton.Location = new System.Drawing.Point(356, 6);
      this.regButton.Name = "regButton";
      this.regButton.Size = new System.Drawing.Size(35, 37);
      this.regButton.TabIndex = 2;
      this.toolTip1.SetToolTip(this.regButton, "Открыть ветку реестра этого маршрута");
      this.regButton.UseVisualStyleBackColor = true;
      this.regButton.Click += new System.EventHandler(this.regButton_Click);
      // 
      // textBox_RouteDescription
      // 
      this.textBox_RouteDescription.Location = new System.Drawing.Point(10, 45);
      this.textBox_RouteDescription.Name = "textBox_RouteDescription";
      this.textBox_RouteDescription.Size = new System.Drawing.Size(350, 20);
      this.textBox_RouteDescription.TabIndex = 1;
      this.textBox_RouteDescription.Text = "описание маршрута здесь";
      this.toolTip1.SetToolTip(this.textBox_RouteDescription, "Описание маршрута");
      this.textBox_RouteDescription.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Route16
      // 
      this.Route16.Controls.Add(this.Path16);
      this.Route16.Controls.Add(this.label33);
      this.Route16.Controls.Add(this.DllName16);
      this.Route16.Controls.Add(this.label31);
      this.Route16.Controls.Add(this.RemCall16);
      this.Route16.Location = new System.Drawing.Point(5, 70);
      this.Route16.Name = "Route16";
      this.Route16.Size = new System.Drawing.Size(380, 500);
      this.Route16.TabIndex = 30;
      // 
      // Path16
      // 
      this.Path16.Location = new System.Drawing.Point(5, 95);
      this.Path16.Name = "Path16";
      this.Path16.Size = new System.Drawing.Size(350, 20);
      this.Path16.TabIndex = 17;
      this.toolTip1.SetToolTip(this.Path16, "Путь");
      this.Path16.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label33
      // 
      this.label33.AutoSize = true;
      this.label33.Location = new System.Drawing.Point(5, 75);
      this.label33.Name = "label33";
      this.label33.Size = new System.Drawing.Size(31, 13);
      this.label33.TabIndex = 16;
      this.label33.Text = "Путь";
      // 
      // DllName16
      // 
      this.DllName16.Location = new System.Drawing.Point(5, 35);
      this.DllName16.Name = "DllName16";
      this.DllName16.Size = new System.Drawing.Size(350, 20);
      this.DllName16.TabIndex = 15;
      this.toolTip1.SetToolTip(this.DllName16, "Библиотека процесса обработки данных");
      this.DllName16.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label31
      // 
      this.label31.AutoSize = true;
      this.label31.Location = new System.Drawing.Point(5, 15);
      this.label31.Name = "label31";
      this.label31.Size = new System.Drawing.Size(149, 13);
      this.label31.TabIndex = 8;
      this.label31.Text = "Библиотека обработки (*.dll)";
      // 
      // RemCall16
      // 
      this.RemCall16.AutoSize = true;
      this.RemCall16.Location = new System.Drawing.Point(5, 135);
      this.RemCall16.Name = "RemCall16";
      this.RemCall16.Size = new System.Drawing.Size(175, 17);
      this.RemCall16.TabIndex = 7;
      this.RemCall16.Text = "Разрешить удаленный вызов";
      this.toolTip1.SetToolTip(this.RemCall16, "Право на удаленный вызов маршрута");
      this.RemCall16.UseVisualStyleBackColor = true;
      this.RemCall16.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Label_RouteDescription
      // 
      this.Label_RouteDescription.AutoSize = true;
      this.Label_RouteDescription.Location = new System.Drawing.Point(10, 25);
      this.Label_RouteDescription.Name = "Label_RouteDescription";
      this.Label_RouteDescription.Size = new System.Drawing.Size(57, 13);
      this.Label_RouteDescription.TabIndex = 0;
      this.Label_RouteDescription.Text = "Описание";
      // 
      // Route2055
      // 
      this.Route2055.Controls.Add(this.PC2055);
      this.Route2055.Controls.Add(this.User2055);
      this.Route2055.Controls.Add(this.Path2055);
      this.Route2055.Controls.Add(this.label30);
      this.Route2055.Controls.Add(this.DllName2055);
      this.Route2055.Controls.Add(this.Decrypt2055);
      this.Route2055.Controls.Add(this.Encrypt2055);
      this.Route2055.Controls.Add(this.label35);
      this.Route2055.Controls.Add(this.RemCall2055);
      this.Route2055.Location = new System.Drawing.Point(5, 70);
      this.Route2055.Name = "Route2055";
      this.Route2055.Size = new System.Drawing.Size(380, 500);
      this.Route2055.TabIndex = 28;
      // 
      // PC2055
      // 
      this.PC2055.AutoSize = true;
      this.PC2055.Location = new System.Drawing.Point(75, 145);
      this.PC2055.Name = "PC2055";
      this.PC2055.Size = new System.Drawing.Size(161, 17);
      this.PC2055.TabIndex = 19;
      this.PC2055.TabStop = true;
      this.PC2055.Text = "На ключе рабочей станции";
      this.toolTip1.SetToolTip(this.PC2055, "Шифровать и расшифровывать на ключе рабочей станции");
      this.PC2055.UseVisualStyleBackColor = true;
      this.PC2055.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // User2055
      // 
      this.User2055.AutoSize = true;
      this.User2055.Location = new System.Drawing.Point(75, 125);
      this.User2055.Name = "User2055";
      this.User2055.Size = new System.Drawing.Size(147, 17);
      this.User2055.TabIndex = 18;
      this.User2055.TabStop = true;
      this.User2055.Text = "На ключе пользователя";
      this.toolTip1.SetToolTip(this.User2055, "Шифровать и расшифровывать на ключе пользователя");
      this.User2055.UseVisualStyleBackColor = true;
      this.User2055.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Path2055
      // 
      this.Path2055.Location = new System.Drawing.Point(5, 215);
      this.Path2055.Name = "Path2055";
      this.Path2055.Size = new System.Drawing.Size(350, 20);
      this.Path2055.TabIndex = 17;
      this.toolTip1.SetToolTip(this.Path2055, "Полное имя ветки реестра операционной системы");
      this.Path2055.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label30
      // 
      this.label30.AutoSize = true;
      this.label30.Location = new System.Drawing.Point(5, 195);
      this.label30.Name = "label30";
      this.label30.Size = new System.Drawing.Size(31, 13);
      this.label30.TabIndex = 16;
      this.label30.Text = "Путь";
      // 
      // DllName2055
      // 
      this.DllName2055.Location = new System.Drawing.Point(5, 35);
      this.DllName2055.Name = "DllName2055";
      this.DllName2055.Size = new System.Drawing.Size(350, 20);
      this.DllName2055.TabIndex = 15;
      this.toolTip1.SetToolTip(this.DllName2055, "Имя библиотеки шифрования");
      this.DllName2055.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Decrypt2055
      // 
      this.Decrypt2055.AutoSize = true;
      this.Decrypt2055.Location = new System.Drawing.Point(5, 95);
      this.Decrypt2055.Name = "Decrypt2055";
      this.Decrypt2055.Size = new System.Drawing.Size(236, 17);
      this.Decrypt2055.TabIndex = 14;
      this.Decrypt2055.Text = "Расшифровывать передаваемые данные";
      this.toolTip1.SetToolTip(this.Decrypt2055, "Расшифровывать ли передаваемые данные");
      this.Decrypt2055.UseVisualStyleBackColor = true;
      this.Decrypt2055.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Encrypt2055
      // 
      this.Encrypt2055.AutoSize = true;
      this.Encrypt2055.Location = new System.Drawing.Point(5, 75);
      this.Encrypt2055.Name = "Encrypt2055";
      this.Encrypt2055.Size = new System.Drawing.Size(204, 17);
      this.Encrypt2055.TabIndex = 12;
      this.Encrypt2055.Text = "Шифровать передаваемые данные";
      this.toolTip1.SetToolTip(this.Encrypt2055, "Шифровать ли передаваемые данные");
      this.Encrypt2055.UseVisualStyleBackColor = true;
      this.Encrypt2055.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label35
      // 
      this.label35.AutoSize = true;
      this.label35.Location = new System.Drawing.Point(5, 15);
      this.label35.Name = "label35";
      this.label35.Size = new System.Drawing.Size(149, 13);
      this.label35.TabIndex = 8;
      this.label35.Text = "Библиотека обработки (*.dll)";
      // 
      // RemCall2055
      // 
      this.RemCall2055.AutoSize = true;
      this.RemCall2055.Location = new System.Drawing.Point(5, 255);
      this.RemCall2055.Name = "RemCall2055";
      this.RemCall2055.Size = new System.Drawing.Size(175, 17);
      this.RemCall2055.TabIndex = 7;
      this.RemCall2055.Text = "Разрешить удаленный вызов";
      this.toolTip1.SetToolTip(this.RemCall2055, "Право на удаленный вызов маршрута");
      this.RemCall2055.UseVisualStyleBackColor = true;
      this.RemCall2055.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // Route2058
      // 
      this.Route2058.Controls.Add(this.DllName2058);
      this.Route2058.Controls.Add(this.label32);
      this.Route2058.Controls.Add(this.RemCall2058);
      this.Route2058.Location = new System.Drawing.Point(5, 70);
      this.Route2058.Name = "Route2058";
      this.Route2058.Size = new System.Drawing.Size(380, 500);
      this.Route2058.TabIndex = 29;
      // 
      // DllName2058
      // 
      this.DllName2058.Location = new System.Drawing.Point(5, 35);
      this.DllName2058.Name = "DllName2058";
      this.DllName2058.Size = new System.Drawing.Size(350, 20);
      this.DllName2058.TabIndex = 15;
      this.toolTip1.SetToolTip(this.DllName2058, "Имя динамической библиотеки регистрации каналов");
      this.DllName2058.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label32
      // 
      this.label32.AutoSize = true;
      this.label32.Location = new System.Drawing.Point(5, 15);
      this.label32.Name = "label32";
      this.label32.Size = new System.Drawing.Size(187, 13);
      this.label32.TabIndex = 8;
      this.label32.Text = "Библиотека обработки (RegAuth.dll)";
      // 
      // RemCall2058
      // 
      this.RemCall2058.AutoSize = true;
      this.RemCall2058.Location = new System.Drawing.Point(5, 75);
      this.RemCall2058.Name = "RemCall2058";
      this.RemCall2058.Size = new System.Drawing.Size(175, 17);
      this.RemCall2058.TabIndex = 7;
      this.RemCall2058.Text = "Разрешить удаленный вызов";
      this.toolTip1.SetToolTip(this.RemCall2058, "Право на удаленный вызов маршрута");
      this.RemCall2058.UseVisualStyleBackColor = true;
      this.RemCall2058.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // tabPage2
      // 
      this.tabPage2.BackColor = System.Drawing.Color.WhiteSmoke;
      this.tabPage2.Controls.Add(this.SaveRouter);
      this.tabPage2.Controls.Add(this.groupBox_RouterParams);
      this.tabPage2.Location = new System.Drawing.Point(4, 22);
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
      this.tabPage2.Size = new System.Drawing.Size(679, 579);
      this.tabPage2.TabIndex = 1;
      this.tabPage2.Text = "Маршрутизатор";
      // 
      // SaveRouter
      // 
      this.SaveRouter.Location = new System.Drawing.Point(570, 440);
      this.SaveRouter.Name = "SaveRouter";
      this.SaveRouter.Size = new System.Drawing.Size(100, 38);
      this.SaveRouter.TabIndex = 1;
      this.SaveRouter.Text = "Сохранить";
      this.SaveRouter.UseVisualStyleBackColor = true;
      this.SaveRouter.Click += new System.EventHandler(this.SaveRouter_Click);
      // 
      // groupBox_RouterParams
      // 
      this.groupBox_RouterParams.BackColor = System.Drawing.Color.WhiteSmoke;
      this.groupBox_RouterParams.Controls.Add(this.label38);
      this.groupBox_RouterParams.Controls.Add(this.RLongInterval);
      this.groupBox_RouterParams.Controls.Add(this.label37);
      this.groupBox_RouterParams.Controls.Add(this.RShortInterval);
      this.groupBox_RouterParams.Controls.Add(this.label34);
      this.groupBox_RouterParams.Controls.Add(this.RLongRetry);
      this.groupBox_RouterParams.Controls.Add(this.label7);
      this.groupBox_RouterParams.Controls.Add(this.RShortRetry);
      this.groupBox_RouterParams.Controls.Add(this.groupBox2);
      this.groupBox_RouterParams.Controls.Add(this.RWaitInterval);
      this.groupBox_RouterParams.Controls.Add(this.RConnectionName);
      this.groupBox_RouterParams.Controls.Add(this.label6);
      this.groupBox_RouterParams.Controls.Add(this.label5);
      this.groupBox_RouterParams.Controls.Add(this.RChannelName);
      this.groupBox_RouterParams.Controls.Add(this.ROutputQueue);
      this.groupBox_RouterParams.Controls.Add(this.RInputQueue);
      this.groupBox_RouterParams.Controls.Add(this.label4);
      this.groupBox_RouterParams.Controls.Add(this.label3);
      this.groupBox_RouterParams.Controls.Add(this.label2);
      this.groupBox_RouterParams.Controls.Add(this.RMQSType);
      this.groupBox_RouterParams.Controls.Add(this.label1);
      this.groupBox_RouterParams.Controls.Add(this.RMQManager);
      this.groupBox_RouterParams.Controls.Add(this.label_MQManager);
      this.groupBox_RouterParams.Controls.Add(this.ROptimization);
      this.groupBox_RouterParams.Controls.Add(this.label_OptimizationRoute);
      this.groupBox_RouterParams.Location = new System.Drawing.Point(1, 6);
      this.groupBox_RouterParams.Name = "groupBox_RouterParams";
      this.groupBox_RouterParams.Size = new System.Drawing.Size(670, 428);
      this.groupBox_RouterParams.TabIndex = 0;
      this.groupBox_RouterParams.TabStop = false;
      this.groupBox_RouterParams.Text = "Параметры маршрутизации";
      // 
      // label38
      // 
      this.label38.AutoSize = true;
      this.label38.Location = new System.Drawing.Point(500, 355);
      this.label38.Name = "label38";
      this.label38.Size = new System.Drawing.Size(104, 13);
      this.label38.TabIndex = 25;
      this.label38.Text = "Длинный интервал";
      // 
      // RLongInterval
      // 
      this.RLongInterval.Location = new System.Drawing.Point(500, 375);
      this.RLongInterval.Name = "RLongInterval";
      this.RLongInterval.Size = new System.Drawing.Size(100, 20);
      this.RLongInterval.TabIndex = 24;
      this.RLongInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
      // 
      // label37
      // 
      this.label37.AutoSize = true;
      this.label37.Location = new System.Drawing.Point(500, 305);
      this.label37.Name = "label37";
      this.label37.Size = new System.Drawing.Size(105, 13);
      this.label37.TabIndex = 23;
      this.label37.Text = "Короткий интервал";
      // 
      // RShortInterval
      // 
      this.RShortInterval.Location = new System.Drawing.Point(500, 325);
      this.RShortInterval.Name = "RShortInterval";
      this.RShortInterval.Size = new System.Drawing.Size(100, 20);
      this.RShortInterval.TabIndex = 22;
      this.RShortInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
      // 
      // label34
      // 
      this.label34.AutoSize = true;
      this.label34.Location = new System.Drawing.Point(380, 355);
      this.label34.Name = "label34";
      this.label34.Size = new System.Drawing.Size(92, 13);
      this.label34.TabIndex = 21;
      this.label34.Text = "Длинный повтор";
      // 
      // RLongRetry
      // 
      this.RLongRetry.Location = new System.Drawing.Point(380, 375);
      this.RLongRetry.Name = "RLongRetry";
      this.RLongRetry.Size = new System.Drawing.Size(100, 20);
      this.RLongRetry.TabIndex = 20;
      this.RLongRetry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(380, 305);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(93, 13);
      this.label7.TabIndex = 19;
      this.label7.Text = "Короткий повтор";
      // 
      // RShortRetry
      // 
      this.RShortRetry.Location = new System.Drawing.Point(380, 325);
      this.RShortRetry.Name = "RShortRetry";
      this.RShortRetry.Size = new System.Drawing.Size(100, 20);
      this.RShortRetry.TabIndex = 18;
      this.RShortRetry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.RZip);
      this.groupBox2.Controls.Add(this.RCrypt);
      this.groupBox2.Controls.Add(this.RAuth);
      this.groupBox2.Controls.Add(this.RMQTransportType);
      this.groupBox2.Location = new System.Drawing.Point(380, 85);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(250, 120);
      this.groupBox2.TabIndex = 17;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Тип транспорта";
      // 
      // RZip
      // 
      this.RZip.AutoSize = true;
      this.RZip.Location = new System.Drawing.Point(5, 95);
      this.RZip.Name = "RZip";
      this.RZip.Size = new System.Drawing.Size(104, 17);
      this.RZip.TabIndex = 3;
      this.RZip.Text = "Сжатие данных";
      this.toolTip1.SetToolTip(this.RZip, "Выполнять ли сжатие данных");
      this.RZip.UseVisualStyleBackColor = true;
      this.RZip.CheckedChanged += new System.EventHandler(this.ValueChanged);
      // 
      // RCrypt
      // 
      this.RCrypt.AutoSize = true;
      this.RCrypt.Location = new System.Drawing.Point(5, 75);
      this.RCrypt.Name = "RCrypt";
      this.RCrypt.Size = new System.Drawing.Size(148, 17);
      this.RCrypt.TabIndex = 2;
      this.RCrypt.Text = "Канальное шифрование";
      this.toolTip1.SetToolTip(this.RCrypt, "Шифровать ли трафик в канале");
      this.RCrypt.UseVisualStyleBackColor = true;
      this.RCrypt.CheckedChanged += new System.EventHandler(this.RCrypt_CheckedChanged);
      // 
      // RAuth
      // 
      this.RAuth.AutoSize = true;
      this.RAuth.Location = new System.Drawing.Point(5, 55);
      this.RAuth.Name = "RAuth";
      this.RAuth.Size = new System.Drawing.Size(149, 17);
      this.RAuth.TabIndex = 1;
      this.RAuth.Text = "Аутентификация канала";
      this.toolTip1.SetToolTip(this.RAuth, "Выполнять ли аутентификацию в канале");
      this.RAuth.UseVisualStyleBackColor = true;
      this.RAuth.CheckedChanged += new System.EventHandler(this.RAuth_CheckedChanged);
      // 
      // RMQTransportType
      // 
      this.RMQTransportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.RMQTransportType.FormattingEnabled = true;
      this.RMQTransportType.Items.AddRange(new object[] {
            "LOCAL",
            "LU 6.2",
            "TCP",
            "NETBIOS",
            "SPX",
            "DECNET",
            "UDP"});
      this.RMQTransportType.Location = new System.Drawing.Point(5, 15);
      this.RMQTransportType.Name = "RMQTransportType";
      this.RMQTransportType.Size = new System.Drawing.Size(240, 21);
      this.RMQTransportType.TabIndex = 0;
      this.toolTip1.SetToolTip(this.RMQTransportType, "Протокол связи");
      this.RMQTransportType.SelectedIndexChanged += new System.EventHandler(this.RMQTransportType_SelectedIndexChanged);
      // 
      // RWaitInterval
      // 
      this.RWaitInterval.Location = new System.Drawing.Point(380, 265);
      this.RWaitInterval.Name = "RWaitInterval";
      this.RWaitInterval.Size = new System.Drawing.Size(250, 20);
      this.RWaitInterval.TabIndex = 16;
      this.toolTip1.SetToolTip(this.RWaitInterval, @"Время в миллисекундах, в течение которого транспортная подсистема ожидает ответ на отправленный запрос");
      this.RWaitInterval.TextChanged += new System.EventHandler(this.ValueChanged);
      this.RWaitInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_KeyPress);
      // 
      // RConnectionName
      // 
      this.RConnectionName.Location = new System.Drawing.Point(380, 45);
      this.RConnectionName.Name = "RConnectionName";
      this.RConnectionName.Size = new System.Drawing.Size(170, 20);
      this.RConnectionName.TabIndex = 15;
      this.toolTip1.SetToolTip(this.RConnectionName, "Сетевой адрес сервера, на котором установлен сервер MQSeries");
      this.RConnectionName.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(380, 245);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(152, 13);
      this.label6.TabIndex = 14;
      this.label6.Text = "Интервал ожидания ответов";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(380, 25);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(68, 13);
      this.label5.TabIndex = 13;
      this.label5.Text = "Соединение";
      // 
      // RChannelName
      // 
      this.RChannelName.Location = new System.Drawing.Point(5, 285);
      this.RChannelName.Name = "RChannelName";
      this.RChannelName.Size = new System.Drawing.Size(350, 20);
      this.RChannelName.TabIndex = 12;
      this.toolTip1.SetToolTip(this.RChannelName, "Имя канала связи с сервером MQSeries");
      this.RChannelName.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // ROutputQueue
      // 
      this.ROutputQueue.Location = new System.Drawing.Point(5, 225);
      this.ROutputQueue.Name = "ROutputQueue";
      this.ROutputQueue.Size = new System.Drawing.Size(350, 20);
      this.ROutputQueue.TabIndex = 11;
      this.toolTip1.SetToolTip(this.ROutputQueue, "Имя очереди на сервере MQSeries, из которой транспортная подсистема забирает отв" +
              "еты на запросы");
      this.ROutputQueue.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // RInputQueue
      // 
      this.RInputQueue.Location = new System.Drawing.Point(5, 165);
      this.RInputQueue.Name = "RInputQueue";
      this.RInputQueue.Size = new System.Drawing.Size(350, 20);
      this.RInputQueue.TabIndex = 10;
      this.toolTip1.SetToolTip(this.RInputQueue, "Имя очереди на сервере MQSeries, в которую транспортная подсистема отправляет з" +
              "апросы на передачу/получение данных");
      this.RInputQueue.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(5, 265);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(68, 13);
      this.label4.TabIndex = 9;
      this.label4.Text = "Имя канала";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(5, 205);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(93, 13);
      this.label3.TabIndex = 8;
      this.label3.Text = "Очередь ответов";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(5, 145);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(101, 13);
      this.label2.TabIndex = 7;
      this.label2.Text = "Очередь запросов";
      // 
      // RMQSType
      // 
      this.RMQSType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.RMQSType.FormattingEnabled = true;
      this.RMQSType.Items.AddRange(new object[] {
            "Клиент",
            "Сервер"});
      this.RMQSType.Location = new System.Drawing.Point(180, 105);
      this.RMQSType.Name = "RMQSType";
      this.RMQSType.Size = new System.Drawing.Size(170, 21);
      this.RMQSType.TabIndex = 6;
      this.RMQSType.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(180, 85);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(108, 13);
      this.label1.TabIndex = 5;
      this.label1.Text = "Тип локального MQ";
      // 
      // RMQManager
      // 
      this.RMQManager.Location = new System.Drawing.Point(5, 105);
      this.RMQManager.Name = "RMQManager";
      this.RMQManager.Size = new System.Drawing.Size(170, 20);
      this.RMQManager.TabIndex = 3;
      this.toolTip1.SetToolTip(this.RMQManager, "Имя менеджера очередей MQSeries на сервере");
      this.RMQManager.TextChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label_MQManager
      // 
      this.label_MQManager.AutoSize = true;
      this.label_MQManager.Location = new System.Drawing.Point(5, 85);
      this.label_MQManager.Name = "label_MQManager";
      this.label_MQManager.Size = new System.Drawing.Size(79, 13);
      this.label_MQManager.TabIndex = 2;
      this.label_MQManager.Text = "MQ менеджер";
      // 
      // ROptimization
      // 
      this.ROptimization.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ROptimization.FormattingEnabled = true;
      this.ROptimization.Location = new System.Drawing.Point(5, 45);
      this.ROptimization.Name = "ROptimization";
      this.ROptimization.Size = new System.Drawing.Size(350, 21);
      this.ROptimization.TabIndex = 1;
      this.toolTip1.SetToolTip(this.ROptimization, "Имя маршрута на удаленном узле");
      this.ROptimization.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
      // 
      // label_OptimizationRoute
      // 
      this.label_OptimizationRoute.AutoSize = true;
      this.label_OptimizationRoute.Location = new System.Drawing.Point(5, 25);
      this.label_OptimizationRoute.Name = "label_OptimizationRoute";
      this.label_OptimizationRoute.Size = new System.Drawing.Size(144, 13);
      this.label_OptimizationRoute.TabIndex = 0;
      this.label_OptimizationRoute.Text = "Оптимизируемый маршрут";
      // 
      // tabPage3
      // 
      this.tabPage3.Controls.Add(this.dataGridView2);
      this.tabPage3.Controls.Add(this.button_SaveMFRouteSettings);
      this.tabPage3.Controls.Add(this.button_ChangeTypeOfMFRoute);
      this.tabPage3.Controls.Add(this.button_DeleteMFRoute);
      this.tabPage3.Controls.Add(this.button_AddMFRoute);
      this.tabPage3.Location = new System.Drawing.Point(4, 22);
      this.tabPage3.Name = "tabPage3";
      this.tabPage3.Size = new System.Drawing.Size(679, 579);
      this.tabPage3.TabIndex = 2;
      this.tabPage3.Text = "Маршруты (ЦВК)";
      this.tabPage3.UseVisualStyleBackColor = true;
      // 
      // dataGridView2
      // 
      this.dataGridView2.AllowUserToAddRows = false;
      this.dataGridView2.AllowUserToDeleteRows = false;
      this.dataGridView2.AllowUserToResizeRows = false;
      this.dataGridView2.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.dataGridView2.BackgroundColor = System.Drawing.Color.White;
      this.dataGridView2.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.dataGridView2.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Sunken;
      this.dataGridView2.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
      dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle5.BackColor = System.Drawing.Color.Salmon;
      dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Firebrick;
      dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridView2.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
      this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2});
      this.dataGridView2.Cursor = System.Windows.Forms.Cursors.Hand;
      this.dataGridView2.GridColor = System.Drawing.SystemColors.ActiveCaptionText;
      this.dataGridView2.Location = new System.Drawing.Point(5, 5);
      this.dataGridView2.MultiSelect = false;
      this.dataGridView2.Name = "dataGridView2";
      this.dataGridView2.ReadOnly = true;
      this.dataGridView2.RowHeadersVisible = false;
      this.dataGridView2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridView2.Size = new System.Drawing.Size(270, 500);
      this.dataGridView2.TabIndex = 3;
      this.dataGridView2.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
      this.dataGridView2.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
      // 
      // dataGridViewTextBoxColumn1
      // 
      this.dataGridViewTextBoxColumn1.HeaderText = "Маршрут";
      this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
      this.dataGridViewTextBoxColumn1.ReadOnly = true;
      // 
      // dataGridViewTextBoxColumn2
      // 
      this.dataGridViewTextBoxColumn2.HeaderText = "Тип";
      this.dataGridViewTextBoxColumn2.MinimumWidth = 2;
      this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
      this.dataGridViewTextBoxColumn2.ReadOnly = true;
      // 
      // button_SaveMFRouteSettings
      // 
      this.button_SaveMFRouteSettings.Location = new System.Drawing.Point(144, 546);
      this.button_SaveMFRouteSettings.Name = "button_SaveMFRouteSettings";
      this.button_SaveMFRouteSettings.Size = new System.Drawing.Size(128, 29);
      this.button_SaveMFRouteSettings.TabIndex = 9;
      this.button_SaveMFRouteSettings.Text = "Сохранить";
      this.button_SaveMFRouteSettings.UseVisualStyleBackColor = true;
      this.button_SaveMFRouteSettings.Click += new System.EventHandler(this.button_SaveRouteSettings_Click);
      // 
      // button_ChangeTypeOfMFRoute
      // 
      this.button_ChangeTypeOfMFRoute.Location = new System.Drawing.Point(4, 546);
      this.button_ChangeTypeOfMFRoute.Name = "button_ChangeTypeOfMFRoute";
      this.button_ChangeTypeOfMFRoute.Size = new System.Drawing.Size(134, 29);
      this.button_ChangeTypeOfMFRoute.TabIndex = 8;
      this.button_ChangeTypeOfMFRoute.Text = "Изменить тип";
      this.button_ChangeTypeOfMFRoute.UseVisualStyleBackColor = true;
      this.button_ChangeTypeOfMFRoute.Click += new System.EventHandler(this.button_ChangeTypeOfRoute_Click);
      // 
      // button_DeleteMFRoute
      // 
      this.button_DeleteMFRoute.Location = new System.Drawing.Point(144, 511);
      this.button_DeleteMFRoute.Name = "button_DeleteMFRoute";
      this.button_DeleteMFRoute.Size = new System.Drawing.Size(128, 29);
      this.button_DeleteMFRoute.TabIndex = 7;
      this.button_DeleteMFRoute.Text = "Удалить маршрут";
      this.button_DeleteMFRoute.UseVisualStyleBackColor = true;
      this.button_DeleteMFRoute.Click += new System.EventHandler(this.button_DeleteRoute_Click);
      // 
      // button_AddMFRoute
      // 
      this.button_AddMFRoute.Location = new System.Drawing.Point(4, 511);
      this.button_AddMFRoute.Name = "button_AddMFRoute";
      this.button_AddMFRoute.Size = new System.Drawing.Size(134, 29);
      this.button_AddMFRoute.TabIndex = 6;
      this.button_AddMFRoute.Text = "Добавить маршрут";
      this.button_AddMFRoute.UseVisualStyleBackColor = true;
      this.button_AddMFRoute.Click += new System.EventHandler(this.button_AddRoute_Click);
      // 
      // contextRoutePC
      // 
      this.contextRoutePC.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Delete,
            this.toolStripMenuItem_Add,
            this.toolStripMenuItem_Save,
            this.toolStripMenuItem_CopyContents,
            this.toolStripMenuItem_PasteContents,
            this.toolStripMenuItem_CopyRoute});
      this.contextRoutePC.Name = "contextRoutePC";
      this.contextRoutePC.Size = new System.Drawing.Size(213, 136);
      // 
      // toolStripMenuItem_Delete
      // 
      this.toolStripMenuItem_Delete.Name = "toolStripMenuItem_Delete";
      this.toolStripMenuItem_Delete.Size = new System.Drawing.Size(212, 22);
      this.toolStripMenuItem_Delete.Text = "Удалить";
      this.toolStripMenuItem_Delete.Click += new System.EventHandler(this.toolStripMenuItem_Delete_Click);
      // 
      // toolStripMenuItem_Add
      // 
      this.toolStripMenuItem_Add.Name = "toolStripMenuItem_Add";
      this.toolStripMenuItem_Add.Size = new System.Drawing.Size(212, 22);
      this.toolStripMenuItem_Add.Text = "Добавить";
      this.toolStripMenuItem_Add.Click += new System.EventHandler(this.toolStripMenuItem_Add_Click);
      // 
      // toolStripMenuItem_Save
      // 
      this.toolStripMenuItem_Save.Name = "toolStripMenuItem_Save";
      this.toolStripMenuItem_Save.Size = new System.Drawing.Size(212, 22);
      this.toolStripMenuItem_Save.Text = "Сохранить";
      this.toolStripMenuItem_Save.Click += new System.EventHandler(this.toolStripMenuItem_Save_Click);
      // 
      // toolStripMenuItem_CopyContents
      // 
      this.toolStripMenuItem_CopyContents.Name = "toolStripMenuItem_CopyContents";
      this.toolStripMenuItem_CopyContents.Size = new System.Drawing.Size(212, 22);
      this.toolStripMenuItem_CopyContents.Text = "Копировать содержимое";
      this.toolStripMenuItem_CopyContents.Click += new System.EventHandler(this.toolStripMenuItem_CopyContents_Click);
      // 
      // toolStripMenuItem_PasteContents
      // 
      this.toolStripMenuItem_PasteContents.Name = "toolStripMenuItem_PasteContents";
      this.toolStripMenuItem_PasteContents.Size = new System.Drawing.Size(212, 22);
      this.toolStripMenuItem_PasteContents.Text = "Вставить содержимое";
      this.toolStripMenuItem_PasteContents.Click += new System.EventHandler(this.toolStripMenuItem_PasteContents_Click);
      // 
      // toolStripMenuItem_CopyRoute
      // 
      this.toolStripMenuItem_CopyRoute.Name = "toolStripMenuItem_CopyRoute";
      this.toolStripMenuItem_CopyRoute.Size = new System.Drawing.Size(212, 22);
      this.toolStripMenuItem_CopyRoute.Text = "Копировать маршрут";
      this.toolStripMenuItem_CopyRoute.Click += new System.EventHandler(this.toolStripMenuItem_CopyRoute_Click);
      // 
      // button_Exit
      // 
      this.button_Exit.Location = new System.Drawing.Point(612, 615);
      this.button_Exit.Name = "button_Exit";
      this.button_Exit.Size = new System.Drawing.Size(85, 24);
      this.button_Exit.TabIndex = 1;
      this.button_Exit.Text = "Выход";
      this.button_Exit.UseVisualStyleBackColor = true;
      this.button_Exit.Click += new System.EventHandler(this.button_Exit_Click);
      // 
      // SoundDialog
      // 
      this.SoundDialog.Title = "Выбрать файл .Wav";
      // 
      // toolTip1
      // 
      this.toolTip1.AutoPopDelay = 5000;
      this.toolTip1.BackColor = System.Drawing.Color.White;
      this.toolTip1.InitialDelay = 100;
      this.toolTip1.ReshowDelay = 100;
      // 
      // Form1
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.WhiteSmoke;
      this.ClientSize = new System.Drawing.Size(704, 642);
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.button_Exit);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "Form1";
      this.Text = "Настройка параметров транспорта";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.Route2.ResumeLayout(false);
      this.Route2.PerformLayout();
      this.TransportType2.ResumeLayout(false);
      this.TransportType2.PerformLayout();
      this.Route0.ResumeLayout(false);
      this.Route0.PerformLayout();
      this.Route2064.ResumeLayout(false);
      this.Route2064.PerformLayout();
      this.Route5.ResumeLayout(false);
      this.Route5.PerformLayout();
      this.Route3.ResumeLayout(false);
      this.Route3.PerformLayout();
      this.NodeID3.ResumeLayout(false);
      this.NodeID3.PerformLayout();
      this.Route2053.ResumeLayout(false);
      this.Route2053.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.Route1.ResumeLayout(false);
      this.Route1.PerformLayout();
      this.Route4.ResumeLayout(false);
      this.Route4.PerformLayout();
      this.Route2054.ResumeLayout(false);
      this.Route2054.PerformLayout();
      this.Route999.ResumeLayout(false);
      this.Route999.PerformLayout();
      this.Route16.ResumeLayout(false);
      this.Route16.PerformLayout();
      this.Route2055.ResumeLayout(false);
      this.Route2055.PerformLayout();
      this.Route2058.ResumeLayout(false);
      this.Route2058.PerformLayout();
      this.tabPage2.ResumeLayout(false);
      this.groupBox_RouterParams.ResumeLayout(false);
      this.groupBox_RouterParams.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.tabPage3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
      this.contextRoutePC.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
