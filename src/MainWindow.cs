/*
 * Lists the installed font families, lets the user check some of them and pick a size range and
 * styles, and builds a rich-text report that shows the entered text in every chosen combination.
 * Settings come from Configurations when the window loads and are written back when it closes.
 * Report generation runs on the UI thread and pumps messages between samples, so the cancel
 * command can set a shared flag that the generation loops poll. The finished report can be saved
 * as RTF, or printed and previewed page by page, with a shared character position carried from one
 * PrintPage event to the next.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Zalbemex.Tools.FontReports
{
	/// <summary>
	/// MainWindow の概要の説明です。
	/// </summary>
	public class MainWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the settings loaded in MainWindow_Load; MainWindow_Closing writes into it, so it
		/// depends on Load having run first.
		/// </summary>
		private Configurations _config;
		private Configurations Config
		{
			set {this._config = value;}
			get {return this._config;}
		}

		/// <summary>
		/// Set by doCancel and MainWindow_Closing and read by doExecute and CreateFontPreview; it
		/// is checked only between fonts and between sizes, so a cancel takes effect after the
		/// sample being written.
		/// </summary>
		private bool _reportCancel = false;
		private bool ReportCancel
		{
			set {this._reportCancel = value;}
			get {return this._reportCancel;}
		}

		private System.Windows.Forms.Panel setupArea;
		private System.Windows.Forms.Panel fontSelectArea;
		private System.Windows.Forms.Panel textInputArea;
		private System.Windows.Forms.ListView fontList;
		private System.Windows.Forms.ColumnHeader fontNameHeader;
		private System.Windows.Forms.TextBox textInput;
		private System.Windows.Forms.Label fontSizeLabel1;
		private System.Windows.Forms.NumericUpDown fontSizeFrom;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.NumericUpDown fontSizeTo;
		private System.Windows.Forms.Label fontSizeLabel2;
		private System.Windows.Forms.Panel executeArea;
		private System.Windows.Forms.Label fontSizeLabel3;
		private System.Windows.Forms.NumericUpDown fontSizeStep;
		private System.Windows.Forms.Splitter splitter2;
		private FontReportView result;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.CheckBox regular;
		private System.Windows.Forms.CheckBox bold;
		private System.Windows.Forms.CheckBox italic;
		private System.Windows.Forms.CheckBox bolditalic;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem fileMenu;
		private System.Windows.Forms.MenuItem fontMenu;
		private System.Windows.Forms.MenuItem helpMenu;
		private System.Windows.Forms.MenuItem saveAsMenu;
		private System.Windows.Forms.MenuItem menuBar1;
		private System.Windows.Forms.MenuItem exitMenu;
		private System.Windows.Forms.MenuItem reloadMenu;
		private System.Windows.Forms.MenuItem selectAllMenu;
		private System.Windows.Forms.MenuItem unSelectAllMenu;
		private System.Windows.Forms.MenuItem readmeMenu;
		private System.Windows.Forms.MenuItem aboutMenu;
		private System.Windows.Forms.ContextMenu fontListContextMenu;
		private System.Windows.Forms.MenuItem reloadContextMenu;
		private System.Windows.Forms.MenuItem contextMenuBar1;
		private System.Windows.Forms.MenuItem selectAllContextMenu;
		private System.Windows.Forms.MenuItem unSelectAllContextMenu;
		private System.Windows.Forms.MenuItem menuBar2;
		private System.Windows.Forms.PrintDialog printDialog;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
		private System.Windows.Forms.MenuItem printPreviewMenu;
		private System.Windows.Forms.MenuItem printMenu;
		private System.Windows.Forms.MenuItem menuBar3;
		private System.Windows.Forms.MenuItem menuBar4;
		private System.Windows.Forms.MenuItem useFontMenu;
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.ToolBarButton saveAsToolButton;
		private System.Windows.Forms.ToolBarButton printToolButton;
		private System.Windows.Forms.ToolBarButton separator1;
		private System.Windows.Forms.ToolBarButton executeToolButton;
		private System.Windows.Forms.MenuItem menuBar6;
		private System.Windows.Forms.ToolBarButton printPreviewToolButton;
		private System.Windows.Forms.ToolBarButton separator2;
		private System.Windows.Forms.MenuItem menuBar5;
		private System.Windows.Forms.MenuItem executeMenu;
		private System.Windows.Forms.ToolBarButton separator3;
		private System.Windows.Forms.ToolBarButton reloadToolButton;
		private System.Windows.Forms.ToolBarButton cancelToolButton;
		private System.Windows.Forms.MenuItem cancelMenu;
		private System.Windows.Forms.ImageList toolBarIcons;
		private System.Windows.Forms.ToolBarButton selectAllToolButton;
		private System.Windows.Forms.ToolBarButton unSelectAllToolButton;
		private System.Windows.Forms.ToolBarButton separator4;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		public MainWindow()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container holds the ImageList for the toolbar icons, so disposing it
			// releases those images.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Character index in the report where the next printed page begins; BeginPrint resets it
		/// to 0 and each PrintPage moves it forward.
		/// </summary>
		private int _checkPrint;
		private int CheckPrint
		{
			set {this._checkPrint = value;}
			get {return this._checkPrint;}
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainWindow));
			this.setupArea = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.fontSelectArea = new System.Windows.Forms.Panel();
			this.fontList = new System.Windows.Forms.ListView();
			this.fontNameHeader = new System.Windows.Forms.ColumnHeader();
			this.fontListContextMenu = new System.Windows.Forms.ContextMenu();
			this.reloadContextMenu = new System.Windows.Forms.MenuItem();
			this.contextMenuBar1 = new System.Windows.Forms.MenuItem();
			this.selectAllContextMenu = new System.Windows.Forms.MenuItem();
			this.unSelectAllContextMenu = new System.Windows.Forms.MenuItem();
			this.textInputArea = new System.Windows.Forms.Panel();
			this.textInput = new System.Windows.Forms.TextBox();
			this.executeArea = new System.Windows.Forms.Panel();
			this.fontSizeStep = new System.Windows.Forms.NumericUpDown();
			this.fontSizeFrom = new System.Windows.Forms.NumericUpDown();
			this.bolditalic = new System.Windows.Forms.CheckBox();
			this.italic = new System.Windows.Forms.CheckBox();
			this.bold = new System.Windows.Forms.CheckBox();
			this.regular = new System.Windows.Forms.CheckBox();
			this.fontSizeLabel1 = new System.Windows.Forms.Label();
			this.fontSizeTo = new System.Windows.Forms.NumericUpDown();
			this.fontSizeLabel2 = new System.Windows.Forms.Label();
			this.fontSizeLabel3 = new System.Windows.Forms.Label();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.result = new Zalbemex.Tools.FontReports.FontReportView();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.fileMenu = new System.Windows.Forms.MenuItem();
			this.saveAsMenu = new System.Windows.Forms.MenuItem();
			this.menuBar1 = new System.Windows.Forms.MenuItem();
			this.printMenu = new System.Windows.Forms.MenuItem();
			this.printPreviewMenu = new System.Windows.Forms.MenuItem();
			this.menuBar2 = new System.Windows.Forms.MenuItem();
			this.exitMenu = new System.Windows.Forms.MenuItem();
			this.fontMenu = new System.Windows.Forms.MenuItem();
			this.reloadMenu = new System.Windows.Forms.MenuItem();
			this.menuBar3 = new System.Windows.Forms.MenuItem();
			this.selectAllMenu = new System.Windows.Forms.MenuItem();
			this.unSelectAllMenu = new System.Windows.Forms.MenuItem();
			this.menuBar4 = new System.Windows.Forms.MenuItem();
			this.useFontMenu = new System.Windows.Forms.MenuItem();
			this.menuBar5 = new System.Windows.Forms.MenuItem();
			this.executeMenu = new System.Windows.Forms.MenuItem();
			this.cancelMenu = new System.Windows.Forms.MenuItem();
			this.helpMenu = new System.Windows.Forms.MenuItem();
			this.readmeMenu = new System.Windows.Forms.MenuItem();
			this.menuBar6 = new System.Windows.Forms.MenuItem();
			this.aboutMenu = new System.Windows.Forms.MenuItem();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.saveAsToolButton = new System.Windows.Forms.ToolBarButton();
			this.separator1 = new System.Windows.Forms.ToolBarButton();
			this.printToolButton = new System.Windows.Forms.ToolBarButton();
			this.printPreviewToolButton = new System.Windows.Forms.ToolBarButton();
			this.separator2 = new System.Windows.Forms.ToolBarButton();
			this.reloadToolButton = new System.Windows.Forms.ToolBarButton();
			this.separator3 = new System.Windows.Forms.ToolBarButton();
			this.selectAllToolButton = new System.Windows.Forms.ToolBarButton();
			this.unSelectAllToolButton = new System.Windows.Forms.ToolBarButton();
			this.separator4 = new System.Windows.Forms.ToolBarButton();
			this.executeToolButton = new System.Windows.Forms.ToolBarButton();
			this.cancelToolButton = new System.Windows.Forms.ToolBarButton();
			this.toolBarIcons = new System.Windows.Forms.ImageList(this.components);
			this.setupArea.SuspendLayout();
			this.fontSelectArea.SuspendLayout();
			this.textInputArea.SuspendLayout();
			this.executeArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontSizeStep)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fontSizeFrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fontSizeTo)).BeginInit();
			this.SuspendLayout();
			// 
			// setupArea
			// 
			this.setupArea.Controls.Add(this.splitter1);
			this.setupArea.Controls.Add(this.fontSelectArea);
			this.setupArea.Controls.Add(this.textInputArea);
			this.setupArea.Dock = System.Windows.Forms.DockStyle.Left;
			this.setupArea.Location = new System.Drawing.Point(0, 28);
			this.setupArea.Name = "setupArea";
			this.setupArea.Size = new System.Drawing.Size(232, 345);
			this.setupArea.TabIndex = 0;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 126);
			this.splitter1.MinExtra = 100;
			this.splitter1.MinSize = 120;
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(232, 3);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// fontSelectArea
			// 
			this.fontSelectArea.Controls.Add(this.fontList);
			this.fontSelectArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fontSelectArea.Location = new System.Drawing.Point(0, 0);
			this.fontSelectArea.Name = "fontSelectArea";
			this.fontSelectArea.Size = new System.Drawing.Size(232, 129);
			this.fontSelectArea.TabIndex = 0;
			// 
			// fontList
			// 
			this.fontList.CheckBoxes = true;
			this.fontList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.fontNameHeader});
			this.fontList.ContextMenu = this.fontListContextMenu;
			this.fontList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fontList.FullRowSelect = true;
			this.fontList.Location = new System.Drawing.Point(0, 0);
			this.fontList.Name = "fontList";
			this.fontList.Size = new System.Drawing.Size(232, 129);
			this.fontList.TabIndex = 0;
			this.fontList.View = System.Windows.Forms.View.Details;
			this.fontList.SelectedIndexChanged += new System.EventHandler(this.fontList_SelectedIndexChanged);
			// 
			// fontNameHeader
			// 
			this.fontNameHeader.Text = "フォント名";
			this.fontNameHeader.Width = 195;
			// 
			// fontListContextMenu
			// 
			this.fontListContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this.reloadContextMenu,
																								   this.contextMenuBar1,
																								   this.selectAllContextMenu,
																								   this.unSelectAllContextMenu});
			// 
			// reloadContextMenu
			// 
			this.reloadContextMenu.Index = 0;
			this.reloadContextMenu.Text = "最新の状態に更新(&R)";
			this.reloadContextMenu.Click += new System.EventHandler(this.reloadMenu_Click);
			// 
			// contextMenuBar1
			// 
			this.contextMenuBar1.Index = 1;
			this.contextMenuBar1.Text = "-";
			// 
			// selectAllContextMenu
			// 
			this.selectAllContextMenu.Index = 2;
			this.selectAllContextMenu.Text = "すべて選択(&C)";
			this.selectAllContextMenu.Click += new System.EventHandler(this.selectAllMenu_Click);
			// 
			// unSelectAllContextMenu
			// 
			this.unSelectAllContextMenu.Index = 3;
			this.unSelectAllContextMenu.Text = "すべての選択を解除(&U)";
			this.unSelectAllContextMenu.Click += new System.EventHandler(this.unSelectAllMenu_Click);
			// 
			// textInputArea
			// 
			this.textInputArea.Controls.Add(this.textInput);
			this.textInputArea.Controls.Add(this.executeArea);
			this.textInputArea.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.textInputArea.DockPadding.All = 2;
			this.textInputArea.Location = new System.Drawing.Point(0, 129);
			this.textInputArea.Name = "textInputArea";
			this.textInputArea.Size = new System.Drawing.Size(232, 216);
			this.textInputArea.TabIndex = 2;
			// 
			// textInput
			// 
			this.textInput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textInput.Location = new System.Drawing.Point(2, 68);
			this.textInput.Multiline = true;
			this.textInput.Name = "textInput";
			this.textInput.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textInput.Size = new System.Drawing.Size(228, 146);
			this.textInput.TabIndex = 0;
			this.textInput.Text = "ここに文字を入力";
			// 
			// executeArea
			// 
			this.executeArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.executeArea.Controls.Add(this.fontSizeStep);
			this.executeArea.Controls.Add(this.fontSizeFrom);
			this.executeArea.Controls.Add(this.bolditalic);
			this.executeArea.Controls.Add(this.italic);
			this.executeArea.Controls.Add(this.bold);
			this.executeArea.Controls.Add(this.regular);
			this.executeArea.Controls.Add(this.fontSizeLabel1);
			this.executeArea.Controls.Add(this.fontSizeTo);
			this.executeArea.Controls.Add(this.fontSizeLabel2);
			this.executeArea.Controls.Add(this.fontSizeLabel3);
			this.executeArea.Dock = System.Windows.Forms.DockStyle.Top;
			this.executeArea.Location = new System.Drawing.Point(2, 2);
			this.executeArea.Name = "executeArea";
			this.executeArea.Size = new System.Drawing.Size(228, 66);
			this.executeArea.TabIndex = 1;
			// 
			// fontSizeStep
			// 
			this.fontSizeStep.Location = new System.Drawing.Point(188, 4);
			this.fontSizeStep.Maximum = new System.Decimal(new int[] {
																		 80,
																		 0,
																		 0,
																		 0});
			this.fontSizeStep.Minimum = new System.Decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 0});
			this.fontSizeStep.Name = "fontSizeStep";
			this.fontSizeStep.Size = new System.Drawing.Size(36, 19);
			this.fontSizeStep.TabIndex = 1;
			// 
			// fontSizeFrom
			// 
			this.fontSizeFrom.Location = new System.Drawing.Point(52, 4);
			this.fontSizeFrom.Maximum = new System.Decimal(new int[] {
																		 80,
																		 0,
																		 0,
																		 0});
			this.fontSizeFrom.Minimum = new System.Decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 0});
			this.fontSizeFrom.Name = "fontSizeFrom";
			this.fontSizeFrom.Size = new System.Drawing.Size(36, 19);
			this.fontSizeFrom.TabIndex = 1;
			this.fontSizeFrom.Value = new System.Decimal(new int[] {
																	   30,
																	   0,
																	   0,
																	   0});
			this.fontSizeFrom.ValueChanged += new System.EventHandler(this.fontSizeFrom_ValueChanged);
			// 
			// bolditalic
			// 
			this.bolditalic.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bolditalic.Font = new System.Drawing.Font("MS UI Gothic", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.bolditalic.Location = new System.Drawing.Point(128, 44);
			this.bolditalic.Name = "bolditalic";
			this.bolditalic.Size = new System.Drawing.Size(84, 16);
			this.bolditalic.TabIndex = 5;
			this.bolditalic.Text = "B&old Italic";
			// 
			// italic
			// 
			this.italic.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.italic.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.italic.Location = new System.Drawing.Point(128, 28);
			this.italic.Name = "italic";
			this.italic.Size = new System.Drawing.Size(84, 16);
			this.italic.TabIndex = 3;
			this.italic.Text = "&Italic";
			// 
			// bold
			// 
			this.bold.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bold.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.bold.Location = new System.Drawing.Point(8, 44);
			this.bold.Name = "bold";
			this.bold.Size = new System.Drawing.Size(84, 16);
			this.bold.TabIndex = 4;
			this.bold.Text = "&Bold";
			// 
			// regular
			// 
			this.regular.Checked = true;
			this.regular.CheckState = System.Windows.Forms.CheckState.Checked;
			this.regular.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.regular.Location = new System.Drawing.Point(8, 28);
			this.regular.Name = "regular";
			this.regular.Size = new System.Drawing.Size(84, 16);
			this.regular.TabIndex = 2;
			this.regular.Text = "&Regular";
			// 
			// fontSizeLabel1
			// 
			this.fontSizeLabel1.Location = new System.Drawing.Point(0, 8);
			this.fontSizeLabel1.Name = "fontSizeLabel1";
			this.fontSizeLabel1.Size = new System.Drawing.Size(52, 12);
			this.fontSizeLabel1.TabIndex = 0;
			this.fontSizeLabel1.Text = "サイズ(&S):";
			this.fontSizeLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// fontSizeTo
			// 
			this.fontSizeTo.Location = new System.Drawing.Point(104, 4);
			this.fontSizeTo.Maximum = new System.Decimal(new int[] {
																	   80,
																	   0,
																	   0,
																	   0});
			this.fontSizeTo.Minimum = new System.Decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   0});
			this.fontSizeTo.Name = "fontSizeTo";
			this.fontSizeTo.Size = new System.Drawing.Size(36, 19);
			this.fontSizeTo.TabIndex = 1;
			this.fontSizeTo.Value = new System.Decimal(new int[] {
																	 30,
																	 0,
																	 0,
																	 0});
			// 
			// fontSizeLabel2
			// 
			this.fontSizeLabel2.Location = new System.Drawing.Point(88, 8);
			this.fontSizeLabel2.Name = "fontSizeLabel2";
			this.fontSizeLabel2.Size = new System.Drawing.Size(16, 12);
			this.fontSizeLabel2.TabIndex = 0;
			this.fontSizeLabel2.Text = "～";
			this.fontSizeLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// fontSizeLabel3
			// 
			this.fontSizeLabel3.Location = new System.Drawing.Point(140, 8);
			this.fontSizeLabel3.Name = "fontSizeLabel3";
			this.fontSizeLabel3.Size = new System.Drawing.Size(48, 12);
			this.fontSizeLabel3.TabIndex = 0;
			this.fontSizeLabel3.Text = "増分(&T):";
			this.fontSizeLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// splitter2
			// 
			this.splitter2.Location = new System.Drawing.Point(232, 28);
			this.splitter2.MinExtra = 0;
			this.splitter2.MinSize = 232;
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(3, 345);
			this.splitter2.TabIndex = 0;
			this.splitter2.TabStop = false;
			// 
			// result
			// 
			this.result.Dock = System.Windows.Forms.DockStyle.Fill;
			this.result.Location = new System.Drawing.Point(235, 28);
			this.result.Name = "result";
			this.result.Size = new System.Drawing.Size(429, 345);
			this.result.TabIndex = 1;
			this.result.Text = "";
			this.result.WordWrap = false;
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 373);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(664, 22);
			this.statusBar.TabIndex = 2;
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.fileMenu,
																					 this.fontMenu,
																					 this.helpMenu});
			// 
			// fileMenu
			// 
			this.fileMenu.Index = 0;
			this.fileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.saveAsMenu,
																					 this.menuBar1,
																					 this.printMenu,
																					 this.printPreviewMenu,
																					 this.menuBar2,
																					 this.exitMenu});
			this.fileMenu.Text = "ファイル(&F)";
			// 
			// saveAsMenu
			// 
			this.saveAsMenu.Index = 0;
			this.saveAsMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.saveAsMenu.Text = "名前を付けて保存(&A)...";
			this.saveAsMenu.Click += new System.EventHandler(this.saveAsMenu_Click);
			// 
			// menuBar1
			// 
			this.menuBar1.Index = 1;
			this.menuBar1.Text = "-";
			// 
			// printMenu
			// 
			this.printMenu.Index = 2;
			this.printMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.printMenu.Text = "印刷(&P)...";
			this.printMenu.Click += new System.EventHandler(this.printMenu_Click);
			// 
			// printPreviewMenu
			// 
			this.printPreviewMenu.Index = 3;
			this.printPreviewMenu.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftP;
			this.printPreviewMenu.Text = "印刷プレビュー(&V)...";
			this.printPreviewMenu.Click += new System.EventHandler(this.printPreviewMenu_Click);
			// 
			// menuBar2
			// 
			this.menuBar2.Index = 4;
			this.menuBar2.Text = "-";
			// 
			// exitMenu
			// 
			this.exitMenu.Index = 5;
			this.exitMenu.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.exitMenu.Text = "終了(&X)";
			this.exitMenu.Click += new System.EventHandler(this.exitMenu_Click);
			// 
			// fontMenu
			// 
			this.fontMenu.Index = 1;
			this.fontMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.reloadMenu,
																					 this.menuBar3,
																					 this.selectAllMenu,
																					 this.unSelectAllMenu,
																					 this.menuBar4,
																					 this.useFontMenu,
																					 this.menuBar5,
																					 this.executeMenu,
																					 this.cancelMenu});
			this.fontMenu.Text = "フォント(&O)";
			// 
			// reloadMenu
			// 
			this.reloadMenu.Index = 0;
			this.reloadMenu.Shortcut = System.Windows.Forms.Shortcut.F5;
			this.reloadMenu.Text = "最新の状態に更新(&R)";
			this.reloadMenu.Click += new System.EventHandler(this.reloadMenu_Click);
			// 
			// menuBar3
			// 
			this.menuBar3.Index = 1;
			this.menuBar3.Text = "-";
			// 
			// selectAllMenu
			// 
			this.selectAllMenu.Index = 2;
			this.selectAllMenu.Text = "すべて選択(&C)";
			this.selectAllMenu.Click += new System.EventHandler(this.selectAllMenu_Click);
			// 
			// unSelectAllMenu
			// 
			this.unSelectAllMenu.Index = 3;
			this.unSelectAllMenu.Text = "すべての選択を解除(&U)";
			this.unSelectAllMenu.Click += new System.EventHandler(this.unSelectAllMenu_Click);
			// 
			// menuBar4
			// 
			this.menuBar4.Index = 4;
			this.menuBar4.Text = "-";
			// 
			// useFontMenu
			// 
			this.useFontMenu.Index = 5;
			this.useFontMenu.Text = "テキスト欄で選択フォントを使用(&U)";
			this.useFontMenu.Click += new System.EventHandler(this.useFontMenu_Click);
			// 
			// menuBar5
			// 
			this.menuBar5.Index = 6;
			this.menuBar5.Text = "-";
			// 
			// executeMenu
			// 
			this.executeMenu.Index = 7;
			this.executeMenu.Shortcut = System.Windows.Forms.Shortcut.F8;
			this.executeMenu.Text = "フォント レポートの生成(&E)";
			this.executeMenu.Click += new System.EventHandler(this.executeMenu_Click);
			// 
			// cancelMenu
			// 
			this.cancelMenu.Enabled = false;
			this.cancelMenu.Index = 8;
			this.cancelMenu.Shortcut = System.Windows.Forms.Shortcut.F9;
			this.cancelMenu.Text = "レポート生成の中止(&D)";
			this.cancelMenu.Click += new System.EventHandler(this.cancelMenu_Click);
			// 
			// helpMenu
			// 
			this.helpMenu.Index = 2;
			this.helpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.readmeMenu,
																					 this.menuBar6,
																					 this.aboutMenu});
			this.helpMenu.Text = "ヘルプ(&H)";
			// 
			// readmeMenu
			// 
			this.readmeMenu.Index = 0;
			this.readmeMenu.Text = "readme を開く(&R)";
			this.readmeMenu.Click += new System.EventHandler(this.readmeMenu_Click);
			// 
			// menuBar6
			// 
			this.menuBar6.Index = 1;
			this.menuBar6.Text = "-";
			// 
			// aboutMenu
			// 
			this.aboutMenu.Index = 2;
			this.aboutMenu.Text = "バージョン情報(&A)";
			this.aboutMenu.Click += new System.EventHandler(this.aboutMenu_Click);
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			// 
			// printDocument
			// 
			this.printDocument.DocumentName = "フォント レポート";
			this.printDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_BeginPrint);
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// printPreviewDialog
			// 
			this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog.Document = this.printDocument;
			this.printPreviewDialog.Enabled = true;
			this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
			this.printPreviewDialog.Location = new System.Drawing.Point(386, 17);
			this.printPreviewDialog.MinimumSize = new System.Drawing.Size(375, 250);
			this.printPreviewDialog.Name = "printPreviewDialog";
			this.printPreviewDialog.TransparencyKey = System.Drawing.Color.Empty;
			this.printPreviewDialog.UseAntiAlias = true;
			this.printPreviewDialog.Visible = false;
			// 
			// toolBar
			// 
			this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.saveAsToolButton,
																					   this.separator1,
																					   this.printToolButton,
																					   this.printPreviewToolButton,
																					   this.separator2,
																					   this.reloadToolButton,
																					   this.separator3,
																					   this.selectAllToolButton,
																					   this.unSelectAllToolButton,
																					   this.separator4,
																					   this.executeToolButton,
																					   this.cancelToolButton});
			this.toolBar.DropDownArrows = true;
			this.toolBar.ImageList = this.toolBarIcons;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(664, 28);
			this.toolBar.TabIndex = 3;
			this.toolBar.Wrappable = false;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// saveAsToolButton
			// 
			this.saveAsToolButton.ImageIndex = 0;
			this.saveAsToolButton.ToolTipText = "名前をつけて保存";
			// 
			// separator1
			// 
			this.separator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// printToolButton
			// 
			this.printToolButton.ImageIndex = 1;
			this.printToolButton.ToolTipText = "印刷";
			// 
			// printPreviewToolButton
			// 
			this.printPreviewToolButton.ImageIndex = 2;
			this.printPreviewToolButton.ToolTipText = "印刷プレビュー";
			// 
			// separator2
			// 
			this.separator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// reloadToolButton
			// 
			this.reloadToolButton.ImageIndex = 3;
			this.reloadToolButton.ToolTipText = "最新の状態に更新";
			// 
			// separator3
			// 
			this.separator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// selectAllToolButton
			// 
			this.selectAllToolButton.ImageIndex = 4;
			this.selectAllToolButton.ToolTipText = "すべて選択";
			// 
			// unSelectAllToolButton
			// 
			this.unSelectAllToolButton.ImageIndex = 5;
			this.unSelectAllToolButton.ToolTipText = "すべての選択を解除";
			// 
			// separator4
			// 
			this.separator4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// executeToolButton
			// 
			this.executeToolButton.ImageIndex = 6;
			this.executeToolButton.ToolTipText = "フォント レポートの生成";
			// 
			// cancelToolButton
			// 
			this.cancelToolButton.Enabled = false;
			this.cancelToolButton.ImageIndex = 7;
			this.cancelToolButton.ToolTipText = "レポート生成の中止";
			// 
			// toolBarIcons
			// 
			this.toolBarIcons.ImageSize = new System.Drawing.Size(16, 16);
			this.toolBarIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("toolBarIcons.ImageStream")));
			this.toolBarIcons.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// MainWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(664, 395);
			this.Controls.Add(this.result);
			this.Controls.Add(this.splitter2);
			this.Controls.Add(this.setupArea);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.toolBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.MinimumSize = new System.Drawing.Size(300, 300);
			this.Name = "MainWindow";
			this.Text = "MM Font Reports";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainWindow_Closing);
			this.Load += new System.EventHandler(this.MainWindow_Load);
			this.setupArea.ResumeLayout(false);
			this.fontSelectArea.ResumeLayout(false);
			this.textInputArea.ResumeLayout(false);
			this.executeArea.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fontSizeStep)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fontSizeFrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fontSizeTo)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Blocks until the window is closed, so Closing and the settings save run before Main
			// returns.
			Application.Run(new MainWindow());
		}

		// ウィンドウのロード時に呼ばれる
		private void MainWindow_Load(object sender, System.EventArgs e)
		{
			// Every setting applied below comes from this object, and the same object is written
			// back on closing.
			Config = Configurations.LoadXml();

			this.Location = Config.Location;
			this.Size = Config.Size;
			this.textInput.Text = Config.Text;
			// NumericUpDown throws if the stored value is outside its range of 1 to 80.
			this.fontSizeFrom.Value = Config.FontSizeFrom;
			this.fontSizeTo.Value = Config.FontSizeTo;
			this.fontSizeStep.Value = Config.FontSizeStep;
			this.regular.Checked = Config.Regular;
			this.bold.Checked = Config.Bold;
			this.italic.Checked = Config.Italic;
			this.bolditalic.Checked = Config.BoldItalic;
			// The panel width and height set the splitter positions, so the user's layout comes
			// back.
			this.setupArea.Width = Config.SetupAreaWidth;
			this.textInputArea.Height = Config.TextInputAreaHeight;
			this.fontNameHeader.Width = Config.FontNameHeaderWidth;
			this.useFontMenu.Checked = Config.UseFont;

			// The font list is filled only after all the settings above, including useFontMenu,
			// have been restored.
			reloadFontList();
		}

		// ウィンドウが閉じた時に呼ばれる
		private void MainWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Stops a report still being generated, so its loop does not run on in the closed
			// window.
			ReportCancel = true;

			// A minimized or maximized window reports a Location and Size for that state, so the
			// window is restored first and the normal bounds are saved.
			this.WindowState = FormWindowState.Normal;

			Config.Location = this.Location;
			Config.Size = this.Size;
			Config.Text = this.textInput.Text;
			Config.FontSizeFrom = this.fontSizeFrom.Value;
			Config.FontSizeTo = this.fontSizeTo.Value;
			Config.FontSizeStep = this.fontSizeStep.Value;
			Config.Regular = this.regular.Checked;
			Config.Bold = this.bold.Checked;
			Config.Italic = this.italic.Checked;
			Config.BoldItalic = this.bolditalic.Checked;
			Config.SetupAreaWidth = this.setupArea.Width;
			Config.TextInputAreaHeight = this.textInputArea.Height;
			Config.FontNameHeaderWidth = this.fontNameHeader.Width;
			Config.UseFont = this.useFontMenu.Checked;

			// Runs on every close, including Close from the exit menu, so settings are saved
			// however the window is shut.
			Configurations.OutXml(Config);
		}

	
		// フォントの一覧を更新する関数
		private void reloadFontList()
		{
			System.Drawing.Text.InstalledFontCollection fontCollection
				= new System.Drawing.Text.InstalledFontCollection();

			FontFamily[] fontFamilies = fontCollection.Families;

			// Clearing drops every check mark, so reloading forgets which fonts were checked.
			fontList.Items.Clear();
			foreach (FontFamily fontFamily in fontFamilies)
			{
				// Only families offering a Regular style are listed; doUsingFont builds a Regular
				// font from the selected family.
				if (fontFamily.IsStyleAvailable(FontStyle.Regular))
				{
					ListViewItem listViewItem
						= new ListViewItem(fontFamily.Name);
					// The FontFamily is kept in Tag so that later code casts it back instead of
					// looking the family up by name.
					listViewItem.Tag = fontFamily;
					fontList.Items.Add(listViewItem);
				}
			}

			if (0 < fontList.Items.Count)
			{
				// Selecting the first item gives doUsingFont a font to use in the text box.
				fontList.Items[0].Selected = true;
				statusBar.Text = fontList.Items.Count.ToString() + " 個のフォント";
			}
			else
			{
				statusBar.Text = "フォントが見つかりません。";
			}

		}

		/// <summary>
		/// Runs synchronously on the UI thread; the execute commands are disabled so that a second
		/// run cannot begin while CreateFontPreview pumps messages.
		/// </summary>
		private void doExecute()
		{
			result.Clear();

			ReportCancel = false;
			this.executeMenu.Enabled = false;
			this.cancelMenu.Enabled = true;
			this.executeToolButton.Enabled = false;
			this.cancelToolButton.Enabled = true;

			// The newline ends each sample so that the next header starts on its own line.
			string text = textInput.Text + "\n";
			int count = 0;

			foreach (ListViewItem listViewItem in fontList.CheckedItems)
			{
				if (ReportCancel)
				{
					break;
				}

				// A blank line goes between fonts but not before the first.
				if (0 < count)
				{
					result.AppendText("\n");
				}

				// Each checked style adds one sample per size, so 2 fonts with sizes 10 to 14 in
				// steps of 2 (10, 12, 14) and Regular plus Bold give 2 × 2 × 3 = 12 samples.
				if (regular.Checked)
				{
					CreateFontPreview(
						(FontFamily)listViewItem.Tag, listViewItem.Text, text,
						(float)fontSizeFrom.Value,
						(float)fontSizeTo.Value,
						(float)fontSizeStep.Value, FontStyle.Regular);
				}

				if (bold.Checked)
				{
					CreateFontPreview(
						(FontFamily)listViewItem.Tag, listViewItem.Text, text,
						(float)fontSizeFrom.Value,
						(float)fontSizeTo.Value,
						(float)fontSizeStep.Value, FontStyle.Bold);
				}

				if (italic.Checked)
				{
					CreateFontPreview(
						(FontFamily)listViewItem.Tag, listViewItem.Text, text,
						(float)fontSizeFrom.Value,
						(float)fontSizeTo.Value,
						(float)fontSizeStep.Value, FontStyle.Italic);
				}

				if (bolditalic.Checked)
				{
					CreateFontPreview(
						(FontFamily)listViewItem.Tag, listViewItem.Text, text,
						(float)fontSizeFrom.Value,
						(float)fontSizeTo.Value,
						(float)fontSizeStep.Value, FontStyle.Bold | FontStyle.Italic);
				}

				count++;
				// Shows progress as fonts done over fonts checked, for example 3/10.
				statusBar.Text = "処理中です... " + count.ToString() + "/" + fontList.CheckedItems.Count;
			}

			// The flag is still set after the loop only if a cancel came during the run.
			if (ReportCancel)
			{
				statusBar.Text = "生成を中止しました。";
			}
			else
			{
				statusBar.Text = "生成が完了しました。";
			}

			// Reached after completion or cancel alike, so the commands always return to their
			// idle state.
			this.executeMenu.Enabled = true;
			this.cancelMenu.Enabled = false;
			this.executeToolButton.Enabled = true;
			this.cancelToolButton.Enabled = false;
		}

		private void CreateFontPreview(FontFamily fontFamily, string fontName, string text, float fontSizeFrom, float fontSizeTo, float fontSizeStep, FontStyle style)
		{
			// The step control's minimum of 1 brings size past fontSizeTo, so the loop ends. When
			// fontSizeFrom is above fontSizeTo the loop body never runs and the style adds nothing.
			for (float size = fontSizeFrom; size <= fontSizeTo; size += fontSizeStep)
			{
				if (ReportCancel)
				{
					return;
				}

				// The "G" format gives the enum names, so the header reads, for example, "Arial -
				// Bold, Italic(12)".
				result.AppendText(fontName + " - " + style.ToString("G") + "(" + size.ToString() + ")\n");
				result.AppendText(text);
				// After AppendText the new sample sits at the end, so the selection starts
				// text.Length characters before the end and spans just that sample.
				result.SelectionStart = result.Text.Length - text.Length;
				result.SelectionLength = text.Length;
				// Only the selected sample gets this font, leaving the header in the view's
				// default font.
				result.SelectionFont = new Font(fontFamily, size, style);
			
				// Processes pending input and painting; this is how a cancel click reaches
				// ReportCancel while the loop is still running.
				Application.DoEvents();
			}
		}

		// リストビューのチェックを一括で切り替える
		private void changeAll(ListView targetListView, bool checkedValue)
		{
			// Changes only check marks; the selected item, and so the font in the text box, stays
			// the same.
			foreach (ListViewItem listViewItem in targetListView.Items)
			{
				listViewItem.Checked = checkedValue;
			}

		}
		
		// 全てのフォントを選択
		private void selectAllMenu_Click(object sender, System.EventArgs e)
		{
			changeAll(this.fontList, true);
		}

		// 全てのフォントの選択を解除
		private void unSelectAllMenu_Click(object sender, System.EventArgs e)
		{
			changeAll(this.fontList, false);
		}

		// フォント一覧を更新
		private void reloadMenu_Click(object sender, System.EventArgs e)
		{
			reloadFontList();
		}

		// 終了のクリック時に呼ばれる
		private void exitMenu_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		// 名前を付けて保存のクリック時に呼ばれる
		private void saveAsMenu_Click(object sender, System.EventArgs e)
		{
			doSaveAs();
		}

		private void doSaveAs()
		{
			SaveFileDialog saveFileDialog
				= new SaveFileDialog();

			// With AddExtension off, the name the user types is used exactly as given.
			saveFileDialog.AddExtension = false;
			saveFileDialog.CheckFileExists = false;
			saveFileDialog.CheckPathExists = true;
			saveFileDialog.CreatePrompt = false;
			
			saveFileDialog.FileName = "フォントレポート.rtf";
			saveFileDialog.Filter = "リッチ テキスト形式(RTF)|*.rtf";
			saveFileDialog.FilterIndex = 1;

			if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				// RichTextBox.SaveFile with just a path writes the contents as RTF, keeping each
				// sample's font.
				result.SaveFile(saveFileDialog.FileName);
			}

		}

		private void printMenu_Click(object sender, System.EventArgs e)
		{
			doPrint();
		}

		private void doPrint()
		{
			// Fresh settings each time mean the dialog opens on the default printer rather than on
			// the last choice.
			printDialog.PrinterSettings = new PrinterSettings();

			if (printDialog.ShowDialog(this) == DialogResult.OK)
			{
				// New settings detach the dialog from the document, so the printer and copies
				// chosen in it are handed to the document here.
				printDocument.PrinterSettings = printDialog.PrinterSettings;
				// Print raises BeginPrint once and then PrintPage until HasMorePages is false.
				printDocument.Print();
			}
		}

		private void printPreviewMenu_Click(object sender, System.EventArgs e)
		{
			doPrintPreview();
		}

		private void doPrintPreview()
		{
			// The preview renders the same printDocument, so BeginPrint and PrintPage run for it
			// too and CheckPrint starts from 0 each time.
			printPreviewDialog.ShowDialog(this);
		}

		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Print on the report view gets the page start and the text end; its return value
			// becomes the start of the next page.
			CheckPrint = result.Print(CheckPrint, result.TextLength, e);

			// For example, with TextLength 5000 and a first page ending at 1800, another page is
			// requested and starts at 1800.
			if (CheckPrint < result.TextLength)
			{
				e.HasMorePages = true;
			}
			else
			{
				e.HasMorePages = false;
			}
		}

		private void printDocument_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			CheckPrint = 0;
		}

		private void aboutMenu_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show(
				Application.ProductName + "\n"
				+ "version " + Application.ProductVersion + "\n"
				+ "\n"
				+ "(c)2004 Example Author All Rights Reserved.",
				"バージョン情報", MessageBoxButtons.OK, MessageBoxIcon.Information);

		}

		/// <summary>
		/// One handler serves every button by comparing the clicked button's reference; separators
		/// match no branch and do nothing.
		/// </summary>
		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button == this.saveAsToolButton)
			{
				doSaveAs();
			}
			else if (e.Button == this.printToolButton)
			{
				doPrint();
			}
			else if (e.Button == this.printPreviewToolButton)
			{
				doPrintPreview();
			}
			else if (e.Button == this.reloadToolButton)
			{
				reloadFontList();
			}
			else if (e.Button == this.selectAllToolButton)
			{
				changeAll(this.fontList, true);
			}
			else if (e.Button == this.unSelectAllToolButton)
			{
				changeAll(this.fontList, false);
			}
			else if (e.Button == this.executeToolButton)
			{
				doExecute();
			}
			else if (e.Button == this.cancelToolButton)
			{
				doCancel();
			}

		}

		private void executeMenu_Click(object sender, System.EventArgs e)
		{
			doExecute();
		}

		private void useFontMenu_Click(object sender, System.EventArgs e)
		{
			// A MenuItem does not toggle its own check, so the handler flips it before applying
			// the font.
			this.useFontMenu.Checked = (this.useFontMenu.Checked) ? false : true;

			doUsingFont();
		}

		private void doUsingFont()
		{
			// Resets to the form font first, so turning the option off, or having no selection,
			// returns the text box to normal. A font made below for an earlier selection is then
			// no longer used, and is released.
			Font usedFont = textInput.Font;
			textInput.Font = this.Font;
			if (usedFont != this.Font)
			{
				usedFont.Dispose();
			}

			// The text box shows the first selected family at the From size in Regular style.
			if (this.useFontMenu.Checked
				&& 0 < fontList.SelectedItems.Count
				&& 0 < fontSizeFrom.Value)
			{
				textInput.Font = new Font((FontFamily)fontList.SelectedItems[0].Tag, (float)this.fontSizeFrom.Value, FontStyle.Regular);
			}
		}

		private void fontList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Also fires when the selection is cleared, and the font then falls back to the form
			// font.
			doUsingFont();
		}

		private void fontSizeFrom_ValueChanged(object sender, System.EventArgs e)
		{
			doUsingFont();
		}

		private void cancelMenu_Click(object sender, System.EventArgs e)
		{
			doCancel();
		}

		private void doCancel()
		{
			// Only sets the flag; a running report sees it at its next check.
			ReportCancel = true;
		}

		private void readmeMenu_Click(object sender, System.EventArgs e)
		{
			// Opens readme.txt from the folder of the running executable with the shell's default
			// program for that file.
			System.Diagnostics.Process.Start(
				System.IO.Path.GetDirectoryName(
					System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\readme.txt");
		}

	}
}
