namespace NotDoc
{
    partial class FNotDoc
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FNotDoc));
            this.bExit = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.OpenFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BISSMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.XMLMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.FreeFormatMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.LoadXSDscheme = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MExit = new System.Windows.Forms.ToolStripMenuItem();
            this.RepositoryMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.LocalRepMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.RemoteRepMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutProgrammMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bVerify = new System.Windows.Forms.Button();
            this.bUpdate = new System.Windows.Forms.Button();
            this.DGVInfoUser = new System.Windows.Forms.DataGridView();
            this.HeaderColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DocInfo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CodeGroup = new System.Windows.Forms.GroupBox();
            this.UTF8RB = new System.Windows.Forms.RadioButton();
            this.WindowsRB = new System.Windows.Forms.RadioButton();
            this.DOSRB = new System.Windows.Forms.RadioButton();
            this.OpenFile = new System.Windows.Forms.OpenFileDialog();
            this.SaveFile = new System.Windows.Forms.SaveFileDialog();
            this.FileContextRTB = new System.Windows.Forms.RichTextBox();
            this.LFileCntext = new System.Windows.Forms.Label();
            this.LUserInfo = new System.Windows.Forms.Label();
            this.LVListFiles = new System.Windows.Forms.ListView();
            this.ListFiles = new System.Windows.Forms.ColumnHeader();
            this.LListFiles = new System.Windows.Forms.Label();
            this.TCListFiles = new System.Windows.Forms.TabControl();
            this.TPDLListFiles = new System.Windows.Forms.TabPage();
            this.LVDLListFiles = new System.Windows.Forms.ListView();
            this.DLListFiles = new System.Windows.Forms.ColumnHeader();
            this.TPListFiles = new System.Windows.Forms.TabPage();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGVInfoUser)).BeginInit();
            this.CodeGroup.SuspendLayout();
            this.TCListFiles.SuspendLayout();
            this.TPDLListFiles.SuspendLayout();
            this.TPListFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // bExit
            // 
            this.bExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.bExit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bExit.Location = new System.Drawing.Point(557, 441);
            this.bExit.Name = "bExit";
            this.bExit.Size = new System.Drawing.Size(166, 41);
            this.bExit.TabIndex = 0;
            this.bExit.Text = "Выход";
            this.bExit.UseVisualStyleBackColor = true;
            this.bExit.Click += new System.EventHandler(this.bExit_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenFileMenuItem,
            this.RepositoryMenu,
            this.HelpMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(723, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // OpenFileMenuItem
            // 
            this.OpenFileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BISSMenu,
            this.XMLMenu,
            this.FreeFormatMenu,
            this.toolStripSeparator1,
            this.LoadXSDscheme,
            this.toolStripSeparator2,
            this.MExit});
            this.OpenFileMenuItem.Name = "OpenFileMenuItem";
            this.OpenFileMenuItem.Size = new System.Drawing.Size(101, 20);
            this.OpenFileMenuItem.Text = "&Открыть файл";
            // 
            // BISSMenu
            // 
            this.BISSMenu.Name = "BISSMenu";
            this.BISSMenu.Size = new System.Drawing.Size(203, 22);
            this.BISSMenu.Text = "BISS/DL формат";
            this.BISSMenu.Click += new System.EventHandler(this.BISSMenu_Click);
            // 
            // XMLMenu
            // 
            this.XMLMenu.Name = "XMLMenu";
            this.XMLMenu.Size = new System.Drawing.Size(203, 22);
            this.XMLMenu.Text = "XML формат";
            this.XMLMenu.Click += new System.EventHandler(this.XMLMenu_Click);
            // 
            // FreeFormatMenu
            // 
            this.FreeFormatMenu.Name = "FreeFormatMenu";
            this.FreeFormatMenu.Size = new System.Drawing.Size(203, 22);
            this.FreeFormatMenu.Text = "Свободный формат";
            this.FreeFormatMenu.Click += new System.EventHandler(this.FreeFormatMenu_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(200, 6);
            // 
            // LoadXSDscheme
            // 
            this.LoadXSDscheme.Name = "LoadXSDscheme";
            this.LoadXSDscheme.Size = new System.Drawing.Size(203, 22);
            this.LoadXSDscheme.Text = "Загрузить XSD схему";
            this.LoadXSDscheme.Click += new System.EventHandler(this.LoadXSDscheme_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(200, 6);
            // 
            // MExit
            // 
            this.MExit.Name = "MExit";
            this.MExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.MExit.Size = new System.Drawing.Size(203, 22);
            this.MExit.Text = "Выход";
            this.MExit.Click += new System.EventHandler(this.Exit_Click);
            // 
            // RepositoryMenu
            // 
            this.RepositoryMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LocalRepMenu,
            this.RemoteRepMenu});
            this.RepositoryMenu.Name = "RepositoryMenu";
            this.RepositoryMenu.Size = new System.Drawing.Size(43, 20);
            this.RepositoryMenu.Text = "&База";
            // 
            // LocalRepMenu
            // 
            this.LocalRepMenu.Checked = true;
            this.LocalRepMenu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.LocalRepMenu.Name = "LocalRepMenu";
            this.LocalRepMenu.Size = new System.Drawing.Size(228, 22);
            this.LocalRepMenu.Text = "Локальная база";
            this.LocalRepMenu.Click += new System.EventHandler(this.LocalRepMenu_Click);
            // 
            // RemoteRepMenu
            // 
            this.RemoteRepMenu.Name = "RemoteRepMenu";
            this.RemoteRepMenu.Size = new System.Drawing.Size(228, 22);
            this.RemoteRepMenu.Text = "Центральное хранилище";
            this.RemoteRepMenu.Click += new System.EventHandler(this.RemoteRepMenu_Click);
            // 
            // HelpMenuItem
            // 
            this.HelpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AboutProgrammMenuItem});
            this.HelpMenuItem.Name = "HelpMenuItem";
            this.HelpMenuItem.Size = new System.Drawing.Size(93, 20);
            this.HelpMenuItem.Text = "Информация";
            // 
            // AboutProgrammMenuItem
            // 
            this.AboutProgrammMenuItem.Name = "AboutProgrammMenuItem";
            this.AboutProgrammMenuItem.Size = new System.Drawing.Size(161, 22);
            this.AboutProgrammMenuItem.Text = "О программе";
            this.AboutProgrammMenuItem.Click += new System.EventHandler(this.AboutProgrammMenuItem_Click);
            // 
            // bVerify
            // 
            this.bVerify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bVerify.Enabled = false;
            this.bVerify.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bVerify.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bVerify.Location = new System.Drawing.Point(557, 373);
            this.bVerify.Name = "bVerify";
            this.bVerify.Size = new System.Drawing.Size(166, 57);
            this.bVerify.TabIndex = 2;
            this.bVerify.Text = "Проверить\r\n подпись";
            this.bVerify.UseVisualStyleBackColor = true;
            this.bVerify.Click += new System.EventHandler(this.bVerify_Click);
            // 
            // bUpdate
            // 
            this.bUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bUpdate.Enabled = false;
            this.bUpdate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bUpdate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bUpdate.Location = new System.Drawing.Point(557, 298);
            this.bUpdate.Name = "bUpdate";
            this.bUpdate.Size = new System.Drawing.Size(166, 60);
            this.bUpdate.TabIndex = 3;
            this.bUpdate.Text = "Обновить информацию";
            this.bUpdate.UseVisualStyleBackColor = true;
            this.bUpdate.Click += new System.EventHandler(this.bUpdate_Click);
            // 
            // DGVInfoUser
            // 
            this.DGVInfoUser.AllowUserToAddRows = false;
            this.DGVInfoUser.AllowUserToDeleteRows = false;
            this.DGVInfoUser.AllowUserToResizeRows = false;
            this.DGVInfoUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DGVInfoUser.BackgroundColor = System.Drawing.Color.White;
            this.DGVInfoUser.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DGVInfoUser.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGVInfoUser.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HeaderColumn,
            this.DocInfo});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGVInfoUser.DefaultCellStyle = dataGridViewCellStyle1;
            this.DGVInfoUser.GridColor = System.Drawing.Color.Black;
            this.DGVInfoUser.Location = new System.Drawing.Point(12, 298);
            this.DGVInfoUser.Name = "DGVInfoUser";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGVInfoUser.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.DGVInfoUser.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.DGVInfoUser.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            this.DGVInfoUser.Size = new System.Drawing.Size(539, 184);
            this.DGVInfoUser.TabIndex = 5;
            this.DGVInfoUser.TabStop = false;
            this.DGVInfoUser.SizeChanged += new System.EventHandler(this.DGVInfoUser_SizeChanged);
            this.DGVInfoUser.Layout += new System.Windows.Forms.LayoutEventHandler(this.DGVInfoUser_Layout);
            // 
            // HeaderColumn
            // 
            this.HeaderColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(204)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.HeaderColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.HeaderColumn.DividerWidth = 3;
            this.HeaderColumn.Frozen = true;
            this.HeaderColumn.HeaderText = "Text";
            this.HeaderColumn.MinimumWidth = 145;
            this.HeaderColumn.Name = "HeaderColumn";
            this.HeaderColumn.ReadOnly = true;
            this.HeaderColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.HeaderColumn.Width = 145;
            // 
            // DocInfo
            // 
            this.DocInfo.HeaderText = "DocInfo";
            this.DocInfo.MinimumWidth = 200;
            this.DocInfo.Name = "DocInfo";
            this.DocInfo.ReadOnly = true;
            this.DocInfo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DocInfo.Width = 350;
            // 
            // CodeGroup
            // 
            this.CodeGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CodeGroup.Controls.Add(this.UTF8RB);
            this.CodeGroup.Controls.Add(this.WindowsRB);
            this.CodeGroup.Controls.Add(this.DOSRB);
            this.CodeGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.CodeGroup.Location = new System.Drawing.Point(557, 189);
            this.CodeGroup.Name = "CodeGroup";
            this.CodeGroup.Size = new System.Drawing.Size(166, 88);
            this.CodeGroup.TabIndex = 6;
            this.CodeGroup.TabStop = false;
            this.CodeGroup.Text = "Кодировка документа";
            this.CodeGroup.UseCompatibleTextRendering = true;
            this.CodeGroup.Visible = false;
            this.CodeGroup.SizeChanged += new System.EventHandler(this.CodeGroup_SizeChanged);
            // 
            // UTF8RB
            // 
            this.UTF8RB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.UTF8RB.AutoSize = true;
            this.UTF8RB.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.UTF8RB.Location = new System.Drawing.Point(21, 65);
            this.UTF8RB.Name = "UTF8RB";
            this.UTF8RB.Size = new System.Drawing.Size(59, 19);
            this.UTF8RB.TabIndex = 2;
            this.UTF8RB.Text = "UTF-8";
            this.UTF8RB.UseVisualStyleBackColor = true;
            this.UTF8RB.Click += new System.EventHandler(this.UTF8RB_Click);
            // 
            // WindowsRB
            // 
            this.WindowsRB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.WindowsRB.AutoSize = true;
            this.WindowsRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.WindowsRB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.WindowsRB.Location = new System.Drawing.Point(21, 41);
            this.WindowsRB.Name = "WindowsRB";
            this.WindowsRB.Size = new System.Drawing.Size(111, 19);
            this.WindowsRB.TabIndex = 1;
            this.WindowsRB.Text = "Windows(1251)";
            this.WindowsRB.UseVisualStyleBackColor = true;
            this.WindowsRB.Click += new System.EventHandler(this.WindowsRB_Click);
            // 
            // DOSRB
            // 
            this.DOSRB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.DOSRB.AutoSize = true;
            this.DOSRB.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.DOSRB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DOSRB.Location = new System.Drawing.Point(21, 18);
            this.DOSRB.Name = "DOSRB";
            this.DOSRB.Size = new System.Drawing.Size(80, 19);
            this.DOSRB.TabIndex = 0;
            this.DOSRB.Text = "DOS(866)";
            this.DOSRB.UseVisualStyleBackColor = true;
            this.DOSRB.Click += new System.EventHandler(this.DOSRB_Click);
            // 
            // OpenFile
            // 
            this.OpenFile.AutoUpgradeEnabled = false;
            this.OpenFile.Multiselect = true;
            this.OpenFile.RestoreDirectory = true;
            // 
            // FileContextRTB
            // 
            this.FileContextRTB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FileContextRTB.BackColor = System.Drawing.Color.FloralWhite;
            this.FileContextRTB.DetectUrls = false;
            this.FileContextRTB.Location = new System.Drawing.Point(12, 45);
            this.FileContextRTB.Name = "FileContextRTB";
            this.FileContextRTB.ReadOnly = true;
            this.FileContextRTB.Size = new System.Drawing.Size(539, 232);
            this.FileContextRTB.TabIndex = 7;
            this.FileContextRTB.TabStop = false;
            this.FileContextRTB.Text = "";
            // 
            // LFileCntext
            // 
            this.LFileCntext.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LFileCntext.AutoSize = true;
            this.LFileCntext.Location = new System.Drawing.Point(12, 28);
            this.LFileCntext.Name = "LFileCntext";
            this.LFileCntext.Size = new System.Drawing.Size(145, 15);
            this.LFileCntext.TabIndex = 8;
            this.LFileCntext.Text = "Содержание документа";
            // 
            // LUserInfo
            // 
            this.LUserInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LUserInfo.AutoSize = true;
            this.LUserInfo.Location = new System.Drawing.Point(12, 280);
            this.LUserInfo.Name = "LUserInfo";
            this.LUserInfo.Size = new System.Drawing.Size(212, 15);
            this.LUserInfo.TabIndex = 9;
            this.LUserInfo.Text = "Информация об авторе документа";
            // 
            // LVListFiles
            // 
            this.LVListFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ListFiles});
            this.LVListFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LVListFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.LVListFiles.GridLines = true;
            this.LVListFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.LVListFiles.HideSelection = false;
            this.LVListFiles.Location = new System.Drawing.Point(3, 3);
            this.LVListFiles.Margin = new System.Windows.Forms.Padding(2);
            this.LVListFiles.MultiSelect = false;
            this.LVListFiles.Name = "LVListFiles";
            this.LVListFiles.ShowItemToolTips = true;
            this.LVListFiles.Size = new System.Drawing.Size(152, 123);
            this.LVListFiles.TabIndex = 10;
            this.LVListFiles.TabStop = false;
            this.LVListFiles.UseCompatibleStateImageBehavior = false;
            this.LVListFiles.View = System.Windows.Forms.View.Details;
            this.LVListFiles.SizeChanged += new System.EventHandler(this.LVListFiles_SizeChanged);
            this.LVListFiles.Click += new System.EventHandler(this.LVListFiles_Click);
            // 
            // ListFiles
            // 
            this.ListFiles.Width = 145;
            // 
            // LListFiles
            // 
            this.LListFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LListFiles.AutoSize = true;
            this.LListFiles.Location = new System.Drawing.Point(578, 28);
            this.LListFiles.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LListFiles.Name = "LListFiles";
            this.LListFiles.Size = new System.Drawing.Size(120, 15);
            this.LListFiles.TabIndex = 11;
            this.LListFiles.Text = "Список документов";
            // 
            // TCListFiles
            // 
            this.TCListFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TCListFiles.Controls.Add(this.TPDLListFiles);
            this.TCListFiles.Controls.Add(this.TPListFiles);
            this.TCListFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.TCListFiles.Location = new System.Drawing.Point(557, 28);
            this.TCListFiles.Name = "TCListFiles";
            this.TCListFiles.SelectedIndex = 0;
            this.TCListFiles.ShowToolTips = true;
            this.TCListFiles.Size = new System.Drawing.Size(166, 155);
            this.TCListFiles.TabIndex = 12;
            this.TCListFiles.SelectedIndexChanged += new System.EventHandler(this.TCListFiles_SelectedIndexChanged);
            // 
            // TPDLListFiles
            // 
            this.TPDLListFiles.Controls.Add(this.LVDLListFiles);
            this.TPDLListFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.TPDLListFiles.Location = new System.Drawing.Point(4, 22);
            this.TPDLListFiles.Name = "TPDLListFiles";
            this.TPDLListFiles.Padding = new System.Windows.Forms.Padding(3);
            this.TPDLListFiles.Size = new System.Drawing.Size(158, 129);
            this.TPDLListFiles.TabIndex = 1;
            this.TPDLListFiles.Text = "Документы в DL-файле";
            this.TPDLListFiles.ToolTipText = "Список документов в DL-файле";
            // 
            // LVDLListFiles
            // 
            this.LVDLListFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.DLListFiles});
            this.LVDLListFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LVDLListFiles.Enabled = false;
            this.LVDLListFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.LVDLListFiles.GridLines = true;
            this.LVDLListFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.LVDLListFiles.HideSelection = false;
            this.LVDLListFiles.Location = new System.Drawing.Point(3, 3);
            this.LVDLListFiles.Margin = new System.Windows.Forms.Padding(2);
            this.LVDLListFiles.Name = "LVDLListFiles";
            this.LVDLListFiles.ShowItemToolTips = true;
            this.LVDLListFiles.Size = new System.Drawing.Size(152, 123);
            this.LVDLListFiles.TabIndex = 15;
            this.LVDLListFiles.TabStop = false;
            this.LVDLListFiles.UseCompatibleStateImageBehavior = false;
            this.LVDLListFiles.View = System.Windows.Forms.View.Details;
            this.LVDLListFiles.SizeChanged += new System.EventHandler(this.LVDLListFiles_SizeChanged);
            this.LVDLListFiles.Click += new System.EventHandler(this.LVDLListFiles_Click);
            // 
            // DLListFiles
            // 
            this.DLListFiles.Width = 145;
            // 
            // TPListFiles
            // 
            this.TPListFiles.BackColor = System.Drawing.SystemColors.Control;
            this.TPListFiles.Controls.Add(this.LVListFiles);
            this.TPListFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.TPListFiles.Location = new System.Drawing.Point(4, 22);
            this.TPListFiles.Name = "TPListFiles";
            this.TPListFiles.Padding = new System.Windows.Forms.Padding(3);
            this.TPListFiles.Size = new System.Drawing.Size(158, 129);
            this.TPListFiles.TabIndex = 0;
            this.TPListFiles.Text = "Открытые документы";
            this.TPListFiles.ToolTipText = "Список открытых документов";
            // 
            // FNotDoc
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Azure;
            this.CancelButton = this.bExit;
            this.ClientSize = new System.Drawing.Size(723, 494);
            this.Controls.Add(this.TCListFiles);
            this.Controls.Add(this.LListFiles);
            this.Controls.Add(this.LUserInfo);
            this.Controls.Add(this.LFileCntext);
            this.Controls.Add(this.FileContextRTB);
            this.Controls.Add(this.DGVInfoUser);
            this.Controls.Add(this.bUpdate);
            this.Controls.Add(this.bVerify);
            this.Controls.Add(this.bExit);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.CodeGroup);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FNotDoc";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NotaryDocuments(Программа проверки ЭЦП ЭД)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FNotDoc_FormClosing);
            this.Load += new System.EventHandler(this.FNotDoc_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGVInfoUser)).EndInit();
            this.CodeGroup.ResumeLayout(false);
            this.CodeGroup.PerformLayout();
            this.TCListFiles.ResumeLayout(false);
            this.TPDLListFiles.ResumeLayout(false);
            this.TPListFiles.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bExit;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem OpenFileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BISSMenu;
        private System.Windows.Forms.ToolStripMenuItem XMLMenu;
        private System.Windows.Forms.ToolStripMenuItem FreeFormatMenu;
        private System.Windows.Forms.ToolStripMenuItem RepositoryMenu;
        private System.Windows.Forms.ToolStripMenuItem LocalRepMenu;
        private System.Windows.Forms.ToolStripMenuItem RemoteRepMenu;
        private System.Windows.Forms.Button bVerify;
        private System.Windows.Forms.Button bUpdate;
        private System.Windows.Forms.DataGridView DGVInfoUser;
        private System.Windows.Forms.GroupBox CodeGroup;
        private System.Windows.Forms.RadioButton UTF8RB;
        private System.Windows.Forms.RadioButton WindowsRB;
        private System.Windows.Forms.RadioButton DOSRB;
        private System.Windows.Forms.OpenFileDialog OpenFile;
        private System.Windows.Forms.SaveFileDialog SaveFile;
        private System.Windows.Forms.Label LFileCntext;
        private System.Windows.Forms.Label LUserInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem LoadXSDscheme;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem MExit;
        private System.Windows.Forms.ListView LVListFiles;
        private System.Windows.Forms.Label LListFiles;
        private System.Windows.Forms.ColumnHeader ListFiles;
        private System.Windows.Forms.RichTextBox FileContextRTB;
        private System.Windows.Forms.TabControl TCListFiles;
        private System.Windows.Forms.TabPage TPListFiles;
        private System.Windows.Forms.TabPage TPDLListFiles;
        private System.Windows.Forms.ListView LVDLListFiles;
        private System.Windows.Forms.ColumnHeader DLListFiles;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutProgrammMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn HeaderColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DocInfo;
    }
}
