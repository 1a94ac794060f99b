namespace DCmALink
{
	partial class MainForm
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
			System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.OpenImportFolderMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SetDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.LangToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.JpnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.USToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.initUiSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpDocToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.VersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.WebToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelSection = new System.Windows.Forms.Label();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.FolderName = new System.Windows.Forms.Label();
			this.dataGridSession = new System.Windows.Forms.DataGridView();
			this.Num = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Start = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.End = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Max = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Avr = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TrgMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DataCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.labelRecMode = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.pictureBoxLB = new System.Windows.Forms.PictureBox();
			this.labelLBDate = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.labelMemoryMode = new System.Windows.Forms.Label();
			this.labelInterval = new System.Windows.Forms.Label();
			this.labelSelNum = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.pictureBoxMin = new System.Windows.Forms.PictureBox();
			this.pictureBoxMax = new System.Windows.Forms.PictureBox();
			this.labelMinValue = new System.Windows.Forms.Label();
			this.labelMin = new System.Windows.Forms.Label();
			this.labelMaxValue = new System.Windows.Forms.Label();
			this.labelMax = new System.Windows.Forms.Label();
			this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.panel2 = new System.Windows.Forms.Panel();
			this.dataGridDataList = new System.Windows.Forms.DataGridView();
			this.No = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mA = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.labelConnect = new System.Windows.Forms.Label();
			this.pictureBoxConnect = new System.Windows.Forms.PictureBox();
			this.MainFormTimer = new System.Windows.Forms.Timer(this.components);
			this.menuStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridSession)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLB)).BeginInit();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridDataList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnect)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemFile,
			this.SetupToolStripMenuItem,
			this.HelpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
			this.menuStrip1.Size = new System.Drawing.Size(784, 24);
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// toolStripMenuItemFile
			// 
			this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.openToolStripMenuItem,
			this.ImportToolStripMenuItem,
			this.OpenImportFolderMenu,
			this.EndToolStripMenuItem});
			this.toolStripMenuItemFile.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
			this.toolStripMenuItemFile.Size = new System.Drawing.Size(70, 20);
			this.toolStripMenuItemFile.Text = "ファイル(&F)";
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
			this.openToolStripMenuItem.Text = "開く(&O)";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// ImportToolStripMenuItem
			// 
			this.ImportToolStripMenuItem.Name = "ImportToolStripMenuItem";
			this.ImportToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
			this.ImportToolStripMenuItem.Text = "インポート(&I)";
			this.ImportToolStripMenuItem.Click += new System.EventHandler(this.ImportToolStripMenuItem_Click);
			// 
			// OpenImportFolderMenu
			// 
			this.OpenImportFolderMenu.Name = "OpenImportFolderMenu";
			this.OpenImportFolderMenu.Size = new System.Drawing.Size(191, 22);
			this.OpenImportFolderMenu.Text = "ｲﾝﾎﾟｰﾄﾌｫﾙﾀﾞｰで開く(&F)";
			this.OpenImportFolderMenu.Click += new System.EventHandler(this.OpenImportFolderMenu_Click);
			// 
			// EndToolStripMenuItem
			// 
			this.EndToolStripMenuItem.Name = "EndToolStripMenuItem";
			this.EndToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
			this.EndToolStripMenuItem.Text = "終了(&X)";
			this.EndToolStripMenuItem.Click += new System.EventHandler(this.EndToolStripMenuItem_Click);
			// 
			// SetupToolStripMenuItem
			// 
			this.SetupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.SetDateToolStripMenuItem,
			this.LangToolStripMenuItem,
			this.initUiSizeToolStripMenuItem});
			this.SetupToolStripMenuItem.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.SetupToolStripMenuItem.Name = "SetupToolStripMenuItem";
			this.SetupToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
			this.SetupToolStripMenuItem.Text = "設定(&S)";
			// 
			// SetDateToolStripMenuItem
			// 
			this.SetDateToolStripMenuItem.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.SetDateToolStripMenuItem.Name = "SetDateToolStripMenuItem";
			this.SetDateToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
			this.SetDateToolStripMenuItem.Text = "日時設定(&D)";
			this.SetDateToolStripMenuItem.Click += new System.EventHandler(this.SetDateToolStripMenuItem_Click);
			// 
			// LangToolStripMenuItem
			// 
			this.LangToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.JpnToolStripMenuItem,
			this.USToolStripMenuItem});
			this.LangToolStripMenuItem.Name = "LangToolStripMenuItem";
			this.LangToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
			this.LangToolStripMenuItem.Text = "言語選択(&L)";
			this.LangToolStripMenuItem.Click += new System.EventHandler(this.LangToolStripMenuItem_Click);
			// 
			// JpnToolStripMenuItem
			// 
			this.JpnToolStripMenuItem.Checked = true;
			this.JpnToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.JpnToolStripMenuItem.Name = "JpnToolStripMenuItem";
			this.JpnToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
			this.JpnToolStripMenuItem.Text = "日本語";
			this.JpnToolStripMenuItem.Click += new System.EventHandler(this.JpnToolStripMenuItem_Click);
			// 
			// USToolStripMenuItem
			// 
			this.USToolStripMenuItem.Name = "USToolStripMenuItem";
			this.USToolStripMenuItem.Size = new System.Drawing.Size(110, 22);
			this.USToolStripMenuItem.Text = "英語";
			this.USToolStripMenuItem.Click += new System.EventHandler(this.USToolStripMenuItem_Click);
			// 
			// initUiSizeToolStripMenuItem
			// 
			this.initUiSizeToolStripMenuItem.Name = "initUiSizeToolStripMenuItem";
			this.initUiSizeToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
			this.initUiSizeToolStripMenuItem.Text = "初期ウィンドウサイズ(&W)";
			this.initUiSizeToolStripMenuItem.Click += new System.EventHandler(this.initUiSizeToolStripMenuItem_Click);
			// 
			// HelpToolStripMenuItem
			// 
			this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.HelpDocToolStripMenuItem,
			this.VersionToolStripMenuItem,
			this.WebToolStripMenuItem});
			this.HelpToolStripMenuItem.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
			this.HelpToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
			this.HelpToolStripMenuItem.Text = "ヘルプ(&H)";
			// 
			// HelpDocToolStripMenuItem
			// 
			this.HelpDocToolStripMenuItem.Name = "HelpDocToolStripMenuItem";
			this.HelpDocToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.HelpDocToolStripMenuItem.Text = "目次(&C)";
			this.HelpDocToolStripMenuItem.Click += new System.EventHandler(this.目次CToolStripMenuItem_Click);
			// 
			// VersionToolStripMenuItem
			// 
			this.VersionToolStripMenuItem.Name = "VersionToolStripMenuItem";
			this.VersionToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.VersionToolStripMenuItem.Text = "バージョン(&A)";
			this.VersionToolStripMenuItem.Click += new System.EventHandler(this.VersionToolStripMenuItem_Click);
			// 
			// WebToolStripMenuItem
			// 
			this.WebToolStripMenuItem.Name = "WebToolStripMenuItem";
			this.WebToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
			this.WebToolStripMenuItem.Text = "BRIVOLOR Web(&W)";
			this.WebToolStripMenuItem.Click += new System.EventHandler(this.WebToolStripMenuItem_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.labelSection);
			this.panel1.Controls.Add(this.splitContainer1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 24);
			this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(784, 218);
			this.panel1.TabIndex = 43;
			// 
			// labelSection
			// 
			this.labelSection.AutoSize = true;
			this.labelSection.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelSection.Location = new System.Drawing.Point(13, 6);
			this.labelSection.Name = "labelSection";
			this.labelSection.Size = new System.Drawing.Size(86, 15);
			this.labelSection.TabIndex = 1;
			this.labelSection.Text = "Session: 1-35";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.FolderName);
			this.splitContainer1.Panel1.Controls.Add(this.dataGridSession);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
			this.splitContainer1.Size = new System.Drawing.Size(784, 218);
			this.splitContainer1.SplitterDistance = 578;
			this.splitContainer1.SplitterWidth = 5;
			this.splitContainer1.TabIndex = 4;
			// 
			// FolderName
			// 
			this.FolderName.AutoSize = true;
			this.FolderName.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FolderName.Location = new System.Drawing.Point(129, 7);
			this.FolderName.Name = "FolderName";
			this.FolderName.Size = new System.Drawing.Size(48, 15);
			this.FolderName.TabIndex = 1;
			this.FolderName.Text = "Folder:";
			// 
			// dataGridSession
			// 
			this.dataGridSession.AllowUserToAddRows = false;
			this.dataGridSession.AllowUserToDeleteRows = false;
			this.dataGridSession.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.dataGridSession.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridSession.BackgroundColor = System.Drawing.Color.White;
			this.dataGridSession.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridSession.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Num,
			this.Start,
			this.End,
			this.Max,
			this.Avr,
			this.TrgMin,
			this.DataCount,
			this.FileName});
			this.dataGridSession.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.dataGridSession.EnableHeadersVisualStyles = false;
			this.dataGridSession.Location = new System.Drawing.Point(0, 27);
			this.dataGridSession.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.dataGridSession.MultiSelect = false;
			this.dataGridSession.Name = "dataGridSession";
			this.dataGridSession.RowHeadersVisible = false;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.dataGridSession.RowsDefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridSession.RowTemplate.Height = 15;
			this.dataGridSession.Size = new System.Drawing.Size(578, 191);
			this.dataGridSession.TabIndex = 0;
			this.dataGridSession.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGridSession_RowPrePaint);
			this.dataGridSession.SelectionChanged += new System.EventHandler(this.dataGridSession_SelectionChanged);
			this.dataGridSession.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridSession_KeyDown);
			// 
			// Num
			// 
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Num.DefaultCellStyle = dataGridViewCellStyle3;
			this.Num.FillWeight = 40F;
			this.Num.Frozen = true;
			this.Num.HeaderText = "No.";
			this.Num.Name = "Num";
			this.Num.ReadOnly = true;
			this.Num.Width = 26;
			// 
			// Start
			// 
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.Start.DefaultCellStyle = dataGridViewCellStyle4;
			this.Start.FillWeight = 132F;
			this.Start.Frozen = true;
			this.Start.HeaderText = "開始↑";
			this.Start.Name = "Start";
			this.Start.ReadOnly = true;
			this.Start.Width = 132;
			// 
			// End
			// 
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.End.DefaultCellStyle = dataGridViewCellStyle5;
			this.End.FillWeight = 132F;
			this.End.Frozen = true;
			this.End.HeaderText = "終了↓";
			this.End.Name = "End";
			this.End.ReadOnly = true;
			this.End.Width = 132;
			// 
			// Max
			// 
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Max.DefaultCellStyle = dataGridViewCellStyle6;
			this.Max.FillWeight = 60F;
			this.Max.Frozen = true;
			this.Max.HeaderText = "Max";
			this.Max.Name = "Max";
			this.Max.ReadOnly = true;
			this.Max.Width = 60;
			// 
			// Avr
			// 
			dataGridViewCellStyle7.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Avr.DefaultCellStyle = dataGridViewCellStyle7;
			this.Avr.FillWeight = 60F;
			this.Avr.Frozen = true;
			this.Avr.HeaderText = "Avr";
			this.Avr.Name = "Avr";
			this.Avr.ReadOnly = true;
			this.Avr.Width = 60;
			// 
			// TrgMin
			// 
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle8.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.TrgMin.DefaultCellStyle = dataGridViewCellStyle8;
			this.TrgMin.FillWeight = 60F;
			this.TrgMin.Frozen = true;
			this.TrgMin.HeaderText = "Trg/Min";
			this.TrgMin.Name = "TrgMin";
			this.TrgMin.ReadOnly = true;
			this.TrgMin.Width = 60;
			// 
			// DataCount
			// 
			this.DataCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			dataGridViewCellStyle9.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.DataCount.DefaultCellStyle = dataGridViewCellStyle9;
			this.DataCount.FillWeight = 200F;
			this.DataCount.Frozen = true;
			this.DataCount.HeaderText = "ﾃﾞｰﾀ数";
			this.DataCount.Name = "DataCount";
			this.DataCount.ReadOnly = true;
			this.DataCount.Width = 68;
			// 
			// FileName
			// 
			this.FileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle10.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.FileName.DefaultCellStyle = dataGridViewCellStyle10;
			this.FileName.FillWeight = 200F;
			this.FileName.HeaderText = "ﾌｧｲﾙ名";
			this.FileName.MinimumWidth = 100;
			this.FileName.Name = "FileName";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.labelRecMode);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.pictureBoxLB);
			this.groupBox1.Controls.Add(this.labelLBDate);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.labelMemoryMode);
			this.groupBox1.Controls.Add(this.labelInterval);
			this.groupBox1.Controls.Add(this.labelSelNum);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.groupBox1.Size = new System.Drawing.Size(201, 218);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "選択中のセッション情報";
			// 
			// labelRecMode
			// 
			this.labelRecMode.AutoSize = true;
			this.labelRecMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelRecMode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelRecMode.Location = new System.Drawing.Point(99, 107);
			this.labelRecMode.Name = "labelRecMode";
			this.labelRecMode.Size = new System.Drawing.Size(31, 15);
			this.labelRecMode.TabIndex = 10;
			this.labelRecMode.Text = "連続";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label5.Location = new System.Drawing.Point(17, 107);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(70, 15);
			this.label5.TabIndex = 9;
			this.label5.Text = "記録モード：";
			// 
			// pictureBoxLB
			// 
			this.pictureBoxLB.Image = global::DCmALink.Properties.Resources.LOW_Battery3;
			this.pictureBoxLB.Location = new System.Drawing.Point(21, 140);
			this.pictureBoxLB.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.pictureBoxLB.Name = "pictureBoxLB";
			this.pictureBoxLB.Size = new System.Drawing.Size(47, 22);
			this.pictureBoxLB.TabIndex = 8;
			this.pictureBoxLB.TabStop = false;
			// 
			// labelLBDate
			// 
			this.labelLBDate.AutoSize = true;
			this.labelLBDate.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelLBDate.Location = new System.Drawing.Point(72, 143);
			this.labelLBDate.Name = "labelLBDate";
			this.labelLBDate.Size = new System.Drawing.Size(110, 15);
			this.labelLBDate.TabIndex = 7;
			this.labelLBDate.Text = "2015/09/10 14:26";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label8.Location = new System.Drawing.Point(62, 142);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(19, 15);
			this.label8.TabIndex = 6;
			this.label8.Text = "：";
			// 
			// labelMemoryMode
			// 
			this.labelMemoryMode.AutoSize = true;
			this.labelMemoryMode.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelMemoryMode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelMemoryMode.Location = new System.Drawing.Point(99, 81);
			this.labelMemoryMode.Name = "labelMemoryMode";
			this.labelMemoryMode.Size = new System.Drawing.Size(52, 15);
			this.labelMemoryMode.TabIndex = 5;
			this.labelMemoryMode.Text = "ワンタイム";
			// 
			// labelInterval
			// 
			this.labelInterval.AutoSize = true;
			this.labelInterval.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelInterval.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelInterval.Location = new System.Drawing.Point(99, 55);
			this.labelInterval.Name = "labelInterval";
			this.labelInterval.Size = new System.Drawing.Size(33, 15);
			this.labelInterval.TabIndex = 4;
			this.labelInterval.Text = "60分";
			// 
			// labelSelNum
			// 
			this.labelSelNum.AutoSize = true;
			this.labelSelNum.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelSelNum.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelSelNum.Location = new System.Drawing.Point(99, 29);
			this.labelSelNum.Name = "labelSelNum";
			this.labelSelNum.Size = new System.Drawing.Size(28, 15);
			this.labelSelNum.TabIndex = 3;
			this.labelSelNum.Text = "001";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label3.Location = new System.Drawing.Point(17, 81);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 15);
			this.label3.TabIndex = 2;
			this.label3.Text = "メモリモード：";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label2.Location = new System.Drawing.Point(17, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(67, 15);
			this.label2.TabIndex = 1;
			this.label2.Text = "記録間隔：";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.Location = new System.Drawing.Point(17, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(67, 15);
			this.label1.TabIndex = 0;
			this.label1.Text = "選択番号：";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.pictureBoxMin);
			this.panel3.Controls.Add(this.pictureBoxMax);
			this.panel3.Controls.Add(this.labelMinValue);
			this.panel3.Controls.Add(this.labelMin);
			this.panel3.Controls.Add(this.labelMaxValue);
			this.panel3.Controls.Add(this.labelMax);
			this.panel3.Controls.Add(this.chart1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(270, 242);
			this.panel3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(514, 320);
			this.panel3.TabIndex = 45;
			// 
			// pictureBoxMin
			// 
			this.pictureBoxMin.Image = global::DCmALink.Properties.Resources.blueCircle;
			this.pictureBoxMin.Location = new System.Drawing.Point(292, 5);
			this.pictureBoxMin.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.pictureBoxMin.Name = "pictureBoxMin";
			this.pictureBoxMin.Size = new System.Drawing.Size(15, 16);
			this.pictureBoxMin.TabIndex = 6;
			this.pictureBoxMin.TabStop = false;
			// 
			// pictureBoxMax
			// 
			this.pictureBoxMax.Image = global::DCmALink.Properties.Resources.redCircle2;
			this.pictureBoxMax.Location = new System.Drawing.Point(50, 5);
			this.pictureBoxMax.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.pictureBoxMax.Name = "pictureBoxMax";
			this.pictureBoxMax.Size = new System.Drawing.Size(15, 16);
			this.pictureBoxMax.TabIndex = 5;
			this.pictureBoxMax.TabStop = false;
			// 
			// labelMinValue
			// 
			this.labelMinValue.AutoSize = true;
			this.labelMinValue.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelMinValue.Location = new System.Drawing.Point(331, 3);
			this.labelMinValue.Name = "labelMinValue";
			this.labelMinValue.Size = new System.Drawing.Size(163, 15);
			this.labelMinValue.TabIndex = 4;
			this.labelMinValue.Text = "50.00 :2015/6/15 17:25:19";
			// 
			// labelMin
			// 
			this.labelMin.AutoSize = true;
			this.labelMin.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelMin.Location = new System.Drawing.Point(304, 3);
			this.labelMin.Name = "labelMin";
			this.labelMin.Size = new System.Drawing.Size(32, 15);
			this.labelMin.TabIndex = 3;
			this.labelMin.Text = "Min:";
			// 
			// labelMaxValue
			// 
			this.labelMaxValue.AutoSize = true;
			this.labelMaxValue.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelMaxValue.Location = new System.Drawing.Point(94, 3);
			this.labelMaxValue.Name = "labelMaxValue";
			this.labelMaxValue.Size = new System.Drawing.Size(163, 15);
			this.labelMaxValue.TabIndex = 2;
			this.labelMaxValue.Text = "99.56 :2015/6/15 17:25:19";
			// 
			// labelMax
			// 
			this.labelMax.AutoSize = true;
			this.labelMax.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelMax.Location = new System.Drawing.Point(62, 3);
			this.labelMax.Name = "labelMax";
			this.labelMax.Size = new System.Drawing.Size(36, 15);
			this.labelMax.TabIndex = 1;
			this.labelMax.Text = "Max:";
			// 
			// chart1
			// 
			chartArea1.AxisX.LabelStyle.Interval = 0D;
			chartArea1.AxisX.MajorGrid.LineColor = System.Drawing.Color.DimGray;
			chartArea1.AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisY.IntervalAutoMode = System.Windows.Forms.DataVisualization.Charting.IntervalAutoMode.VariableCount;
			chartArea1.AxisY.IsInterlaced = true;
			chartArea1.AxisY.IsLabelAutoFit = false;
			chartArea1.AxisY.LabelAutoFitStyle = ((System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles)((((System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.IncreaseFont | System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.StaggeredLabels) 
			| System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.LabelsAngleStep30) 
			| System.Windows.Forms.DataVisualization.Charting.LabelAutoFitStyles.WordWrap)));
			chartArea1.AxisY.LabelStyle.Format = "0.00";
			chartArea1.AxisY.LabelStyle.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
			chartArea1.AxisY.LabelStyle.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
			chartArea1.AxisY.MajorGrid.IntervalOffset = 0D;
			chartArea1.AxisY.MajorGrid.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Number;
			chartArea1.AxisY.MajorGrid.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Auto;
			chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.DimGray;
			chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
			chartArea1.AxisY.Title = "mA";
			chartArea1.AxisY.TitleAlignment = System.Drawing.StringAlignment.Far;
			chartArea1.AxisY.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartArea1.CursorX.IsUserEnabled = true;
			chartArea1.CursorX.IsUserSelectionEnabled = true;
			chartArea1.CursorX.LineColor = System.Drawing.Color.ForestGreen;
			chartArea1.CursorX.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
			chartArea1.CursorX.SelectionColor = System.Drawing.Color.Green;
			chartArea1.CursorY.IsUserEnabled = true;
			chartArea1.CursorY.IsUserSelectionEnabled = true;
			chartArea1.CursorY.LineColor = System.Drawing.Color.ForestGreen;
			chartArea1.CursorY.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
			chartArea1.CursorY.SelectionColor = System.Drawing.Color.Green;
			chartArea1.InnerPlotPosition.Auto = false;
			chartArea1.InnerPlotPosition.Height = 88.28457F;
			chartArea1.InnerPlotPosition.Width = 84.6439F;
			chartArea1.InnerPlotPosition.X = 13.68056F;
			chartArea1.InnerPlotPosition.Y = 2.47883F;
			chartArea1.Name = "ChartArea1";
			this.chart1.ChartAreas.Add(chartArea1);
			this.chart1.Cursor = System.Windows.Forms.Cursors.Default;
			this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
			legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
			legend1.Name = "Legend1";
			this.chart1.Legends.Add(legend1);
			this.chart1.Location = new System.Drawing.Point(0, 0);
			this.chart1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chart1.Name = "chart1";
			series1.ChartArea = "ChartArea1";
			series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
			series1.Color = System.Drawing.Color.Blue;
			series1.Legend = "Legend1";
			series1.MarkerColor = System.Drawing.Color.Blue;
			series1.MarkerSize = 3;
			series1.Name = "DCmA";
			this.chart1.Series.Add(series1);
			this.chart1.Size = new System.Drawing.Size(514, 320);
			this.chart1.TabIndex = 0;
			this.chart1.Text = "chart1";
			this.chart1.PrePaint += new System.EventHandler<System.Windows.Forms.DataVisualization.Charting.ChartPaintEventArgs>(this.chart1_PrePaint);
			this.chart1.Click += new System.EventHandler(this.chart1_Click);
			this.chart1.Paint += new System.Windows.Forms.PaintEventHandler(this.chart1_Paint);
			this.chart1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chart1_KeyDown);
			this.chart1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chart1_MouseClick);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.dataGridDataList);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 242);
			this.panel2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(270, 320);
			this.panel2.TabIndex = 46;
			// 
			// dataGridDataList
			// 
			this.dataGridDataList.AllowUserToAddRows = false;
			this.dataGridDataList.AllowUserToDeleteRows = false;
			this.dataGridDataList.AllowUserToResizeRows = false;
			this.dataGridDataList.BackgroundColor = System.Drawing.Color.White;
			this.dataGridDataList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridDataList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.No,
			this.Date,
			this.mA});
			this.dataGridDataList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridDataList.EnableHeadersVisualStyles = false;
			this.dataGridDataList.Location = new System.Drawing.Point(0, 0);
			this.dataGridDataList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.dataGridDataList.MultiSelect = false;
			this.dataGridDataList.Name = "dataGridDataList";
			this.dataGridDataList.RowHeadersVisible = false;
			dataGridViewCellStyle11.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.dataGridDataList.RowsDefaultCellStyle = dataGridViewCellStyle11;
			this.dataGridDataList.RowTemplate.Height = 19;
			this.dataGridDataList.Size = new System.Drawing.Size(270, 320);
			this.dataGridDataList.TabIndex = 0;
			this.dataGridDataList.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGridDataList_RowPrePaint);
			this.dataGridDataList.SelectionChanged += new System.EventHandler(this.dataGridDataList_SelectionChanged);
			this.dataGridDataList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridDataList_KeyDown);
			// 
			// No
			// 
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle12.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.No.DefaultCellStyle = dataGridViewCellStyle12;
			this.No.HeaderText = "No.";
			this.No.Name = "No";
			this.No.ReadOnly = true;
			this.No.Width = 35;
			// 
			// Date
			// 
			dataGridViewCellStyle13.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Date.DefaultCellStyle = dataGridViewCellStyle13;
			this.Date.FillWeight = 140F;
			this.Date.HeaderText = "日時";
			this.Date.Name = "Date";
			this.Date.ReadOnly = true;
			this.Date.Width = 140;
			// 
			// mA
			// 
			dataGridViewCellStyle14.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.mA.DefaultCellStyle = dataGridViewCellStyle14;
			this.mA.FillWeight = 85F;
			this.mA.HeaderText = "mA";
			this.mA.Name = "mA";
			this.mA.ReadOnly = true;
			this.mA.Width = 70;
			// 
			// labelConnect
			// 
			this.labelConnect.AutoSize = true;
			this.labelConnect.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelConnect.ForeColor = System.Drawing.Color.Blue;
			this.labelConnect.Location = new System.Drawing.Point(335, 4);
			this.labelConnect.Name = "labelConnect";
			this.labelConnect.Size = new System.Drawing.Size(54, 19);
			this.labelConnect.TabIndex = 47;
			this.labelConnect.Text = "通信中";
			// 
			// pictureBoxConnect
			// 
			this.pictureBoxConnect.Image = global::DCmALink.Properties.Resources.USB_DL10MA_3;
			this.pictureBoxConnect.InitialImage = null;
			this.pictureBoxConnect.Location = new System.Drawing.Point(280, 0);
			this.pictureBoxConnect.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.pictureBoxConnect.Name = "pictureBoxConnect";
			this.pictureBoxConnect.Size = new System.Drawing.Size(49, 26);
			this.pictureBoxConnect.TabIndex = 5;
			this.pictureBoxConnect.TabStop = false;
			// 
			// MainFormTimer
			// 
			this.MainFormTimer.Interval = 500;
			this.MainFormTimer.Tick += new System.EventHandler(this.MainFormTimer_Tick);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 562);
			this.Controls.Add(this.labelConnect);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.pictureBoxConnect);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.menuStrip1);
			this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DCmA Link";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridSession)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLB)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridDataList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnect)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ImportToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem EndToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SetupToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem LangToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem HelpDocToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem WebToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem VersionToolStripMenuItem;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label labelMemoryMode;
		private System.Windows.Forms.Label labelInterval;
		private System.Windows.Forms.Label labelSelNum;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelSection;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.DataGridView dataGridDataList;
		private System.Windows.Forms.ToolStripMenuItem initUiSizeToolStripMenuItem;
		private System.Windows.Forms.DataGridView dataGridSession;
		private System.Windows.Forms.Label labelMinValue;
		private System.Windows.Forms.Label labelMin;
		private System.Windows.Forms.Label labelMaxValue;
		private System.Windows.Forms.Label labelMax;
		private System.Windows.Forms.PictureBox pictureBoxMax;
		private System.Windows.Forms.PictureBox pictureBoxMin;
		private System.Windows.Forms.PictureBox pictureBoxLB;
		private System.Windows.Forms.Label labelLBDate;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ToolStripMenuItem SetDateToolStripMenuItem;
		private System.Windows.Forms.PictureBox pictureBoxConnect;
		private System.Windows.Forms.Label labelConnect;
		private System.Windows.Forms.Label labelRecMode;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Timer MainFormTimer;
		private System.Windows.Forms.ToolStripMenuItem JpnToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem USToolStripMenuItem;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Label FolderName;
		private System.Windows.Forms.ToolStripMenuItem OpenImportFolderMenu;
		private System.Windows.Forms.DataGridViewTextBoxColumn Num;
		private System.Windows.Forms.DataGridViewTextBoxColumn Start;
		private System.Windows.Forms.DataGridViewTextBoxColumn End;
		private System.Windows.Forms.DataGridViewTextBoxColumn Max;
		private System.Windows.Forms.DataGridViewTextBoxColumn Avr;
		private System.Windows.Forms.DataGridViewTextBoxColumn TrgMin;
		private System.Windows.Forms.DataGridViewTextBoxColumn DataCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
		private System.Windows.Forms.DataGridViewTextBoxColumn No;
		private System.Windows.Forms.DataGridViewTextBoxColumn Date;
		private System.Windows.Forms.DataGridViewTextBoxColumn mA;
	}
}
