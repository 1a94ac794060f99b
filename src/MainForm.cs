/*
 * Main window logic for recorded mA readings. It reads session CSV files, either chosen by the
 * user or produced by an import, and fills dataGridSession with one row per file; for the selected
 * row it fills dataGridDataList and chart1 with that file's readings. Opening a file runs
 * openClick_common, which may first convert SD-card CSV files through checkSdDataAndConvert, then
 * calls dispWholeUI, which scans each file twice and calls setSessionData for the current row.
 * Importing sets MeasureState.Instance.State to 5, after which getDataOnInterval appends device
 * chunks to a binary log until the total size is reached; convertBinToCsv and dispUIfromCsv then
 * turn that log into session files and show them. The date command uses state 6, and
 * MainFormTimer_Tick ends either state on timeout, while sessionArray, preRowIndex,
 * preDataRowIndex and creatingDataGridView are shared by the grid, chart and loading methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Windows.Forms.DataVisualization.Charting;

namespace DCmALink
{
	/// <summary>
	/// DCmA Link メインフォーム
	/// </summary>
	public partial class MainForm : Form
	{
		// 定数宣言
		// 各データグリッドビューの行数(固定)
		private const int SessionColumnCount = 6;
		/// <summary>
		/// Column count that setSessionData assigns to dataGridDataList before filling rows by
		/// index; it matches the No., date and mA columns that setCurrentCursor reads as cells 0 to
		/// 2.
		/// </summary>
		private const int DataColumnCount = 3;
		/// <summary>
		/// Window message that SuspendRedraw and ResumeRedraw hand to the default window procedure,
		/// with wParam 0 to stop painting and 1 to allow it again.
		/// </summary>
		private const int WM_SETREDRAW = 11;

		private const int BLOCK_GRAPH_CNT = 100;

		/// <summary>
		/// 本体ファイルパス
		/// </summary>
		private string executeDir;
		/// <summary>
		/// <see cref="ExecuteDir"/> プロパティ用変数
		/// </summary>
		public string ExecuteDir
		{
			get { return executeDir; }
			set { executeDir = value; }
		}
		/// <summary>
		/// Userボタン押下か、機種変更かの情報を保持
		/// </summary>
		private bool bIsUpdateChangeInfo;
		/// <summary>
		/// <see cref="BIsUpdateChangeInfo"/> プロパティ用変数
		/// </summary>
		public bool BIsUpdateChangeInfo
		{
			get { return bIsUpdateChangeInfo; }
			set { bIsUpdateChangeInfo = value; }
		}
		/// <summary>
		/// デバイスの有無を監視する<see cref="DetectHidThread"/>オブジェクトへの参照
		/// </summary>
		private DetectHidThread detectHidThread;
		/// <summary>
		/// デバイスからデータを取得する<see cref="GetMeasureDataThread"/>オブジェクトへの参照
		/// </summary>
		private GetMeasureDataThread getMeasThread;
		/// <summary>
		/// エラー通知のユーザコントロールを生成するタイミングを決めるカウンタ
		/// </summary>
		private int errCount;
		/// <summary>
		/// エラー通知のユーザコントロールを同時に1つだけにするためのフラグ
		/// </summary>
		private bool errDisp;
		/// <summary>
		/// <see cref="ErrDisp"/> プロパティ用変数
		/// </summary>
		public bool ErrDisp
		{
			get { return errDisp; }
		}
		///<summary>エラー情報を保持する<see cref="MessageForm"/>オブジェクトへの参照"</summary>
		private MessageForm errorForms;
		/// <summary>
		/// 通知されたエラー番号
		/// </summary>
		private int errorNumber;
		/// <summary>
		/// HIDデバイスからのレスポンス確認用カウンタ
		/// </summary>
		private int rcvWaitCounter;

		/// <summary>
		/// Captured once in MainForm_Load, before the user can resize or move the window, and
		/// restored by initUiSizeToolStripMenuItem_Click.
		/// </summary>
		private int defaultHeight, defaultWidth;
		private Point defaultLocation;


		/// <summary>
		/// Index into the zoomValues table in chart1_MouseWheel: 0 means full view, and each
		/// wheel-up step moves one entry deeper, up to index 10.
		/// </summary>
		private int zoomValue;
		/// <summary>
		/// Chart coordinates of the last accepted click in chart1_MouseClick, used as the wheel
		/// zoom center; both stay 0 until the chart is clicked.
		/// </summary>
		private double savePosX, savePosY;

		/// <summary>
		/// Per-file summary. dispWholeUI's first pass fills it from the summary line and line
		/// count, its second pass adds max, min, rows and OL flags, and the grid handlers and
		/// setSessionData read it.
		/// </summary>
		public class SESSION_FILE
		{
			public double maxVal;
			public double minVal;
			public double avgVal;
			/// <summary>
			/// Zero-based line numbers, counted from the top of the file including skipped lines,
			/// of the first occurrence of the max and min; setSessionData uses them directly as
			/// chart point indexes.
			/// </summary>
			public int maxRow;
			public int minRow;
			public int decPoint;
			public int sessionNum;
			/// <summary>
			/// Third field of the summary line; setSessionInfo uses it directly as an index into a
			/// two-entry memory mode table, so only 0 and 1 can be shown.
			/// </summary>
			public int recMode;
			/// <summary>
			/// Number of lines counted in the first pass, including the trailing blank line and the
			/// summary line, so a session file has lineCount - 2 data rows.
			/// </summary>
			public int lineCount;
			public bool isEvent;
			/// <summary>
			/// Fifth summary field; setSessionInfo and the converters use it as an interval number
			/// from 1 to 7, never as a number of seconds.
			/// </summary>
			public int recInterval;
			public string startTime;
			public string endTime;
			/// <summary>
			/// Time stamp of the first line whose third field is the low-battery marker; null when
			/// there is none, which hides the low-battery icon.
			/// </summary>
			public string lowBatteryTime;
			public string filePath;
			/// <summary>
			/// True when the last non-empty line is a lone number with one or two fields, the
			/// layout of Memo.csv; memo files get no chart and are sorted to the end.
			/// </summary>
			public bool isMemo;
			/// <summary>
			/// Set on the first OL or -OL reading together with its time stamp, so that the max or
			/// min label shows OL and the time instead of a number.
			/// </summary>
			public bool isThereOL;
			public bool isThereMinusOL;
			public string P_OLDate;
			public string M_OLDate;
			/// <summary>
			/// Count of numeric readings found in the second pass; zero means setSessionData adds
			/// no chart points and the max and min markers stay hidden.
			/// </summary>
			public int validDataCount;
			/// <summary>
			/// Set when the file cannot be read or its summary line does not parse; such entries
			/// are removed before any grid row is made.
			/// </summary>
			public bool inValid;
		}
		/// <summary>
		/// After dispWholeUI reorders it, this array is indexed the same way as the dataGridSession
		/// rows, so handlers look entries up with CurrentRow.Index.
		/// </summary>
		private SESSION_FILE[] sessionArray;

		/// <summary>
		/// ファイルorインポートデータからデータグリッドビューを生成中を示すフラグ
		/// </summary>
		private bool creatingDataGridView;
		/// <summary>
		/// 選択中のファイルフォルダパス
		/// </summary>
		private string pathName;

		/// <summary>
		/// ConnectImageの表示に使用するフラグ
		/// </summary>
		private bool connectImage;
		/// <summary>
		/// Set by MainForm_FormClosing only when the close did not come from the user; other
		/// classes read it through BIsClosing.
		/// </summary>
		private bool bIsClosing;
		public bool BIsClosing
		{
			get { return bIsClosing; }
		}
		/// <summary>
		/// When non-null, getDataOnInterval forwards every received raw buffer to this form,
		/// whatever the current state is.
		/// </summary>
		public USBTestForm usbFrm;
		/// <summary>
		/// インポートの場合、プログレス表示オブジェクトへの参照
		/// </summary>
		private ProgressForm impPrgFrm;
		/// <summary>
		/// インポートの場合、バイナリファイルの書込済みデータ長
		/// </summary>
		private int rsvLen;
		/// <summary>
		/// インポートの場合、バイナリファイルストリームのオブジェクトへの参照
		/// </summary>
		private System.IO.BinaryWriter impBinaryFile;

		/// <summary>
		/// フォルダパス
		/// </summary>
		private string MyDocument = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\DCmA"; // //MyDocuments
		/// <summary>
		/// インポート元バイナリファイル名
		/// </summary>
		private string LogFileName = "Log.bin";

		/// <summary>
		/// インポートフォルダ名
		/// </summary>
		private string importPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\DCmA\\Import\\"; // //MyDocuments
		/// <summary>
		/// CSV(ShiftJis)からUIで参照するインポートフォルダパス
		/// </summary>
		string importPathDate;

		//連続記録・熱電対記録・ストレージ記録
		private int[] intervalArray = new int[7] { 1, 10, 30, 60, 600, 1800, 3600 };

		/// <summary>
		/// <see cref="MainForm"/>オブジェクト生成時の処理
		/// </summary>
		public MainForm()
		{
			///> Initialize UI Elements
			InitializeComponent();
			///> Initialize DropDownItems
			InitializetoolStripMenuItem();
		}
		/// <summary>
		/// ツールメニューアイテム初期化
		/// </summary>
		void InitializetoolStripMenuItem()
		{
			((ToolStripDropDownMenu)this.toolStripMenuItemFile.DropDown).ShowImageMargin = false;
			((ToolStripDropDownMenu)this.SetupToolStripMenuItem.DropDown).ShowImageMargin = false;
			((ToolStripDropDownMenu)this.HelpToolStripMenuItem.DropDown).ShowImageMargin = false;
		}
		/// <summary>
		/// Last session row handled by dataGridSession_SelectionChanged; -1 means none. deleteData
		/// and the import reset it so that the next selection loads the row again.
		/// </summary>
		private int preRowIndex = -1;
		/// <summary>
		/// Last data row highlighted by setCurrentCursor; its cell color and chart marker are
		/// restored when another row is chosen, and -1 means there is nothing to restore.
		/// </summary>
		private int preDataRowIndex = -1;

		/// <summary>
		/// <see cref="MainForm"/>ロード時の処理
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			///> 本体ファイルパスの取得
			executeDir = Environment.CurrentDirectory;

			// The size and location right after load become the target of the initial window size
			// menu item.
			defaultHeight = this.Height;
			defaultWidth = this.Width;
			defaultLocation = this.Location;

			///> 表示データクリア
			clearDispValue(false);

			///> 変化点データグリッドビューの表示設定
			for (int i = 0; i < this.dataGridSession.Columns.Count - 1; i++)
			{
				this.dataGridSession.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				this.dataGridSession.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}
			// The loop above stops one column short, so column 7, the file name, is set to left
			// alignment here.
			this.dataGridSession.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			this.dataGridSession.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

			// Max, Min and Avr use one decimal. The format only applies to numeric cell values;
			// dispWholeUI writes these cells as strings that are already formatted.
			this.dataGridSession.Columns[3].DefaultCellStyle.Format = "0.0";
			this.dataGridSession.Columns[4].DefaultCellStyle.Format = "0.0";
			this.dataGridSession.Columns[5].DefaultCellStyle.Format = "0.0";

			///> 各フォームへの参照保持
			FormsInfo.Instance.MainForm = this;

			///> 接続アイコン、コメントの非表示
			pictureBoxConnect.Visible = false;
			labelConnect.Visible = false;

			///> アラームデータグリッドビューの表示設定
			for (int i = 0; i < this.dataGridDataList.Columns.Count; i++)
			{
				this.dataGridDataList.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				this.dataGridDataList.Columns[i].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}
			// Numeric readings are stored as doubles, so this rounds their display to one decimal;
			// OL and -OL strings are shown unchanged.
			this.dataGridDataList.Columns[2].DefaultCellStyle.Format = "0.0";

			//	 日時を属性に波形グラフを表示
			chart1.ChartAreas[0].AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Days;
			chart1.ChartAreas[0].AxisX.IsStartedFromZero = true;
			chart1.Series[0].IsVisibleInLegend = false;

			// Wheel zoom is hooked here in code and centers on savePosX and savePosY, which only a
			// click on the chart sets.
			chart1.MouseWheel += new MouseEventHandler(this.chart1_MouseWheel);

			///> HIDデバイスの管理を始める
			NotifyDeviceChangedDelegate dev = new NotifyDeviceChangedDelegate(notifyDeviceChanged);
			// The detect thread reports device changes through notifyDeviceChanged; the factory
			// and scanner are given as type name strings.
			detectHidThread = new DetectHidThread(dev, this);
			detectHidThread.setDeviceScanner("DCmALink.UsbFactory", "DCmALink.CommonDeviceScanner");
			detectHidThread.start();

			///> 測定データ取得スレッドの生成
			NotifyErrorDelegate error = new NotifyErrorDelegate(notifyMeasureError);
			GetDataUiDelegate disp = new GetDataUiDelegate(getDataOnInterval);
			// The measurement thread is created for device slot 0 and started before any device is
			// known; checkDevice later gives it a getter and a handle.
			getMeasThread = new GetMeasureDataThread(disp, error, this);

			getMeasThread.DevNum = 0;
			getMeasThread.start();

			///> Timerスタート
			MainFormTimer.Enabled = true;
			// State 1 is the idle state that the import (5) and date-setting (6) flows return to;
			// the timer and getDataOnInterval branch on this shared value.
			MeasureState.Instance.State = 1;

			/// > テキストの設定
			setTexts();
			// The menu check marks follow the saved language; any value other than Japanese checks
			// English.
			this.JpnToolStripMenuItem.Checked = (SettingData.Instance.Language == LANGUAGE.JAPANESE);
			this.USToolStripMenuItem.Checked = !(SettingData.Instance.Language == LANGUAGE.JAPANESE);

			// The chart stays disabled until files are loaded, which blocks clicks and wheel zoom
			// on an empty chart.
			this.chart1.Enabled = false;

		}

		/// <summary>
		/// 選択言語毎の表示テキストを設定する
		/// </summary>
		public void setTexts()
		{
			//ファイルマークアップ
			this.toolStripMenuItemFile.Text = ResourceMng.Instance.resMgr.GetString("FileMenu");
			this.openToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("OpenMenu");
			this.ImportToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("ImportMenu");
			this.EndToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("ExitMenu");
			//設定マークアップ
			this.SetupToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("SettingMenu");
			this.SetDateToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("DateMenu");
			this.LangToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("LangageMenu");
			this.initUiSizeToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("IninialWindowMenu");
			//ヘルプマークアップ
			this.HelpToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("HelpMenu");
			this.HelpDocToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("ContentsMenu");
			this.VersionToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("VersionMenu");
			this.WebToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("BrivolorWebMenu");
			this.JpnToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("LangJapanese");
			this.USToolStripMenuItem.Text = ResourceMng.Instance.resMgr.GetString("LangEnglish");


			this.OpenImportFolderMenu.Text = ResourceMng.Instance.resMgr.GetString("OpenImportFolderMenu");
			this.labelConnect.Text = ResourceMng.Instance.resMgr.GetString("Connecting");
			this.groupBox1.Text = ResourceMng.Instance.resMgr.GetString("SessionInfo");
			this.label1.Text = ResourceMng.Instance.resMgr.GetString("SelectNum");
			this.label2.Text = ResourceMng.Instance.resMgr.GetString("RecInterval");
			this.label3.Text = ResourceMng.Instance.resMgr.GetString("MemoryMode");
			this.label5.Text = ResourceMng.Instance.resMgr.GetString("RecordeMode");

			this.dataGridSession.Columns[0].HeaderText = ResourceMng.Instance.resMgr.GetString("No");
			this.dataGridSession.Columns[1].HeaderText = ResourceMng.Instance.resMgr.GetString("Start");
			this.dataGridSession.Columns[2].HeaderText = ResourceMng.Instance.resMgr.GetString("End");
			this.dataGridSession.Columns[3].HeaderText = ResourceMng.Instance.resMgr.GetString("Max");
			this.dataGridSession.Columns[4].HeaderText = ResourceMng.Instance.resMgr.GetString("Min");
			this.dataGridSession.Columns[5].HeaderText = ResourceMng.Instance.resMgr.GetString("Avr");
			this.dataGridSession.Columns[6].HeaderText = ResourceMng.Instance.resMgr.GetString("DataCount");
			this.dataGridSession.Columns[7].HeaderText = ResourceMng.Instance.resMgr.GetString("FileName");

			this.dataGridDataList.Columns[0].HeaderText = ResourceMng.Instance.resMgr.GetString("No");
			this.dataGridDataList.Columns[1].HeaderText = ResourceMng.Instance.resMgr.GetString("Date");
			this.dataGridDataList.Columns[2].HeaderText = ResourceMng.Instance.resMgr.GetString("mA");

			// FolderName is only rewritten while a folder is loaded; clearDispGraphText nulls
			// pathName so that a cleared form is not given a folder text.
			if (this.pathName != null)
			{
				this.FolderName.Text = ResourceMng.Instance.resMgr.GetString("Folder") + this.pathName;
			}
			// The session labels use localized unit and mode words, so they are rebuilt for the
			// current row; setSessionInfo returns at once when the grid has no rows.
			setSessionInfo();
			///> 列見出しを再描画 (Mono は見出しの変更だけでは描き直さない)
			this.dataGridSession.Refresh();
			this.dataGridDataList.Refresh();
		}

		/// <summary>
		/// 閉じるボタン押下時の挙動をフックする
		/// </summary>
		/// <param name="m">メッセージ</param>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case WINDOWS_DEF.WM_SYSCOMMAND:
					// Masking leaves only the command part of wParam, so SC_CLOSE is recognized
					// however the close box or system menu sent it.
					int command = m.WParam.ToInt32() & WINDOWS_DEF.SC_MASK;
					switch (command)
					{
						case WINDOWS_DEF.SC_CLOSE:
							// The close box goes through the same confirmation as the exit menu.
							// Returning without base.WndProc keeps the window open unless
							// Application.Exit runs.
							exitApplication();
							return;
					}
					break;
			}
			base.WndProc(ref m);
		}
		/// <summary>
		/// 画面全体のサイズと位置を保持する
		/// </summary>
		public void setWholeDisp()
		{
			// Stored in FormsInfo so other forms can read the main window's current size and
			// position.
			FormsInfo.Instance.WholeSize = new Size(this.Width, this.Height);
			FormsInfo.Instance.WholeLocation = new Point(this.Location.X, this.Location.Y);

		}

		/// <summary>
		/// <see cref="detectHidThread"/>から発火する<see cref="NotifyDeviceChangedDelegate"/>より呼ばれる
		/// </summary>
		/// <param name="devInfo">デバイス情報配列</param>
		private void notifyDeviceChanged(DeviceInfo[] devInfo)
		{
			// BIsUpdateChangeInfo is reset after every check, whatever checkDevice returned.
			checkDevice(devInfo);
			BIsUpdateChangeInfo = false;
		}
		/// <summary>
		/// <see cref="DeviceInfoMng.UiDevInfo"/>プロパティに設定されたデバイスタイプから、
		/// <see cref="GetMeasureDataThread"/>にセットするGetterのファクトリ名、Getter名を取得する
		/// </summary>
		/// <param name="factory"><see cref="GetMeasureDataThread"/>にセットするGetterのファクトリ名を返す変数</param>
		/// <param name="getter"><see cref="GetMeasureDataThread"/>にセットするGetter名を返す変数</param>
		private void getMeasGetterName(out string factory, out string getter)
		{
			// Only the DL10MA model maps to a getter; any other model yields null names, which are
			// passed unchanged to setMeasGetter.
			string dmmModel = DeviceInfoMng.Instance.UiDevInfo.dmmModel;
			switch (dmmModel)
			{
				case MODEL.DL10MA:
					factory = "DCmALink.UsbFactory";
					getter = "DCmALink.DCmAMeasureGetter";
					break;
				default:
					factory = null;
					getter = null;
					break;
			}
		}

		/// <summary>
		/// <see cref="DeviceInfoMng"/>の情報にもとづき、
		/// UIに表示するデバイスの切替えと、<see cref="GetMeasureDataThread"/>の測定操作切替えを行う
		/// </summary>
		/// <param name="deviceArray">デバイス情報配列</param>
		/// <returns></returns>
		public bool checkDevice(DeviceInfo[] deviceArray)
		{
			// Looks for a device with a serial number that does not match the current UI device.
			// The inner loop does not use i, so it repeats the same comparison. When such a device
			// is found, the UI switches to it.
			for (int cnt = 0; cnt < SYS_DEF.DEV_MAX; cnt++)
			{
				// Slots with a serial number of 0 or less are treated as empty and skipped.
				if (deviceArray[cnt].serialNumber > 0)
				{
					bool bRet = false;
					for (int i = 0; i < SYS_DEF.DEV_MAX; i++)
					{
						if (deviceArray[cnt].serialNumber == DeviceInfoMng.Instance.UiDevInfo.serialNumber)
						{
							bRet = true;
							break;
						}
					}
					// The first attached device whose serial differs from the current UI device
					// becomes the UI device; the measurement thread is pointed at its handle,
					// state is set to idle and the connect indicators are shown.
					if (!bRet)
					{
						DeviceInfoMng.Instance.UiDevInfo = deviceArray[cnt];
						IntPtr tmpHandle = DeviceInfoMng.Instance.getHandle(DeviceInfoMng.Instance.UiDevInfo.serialNumber);

						string factory;
						string getter;
						getMeasGetterName(out factory, out getter);

						getMeasThread.setMeasGetter(factory, getter, 0/*UIにあわせてしまう*/);
						getMeasThread.startMeasure(tmpHandle);
						MeasureState.Instance.State = 1;
						enableDevice(true);
						return true;
					}
				}
			}


			// Reached when every non-empty slot matches the current UI serial or all slots are
			// empty; UiDevInfo is cleared, the indicators are hidden and the device menus are
			// disabled.
			DeviceInfoMng.Instance.UiDevInfo.clear();
			enableDevice(false);
			return false;
		}
		/// <summary>
		/// デバイス変更時にエラー状態をリセットする
		/// </summary>
		public void deviceChanged(DeviceInfo[] deviceArray, bool bIsAdded)
		{
			// Zeroing errCount and errDisp lets notifyMeasureError count from scratch and open a
			// new message window for the new device.
			errCount = 0;
			errDisp = false;
		}


		/// <summary>
		/// デバイス切断を受けて、測定表示各コントロールを表示/切断する
		/// </summary>
		/// <param name="bIsEnable">切断を受けて使用可能ならtrue</param>
		public void enableDevice(bool bIsEnable)
		{
			// Setting the date and importing both need a device, so their menu items follow the
			// connection state together with the connect icon and label.
			pictureBoxConnect.Visible = bIsEnable;
			labelConnect.Visible = bIsEnable;
			SetDateToolStripMenuItem.Enabled = bIsEnable;
			ImportToolStripMenuItem.Enabled = bIsEnable;
		}
		private void chart1_MouseWheel(object sender, MouseEventArgs e)
		{
			// Scale factor for each zoom step, giving the share of the distance from the center to
			// each axis limit that stays in view; step 3, for example, keeps 0.7.
			double[] zoomValues = {1.0, 0.9,   0.8,  0.7,  0.6,  0.5,  0.4,  0.2,  0.1, 0.05, 0.01};
			// Zoom is computed from the axis Minimum and Maximum rather than from the current
			// view, so each step sets an absolute view instead of compounding on the previous one.
			double minX = chart1.ChartAreas[0].AxisX.Minimum;
			double maxX = chart1.ChartAreas[0].AxisX.Maximum;
			double minY = chart1.ChartAreas[0].AxisY.Minimum;
			double maxY = chart1.ChartAreas[0].AxisY.Maximum;

			///> クリックした点を中心に拡大縮小
			double centerX = savePosX;
			double centerY = savePosY;
			// A center beyond either axis maximum is ignored, so the wheel does nothing until a
			// click has landed inside the plotted range.
			if(centerX > maxX || centerY > maxY)
			{
				return;
			}

			if (e.Delta < 0)
			{
				// Wheel down from step 1 resets both axes and goes to step 0, then falls through
				// to zoom with factor 1.0, which is the full Minimum to Maximum range.
				if (this.zoomValue == 1) {
					/// > リセット
					chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
					chart1.ChartAreas[0].AxisY.ScaleView.ZoomReset();
					this.zoomValue = 0;
				} else if (this.zoomValue == 0) {
					// At step 0 the view can still be narrowed by a cursor selection; wheel down
					// clears that on each axis that is zoomed and returns without changing
					// zoomValue.
					if( (chart1.ChartAreas[0].AxisX.ScaleView.ViewMaximum != maxX) ||
						(chart1.ChartAreas[0].AxisX.ScaleView.ViewMinimum != minX) ) {
						// X軸のみ拡大状態
						chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
					}
					if( (chart1.ChartAreas[0].AxisY.ScaleView.ViewMaximum != maxY) ||
						(chart1.ChartAreas[0].AxisY.ScaleView.ViewMinimum != minY) ) {
						// Y軸のみ拡大状態
						chart1.ChartAreas[0].AxisY.ScaleView.ZoomReset();
					}
					return;
				} else {
					// Steps 2 and above go back one level; step 4 (0.6), for example, becomes step
					// 3 (0.7).
					this.zoomValue--;
				}
			}

			if (e.Delta > 0)
			{
				// Wheel up stops at the last entry, index 10 with factor 0.01; further steps
				// return without zooming.
				if (this.zoomValue < zoomValues.Count() - 1)
				{
					this.zoomValue++;
				}
				else
				{
					return;
				}
			}

			// Example: a range of 0 to 100 with center 40 at step 5 (factor 0.5) gives a view from
			// 20 to 70, which keeps the center at the same relative place.
			double xMinPos = centerX - (centerX - minX) * zoomValues[this.zoomValue];
			double xMaxPos = centerX + (maxX - centerX) * zoomValues[this.zoomValue];
			double yMinPos = centerY - (centerY - minY) * zoomValues[this.zoomValue];
			double yMaxPos = centerY + (maxY - centerY) * zoomValues[this.zoomValue];

			chart1.ChartAreas[0].AxisX.ScaleView.Zoom(xMinPos, xMaxPos);
			chart1.ChartAreas[0].AxisY.ScaleView.Zoom(yMinPos, yMaxPos);

			// The Y grid interval is recomputed from the new view so that the axis keeps ten
			// divisions.
			this.ReSetInterval();

			chart1.Invalidate();
		}

		private void MainForm_Shown(object sender, EventArgs e)
		{
			// Clearing the current cells right after the form is shown leaves no row highlighted
			// before any file is loaded.
			dataGridSession.CurrentCell = null;
			dataGridDataList.CurrentCell = null;
			chart1.Update();
			Invalidate();

			this.ReSetInterval();

		}

		private void dataGridSession_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			if (this.dataGridSession.CurrentCell != null)
			{
				// Only the current cell's selection colors are set here; the rest of the row gets
				// its cyan through Style.BackColor in dataGridSession_SelectionChanged.
				this.dataGridSession.CurrentCell.Style.SelectionForeColor = System.Drawing.Color.Black;
				this.dataGridSession.CurrentCell.Style.SelectionBackColor = System.Drawing.Color.Cyan;
			}
		}
		/// <summary>
		/// セッションボード選択イベント
		/// </summary>
		private void dataGridSession_SelectionChanged(object sender, EventArgs e)
		{
			if (dataGridSession.CurrentRow == null) return;

			int rowIndex = dataGridSession.CurrentRow.Index;
			// The whole row is tinted cyan through cell styles, which stay set until the row is
			// deselected and set back to white below.
			for (int i = 0; i < dataGridSession.Columns.Count; i++)
			{
				dataGridSession.Rows[rowIndex].Cells[i].Style.BackColor = System.Drawing.Color.Cyan;
			}
			// Loading only happens when the row really changes; repeated events for the same row
			// just tint it again.
			if (preRowIndex != rowIndex)
			{
				// The grid is disabled while the session loads so that input cannot change rows in
				// the middle, because setSessionData pumps messages with DoEvents.
				dataGridSession.Enabled = false;
				if (preRowIndex != -1)
				{
					for (int i = 0; i < dataGridSession.Columns.Count; i++)
					{
						dataGridSession.Rows[preRowIndex].Cells[i].Style.BackColor = System.Drawing.Color.White;
					}
				}
				Boolean bIsAlreadyLoaded = false;
				// The first selection of row 0 after a fresh load is not loaded again, since
				// dispWholeUI has already called setSessionData for that row.
				if (preRowIndex == -1)
				{
					if (rowIndex == 0)
					{
						bIsAlreadyLoaded = true;
					}
				}
				preRowIndex = rowIndex;

				// Memo rows keep the previous info labels, because memo files carry no number,
				// interval or mode.
				if (!sessionArray[rowIndex].isMemo)
				{
					setSessionInfo();
				}
				if (sessionArray[rowIndex].lowBatteryTime != null)
				{
					labelLBDate.Text = sessionArray[rowIndex].lowBatteryTime;
					this.pictureBoxLB.Visible = true;
				}
				else
				{
					labelLBDate.Text = null;
					this.pictureBoxLB.Visible = false;
				}
				if (!bIsAlreadyLoaded)
				{
					setSessionData();
				}
				// The max and min markers and labels appear only for session files with at least
				// one numeric reading.
				pictureBoxMax.Visible = !sessionArray[rowIndex].isMemo && sessionArray[rowIndex].validDataCount != 0;
				pictureBoxMin.Visible = !sessionArray[rowIndex].isMemo && sessionArray[rowIndex].validDataCount != 0;
				labelMax.Visible = !sessionArray[rowIndex].isMemo && sessionArray[rowIndex].validDataCount != 0;
				labelMin.Visible = !sessionArray[rowIndex].isMemo && sessionArray[rowIndex].validDataCount != 0;
				dataGridSession.Enabled = true;
				dataGridSession.Focus();
			}
			///> カレントセルをリセットして、選択色が表示されないままの場合があるので
			if (dataGridDataList.CurrentRow != null && dataGridDataList.CurrentCell != this.dataGridDataList.CurrentRow.Cells[0])
				dataGridDataList.CurrentCell = this.dataGridDataList.CurrentRow.Cells[0];
		}

		/// <summary>
		/// 選択セッション情報表示
		/// </summary>
		private void setSessionInfo()
		{
			if (this.dataGridSession.RowCount <= 0)
			{
				return;
			}
			int rowIndex = this.dataGridSession.CurrentRow.Index;
			// Index 0 is blank; 1 to 3 get the seconds word and 4 to 7 the minutes word below,
			// giving 1, 10 and 30 seconds and 1, 10, 30 and 60 minutes, which matches
			// intervalArray[recInterval - 1] in seconds.
			string[] intervalList = { "", "1 ", "10 ", "30 ", "1 ", "10 ", "30 ", "60 " };
			string[] memoryMode = new string[2];
			string[] recMode = new string[2];
			string minute = ResourceMng.Instance.resMgr.GetString("Minute");
			string second = ResourceMng.Instance.resMgr.GetString("Second");
			intervalList[1] += second;
			intervalList[2] += second;
			intervalList[3] += second;
			intervalList[4] += minute;
			intervalList[5] += minute;
			intervalList[6] += minute;
			intervalList[7] += minute;
			memoryMode[0] = ResourceMng.Instance.resMgr.GetString("OneTime");
			memoryMode[1] = ResourceMng.Instance.resMgr.GetString("Endless");
			recMode[0] = ResourceMng.Instance.resMgr.GetString("Continue");
			recMode[1] = ResourceMng.Instance.resMgr.GetString("Event");

			// The session number is padded to three digits, so 7 shows as 007.
			this.labelSelNum.Text = sessionArray[rowIndex].sessionNum.ToString("000");
			this.labelInterval.Text = intervalList[sessionArray[rowIndex].recInterval];
			this.labelMemoryMode.Text = memoryMode[sessionArray[rowIndex].recMode];
			// isEvent chooses between the event and continuous record-mode texts; recMode is shown
			// separately as the memory mode.
			this.labelRecMode.Text = sessionArray[rowIndex].isEvent ? recMode[1] : recMode[0];

		}

		private void dataGridSession_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Down)
			{
				// Moves the current cell back to preRowIndex, the last loaded row, when it is not
				// the last row; Up does the same when it is not the first.
				if ((preRowIndex != -1) && (preRowIndex < this.dataGridSession.RowCount - 1))
				{
					dataGridSession.CurrentCell = this.dataGridSession[0, preRowIndex];
				}
			}
			else if (e.KeyData == Keys.Up)
			{
				if ((preRowIndex != -1) && (preRowIndex > 0))
				{
					dataGridSession.CurrentCell = this.dataGridSession[0, preRowIndex];
				}
			}
			else if (e.KeyData == Keys.Tab)
			{
				// Tab moves focus to the data list and puts this grid's current cell on column 0
				// of its row.
				this.dataGridDataList.Focus();
				dataGridSession.CurrentCell = dataGridSession.CurrentRow.Cells[0];
			}
		}

		/// <summary>
		/// データ一覧の選択行が変わったときに呼ばれる
		/// </summary>
		private void dataGridDataList_SelectionChanged(object sender, EventArgs e)
		{
			// Ignored while a load is filling rows, so highlighting only follows selection changes
			// made after the data is in place.
			if ((dataGridDataList.CurrentRow == null) || (creatingDataGridView == true))
			{
				return;
			}
			int rowIndex = this.dataGridDataList.CurrentRow.Index;
			setCurrentCursor(rowIndex);
			// Keeps the session grid's current cell on column 0 of its row, in the same way the
			// session handler does for the data list.
			if (dataGridSession.CurrentRow != null && dataGridSession.CurrentCell != dataGridSession.CurrentRow.Cells[0])
				dataGridSession.CurrentCell = dataGridSession.CurrentRow.Cells[0];

		}

		/// <summary>
		/// データ一覧の選択行, グラフ上の選択点情報の設定
		/// </summary>
		/// <param name="rowIndex"></param>
		private void setCurrentCursor(int rowIndex)
		{
			for (int i = 0; i < dataGridDataList.Columns.Count; i++)
			{
				dataGridDataList.Rows[rowIndex].Cells[i].Style.BackColor = System.Drawing.Color.Cyan;
			}

			Boolean bIsOutOfRange = false;

			// Rows whose reading did not parse have a null value cell, so they get no chart change
			// but are still tinted. OL and -OL rows hold strings, and other rows hold doubles.
			if (dataGridDataList.Rows[rowIndex].Cells[2].Value != null)
			{
				if (dataGridDataList.Rows[rowIndex].Cells[2].Value.GetType() == typeof(string))
				{
					bIsOutOfRange = (string)dataGridDataList.Rows[rowIndex].Cells[2].Value == MeasValue.OL || (string)dataGridDataList.Rows[rowIndex].Cells[2].Value == MeasValue.MINUS_OL;
				}
				// setSessionData adds one point per data row, so rowIndex is also the point index;
				// the chart is empty for memo files and for sessions without numeric readings.
				if (chart1.Series[0].Points.Count > 0)
				{
					///> OLでない場合のみ実行
					if (bIsOutOfRange == false)
					{
						// 選択したデータ点を強調
						chart1.Series[0].Points[rowIndex].MarkerStyle = MarkerStyle.Square;
						chart1.Series[0].Points[rowIndex].MarkerSize = 10;
						chart1.Series[0].Points[rowIndex].MarkerColor = System.Drawing.Color.Aqua;

						double tmp = (double)dataGridDataList.Rows[rowIndex].Cells[2].Value;
						chart1.Series[0].Points[rowIndex].Label = dataGridDataList.Rows[rowIndex].Cells[1].Value + "\n" + Math.Round(tmp, 2);
					}
					else
					{
						chart1.Series[0].Points[rowIndex].MarkerStyle = MarkerStyle.None;
					}
				}
			}

			///> 前回選択した行の強調を消す
			if ((preDataRowIndex != -1) && (preDataRowIndex != rowIndex))
			{
				for (int i = 0; i < dataGridDataList.Columns.Count; i++)
				{
					dataGridDataList.Rows[preDataRowIndex].Cells[i].Style.BackColor = System.Drawing.Color.White;
				}
				if (chart1.Series[0].Points.Count > 0)
				{
					// The session row is needed to tell whether the old point was the min or max
					// point, which gets its circle marker and label back instead of being cleared.
					int sessionRow = dataGridSession.CurrentRow.Index;
					// 元のデータ点の強調を消す
					chart1.Series[0].Points[preDataRowIndex].MarkerStyle = MarkerStyle.None;
					chart1.Series[0].Points[preDataRowIndex].MarkerSize = 0;
					chart1.Series[0].Points[preDataRowIndex].Label = null;
					// データグリッドビューの値がnullでなければ
					if (dataGridDataList.Rows[preDataRowIndex].Cells[2].Value != null)
					{
						// 最小値・最大値のデータ点を強調
						if ((preDataRowIndex == sessionArray[sessionRow].minRow) && (!sessionArray[sessionRow].isThereMinusOL))
						{
							chart1.Series[0].Points[preDataRowIndex].MarkerStyle = MarkerStyle.Circle;
							chart1.Series[0].Points[preDataRowIndex].MarkerSize = 10;
							chart1.Series[0].Points[preDataRowIndex].MarkerColor = System.Drawing.Color.Blue;
							chart1.Series[0].Points[preDataRowIndex].Label = dataGridDataList.Rows[preDataRowIndex].Cells[1].Value + "\n" + Math.Round((double)dataGridDataList.Rows[preDataRowIndex].Cells[2].Value, 2);
						}
						// When one point is both min and max, as in a flat session, the max block
						// runs last, so the point ends up red.
						if ((preDataRowIndex == sessionArray[sessionRow].maxRow) && (sessionArray[sessionRow].isThereOL == false))
						{
							chart1.Series[0].Points[preDataRowIndex].MarkerStyle = MarkerStyle.Circle;
							chart1.Series[0].Points[preDataRowIndex].MarkerSize = 10;
							chart1.Series[0].Points[preDataRowIndex].MarkerColor = System.Drawing.Color.Red;
							chart1.Series[0].Points[preDataRowIndex].Label = dataGridDataList.Rows[preDataRowIndex].Cells[1].Value + "\n" + Math.Round((double)dataGridDataList.Rows[preDataRowIndex].Cells[2].Value, 2);
						}
					}
				}
			}
			// Stored after the restore so that the next call knows which row and point to reset.
			preDataRowIndex = rowIndex;
		}
		private void dataGridDataList_KeyDown(object sender, KeyEventArgs e)
		{
			// Keys.Next and Keys.Prior are Page Down and Page Up; both are handled like Down and
			// Up, moving the current cell back to preDataRowIndex when it is in range.
			if ((e.KeyData == Keys.Down) || (e.KeyData == Keys.Next))
			{
				if (preDataRowIndex != -1 && (preDataRowIndex < this.dataGridDataList.RowCount - 1))
				{
					this.dataGridDataList.CurrentCell = this.dataGridDataList[0, preDataRowIndex];
				}
			}
			else if ((e.KeyData == Keys.Up) || (e.KeyData == Keys.Prior))
			{
				if (preDataRowIndex != -1 && (preDataRowIndex > 0))
				{
					this.dataGridDataList.CurrentCell = this.dataGridDataList[0, preDataRowIndex];
				}
			}
			else if (e.KeyData == Keys.Tab)
			{
				this.dataGridSession.Focus();
				dataGridDataList.CurrentCell = dataGridDataList.CurrentRow.Cells[0];
			}
		}

		private void dataGridDataList_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			if (this.dataGridDataList.CurrentCell != null)
			{
				this.dataGridDataList.CurrentCell.Style.SelectionForeColor = System.Drawing.Color.Black;
				this.dataGridDataList.CurrentCell.Style.SelectionBackColor = System.Drawing.Color.Cyan;
			}
		}

		/// <summary>
		/// 波形グラフクリック時のイベント
		/// </summary>
		private void chart1_Click(object sender, EventArgs e)
		{
			///> クリック時にForcusを与える
			if (chart1 != null) chart1.Focus();
		}
		/// <summary>
		/// 波型グラフ上のデータポイントクリック時のイベント
		/// </summary>
		private void chart1_MouseClick(object sender, MouseEventArgs e)
		{
			if (chart1 == null) return;

			// The data list's current cell is cleared first and set again below only when a data
			// point was hit.
			dataGridDataList.CurrentCell = null;
			HitTestResult result = chart1.HitTest(e.X, e.Y);
			// Clicks anywhere other than the plotting area, gridlines, a data point, a point label
			// or the scroll thumb are ignored.
			if ((result.ChartElementType != ChartElementType.DataPoint)
				&& (result.ChartElementType != ChartElementType.PlottingArea)
				&& (result.ChartElementType != ChartElementType.Gridlines)
				&& (result.ChartElementType != ChartElementType.DataPointLabel)
				&& (result.ChartElementType != ChartElementType.ScrollBarThumbTracker))
			{
				return;
			}

			if (result.ChartElementType == ChartElementType.Nothing)
			{
				return;
			}


			// Any accepted click stores its axis position as the wheel zoom center, even when it
			// misses a point.
			savePosX = chart1.ChartAreas[0].AxisX.PixelPositionToValue(e.Location.X);
			savePosY = chart1.ChartAreas[0].AxisY.PixelPositionToValue(e.Location.Y);

			if (result.ChartElementType == ChartElementType.DataPoint)
			{
				// On a data point the center becomes the point's index + 1 and its Y value, and
				// the cursor lines are placed there.
				savePosX = result.PointIndex + 1;
				savePosY = chart1.Series[0].Points[result.PointIndex].YValues[0];

				chart1.ChartAreas[0].CursorX.SetCursorPosition(savePosX);
				chart1.ChartAreas[0].CursorY.SetCursorPosition(savePosY);

				// Highlights the point and its row; preDataRowIndex then equals PointIndex, so the
				// next line selects that same row in the list.
				setCurrentCursor(result.PointIndex);

				dataGridDataList.CurrentCell = dataGridDataList[0, preDataRowIndex];
			}

		}


		private void chart1_PrePaint(object sender, ChartPaintEventArgs e)
		{
		}

		private void chart1_Paint(object sender, PaintEventArgs e)
		{
		}
		/// <summary>
		/// Y軸目盛りを10分割
		/// </summary>
		private void ReSetInterval()
		{
			double min = chart1.ChartAreas[0].AxisY.ScaleView.ViewMinimum;
			double max = chart1.ChartAreas[0].AxisY.ScaleView.ViewMaximum;
			double val = Math.Abs(max - min);
			// Example: a view from 2.0 to 7.0 gives an interval of 0.5, so ten grid steps span the
			// visible range.
			chart1.ChartAreas[0].AxisY.Interval = val / 10.0;
		}
		// グラフ再描画
		/// <summary>
		/// グラフを一旦非表示にして再描画の準備を行う
		/// </summary>
		public static void SuspendRedraw(Control control)
		{
			// A control without a window handle cannot take the message, so controls that have not
			// been shown yet are left alone.
			if (!control.IsHandleCreated) return;
			// WM_SETREDRAWメッセージを送って描画を抑止させる（0は描画抑止） 
			Message m = Message.Create(control.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
			// DefWndProc passes the message straight to the default window procedure rather than
			// through the control's own message handling.
			NativeWindow w = NativeWindow.FromHandle(control.Handle);
			w.DefWndProc(ref m);
		}
		/// <summary>
		/// グラフを非表示から表示にして再描画する 
		/// </summary>
		/// <param name="control">グラフ</param>
		public static void ResumeRedraw(Control control)
		{
			if (!control.IsHandleCreated) return;
			// WM_SETREDRAWメッセージを送って描画を抑止を解除させる（1は描画再開）
			Message m = Message.Create(control.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
			NativeWindow w = NativeWindow.FromHandle(control.Handle);
			w.DefWndProc(ref m);

			// 再描画する 
			control.Invalidate();
		}

		/// <summary>
		/// CSVファイルの優正チェック、セッションデータのデータグリッドビュー表示
		/// </summary>
		private void dispWholeUI(string[] FileNames)
		{
			// FileNames must hold at least one path; the folder of the first one becomes pathName,
			// which is shown as FolderName.
			int cnt = FileNames.Length;
			this.pathName = Path.GetDirectoryName(FileNames[0]);
			// sessionArray is replaced as a whole, and the session grid is expected to be empty
			// because rows are added and then addressed by index i below.
			sessionArray = new SESSION_FILE[cnt];
			double[] totalVal = new double[cnt];
			int[] lineCnt = new int[cnt];
			bool[] dispError = new bool[cnt];

			StringComparer comparer = StringComparer.OrdinalIgnoreCase;
			// A case-insensitive sort by full path puts files in name order, so Session002.csv
			// comes before Session010.csv.
			Array.Sort(FileNames, comparer);

			for (int i = 0; i < FileNames.Length; i++)
			{
				sessionArray[i] = new SESSION_FILE();
				string file = FileNames[i];
				sessionArray[i].filePath = FileNames[i];
				lineCnt[i] = 0;
				dispError[i] = false;
				///> ファイルオープン
				try
				{
					System.IO.Stream myStream;
					myStream = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					if (myStream != null)
					{
						// First pass: it counts every line, blank ones included, until the end of
						// the file, and keeps the last non-empty line, which is the summary line.
						StreamReader RemReader = new StreamReader(myStream, System.Text.Encoding.GetEncoding(CHAR_CODE.SHIFT_JIS));
						string lastLine = null;
						string str;
						while (true)
						{
							str = RemReader.ReadLine();
							if ((str == null) || (str == "\r\n"))
								break;
							if (str.Length != 0)
							{
								lastLine = str;
							}
							lineCnt[i]++;
						}

						bool format = true;
						if ((lastLine != null) && (lastLine.Length != 0))
						{
							string[] lastDatas = lastLine.Split(',');
							// Summary fields are start time, session number, memory mode, event
							// flag and interval number. The file is accepted only when all four
							// numbers parse, so "time,3,0,1,4" means session 3, mode 0, event
							// recording and interval 4 (1 minute).
							if (lastDatas.Length == 5)
							{
								sessionArray[i].startTime = lastDatas[0];
								int tmp = 0;
								if (int.TryParse(lastDatas[1], out tmp))
								{
									sessionArray[i].sessionNum = tmp;

									if (int.TryParse(lastDatas[2], out tmp))
									{
										sessionArray[i].recMode = tmp;
										if (int.TryParse(lastDatas[3], out tmp))
										{
											// An event flag other than 0 or 1 leaves isEvent false
											// but does not reject the file.
											if ((tmp == 0) || (tmp == 1))
											{
												sessionArray[i].isEvent = (tmp == 1);
											}
											if (int.TryParse(lastDatas[4], out tmp))
											{
												sessionArray[i].recInterval = tmp;
												format = false;
												sessionArray[i].isMemo = false;
											}
										}
									}
								}
							}
							else if ((lastDatas.Length == 1) || (lastDatas.Length == 2))
							{
								// A last line of one or two fields that starts with a number marks
								// a memo file, matching the "value" or "value, LB" lines that
								// chgValueToStr produces.
								double tmp = 0.0;
								if (double.TryParse(lastDatas[0], out tmp))
								{
									format = false;
									sessionArray[i].isMemo = true;
								}
							}
						}
						RemReader.Close();
						myStream.Close();

						// A file whose summary line does not parse is reported and flagged
						// invalid, and it is removed below.
						if (format == true)
						{
							MessageBox.Show(ResourceMng.Instance.resMgr.GetString("InvalidLastRowInfoInFile") + "\n" + file, APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							sessionArray[i].inValid = true;
							continue;
						}
						if (lineCnt[i] == 0)
						{
							continue;
						}
						sessionArray[i].lineCount = lineCnt[i];
					}
				}
				catch (Exception ex)
				{
					// A read error marks the entry invalid so that it is dropped in the same way
					// as a malformed file.
					sessionArray[i].inValid = true;
					MessageBox.Show(ex.Message, APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					creatingDataGridView = false;
				}
			}

			// Files that cannot be read or have an unreadable summary line are removed. The loop
			// steps back one after each removal so the next element is not skipped.
			for (int i = 0; i < sessionArray.Length; i++)
			{
				if (sessionArray[i].inValid == true)
				{
					List<SESSION_FILE> tmpList = new List<SESSION_FILE>(sessionArray);
					tmpList.RemoveAt(i);
					sessionArray = tmpList.ToArray();
					i--;
				}
			}

			int lastIndex = sessionArray.Length - 1;
			// Memo files are moved to the end while the order of the other files is kept. lastIndex
			// shrinks so a memo already moved is not visited again.
			for (int i = 0; i < lastIndex; i++)
			{
				if (sessionArray[i].isMemo)
				{
					// Example: [Memo, S1, S2] shifts S1 and S2 left and puts Memo in the last
					// slot, giving [S1, S2, Memo]; i-- then checks the slot that S1 now holds.
					SESSION_FILE tmpSession = sessionArray[i];
					for (int j = i + 1; j <= lastIndex; j++)
					{
						sessionArray[j - 1] = sessionArray[j];
					}
					sessionArray[lastIndex] = tmpSession;
					lastIndex--;
					i--;
				}
			}

			// Second pass: each session file is read again for statistics and appends a grid row
			// at index i, so grid rows follow the sessionArray order.
			for (int i = 0; i < sessionArray.Length; i++)
			{
				string file = sessionArray[i].filePath;
				ProgressForm myForm = null;

				if (dispError[i])
					continue;

				///> ファイルオープン
				if (!sessionArray[i].isMemo)
				{
					try
					{
						System.IO.Stream myStream;
						myStream = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read);
						if (myStream != null)
						{
							StreamReader RemReader = new StreamReader(myStream, System.Text.Encoding.GetEncoding(CHAR_CODE.SHIFT_JIS));
							myForm = new ProgressForm(ResourceMng.Instance.resMgr.GetString("LoadingDataFromCSV"), this);
							myForm.Show();

							RemReader.Close();
							// A new stream is opened after the progress form appears, so the scan
							// below starts again from the first line.
							myStream = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read);
							RemReader = new StreamReader(myStream, System.Text.Encoding.GetEncoding(CHAR_CODE.SHIFT_JIS));

							int rowCnt = 0;
							// Only the last 65000 lines of a session file are scanned. The lines
							// before that are skipped but counted, so rows keep their numbers.
							if(FileDef.MAX_LINE_NUM < sessionArray[i].lineCount) {
								for (int j = 0; j < (sessionArray[i].lineCount - FileDef.MAX_LINE_NUM); j++)
								{
									RemReader.ReadLine();
									rowCnt++;
								}
							}
							// Set so that dataGridDataList_SelectionChanged ignores events while
							// the file is scanned; it is cleared after the row is filled or in the
							// catch.
							creatingDataGridView = true;
							int dispCnt = 0;
							// Painting of the chart and data list is held off during the scan and
							// resumed after it, while DoEvents in the loop keeps messages flowing.
							SuspendRedraw(this.chart1);
							SuspendRedraw(this.dataGridDataList);
							while (true)
							{
								String str = RemReader.ReadLine();
								// The blank line before the summary ends the scan, so the summary
								// line is never read as a reading.
								if ((str == null) || (str == "\r\n")||(str == ""))
									break;
								string[] datas = str.Split(',');
								if (datas.Length >= 1)
								{
									// A third field on a data line is an event marker, and only
									// the time of the first low-battery event is kept.
									if (datas.Length == 3)
									{
										string eventStr = datas[2].Trim();
										if( (eventStr == DEF_STR.LOW_BATTERY) && (sessionArray[i].lowBatteryTime == null))
										{
											sessionArray[i].lowBatteryTime = datas[0];
										}
									}
									// Each data line is expected to have at least a time field and
									// a value field.
									string data = datas[1];

									string time = datas[0];
									double tmpVal = 0.0;
									// Numeric readings feed the sum, max and min, and the first
									// one sets both max and min with its row. Ties keep the
									// earliest row, because only strictly larger or smaller values
									// replace them.
									if (double.TryParse(data, out tmpVal))
									{
										dispCnt++;
										totalVal[i] += tmpVal;
										if (dispCnt == 1)
										{
											sessionArray[i].maxVal = tmpVal;
											sessionArray[i].minVal = tmpVal;
											sessionArray[i].maxRow = rowCnt;
											sessionArray[i].minRow = rowCnt;
										}
										else
										{
											if (sessionArray[i].maxVal < tmpVal)
											{
												sessionArray[i].maxVal = tmpVal;
												sessionArray[i].maxRow = rowCnt;
											}
											if (sessionArray[i].minVal > tmpVal)
											{
												sessionArray[i].minVal = tmpVal;
												sessionArray[i].minRow = rowCnt;
											}
										}
									}
									else
									{
										// Values that are not numbers are compared with OL and
										// -OL, and only the first time stamp of each is kept.
										if (data.Trim() == MeasValue.OL)
										{
											if (sessionArray[i].isThereOL == false)
											{
												sessionArray[i].isThereOL = true;
												sessionArray[i].P_OLDate = datas[0];
											}
										}
										else if (data.Trim() == MeasValue.MINUS_OL)
										{

											if (sessionArray[i].isThereMinusOL == false)
											{
												sessionArray[i].isThereMinusOL = true;
												sessionArray[i].M_OLDate = datas[0];
											}
										}

									}

									// The end time comes from the last data line. With lineCount L
									// the last data row is L - 3, so L = 12 gives ten readings and
									// takes the end time from row 9.
									if (rowCnt + 1 == (sessionArray[i].lineCount - 2))
									{
										sessionArray[i].endTime = time;
									}
									rowCnt++;
									System.Windows.Forms.Application.DoEvents();
								}
							}
							ResumeRedraw(this.chart1);
							ResumeRedraw(this.dataGridDataList);
							RemReader.Close();
							myStream.Close();
							myForm.Close();
							myForm.Dispose();
							sessionArray[i].validDataCount = dispCnt;
							// One grid row per session file. The data count shows lineCount - 2,
							// which leaves out the blank and summary lines but includes readings
							// that are not numbers.
							dataGridSession.Rows.AddRange(new DataGridViewRow[] { new DataGridViewRow() });
							dataGridSession.Rows[i].Cells[0].Value = sessionArray[i].sessionNum.ToString();
							dataGridSession.Rows[i].Cells[1].Value = sessionArray[i].startTime;
							dataGridSession.Rows[i].Cells[2].Value = sessionArray[i].endTime;
							dataGridSession.Rows[i].Cells[6].Value = (sessionArray[i].lineCount - 2).ToString("0");
							dataGridSession.Rows[i].Cells[7].Value = Path.GetFileName(file);

							// The average divides the sum of numeric readings by their count;
							// readings 1.0, 2.0 and OL, for example, show Max OL and Avr 1.5.
							if (dispCnt != 0)
							{
								sessionArray[i].avgVal = totalVal[i] / dispCnt;
								if (sessionArray[i].isThereOL)
								{
									dataGridSession.Rows[i].Cells[3].Value = MeasValue.OL;
								}
								else
								{
									dataGridSession.Rows[i].Cells[3].Value = sessionArray[i].maxVal.ToString("0.0");
								}
								if (sessionArray[i].isThereMinusOL)
								{
									dataGridSession.Rows[i].Cells[4].Value = MeasValue.MINUS_OL;
								}
								else
								{
									dataGridSession.Rows[i].Cells[4].Value = sessionArray[i].minVal.ToString("0.0");
								}
								dataGridSession.Rows[i].Cells[5].Value = sessionArray[i].avgVal.ToString("0.0");
							}
							else
							{
								// With no numeric reading at all, all three statistic columns show
								// OL.
								dataGridSession.Rows[i].Cells[3].Value = MeasValue.OL;
								dataGridSession.Rows[i].Cells[4].Value = MeasValue.OL;
								dataGridSession.Rows[i].Cells[5].Value = MeasValue.OL;
							}
							creatingDataGridView = false;
						}
						setSessionNum(0);
					}
					catch (Exception ex)
					{
						if (myForm != null)
						{
							myForm.Close();
							myForm.Dispose();
							myForm = null;
						}
						MessageBox.Show(ex.Message, APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						creatingDataGridView = false;
					}
				}
				else
				{
					// Memo files get a row of placeholders. Their data count is the full
					// lineCount, since memo files have no blank or summary line at the end.
					dataGridSession.Rows.AddRange(new DataGridViewRow[] { new DataGridViewRow() });
					dataGridSession.Rows[i].Cells[0].Value = "ﾒﾓ";
					dataGridSession.Rows[i].Cells[1].Value = "-";
					dataGridSession.Rows[i].Cells[2].Value = "-";
					dataGridSession.Rows[i].Cells[3].Value = "-";
					dataGridSession.Rows[i].Cells[4].Value = "-";
					dataGridSession.Rows[i].Cells[5].Value = "-";
					dataGridSession.Rows[i].Cells[6].Value = sessionArray[i].lineCount.ToString("0");
					dataGridSession.Rows[i].Cells[7].Value = Path.GetFileName(file);
				}
			}
			// Once all rows exist, the current row's data is loaded and the first data row is
			// highlighted.
			if (dataGridSession.RowCount > 0)
			{
				setSessionData();
				// カーソル位置を１行目に
				setCurrentCursor(0);

				// セッション数の表示
				int mCnt = 0;
				for (int i = 0; i < sessionArray.Length; i++)
				{
					if (!sessionArray[i].isMemo)
					{
						mCnt++;
					}
				}
				// When only memo files were loaded, the session range and folder labels are left
				// unchanged.
				if (mCnt == 0)
				{
					return;
				}
				if (mCnt == 1)
				{
					// With one session, sessionArray[0] is that session, because memo files have
					// been moved to the end.
					this.labelSection.Text = "Session: " + sessionArray[0].sessionNum.ToString();
				}
				else
				{
					// The range runs from the lowest to the highest session number; sessions 3, 12
					// and 7, for example, show "Session: 3-12".
					int dispMin = -1;
					int dispMax = -1;
					for (int i = 0; i < sessionArray.Length; i++)
					{
						if (!sessionArray[i].isMemo)
						{
							if (dispMin == -1)
							{
								dispMin = sessionArray[i].sessionNum;
								dispMax = sessionArray[i].sessionNum;
							}
							else
							{
								if (dispMin > sessionArray[i].sessionNum)
								{
									dispMin = sessionArray[i].sessionNum;
								}
								else if (dispMax < sessionArray[i].sessionNum)
								{
									dispMax = sessionArray[i].sessionNum;
								}
							}
						}
					}
					this.labelSection.Text = "Session: " + dispMin.ToString() + "-" + dispMax.ToString();
				}
				this.FolderName.Text = ResourceMng.Instance.resMgr.GetString("Folder") + this.pathName;
			}
			// Enables chart clicks and wheel zoom now that data may be shown.
			this.chart1.Enabled = true;
		}

		/// <summary>
		/// [ファイルオープン]押下時の処理
		/// </summary>
		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Opening replaces the current data, so the user must confirm clearing it first;
			// cancelling leaves everything as it was.
			if (!this.deleteData()) {
				///> ファイル遷移するClick処理
				return;
			}
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.RestoreDirectory = true;

			openClick_common(dlg);
		}

		private void OpenImportFolderMenu_Click(object sender, EventArgs e)
		{
			if (!this.deleteData())
			{
				///> ファイル遷移するClick処理
				return;
			}

			OpenFileDialog dlg = new OpenFileDialog();
			// This variant opens the dialog in the import folder, where converted and imported
			// session files are written.
			dlg.InitialDirectory = importPath;

			openClick_common(dlg);
		}
		private void openClick_common(OpenFileDialog dlg)
		{
			dlg.Multiselect = true;

			dlg.Filter = ResourceMng.Instance.resMgr.GetString("ImportFile") + "(*.csv)|*.csv;*.CSV";
			// The chart is made visible but stays disabled until dispWholeUI finishes.
			this.chart1.Visible = true;
			this.chart1.Enabled = false;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// resultFileNames starts as a copy of the chosen paths, and checkSdDataAndConvert
				// replaces the entries of SD-format files with the paths of their converted files.
				string[] resultFileNames = new string[dlg.FileNames.Length];
				Array.Copy(dlg.FileNames, resultFileNames, dlg.FileNames.Length);

				checkSdDataAndConvert(dlg.FileNames, dlg.SafeFileNames, ref resultFileNames);

				dispWholeUI(resultFileNames);
			}

		}
		/// <summary>
		/// SDカード形式のCSVファイルであれば、セッションCSVファイルに変換し、
		/// 変換後のファイルパスを返却する
		/// </summary>
		private void checkSdDataAndConvert(string[] PathNames, string[] FileNames, ref string[] outFiles)
		{
			// The first pass only checks whether any chosen file begins with the SD start marker;
			// one match is enough to run the conversion for the whole set.
			bool isSdCsv = false;
			for (int i = 0; i < PathNames.Length; i++)
			{
				///> ファイルオープン
				try
				{
					System.IO.Stream myStream;
					string file = PathNames[i];
					myStream = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					if (myStream != null)
					{
						StreamReader RemReader = new StreamReader(myStream, System.Text.Encoding.GetEncoding(CHAR_CODE.SHIFT_JIS));
						string str = RemReader.ReadLine();
						if ((str != null) && (str.IndexOf(SD_FILE.start) == 0))
						{
							isSdCsv = true;
							RemReader.Close();
							break;
						}
						RemReader.Close();
					}
					myStream.Close();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					creatingDataGridView = false;
				}
			}
			if (isSdCsv == true)
			{
				// Converted files go into a new subfolder of the import folder, named after the
				// current time down to the second.
				string pathName = importPath + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
				System.IO.Directory.CreateDirectory(pathName);
				StringComparer comparer = StringComparer.OrdinalIgnoreCase;
				// All three arrays are sorted with the same comparer so that index i names the
				// same file in each; this holds when the chosen files share one folder, as a
				// single dialog selection does.
				Array.Sort(PathNames, comparer);
				Array.Sort(FileNames, comparer);
				Array.Sort(outFiles, comparer);
				for (int i = 0; i < PathNames.Length; i++)
				{
					///> ファイルオープン
					try
					{
						System.IO.Stream myStream;
						string file = PathNames[i];
						string fileName = FileNames[i];
						myStream = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read);
						if (myStream != null)
						{
							StreamReader RemReader = new StreamReader(myStream, System.Text.Encoding.GetEncoding(CHAR_CODE.SHIFT_JIS));
							string str = RemReader.ReadLine();
							// Files without the SD marker are skipped here and keep their original
							// path in outFiles.
							if ((str == null) || (str.IndexOf(SD_FILE.start) != 0))
							{
								RemReader.Close();
								continue;
							}
							// The session number comes from the file name: S_012.CSV becomes 012,
							// which parses as 12, is written as 12 in the summary and names the
							// file Session012.csv. A name that does not parse is rejected.
							string newFileName = fileName.Replace("S_", "");
							newFileName = newFileName.Replace(".CSV", "");
							string tmpSession = null;
							int tmp = 0;
							if (int.TryParse(newFileName, out tmp))
							{
								tmpSession = tmp.ToString("##0");
							}
							else
							{

								throw new System.ArgumentOutOfRangeException(ResourceMng.Instance.resMgr.GetString("InvalidSessionNum"));
							}
							newFileName = pathName + "\\Session" + newFileName + ".csv";
							outFiles[i] = newFileName;
							System.IO.FileStream fs = System.IO.File.Create(newFileName);
							fs.Close();
							StreamWriter FileWriter = new StreamWriter(newFileName, true, System.Text.Encoding.GetEncoding("us-ascii"));
							// After the marker texts are removed, the first-line fields are the
							// start time (with '-' changed to '/'), the interval number, the event
							// flag and the endless flag.
							string[] startLine = str.Split(',');
							string startTime = startLine[0].Replace(SD_FILE.start, "");
							startTime = startTime.Replace('-', '/');
							string recInterval = startLine[1].Replace(SD_FILE.interval, "");
							int intervalNum = int.Parse(recInterval);
							// Interval number 0 is rejected because intervalArray is indexed with
							// intervalNum - 1.
							if (intervalNum == 0) {
								throw new System.ArgumentOutOfRangeException(ResourceMng.Instance.resMgr.GetString("IntervalIsZero"));
							}
							string recEvent = startLine[2].Replace(SD_FILE.Event, "");
							string recEndless = startLine[3].Replace(SD_FILE.endless, "");
							// The summary uses the field order that dispWholeUI parses: start,
							// session, memory mode (the endless flag), event flag and interval
							// number.
							string sessionLine = startTime + "," + tmpSession + "," + recEndless + "," + recEvent + "," + recInterval;

							// Each following line gets a computed time stamp of the start time
							// plus one interval per line; interval 2, for example, adds 10 seconds
							// per reading.
							DateTime nextTime = DateTime.ParseExact(startTime, DEFS.DATE_FORM, null);
							while (true)
							{
								str = RemReader.ReadLine();
								// Copying this file stops at the end, at a blank line or at the
								// next start marker.
								if ((str == null) || (str == "\r\n") || (str.IndexOf(SD_FILE.start) == 0))
									break;
								string Line = nextTime.ToString(DEFS.DATE_FORM) + ", ";
								Line += str;
								FileWriter.WriteLine(Line);
								nextTime = nextTime.AddSeconds(intervalArray[intervalNum - 1]);
							}
							// A blank line and then the summary line end the file, in the layout
							// that dispWholeUI's first pass expects.
							FileWriter.WriteLine("");
							FileWriter.WriteLine(sessionLine);
							FileWriter.Close();
							RemReader.Close();
						}
						myStream.Close();
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message, APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						creatingDataGridView = false;
					}
				}
			}
		}

		/// <summary>
		/// Loads the session selected in dataGridSession into the data list and the chart. For a
		/// session file it adds one chart point per line. OL, -OL and unreadable points are added
		/// as empty, so they leave gaps but keep point indexes the same as row indexes.
		/// </summary>
		private bool setSessionData()
		{
			creatingDataGridView = true;
			// The chart is hidden and its zoom cleared so that the new session starts at full
			// scale.
			chart1.Visible = false;
			///> 拡大状態リセット
			chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
			chart1.ChartAreas[0].AxisY.ScaleView.ZoomReset();
			///> 表示データ、グラフリセット
			dataGridDataList.Rows.Clear();
			chart1.Series[0].Points.Clear();
			///> データ取得先CSVパスを求める		
			int row = dataGridSession.CurrentRow.Index;
			string file = sessionArray[row].filePath;
			ProgressForm myForm = null;
			// Reset because the data list is rebuilt, so setCurrentCursor has no old row to
			// restore.
			preDataRowIndex = -1;
			try
			{
				int rowCnt;
				///> ファイルオープン
				// 再描画をSuspendする
				rowCnt = 0;
				SuspendRedraw(this.chart1);
				SuspendRedraw(this.dataGridDataList);

				if (!sessionArray[row].isMemo)
				{
					System.IO.Stream myStream;
					myStream = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					if (myStream != null)
					{
						StreamReader RemReader = new StreamReader(myStream, System.Text.Encoding.GetEncoding(CHAR_CODE.SHIFT_JIS));
						myForm = new ProgressForm(ResourceMng.Instance.resMgr.GetString("LoadingDataFromCSV"), this);
						myForm.Show();

						// Rows are preallocated to lineCount - 2, the number of data lines, so
						// they are filled by index instead of being appended.
						dataGridDataList.RowCount = sessionArray[row].lineCount - 2;
						dataGridDataList.ColumnCount = DataColumnCount;
						int dispCnt = 0;
						while (true)
						{
							String str = RemReader.ReadLine();
							if ((str == null) || (str == "\r\n")||(str == ""))
								break;
							string[] datas = str.Split(',');
							if (datas.Length >= 1)
							{
								if (datas.Length == 3)
								{
									string eventStr = datas[2].Trim();
									if( (eventStr == DEF_STR.LOW_BATTERY) && (sessionArray[row].lowBatteryTime == null))
									{
										sessionArray[row].lowBatteryTime = datas[0];
									}
								}
								string data = datas[1];

								double tmpVal = 0.0;
								int count = 0;
								bool bIsBiggerThanRange = (data.Trim() == MeasValue.OL);
								bool bIsSmallerThanRange = (data.Trim() == MeasValue.MINUS_OL);
								string dataX = datas[0];
								if (double.TryParse(data, out tmpVal)
									|| bIsBiggerThanRange || bIsSmallerThanRange)
								{
									dispCnt++;
									// Points are added only when the session has numeric readings;
									// otherwise the chart stays empty and setCurrentCursor skips
									// its point work.
									if (sessionArray[row].validDataCount != 0)
									{
										DataPoint point = new DataPoint();
										// X is the time string, which the code later reads back
										// through the point's AxisLabel for labels.
										point.SetValueXY(dataX, tmpVal);
										if (bIsBiggerThanRange || bIsSmallerThanRange)
										{
											point.IsEmpty = true;
										}
										chart1.Series[0].Points.Add(point);
									}
									if (myForm != null)
									{
										// Progress is the share of rows done; row 50 of 200 data
										// lines with a maximum of 100, for example, gives 25.
										int currentCnt = rowCnt * myForm.ProgressMaxValue / (sessionArray[row].lineCount - 2);
										if ((count != currentCnt) && (currentCnt <= myForm.ProgressMaxValue))
										{
											count = currentCnt;
											myForm.changeValue(currentCnt);
										}
									}
									dataGridDataList.Rows[rowCnt].Cells[0].Value = (rowCnt + 1).ToString();
									dataGridDataList.Rows[rowCnt].Cells[1].Value = dataX;
									if (bIsBiggerThanRange)
									{
										dataGridDataList.Rows[rowCnt].Cells[2].Value = MeasValue.OL;
									}
									else if (bIsSmallerThanRange)
									{
										dataGridDataList.Rows[rowCnt].Cells[2].Value = MeasValue.MINUS_OL;
									}
									else
									{
										dataGridDataList.Rows[rowCnt].Cells[2].Value = tmpVal;
									}
								}
								else
								{
									// A line whose value cannot be read still adds an empty point
									// and a row without a value, which keeps row and point indexes
									// aligned.
									if (sessionArray[row].validDataCount != 0)
									{
										DataPoint point = new DataPoint();
										point.SetValueXY(dataX, tmpVal);
										point.IsEmpty = true;
										chart1.Series[0].Points.Add(point);
									}
									dataGridDataList.Rows[rowCnt].Cells[0].Value = (rowCnt + 1).ToString();
									dataGridDataList.Rows[rowCnt].Cells[1].Value = dataX;
								}
								rowCnt++;
								System.Windows.Forms.Application.DoEvents();
							}
						}
						RemReader.Close();
						myStream.Close();
						if (sessionArray[row].validDataCount != 0)
						{
							// The Y range is centered on the data and spans four times the spread.
							// Min 10 and max 14 give a gap of 4, a center of 12 and an axis from 4
							// to 20; a flat session uses a gap of 1.
							double gap = sessionArray[row].maxVal - sessionArray[row].minVal;
							if (gap == 0)
								gap = 1.0;
							double cen = sessionArray[row].minVal + Math.Abs(gap / 2);
							chart1.ChartAreas[0].AxisY.Maximum = cen + Math.Abs(gap) * 2;
							chart1.ChartAreas[0].AxisY.Minimum = cen - Math.Abs(gap) * 2;
							chart1.ChartAreas[0].AxisX.Crossing = 0;									// X軸使っていないので位置調整

							chart1.Series[0].Points[sessionArray[row].minRow].MarkerStyle = MarkerStyle.Circle;
							chart1.Series[0].Points[sessionArray[row].minRow].MarkerSize = 10;
							chart1.Series[0].Points[sessionArray[row].minRow].MarkerColor = System.Drawing.Color.Blue;
							// When an OL reading exists, maxVal is still the largest numeric
							// value, but the label shows OL with its time and the max point gets
							// no marker.
							if (!sessionArray[row].isThereOL)
							{
								chart1.Series[0].Points[sessionArray[row].maxRow].MarkerStyle = MarkerStyle.Circle;
								chart1.Series[0].Points[sessionArray[row].maxRow].MarkerSize = 10;
								chart1.Series[0].Points[sessionArray[row].maxRow].MarkerColor = System.Drawing.Color.Red;
								chart1.Series[0].Points[sessionArray[row].maxRow].Label = chart1.Series[0].Points[sessionArray[row].maxRow].AxisLabel + "\n" + Math.Round(sessionArray[row].maxVal, 1);
								labelMaxValue.Text = Math.Round(sessionArray[row].maxVal, 1).ToString("0.0") + " :" + chart1.Series[0].Points[sessionArray[row].maxRow].AxisLabel;
							}
							else
							{
								chart1.Series[0].Points[sessionArray[row].maxRow].MarkerStyle = MarkerStyle.None;
								labelMaxValue.Text = "OL :" + sessionArray[row].P_OLDate;
							}
							if (!sessionArray[row].isThereMinusOL)
							{
								chart1.Series[0].Points[sessionArray[row].minRow].MarkerStyle = MarkerStyle.Circle;
								chart1.Series[0].Points[sessionArray[row].minRow].MarkerSize = 10;
								chart1.Series[0].Points[sessionArray[row].minRow].MarkerColor = System.Drawing.Color.Blue;
								chart1.Series[0].Points[sessionArray[row].minRow].Label = chart1.Series[0].Points[sessionArray[row].minRow].AxisLabel + "\n" + Math.Round(sessionArray[row].minVal, 1);
								labelMinValue.Text = Math.Round(sessionArray[row].minVal, 1).ToString("0.0") + " :" + chart1.Series[0].Points[sessionArray[row].minRow].AxisLabel;
							}
							else
							{
								chart1.Series[0].Points[sessionArray[row].minRow].MarkerStyle = MarkerStyle.None;
								labelMinValue.Text = "-OL :" + sessionArray[row].M_OLDate;
							}

							// The first point is marked as the current selection;
							// setCurrentCursor(0) below highlights the matching row.
							chart1.Series[0].Points[0].MarkerStyle = MarkerStyle.Square;
							chart1.Series[0].Points[0].MarkerSize = 10;
							chart1.Series[0].Points[0].MarkerColor = System.Drawing.Color.Aqua;
							chart1.Series[0].Points[0].Label = chart1.Series[0].Points[0].AxisLabel + "\n" + Math.Round(chart1.Series[0].Points[0].YValues[0], 1);
							ReSetInterval();
						}
						else
						{
							// With no numeric reading, the statistics labels and markers are
							// cleared but the session range and folder stay.
							clearDispGraphText(true);
						}
						if (myForm != null)
						{
							myForm.Close();
							myForm.Dispose();
							myForm = null;
						}
						setCurrentCursor(0);
					}
				}
				else
				{
					System.IO.Stream myStream;
					myStream = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					if (myStream != null)
					{
						StreamReader RemReader = new StreamReader(myStream, System.Text.Encoding.GetEncoding(CHAR_CODE.SHIFT_JIS));
						myForm = new ProgressForm(ResourceMng.Instance.resMgr.GetString("LoadingDataFromCSV"), this);
						myForm.Show();

						// Memo rows are one per line, with '-' as the time and the parsed number
						// as the value.
						dataGridDataList.RowCount = sessionArray[row].lineCount;
						dataGridDataList.ColumnCount = DataColumnCount;
						int dispCnt = 0;
						while (true)
						{
							String str = RemReader.ReadLine();
							if ((str == null) || (str == "\r\n")||(str == ""))
								break;
							string[] xy = str.Split(',');
							// Only lines with one or two fields are shown; the second field, when
							// present, is the low-battery marker.
							if (xy.Length - 1 <= 1)
							{
								string data = xy[0];
								double tmpVal = 0.0;
								int count = 0;
								if (double.TryParse(data, out tmpVal))
								{
									dispCnt++;
									if (myForm != null)
									{
										int currentCnt = rowCnt * myForm.ProgressMaxValue / sessionArray[row].lineCount;
										if ((count != currentCnt) && (currentCnt <= myForm.ProgressMaxValue))
										{
											count = currentCnt;
											myForm.changeValue(currentCnt);
										}
									}
									dataGridDataList.Rows[rowCnt].Cells[0].Value = (rowCnt + 1).ToString();
									dataGridDataList.Rows[rowCnt].Cells[1].Value = "-";
									dataGridDataList.Rows[rowCnt].Cells[2].Value = tmpVal;
								}
								rowCnt++;
								System.Windows.Forms.Application.DoEvents();
							}
						}
						RemReader.Close();
						myStream.Close();
						if (myForm != null)
						{
							myForm.Close();
							myForm.Dispose();
							myForm = null;
						}
						setCurrentCursor(0);
						// Memo files have no session statistics, so the info and graph labels are
						// cleared while the folder and session range are kept.
						clearDispValue(true);
					}
				}
				// The chart cursor lines are visible only for session files and hidden for memos.
				if (!sessionArray[row].isMemo)
				{
					chart1.ChartAreas[0].CursorX.LineWidth = 1;
					chart1.ChartAreas[0].CursorY.LineWidth = 1;
				}
				else
				{
					chart1.ChartAreas[0].CursorX.LineWidth = 0;
					chart1.ChartAreas[0].CursorY.LineWidth = 0;
				}
			}
			catch (Exception ex)
			{
				if (myForm != null)
				{
					myForm.Close();
					myForm.Dispose();
					myForm = null;
				}
				MessageBox.Show(ex.Message, APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				creatingDataGridView = false;
				chart1.Visible = true;
				ResumeRedraw(this.chart1);
				ResumeRedraw(this.dataGridDataList);
				return false;
			}
			ResumeRedraw(this.chart1);
			ResumeRedraw(this.dataGridDataList);
			chart1.Visible = true;
			creatingDataGridView = false;
			chart1.Refresh();
			dataGridDataList.Refresh();

			return true;

		}

		private void setSessionNum(int index)
		{
		}
		/// <summary>
		/// 表示データを削る
		/// </summary>
		private Boolean deleteData()
		{
			// The user is asked only when something is shown; an empty form counts as already
			// cleared.
			if (this.dataGridSession.Rows.Count > 0 || chart1.Series[0].Points.Count > 0)
			{
				// A topmost owner form keeps the confirmation above other windows.
				Form dummyForm = new Form();
				dummyForm.TopMost = true;
				if (MessageBox.Show(dummyForm, ResourceMng.Instance.resMgr.GetString("CurrentDataIsClear"), ResourceMng.Instance.resMgr.GetString("Confirm"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
				{
					this.dataGridSession.Rows.Clear();
					this.dataGridDataList.Rows.Clear();
					chart1.Series[0].Points.Clear();
					this.chart1.Visible = false;
					this.chart1.Enabled = false;
					this.chart1.ChartAreas[0].CursorX.LineWidth = 0;
					this.chart1.ChartAreas[0].CursorY.LineWidth = 0;
					clearDispValue(false);
					// Resetting both indexes makes the next selection load fresh instead of being
					// treated as the same row.
					preRowIndex = -1;
					preDataRowIndex = -1;
					return true;
				}
				else
				{
					// Update repaints the area left by the closed message box before returning.
					this.Update();
					return false;
				}
			}
			else
			{
				return true;
			}
		}
		/// <summary>
		/// 波形グラフに表示していた情報を削る
		/// </summary>
		/// <param name="exceptSessionLabel">セッション情報は削らない場合true</param>
		private void clearDispGraphText(Boolean exceptSessionLabel)
		{

			this.labelMaxValue.Text = null;
			this.labelMinValue.Text = null;
			// When exceptSessionLabel is false, pathName is cleared too, so setTexts stops
			// rewriting FolderName.
			if (!exceptSessionLabel)
			{
				this.labelSection.Text = null;
				this.FolderName.Text = null;
				this.pathName = null;
			}
			this.pictureBoxMax.Visible = false;
			this.pictureBoxMin.Visible = false;
			this.labelMax.Visible = false;
			this.labelMin.Visible = false;
		}

		/// <summary>
		/// 削られた際の波形グラフ等の情報を削る
		/// </summary>
		/// <param name="exceptSessionLabel">セッション情報は削らない場合true</param>
		private void clearDispValue(Boolean exceptSessionLabel)
		{
			this.labelSelNum.Text = null;
			this.labelInterval.Text = null;
			this.labelMemoryMode.Text = null;
			this.labelRecMode.Text = null;
			this.labelLBDate.Text = null;

			clearDispGraphText(exceptSessionLabel);
		}
		
		/// <summary>
		/// 波形グラフでキーが押されたときのイベント
		/// </summary>
		private void chart1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Tab)
			{
				// Tab from the chart returns focus to the session grid, closing the cycle that the
				// two grid handlers begin.
				dataGridSession.Focus();
			}
		}


		/// <summary>
		/// 本体日時設定メニューが押された時
		/// </summary>
		private void SetDateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Form dummyForm = new Form();
			dummyForm.TopMost = true;
			if (DialogResult.OK == System.Windows.Forms.MessageBox.Show(dummyForm, ResourceMng.Instance.resMgr.GetString("DoYouSetDataToDevice"), ResourceMng.Instance.resMgr.GetString("Confirm"),
															MessageBoxButtons.OKCancel,
															MessageBoxIcon.Information))
			{
				sendDateInfo();
			}
		}
		/// <summary>
		/// HIDデバイスへ日時を送信する。
		/// </summary>
		public void sendDateInfo()
		{
			// The packet is a command byte followed by one byte each for the year minus 2000,
			// month, day, hour, minute and second, so every field fits in a byte.
			byte[] buff = new byte[7];
			buff[0] = Data.PC_TO_DEV_DATE_INF;
			buff[1] = (byte)(DateTime.Now.Year - 2000);
			buff[2] = (byte)DateTime.Now.Month;
			buff[3] = (byte)DateTime.Now.Day;
			buff[4] = (byte)DateTime.Now.Hour;
			buff[5] = (byte)DateTime.Now.Minute;
			buff[6] = (byte)DateTime.Now.Second;
			///|< 改行コードのとき
			if (buff[4] == Data.CR && buff[5] == Data.LF)
			{
				// For these particular hour, minute and second values nothing is sent and the
				// state is left unchanged, so no reply is awaited.
				if (buff[6] == 53 || buff[6] == 18)
				{
					return;
				}
			}
			sendHidData(buff, DeviceInfoMng.Instance.UiDevInfo.handle);
			// State 6 makes getDataOnInterval treat the next ACK or NACK as the answer, and
			// MainFormTimer counts ticks until a reply arrives or the timeout is reached.
			rcvWaitCounter = 0;
			MeasureState.Instance.State = 6;
		}

		/// <summary>
		/// [言語]設定ボタン押下時の処理
		/// </summary>
		private void LangToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Clicking the parent language item toggles the connect icon and label, independently
			// of the device state.
			connectImage = !connectImage;
			pictureBoxConnect.Visible = connectImage;
			labelConnect.Visible = connectImage;
		}
		/// <summary>
		/// HIDデバイスへのインポート開始コマンドを送信
		/// </summary>
		public void sendTransRequest()
		{
			byte[] buff = new byte[1];
			// A single command byte starts the device's transfer; replies arrive in
			// getDataOnInterval while the state is 5.
			buff[0] = Data.PC_TO_DEV_REQ_SEND;
			sendHidData(buff, DeviceInfoMng.Instance.UiDevInfo.handle);
		}
		/// <summary>
		/// HIDデバイスへのインポート成功送信レスポンスを送信
		/// </summary>
		public void sendReceiveSucceed()
		{
			byte[] buff = new byte[1];
			buff[0] = Data.PC_TO_DEV_REV_END;
			sendHidData(buff, DeviceInfoMng.Instance.UiDevInfo.handle);
		}

		/// <summary>
		/// HIDデバイスへのインポート失敗送信レスポンスを送信
		/// </summary>
		public void sendReceiveFail()
		{
			byte[] buff = new byte[1];
			buff[0] = Data.PC_TO_DEV_REV_FAIL;
			sendHidData(buff, DeviceInfoMng.Instance.UiDevInfo.handle);
		}

		/// <summary>
		/// Static, so every call to sendHidData, from any thread or instance, goes through one lock
		/// and reaches the native library one at a time.
		/// </summary>
		private static readonly Object syncObject = new Object();
		/// <summary>
		/// [HidDll]HIDデバイスへデータを送信
		/// </summary>
		/// <param name="data">送信対象のバイト配列</param>
		public void sendHidData(byte[] data, IntPtr handle)
		{
			lock (syncObject)
			{
				// An invalid handle, as set after a device error, sends nothing.
				if (handle == (IntPtr)InvalidCode.INVALID_HANDLE_VALUE)
				{
					return;
				}
				IntPtr dataBuff;
				// The bytes are copied to unmanaged memory for the native call and freed after it
				// returns.
				dataBuff = Marshal.AllocHGlobal(data.Length);
				// 送信用配列をアンマネージコードメモリに書き込む
				Marshal.Copy(data, 0, dataBuff, data.Length);

				// [HidDll]HIDデバイスへデータを送信する。
				sendData(handle, data.Length, dataBuff);
				// アンマネージメモリを開放する
				Marshal.FreeHGlobal(dataBuff);
			}
		}
		/// <summary>
		/// [DllImport]HIDデバイスへデータを送信.
		/// </summary>
		/// <param name="hHIDDev">HIDデバイスへのハンドル</param>
		/// <param name="length">送信対象の配列の長さ</param>
		/// <param name="data">送信対象の配列へのポインタ</param>
		[DllImport("HidApi.dll", EntryPoint = "sendData", CallingConvention = CallingConvention.Cdecl)]
		private static extern Int32 sendData(
				IntPtr hHIDDev,									 // HIDデバイスへのハンドル
				Int32 length,										// 送信対象の配列の長さ
				IntPtr data											// 送信対象の配列へのポインタ
				);

		/// <summary>
		/// [終了]押下時の処理
		/// </summary>
		private void EndToolStripMenuItem_Click(object sender, EventArgs e)
		{
			exitApplication();
		}
		/// <summary>
		/// ボタン操作、×ボタン操作で、アプリの終了を求められた場合の処理
		/// </summary>
		private void exitApplication()
		{
			if (System.Windows.Forms.MessageBox.Show(ResourceMng.Instance.resMgr.GetString("DOYouExit"), APP.NAME, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
			{
				Application.Exit();
			}
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			///> 閉じるボタンは WndProc で確認する。Mono は SC_CLOSE の後に WM_CLOSE も送るので、ここで止める
			e.Cancel = (e.CloseReason == CloseReason.UserClosing);
			// The form may only close for reasons other than a user close, such as
			// Application.Exit, and bIsClosing records that it really is closing.
			bIsClosing = !e.Cancel;
		}

		/// <summary>
		/// Receives each buffer from the measurement thread. In state 5 it appends import data to
		/// the log file; in state 6 it waits for the date acknowledgment.
		/// </summary>
		private int getDataOnInterval(ValueInfo valueArray, int devNo)
		{
			byte[] cmd = valueArray.rawData;
			if (valueArray.length <= valueArray.rawData.Length)
			{
				if (MeasureState.Instance.State == 5)
				{
					// Each chunk is written at rsvLen so it follows the previous one, and rsvLen
					// grows by the fixed Data.RcvDataLength per chunk.
					impBinaryFile.Seek(rsvLen, SeekOrigin.Begin);
					impBinaryFile.Write(valueArray.rawData);
					rsvLen += Data.RcvDataLength;
					// Any received chunk resets the timeout counter, so the timer only fails a
					// transfer that stalls.
					rcvWaitCounter = 0;
					if (impPrgFrm != null)
					{
						// The progress text is in bytes below 1024 and in whole K above that; 2560
						// bytes, for example, shows 2K.
						if (rsvLen < 1024)
						{
							impPrgFrm.setText(rsvLen.ToString() + ResourceMng.Instance.resMgr.GetString("ReadingImportData"));
						}
						else
						{
							impPrgFrm.setText((rsvLen / 1024).ToString() + "K" + ResourceMng.Instance.resMgr.GetString("ReadingImportData"));
						}
						int cnt = rsvLen * impPrgFrm.ProgressMaxValue / Data.ImportTotalSize;
						impPrgFrm.changeValue(cnt);
					}
					// Once ImportTotalSize bytes are written, the file is closed, success is sent
					// to the device and the state becomes 4; the binary is then converted to CSV
					// files and shown.
					if (Data.ImportTotalSize <= rsvLen)
					{
						impPrgFrm.Close();
						impBinaryFile.Close();
						MeasureState.Instance.State = 4;
						sendReceiveSucceed();
						if (convertBinToCsv() == true)
						{
							dispUIfromCsv();
						}
					}
				}
				else if (MeasureState.Instance.State == 6)
				{
					// Other reply kinds in state 6 are ignored, and the timer keeps counting
					// toward its timeout.
					switch (valueArray.kindData)
					{
						case Data.PAR_TO_PC_ACK:
							MeasureState.Instance.State = 1;
							MessageBox.Show(ResourceMng.Instance.resMgr.GetString("SetDateToDeviceOK"), APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
							break;
						case Data.PAR_TO_PC_NACK:
							MeasureState.Instance.State = 1;
							MessageBox.Show(ResourceMng.Instance.resMgr.GetString("SetDateToDeviceNG"), APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							break;
					}
				}
			}
			///> USBﾃｽﾄ画面
			if (usbFrm != null)
			{
				usbFrm.addRcvData(ref cmd);
			}
			return 0;
		}
		/// <summary>
		/// デバイスからエラー通知を受ける
		/// </summary>
		private void notifyMeasureError(ErrorInfo error)
		{
			Error errorInfo = new Error();
			if (!errorInfo.isGraveError(error.errorNumber))
			{
				return;
			}

			///> 測定状態
			if (MeasureState.Instance.State == 2 ||
				MeasureState.Instance.State == 3)
			{
				// The first error number of a series is kept; it is only acted on once errCount
				// reaches Error.ERR_CNT_MAX while the state is 2 or 3.
				if (errCount == 0)
				{
					errorNumber = error.errorNumber;
				}
				errCount++;
				if (errCount < Error.ERR_CNT_MAX)
				{
					return;
				}
				///>  ハンドルが残っていれば閉じる
				if (error.deviceMngNum >= 0 &&
					DeviceInfoMng.Instance.UiDevInfo.handle != (IntPtr)InvalidCode.INVALID_HANDLE_VALUE)
				{
					// After enough errors the UI device's handle is closed and marked invalid, so
					// sendHidData stops sending to it.
					DeviceInfoMng.closeHandle(DeviceInfoMng.Instance.UiDevInfo);
					DeviceInfoMng.Instance.UiDevInfo.devicePathname = null;
					DeviceInfoMng.Instance.UiDevInfo.handle = (IntPtr)InvalidCode.INVALID_HANDLE_VALUE;
				}
				errCount = 0;
				// errDisp allows one message window until deviceChanged resets it, and errorForms
				// is cleared again by clearErrorMessage.
				if (!errDisp)
				{
					errDisp = true;
					if (errorForms == null)
					{
						string[] str = new string[2];
						str[0] = System.DateTime.Now.ToString();
						str[1] = "CH" + (error.chNumber + 1).ToString() + ":" + errorInfo.getErrorString(errorNumber);
						MessageForm tmp = new MessageForm(str, SystemIcons.Information);
						tmp.Show();
						// Each window is offset by 20 pixels per channel number, so windows for
						// different channels do not sit on top of each other.
						tmp.moveLocation(error.chNumber * 20, error.chNumber * 20);
						tmp.titleAddition(" CH:" + (error.chNumber + 1).ToString());
						errorForms = tmp;
						tmp.BIsError = true;
						tmp.ChNumber = error.chNumber;
					}
				}
			}
		}
		/// <summary>
		/// エラー表示ユーザコントロールの参照を削除
		/// </summary>
		public void clearErrorMessage(int ch)
		{
			errorForms = null;
		}

		private void 目次CToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// The English setting opens the English help file and any other language opens the
				// default one, both by a path relative to the current directory.
				if (SettingData.Instance.Language == LANGUAGE.ENGLISH)
				{
					openWithShell(".\\Help\\DCmA Link Help_US.chm");
				}
				else
				{
					openWithShell(".\\Help\\DCmA Link Help.chm");
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		private void ImportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			bool startImport = true;
			// Confirmation is asked only when data is shown; cancelling keeps the data and starts
			// no import.
			if (this.dataGridSession.Rows.Count > 0 || chart1.Series[0].Points.Count > 0)
			{
				Form dummyForm = new Form();
				dummyForm.TopMost = true;
				if (MessageBox.Show(dummyForm, ResourceMng.Instance.resMgr.GetString("IfYouStartToImportClearData"), ResourceMng.Instance.resMgr.GetString("Confirm"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
				{
					startImport = false;
				}
			}
			if (startImport)
			{
				this.dataGridSession.Rows.Clear();
				this.dataGridDataList.Rows.Clear();
				chart1.Series[0].Points.Clear();
				this.chart1.Visible = false;
				clearDispValue(false);
				preRowIndex = -1;
				preDataRowIndex = -1;

				impPrgFrm = new ProgressForm("", this);
				impPrgFrm.Show();
				impPrgFrm.create2ndText(ResourceMng.Instance.resMgr.GetString("ImportingData"));
				impPrgFrm.setText("0" + ResourceMng.Instance.resMgr.GetString("ReadingImportData"));

				try
				{
					// File.Exists is false for a folder path, so CreateDirectory runs every time;
					// it does nothing when the folder already exists.
					if (!System.IO.File.Exists(importPath))
					{
						System.IO.Directory.CreateDirectory(importPath);
					}
					string binName = importPath + LogFileName;

					// Any earlier log file is removed so that the new transfer starts from an
					// empty file.
					System.IO.File.Delete(binName);
					impBinaryFile = new System.IO.BinaryWriter(System.IO.File.OpenWrite(binName));

					rsvLen = 0;
					// State 5 routes incoming chunks to the binary file and starts the timeout
					// count in MainFormTimer_Tick.
					MeasureState.Instance.State = 5;
					rcvWaitCounter = 0;
					sendTransRequest();
					importPathDate = null;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					impBinaryFile = null;
				}
			}
		}
		public int cnvBCDtoInt(byte bcd)
		{
			int ret = 0;
			// Two BCD digits become a number; 0x59, for example, gives 5 * 10 + 9 = 59.
			ret = (((bcd & 0xF0) >> 4) * 10) + (bcd & 0x0F);
			return ret;
		}
		/// <summary>
		/// Splits the downloaded memory image into one CSV per session, plus Memo.csv, in a new
		/// time-stamped folder using the layout that dispWholeUI reads. It returns false on empty
		/// data or on an exception.
		/// </summary>
		public Boolean convertBinToCsv()
		{
			Boolean ret = true;
			try
			{
				string binName = importPath + LogFileName;
				byte[] data = System.IO.File.ReadAllBytes(binName);

				importPathDate = null;
				byte[] InitData = { 0, 0, 0, 0, 0, 0, 0, 0 };
				for (int i = 0; i < InitData.Length; i++)
				{
					InitData[i] = data[i];
				}
				// The second byte of the image gives the session number searched for first.
				int sessionNumOld = InitData[1];

				/*
				 * 中身がひとつもない時
				 */
				if ((sessionNumOld == 0xFF) && (InitData[0] == 0xFF))
				{
					MessageBox.Show(ResourceMng.Instance.resMgr.GetString("ImportDataIsNothing"), APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}

				int progressVal = 0;
				impPrgFrm = new ProgressForm("", this);
				impPrgFrm.Show();
				impPrgFrm.create2ndText(ResourceMng.Instance.resMgr.GetString("ImportDataConverting"));
				impPrgFrm.setText("0" + ResourceMng.Instance.resMgr.GetString("ImportProgress"));

				/*
				 * BINの先頭が中途半端なデータでなく、記録の始まりまでずらす。
				 */
				int traceIndex = 0;
				for (int i = 0; i < Session.LAST_PAGE; i++)
				{
					// The first page with that session number and the start bit set is where the
					// session begins; if none is found, traceIndex stays 0.
					if (sessionNumOld == data[i * ImportDef.PageSize + Session.NUM_OFS])
					{
						if ((data[i * ImportDef.PageSize + Session.INFO_OFS] & Session.START_BIT) != 0)
						{
							traceIndex = i;
							break;
						}
					}
				}
				// The start time is built from BCD bytes of that page; hour byte 0x13 and minute
				// byte 0x45, for example, give 13:45.
				string sessionLine = "20" + cnvBCDtoInt(data[traceIndex * ImportDef.PageSize + Session.DATE_OFS]).ToString("D2");
				sessionLine += "/" + cnvBCDtoInt(data[traceIndex * ImportDef.PageSize + Session.DATE_MONTH_OFS]).ToString("D2");
				sessionLine += "/" + cnvBCDtoInt(data[traceIndex * ImportDef.PageSize + Session.DATE_DAY_OFS]).ToString("D2") + " ";
				sessionLine += cnvBCDtoInt(data[traceIndex * ImportDef.PageSize + Session.DATE_HOUR_OFS]).ToString("D2") + ":";
				sessionLine += cnvBCDtoInt(data[traceIndex * ImportDef.PageSize + Session.DATE_MINUTE_OFS]).ToString("D2") + ":";
				sessionLine += cnvBCDtoInt(data[traceIndex * ImportDef.PageSize + Session.DATE_SECOND_OFS]).ToString("D2");

				DateTime nextTime = DateTime.ParseExact(sessionLine, DEFS.DATE_FORM, null);

				sessionLine = sessionLine + "," + sessionNumOld.ToString("##0") + ",";
				// Info byte bit 4 is written as the memory mode field and bit 3 as the event flag,
				// each 0 or 1, in the order of the summary line.
				sessionLine = sessionLine + ((data[traceIndex * ImportDef.PageSize + Session.INFO_OFS] >> 4) & 0x01).ToString("0") + ",";
				sessionLine = sessionLine + ((data[traceIndex * ImportDef.PageSize + Session.INFO_OFS] >> 3) & 0x01).ToString("0") + ",";
				// Interval number 0 is rejected because readings are timed with
				// intervalArray[intervalNo - 1].
				int intervalNo = (data[traceIndex * ImportDef.PageSize + Session.INFO_OFS] & Session.INTERVAL_BIT);
				if (intervalNo == 0)
				{
					throw new System.ArgumentOutOfRangeException(ResourceMng.Instance.resMgr.GetString("IntervalIsZero"));
				}
				sessionLine += intervalNo.ToString("0");
				///> インポート先フォルダパス取得
				string pathName = importPath + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
				importPathDate = pathName;
				System.IO.Directory.CreateDirectory(pathName);

				string newFileName = pathName + "\\Session" + sessionNumOld.ToString("000") + ".csv";
				System.IO.FileStream fs = System.IO.File.Create(newFileName);
				fs.Close();
				StreamWriter FileWriter = new StreamWriter(newFileName, true, System.Text.Encoding.GetEncoding("us-ascii"));
				int lastRecord = 0;
				int record = 0;
				string Line;
				byte[] valueBytes = new byte[3];
				// Pages are read from the start page for as long as they carry the same session
				// number; within a page, reading stops at the first slot whose two value bytes
				// both equal NOT_DATA.
				for (record = traceIndex; (record < Session.LAST_PAGE) && (sessionNumOld == data[record * ImportDef.PageSize + Session.NUM_OFS]); record++)
				{
					for (int reading = 0; reading < Session.DATA_CNT; reading++)
					{
						System.Array.Copy(data, (record * ImportDef.PageSize) + Session.DATA_OFS + (reading * MeasValue.SIZE), valueBytes, 0, MeasValue.SIZE);
						if ((valueBytes[MeasValue.VALH_OFS] == MeasValue.NOT_DATA) && (valueBytes[MeasValue.VALL_OFS] == MeasValue.NOT_DATA))
						{
							break;
						}
						Line = nextTime.ToString(DEFS.DATE_FORM) + ", ";
						Line += chgValueToStr(ref valueBytes);
						FileWriter.WriteLine(Line);
						// Each reading moves the time on by one interval; interval 4, for example,
						// adds 60 seconds.
						nextTime = nextTime.AddSeconds(intervalArray[intervalNo - 1]);

					}
					lastRecord = record;
					progressVal += ImportDef.PageSize;
					progressUpdate(progressVal);
				}

				// When the session began partway through memory, its remaining pages are read from
				// page 0 up to the start page, so the session continues across the wrap.
				if (traceIndex != 0)
				{
					for (record = 0; (record < traceIndex) && (sessionNumOld == data[record * ImportDef.PageSize + Session.NUM_OFS]); record++)
					{
						for (int reading = 0; reading < Session.DATA_CNT; reading++)
						{
							System.Array.Copy(data, (record * ImportDef.PageSize) + Session.DATA_OFS + (reading * MeasValue.SIZE), valueBytes, 0, MeasValue.SIZE);
							if ((valueBytes[MeasValue.VALH_OFS] == MeasValue.NOT_DATA) && (valueBytes[MeasValue.VALL_OFS] == MeasValue.NOT_DATA))
							{
								break;
							}
							Line = nextTime.ToString(DEFS.DATE_FORM) + ", ";
							Line += chgValueToStr(ref valueBytes);
							FileWriter.WriteLine(Line);
							nextTime = nextTime.AddSeconds(intervalArray[intervalNo - 1]);
						}
						lastRecord = record;
						progressVal += ImportDef.PageSize;
						progressUpdate(progressVal);
					}
				}
				FileWriter.WriteLine("");
				FileWriter.WriteLine(sessionLine);
				FileWriter.Close();
				// The scan for further sessions starts at the page after the last one written.
				int nextRecord = lastRecord + 1;
				int endRecord;
				// Without a wrap the scan runs to LAST_PAGE; with one it stops at the first
				// session's start page.
				if (traceIndex == 0)
				{
					endRecord = Session.LAST_PAGE;
				}
				else
				{
					endRecord = traceIndex;
				}
				// -1 matches no byte value, so the first page scanned always starts a new file.
				sessionNumOld = -1;
				int scanRecord = nextRecord;
				while (scanRecord < endRecord)
				{

					if (sessionNumOld != data[scanRecord * ImportDef.PageSize + Session.NUM_OFS])
					{
						sessionNumOld = data[scanRecord * ImportDef.PageSize + Session.NUM_OFS];
						sessionLine = null;
						// A page whose number byte and info byte are both 0xFF ends the scan.
						if ((sessionNumOld == 0xFF) && (data[scanRecord * ImportDef.PageSize + Session.INFO_OFS] == 0xFF))
						{
							break;
						}
						sessionLine = "20" + cnvBCDtoInt(data[scanRecord * ImportDef.PageSize + Session.DATE_OFS]).ToString("D2");
						sessionLine = sessionLine + "/" + cnvBCDtoInt(data[scanRecord * ImportDef.PageSize + Session.DATE_MONTH_OFS]).ToString("D2");
						sessionLine = sessionLine + "/" + cnvBCDtoInt(data[scanRecord * ImportDef.PageSize + Session.DATE_DAY_OFS]).ToString("D2") + " ";
						sessionLine = sessionLine + cnvBCDtoInt(data[scanRecord * ImportDef.PageSize + Session.DATE_HOUR_OFS]).ToString("D2") + ":";
						sessionLine = sessionLine + cnvBCDtoInt(data[scanRecord * ImportDef.PageSize + Session.DATE_MINUTE_OFS]).ToString("D2") + ":";
						sessionLine = sessionLine + cnvBCDtoInt(data[scanRecord * ImportDef.PageSize + Session.DATE_SECOND_OFS]).ToString("D2");
						nextTime = DateTime.ParseExact(sessionLine, DEFS.DATE_FORM, null);
						sessionLine = sessionLine + "," + sessionNumOld.ToString("##0") + ",";
						sessionLine = sessionLine + ((data[scanRecord * ImportDef.PageSize + Session.INFO_OFS] >> 4) & 0x01).ToString("0") + ",";
						sessionLine = sessionLine + ((data[scanRecord * ImportDef.PageSize + Session.INFO_OFS] >> 3) & 0x01).ToString("0") + ",";
						intervalNo = (data[scanRecord * ImportDef.PageSize + Session.INFO_OFS] & Session.INTERVAL_BIT);
						sessionLine = sessionLine + intervalNo.ToString("0");
						newFileName = pathName + "\\Session" + sessionNumOld.ToString("000") + ".csv";
						fs = System.IO.File.Create(newFileName);
						fs.Close();
					}
					FileWriter = new StreamWriter(newFileName, true, System.Text.Encoding.GetEncoding("us-ascii"));
					for (; scanRecord < endRecord; scanRecord++)
					{
						if (sessionNumOld != data[scanRecord * ImportDef.PageSize + Session.NUM_OFS])
							break;
						for (int reading = 0; reading < Session.DATA_CNT; reading++)
						{
							System.Array.Copy(data, (scanRecord * ImportDef.PageSize) + Session.DATA_OFS + (reading * MeasValue.SIZE), valueBytes, 0, MeasValue.SIZE);
							if ((valueBytes[MeasValue.VALH_OFS] == MeasValue.NOT_DATA) && (valueBytes[MeasValue.VALL_OFS] == MeasValue.NOT_DATA))
							{
								break;
							}
							Line = nextTime.ToString(DEFS.DATE_FORM) + ", ";
							Line += chgValueToStr(ref valueBytes);
							FileWriter.WriteLine(Line);
							nextTime = nextTime.AddSeconds(intervalArray[intervalNo - 1]);
						}
					}
					// A run ends either at endRecord or at a page with another session number, and
					// both cases add the blank line and the summary line.
					bool CloseFlag = false;
					if (scanRecord >= endRecord)
					{
						//ファイル終端
						CloseFlag = true;
					}
					else
					{
						if (sessionNumOld != data[scanRecord * ImportDef.PageSize + Session.NUM_OFS])
						{
							//次セッション
							CloseFlag = true;
						}
					}
					if (CloseFlag == true)
					{
						FileWriter.WriteLine("");
						FileWriter.WriteLine(sessionLine);
						FileWriter.Close();
					}
					progressVal += ImportDef.PageSize;
					progressUpdate(progressVal);
				}
				// 0xFF at the memo offset of the first memo page means there are no memos, and the
				// method returns before the log file is deleted.
				if (data[Session.LAST_PAGE * ImportDef.PageSize + Session.MEMO_OFS] == 0xFF)
				{
					if (impPrgFrm != null)
					{
						impPrgFrm.Close();
					}
					return ret;
				}
				/*
				 * メモ読込み
				 */
				newFileName = pathName + "\\Memo.csv";
				fs = System.IO.File.Create(newFileName);
				fs.Close();
				FileWriter = new StreamWriter(newFileName, true, System.Text.Encoding.GetEncoding("us-ascii"));
				// Memo pages follow the session pages up to MEMO_LAST_PAGE; each holds up to
				// MEMO_CNT values, written one per line without time stamps.
				for (record = Session.LAST_PAGE; record < Session.MEMO_LAST_PAGE; record++)
				{
					for (int reading = 0; reading < Session.MEMO_CNT; reading++)
					{
						System.Array.Copy(data, (record * ImportDef.PageSize) + (reading * MeasValue.SIZE), valueBytes, 0, MeasValue.SIZE);
						if ((valueBytes[MeasValue.VALH_OFS] == MeasValue.NOT_DATA) && (valueBytes[MeasValue.VALL_OFS] == MeasValue.NOT_DATA))
						{
							break;
						}
						Line = chgValueToStr(ref valueBytes);
						FileWriter.WriteLine(Line);
					}
					progressVal += ImportDef.PageSize;
					progressUpdate(progressVal);
				}
				FileWriter.Close();
				if (impPrgFrm != null)
				{
					impPrgFrm.Close();
				}
				/*
				 * ファイル後始末
				 */
				System.IO.File.Delete(binName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				if (impPrgFrm != null)
				{
					impPrgFrm.Close();
				}
				// Any failure reports its message and returns false, so getDataOnInterval does not
				// display the folder.
				ret = false;
			}
			return ret;
		}

		public void progressUpdate(int size)
		{
			if (impPrgFrm != null)
			{
				if (size < 1024)
				{
					impPrgFrm.setText(size.ToString() + ResourceMng.Instance.resMgr.GetString("ImportProgress"));
				}
				else
				{
					impPrgFrm.setText((size / 1024).ToString() + "K" + ResourceMng.Instance.resMgr.GetString("ImportProgress"));
				}
				// The bar value is the share of ImportTotalSize; half the total with a maximum of
				// 100, for example, gives 50.
				int cnt = size * impPrgFrm.ProgressMaxValue / Data.ImportTotalSize;
				impPrgFrm.changeValue(cnt);
			}
		}
		public String chgValueToStr(ref Byte[] value)
		{
			String recvValueStr = null;
			// The sign bit puts MeasValue.MINUS in front; the OL bit then adds OL in place of a
			// number.
			if ((value[MeasValue.INF_OFS] & MeasValue.SIGN_BIT) == MeasValue.SIGN_BIT)
			{
				recvValueStr = MeasValue.MINUS;
			}
			if ((value[MeasValue.INF_OFS] & MeasValue.OL_BIT) == MeasValue.OL_BIT)
			{
				recvValueStr = recvValueStr + MeasValue.OL;
			}
			else
			{

				// The value is a 16-bit unsigned number from the high and low bytes divided by 10
				// to the power decPoint; 0x04D2 (1234) with decPoint 2, for example, gives 12.34.
				int decPoint = value[MeasValue.INF_OFS] & MeasValue.DECP_BIT;
				double valueDouble = ((UInt16)((value[MeasValue.VALH_OFS] << 8) | value[MeasValue.VALL_OFS]));
				valueDouble = valueDouble / Math.Pow(10, decPoint);
				String[] decimalFormat = { "####0", "###0.0", "##0.00" };
				// Only 0 to 2 decimal places have a format; any other count shows an error and
				// returns null.
				if (decPoint <= 2)
				{
					recvValueStr = recvValueStr + valueDouble.ToString(decimalFormat[decPoint]);
				}
				else
				{
					System.Windows.Forms.MessageBox.Show(ResourceMng.Instance.resMgr.GetString("ImportDataDecPoint1") + decPoint.ToString() + ResourceMng.Instance.resMgr.GetString("ImportDataDecPoint2"), APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return null;
				}
			}
			if ((value[MeasValue.INF_OFS] & MeasValue.BAT_BIT) == MeasValue.BAT_BIT)
			{
				// The low-battery bit adds a third field, which gives the three-field line that
				// the loaders check for a low-battery event.
				recvValueStr = recvValueStr + ", LB";
			}
			return recvValueStr;
		}
		public void dispUIfromCsv()
		{
			// Collects every CSV under the folder of the last conversion, subfolders included;
			// importPathDate is set by convertBinToCsv before it writes any file.
			string[] cSession = System.IO.Directory.GetFiles(importPathDate, "*.csv", System.IO.SearchOption.AllDirectories);
			///> UIをモードを判定し更新する
			dispWholeUI(cSession);
		}

		private void MainFormTimer_Tick(object sender, EventArgs e)
		{
			// In state 5 or 6, each 500 ms tick counts toward SYS_DEF.RCV_TIME_OUT, and a received
			// chunk or reply resets the count.
			if (MeasureState.Instance.State == 5)
			{
				rcvWaitCounter++;
				if (SYS_DEF.RCV_TIME_OUT < rcvWaitCounter)
				{
					// On timeout the import is abandoned: the state goes back to 1, the byte count
					// reached is reported, and the progress form and binary file are closed.
					MeasureState.Instance.State = 1;
					rcvWaitCounter = 0;
					MessageBox.Show(ResourceMng.Instance.resMgr.GetString("ImportFailure1") + rsvLen.ToString() + ResourceMng.Instance.resMgr.GetString("ImportFailure2"), APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
					if (impPrgFrm != null)
					{
						impPrgFrm.Close();
					}
					if (impBinaryFile != null)
						impBinaryFile.Close();
				}
			}
			else if (MeasureState.Instance.State == 6)
			{
				rcvWaitCounter++;
				if (SYS_DEF.RCV_TIME_OUT < this.rcvWaitCounter)
				{
					MeasureState.Instance.State = 1;
					rcvWaitCounter = 0;
					MessageBox.Show(ResourceMng.Instance.resMgr.GetString("NotResponseForDateInfo"), APP.NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void initUiSizeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//初期サイズ
			this.Height = defaultHeight;
			this.Width = defaultWidth;
			this.Location = this.defaultLocation;
			this.WindowState = FormWindowState.Normal;

		}
		private void JpnToolStripMenuItem_Click(object sender, EventArgs e)
		{
			///> 選択状態を修正
			JpnToolStripMenuItem.Checked = true;
			USToolStripMenuItem.Checked = false;
			///> 設定ファイル更新
			SettingData.Instance.Language = LANGUAGE.JAPANESE;
			// The choice is saved first, then the resource manager is reloaded for it, and
			// setTexts applies the new strings to the menus, headers and session labels.
			SettingData.SaveToXmlFile();
			///> 言語リソースファイルを選択
			ResourceMng.Instance.setResourceManager();
			///> 各表示項目にテキスト設定
			this.setTexts();

		}

		private void USToolStripMenuItem_Click(object sender, EventArgs e)
		{
			///> 選択状態を修正
			JpnToolStripMenuItem.Checked = false;
			USToolStripMenuItem.Checked = true;
			///> 設定ファイル更新
			SettingData.Instance.Language = LANGUAGE.ENGLISH;
			SettingData.SaveToXmlFile();
			///> 言語リソースファイルを選択
			ResourceMng.Instance.setResourceManager();
			///> 各表示項目にテキスト設定
			this.setTexts();
		}
		private void VersionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			VersionForm tmp = new VersionForm();
			tmp.Show();
		}
		private void WebToolStripMenuItem_Click(object sender, EventArgs e)
		{
			openWithShell("http://www.meter-vendor.example/");
		}
		/// <summary>
		/// ファイル・URLをデスクトップの既定のアプリで開く。Mono はシェル実行で xdg-open を
		/// 呼ばないので、Unix では xdg-open に渡す。
		/// </summary>
		private static void openWithShell(string target)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
			{
				// Backslashes become slashes and the target is quoted, so relative help paths with
				// spaces reach xdg-open intact.
				System.Diagnostics.Process.Start("xdg-open", "\"" + target.Replace('\\', '/') + "\"");
			}
			else
			{
				System.Diagnostics.Process.Start(target);
			}
		}
		[DllImport("user32.dll")]
		private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

		[DllImport("user32.dll")]
		private static extern int GetMenuItemCount(IntPtr hMenu);

		[DllImport("user32.dll")]
		private static extern bool DrawMenuBar(IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern bool RemoveMenu(IntPtr hMenu, uint uPosition, uint uFlags);
    }
}
