/*
 * Edits the application's display settings, which live in static members of fMain, through a
 * tabbed dialog. On Load the dialog copies the static values into its controls. Apply and closing
 * both call SaveSettings, which writes the control values back to those statics and then to
 * settings.ini. Apply also makes the owning fMain instance re-read its settings, so changes show
 * at once; closing only saves them. A few checkboxes enable or disable the controls that depend on
 * them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CursorClient
{
	public class fSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabPage about;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label oLinkHome;
		private System.Windows.Forms.TabControl oTab;
		private System.Windows.Forms.TabPage main;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown oXoffset;
		private System.Windows.Forms.NumericUpDown oYoffset;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.NumericUpDown oReloadTime;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown oDisplayTime;
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.NumericUpDown oBump;
		private System.Windows.Forms.TrackBar oOpacity;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TabPage samurize;
		private System.Windows.Forms.OpenFileDialog oOpenDialog;
		private System.Windows.Forms.CheckBox oSmoothing;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox oCursorDodge;
		private System.Windows.Forms.Button oApply;
		private System.Windows.Forms.TabPage rightclick;
		private System.Windows.Forms.ListBox oContextCustom;
		private System.Windows.Forms.GroupBox oPanelContext;
		private System.Windows.Forms.Button oContextAdd;
		private System.Windows.Forms.Button oContextDel;
		private System.Windows.Forms.Button oContextUp;
		private System.Windows.Forms.Button oContextDown;
		private System.Windows.Forms.CheckBox oContextEnable;
		private System.Windows.Forms.Label oVersion;
		private System.Windows.Forms.TabPage advanced;
		private System.Windows.Forms.NumericUpDown oHideTime;
		private System.Windows.Forms.CheckBox oHide;
		private System.Windows.Forms.Button oBrowse;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox oFile;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Owning window; used only by Apply to refresh it. The settings themselves are read and
		/// written through fMain's static members, not through this instance.
		/// </summary>
		protected fMain parent;

		public fSettings(fMain _f)
		{
			InitializeComponent();
			parent=_f;
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.oTab = new System.Windows.Forms.TabControl();
			this.about = new System.Windows.Forms.TabPage();
			this.oLinkHome = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.oVersion = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.main = new System.Windows.Forms.TabPage();
			this.oCursorDodge = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.oOpacity = new System.Windows.Forms.TrackBar();
			this.oBump = new System.Windows.Forms.NumericUpDown();
			this.oSmoothing = new System.Windows.Forms.CheckBox();
			this.oDisplayTime = new System.Windows.Forms.NumericUpDown();
			this.label = new System.Windows.Forms.Label();
			this.oReloadTime = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.oYoffset = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.oXoffset = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.samurize = new System.Windows.Forms.TabPage();
			this.rightclick = new System.Windows.Forms.TabPage();
			this.oPanelContext = new System.Windows.Forms.GroupBox();
			this.oContextDown = new System.Windows.Forms.Button();
			this.oContextUp = new System.Windows.Forms.Button();
			this.oContextDel = new System.Windows.Forms.Button();
			this.oContextAdd = new System.Windows.Forms.Button();
			this.oContextCustom = new System.Windows.Forms.ListBox();
			this.oContextEnable = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.oApply = new System.Windows.Forms.Button();
			this.oOpenDialog = new System.Windows.Forms.OpenFileDialog();
			this.advanced = new System.Windows.Forms.TabPage();
			this.oHideTime = new System.Windows.Forms.NumericUpDown();
			this.oHide = new System.Windows.Forms.CheckBox();
			this.oBrowse = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.oFile = new System.Windows.Forms.TextBox();
			this.oTab.SuspendLayout();
			this.about.SuspendLayout();
			this.panel1.SuspendLayout();
			this.main.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.oOpacity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oBump)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oDisplayTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oReloadTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oYoffset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.oXoffset)).BeginInit();
			this.rightclick.SuspendLayout();
			this.oPanelContext.SuspendLayout();
			this.panel2.SuspendLayout();
			this.advanced.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.oHideTime)).BeginInit();
			this.SuspendLayout();
			// 
			// oTab
			// 
			this.oTab.Controls.Add(this.about);
			this.oTab.Controls.Add(this.main);
			this.oTab.Controls.Add(this.advanced);
			this.oTab.Controls.Add(this.samurize);
			this.oTab.Controls.Add(this.rightclick);
			this.oTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.oTab.HotTrack = true;
			this.oTab.Location = new System.Drawing.Point(0, 0);
			this.oTab.Name = "oTab";
			this.oTab.SelectedIndex = 0;
			this.oTab.Size = new System.Drawing.Size(274, 264);
			this.oTab.TabIndex = 0;
			// 
			// about
			// 
			this.about.Controls.Add(this.oLinkHome);
			this.about.Controls.Add(this.panel1);
			this.about.Location = new System.Drawing.Point(4, 22);
			this.about.Name = "about";
			this.about.Size = new System.Drawing.Size(266, 238);
			this.about.TabIndex = 0;
			this.about.Text = "About";
			// 
			// oLinkHome
			// 
			this.oLinkHome.Dock = System.Windows.Forms.DockStyle.Top;
			this.oLinkHome.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.oLinkHome.ForeColor = System.Drawing.Color.Blue;
			this.oLinkHome.Location = new System.Drawing.Point(0, 72);
			this.oLinkHome.Name = "oLinkHome";
			this.oLinkHome.Size = new System.Drawing.Size(266, 16);
			this.oLinkHome.TabIndex = 3;
			this.oLinkHome.Text = "Program homepage";
			this.oLinkHome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.oLinkHome.Click += new System.EventHandler(this.oLinkHome_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.oVersion);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(266, 72);
			this.panel1.TabIndex = 2;
			// 
			// oVersion
			// 
			this.oVersion.Dock = System.Windows.Forms.DockStyle.Top;
			this.oVersion.Location = new System.Drawing.Point(0, 40);
			this.oVersion.Name = "oVersion";
			this.oVersion.Size = new System.Drawing.Size(266, 16);
			this.oVersion.TabIndex = 2;
			this.oVersion.Text = "v X.X.XXXX.XXXX";
			this.oVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(266, 40);
			this.label1.TabIndex = 0;
			this.label1.Text = "CursorClient";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// main
			// 
			this.main.Controls.Add(this.oCursorDodge);
			this.main.Controls.Add(this.label8);
			this.main.Controls.Add(this.label6);
			this.main.Controls.Add(this.oOpacity);
			this.main.Controls.Add(this.oBump);
			this.main.Controls.Add(this.oSmoothing);
			this.main.Controls.Add(this.oDisplayTime);
			this.main.Controls.Add(this.label);
			this.main.Controls.Add(this.oReloadTime);
			this.main.Controls.Add(this.label5);
			this.main.Controls.Add(this.oYoffset);
			this.main.Controls.Add(this.label4);
			this.main.Controls.Add(this.oXoffset);
			this.main.Controls.Add(this.label3);
			this.main.Location = new System.Drawing.Point(4, 22);
			this.main.Name = "main";
			this.main.Size = new System.Drawing.Size(266, 238);
			this.main.TabIndex = 1;
			this.main.Text = "Basic";
			// 
			// oCursorDodge
			// 
			this.oCursorDodge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.oCursorDodge.Items.AddRange(new object[] {
															  "None",
															  "Dodge",
															  "Wait"});
			this.oCursorDodge.Location = new System.Drawing.Point(152, 128);
			this.oCursorDodge.Name = "oCursorDodge";
			this.oCursorDodge.Size = new System.Drawing.Size(104, 21);
			this.oCursorDodge.TabIndex = 13;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(8, 128);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(68, 16);
			this.label8.TabIndex = 12;
			this.label8.Text = "Hover action";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(8, 168);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(43, 16);
			this.label6.TabIndex = 11;
			this.label6.Text = "Opacity";
			// 
			// oOpacity
			// 
			this.oOpacity.LargeChange = 64;
			this.oOpacity.Location = new System.Drawing.Point(8, 192);
			this.oOpacity.Maximum = 255;
			this.oOpacity.Name = "oOpacity";
			this.oOpacity.Size = new System.Drawing.Size(248, 45);
			this.oOpacity.SmallChange = 8;
			this.oOpacity.TabIndex = 10;
			this.oOpacity.TickFrequency = 16;
			this.oOpacity.TickStyle = System.Windows.Forms.TickStyle.Both;
			// 
			// oBump
			// 
			this.oBump.Enabled = false;
			this.oBump.Increment = new System.Decimal(new int[] {
																	50,
																	0,
																	0,
																	0});
			this.oBump.Location = new System.Drawing.Point(152, 88);
			this.oBump.Maximum = new System.Decimal(new int[] {
																  1000,
																  0,
																  0,
																  0});
			this.oBump.Name = "oBump";
			this.oBump.Size = new System.Drawing.Size(104, 20);
			this.oBump.TabIndex = 9;
			this.oBump.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.oBump.ThousandsSeparator = true;
			this.oBump.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			this.oBump.Value = new System.Decimal(new int[] {
																600,
																0,
																0,
																0});
			// 
			// oSmoothing
			// 
			this.oSmoothing.Location = new System.Drawing.Point(8, 88);
			this.oSmoothing.Name = "oSmoothing";
			this.oSmoothing.TabIndex = 8;
			this.oSmoothing.Text = "Smoothing";
			this.oSmoothing.CheckedChanged += new System.EventHandler(this.oSmoothing_CheckedChanged);
			// 
			// oDisplayTime
			// 
			this.oDisplayTime.Increment = new System.Decimal(new int[] {
																		   5,
																		   0,
																		   0,
																		   0});
			this.oDisplayTime.Location = new System.Drawing.Point(152, 56);
			this.oDisplayTime.Maximum = new System.Decimal(new int[] {
																		 500,
																		 0,
																		 0,
																		 0});
			this.oDisplayTime.Minimum = new System.Decimal(new int[] {
																		 5,
																		 0,
																		 0,
																		 0});
			this.oDisplayTime.Name = "oDisplayTime";
			this.oDisplayTime.Size = new System.Drawing.Size(104, 20);
			this.oDisplayTime.TabIndex = 7;
			this.oDisplayTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.oDisplayTime.ThousandsSeparator = true;
			this.oDisplayTime.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			this.oDisplayTime.Value = new System.Decimal(new int[] {
																	   30,
																	   0,
																	   0,
																	   0});
			// 
			// label
			// 
			this.label.AutoSize = true;
			this.label.Location = new System.Drawing.Point(152, 40);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(88, 16);
			this.label.TabIndex = 6;
			this.label.Text = "Client move time";
			// 
			// oReloadTime
			// 
			this.oReloadTime.Increment = new System.Decimal(new int[] {
																		  100,
																		  0,
																		  0,
																		  0});
			this.oReloadTime.Location = new System.Drawing.Point(8, 56);
			this.oReloadTime.Maximum = new System.Decimal(new int[] {
																		3600000,
																		0,
																		0,
																		0});
			this.oReloadTime.Minimum = new System.Decimal(new int[] {
																		10,
																		0,
																		0,
																		0});
			this.oReloadTime.Name = "oReloadTime";
			this.oReloadTime.Size = new System.Drawing.Size(104, 20);
			this.oReloadTime.TabIndex = 5;
			this.oReloadTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.oReloadTime.ThousandsSeparator = true;
			this.oReloadTime.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			this.oReloadTime.Value = new System.Decimal(new int[] {
																	  1000,
																	  0,
																	  0,
																	  0});
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 40);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(99, 16);
			this.label5.TabIndex = 4;
			this.label5.Text = "Picture reload time";
			// 
			// oYoffset
			// 
			this.oYoffset.Location = new System.Drawing.Point(200, 8);
			this.oYoffset.Maximum = new System.Decimal(new int[] {
																	 300,
																	 0,
																	 0,
																	 0});
			this.oYoffset.Minimum = new System.Decimal(new int[] {
																	 300,
																	 0,
																	 0,
																	 -2147483648});
			this.oYoffset.Name = "oYoffset";
			this.oYoffset.Size = new System.Drawing.Size(56, 20);
			this.oYoffset.TabIndex = 3;
			this.oYoffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.oYoffset.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			this.oYoffset.Value = new System.Decimal(new int[] {
																   10,
																   0,
																   0,
																   0});
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(152, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(42, 16);
			this.label4.TabIndex = 2;
			this.label4.Text = "Y offset";
			// 
			// oXoffset
			// 
			this.oXoffset.Location = new System.Drawing.Point(56, 8);
			this.oXoffset.Maximum = new System.Decimal(new int[] {
																	 300,
																	 0,
																	 0,
																	 0});
			this.oXoffset.Minimum = new System.Decimal(new int[] {
																	 300,
																	 0,
																	 0,
																	 -2147483648});
			this.oXoffset.Name = "oXoffset";
			this.oXoffset.Size = new System.Drawing.Size(56, 20);
			this.oXoffset.TabIndex = 1;
			this.oXoffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.oXoffset.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			this.oXoffset.Value = new System.Decimal(new int[] {
																   10,
																   0,
																   0,
																   0});
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(42, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "X offset";
			// 
			// samurize
			// 
			this.samurize.Location = new System.Drawing.Point(4, 22);
			this.samurize.Name = "samurize";
			this.samurize.Size = new System.Drawing.Size(266, 238);
			this.samurize.TabIndex = 2;
			this.samurize.Text = "Server";
			// 
			// rightclick
			// 
			this.rightclick.Controls.Add(this.oPanelContext);
			this.rightclick.Controls.Add(this.oContextEnable);
			this.rightclick.Location = new System.Drawing.Point(4, 22);
			this.rightclick.Name = "rightclick";
			this.rightclick.Size = new System.Drawing.Size(266, 238);
			this.rightclick.TabIndex = 3;
			this.rightclick.Text = "Context menu";
			// 
			// oPanelContext
			// 
			this.oPanelContext.Controls.Add(this.oContextDown);
			this.oPanelContext.Controls.Add(this.oContextUp);
			this.oPanelContext.Controls.Add(this.oContextDel);
			this.oPanelContext.Controls.Add(this.oContextAdd);
			this.oPanelContext.Controls.Add(this.oContextCustom);
			this.oPanelContext.Enabled = false;
			this.oPanelContext.Location = new System.Drawing.Point(8, 32);
			this.oPanelContext.Name = "oPanelContext";
			this.oPanelContext.Size = new System.Drawing.Size(232, 200);
			this.oPanelContext.TabIndex = 6;
			this.oPanelContext.TabStop = false;
			this.oPanelContext.Text = "Context menu items";
			// 
			// oContextDown
			// 
			this.oContextDown.Location = new System.Drawing.Point(192, 112);
			this.oContextDown.Name = "oContextDown";
			this.oContextDown.Size = new System.Drawing.Size(32, 23);
			this.oContextDown.TabIndex = 10;
			this.oContextDown.Text = "Dn";
			// 
			// oContextUp
			// 
			this.oContextUp.Location = new System.Drawing.Point(192, 80);
			this.oContextUp.Name = "oContextUp";
			this.oContextUp.Size = new System.Drawing.Size(32, 23);
			this.oContextUp.TabIndex = 9;
			this.oContextUp.Text = "Up";
			// 
			// oContextDel
			// 
			this.oContextDel.Location = new System.Drawing.Point(192, 48);
			this.oContextDel.Name = "oContextDel";
			this.oContextDel.Size = new System.Drawing.Size(32, 23);
			this.oContextDel.TabIndex = 8;
			this.oContextDel.Text = "Del";
			// 
			// oContextAdd
			// 
			this.oContextAdd.Location = new System.Drawing.Point(192, 16);
			this.oContextAdd.Name = "oContextAdd";
			this.oContextAdd.Size = new System.Drawing.Size(32, 23);
			this.oContextAdd.TabIndex = 7;
			this.oContextAdd.Text = "Add";
			// 
			// oContextCustom
			// 
			this.oContextCustom.Location = new System.Drawing.Point(8, 16);
			this.oContextCustom.Name = "oContextCustom";
			this.oContextCustom.Size = new System.Drawing.Size(176, 173);
			this.oContextCustom.TabIndex = 3;
			// 
			// oContextEnable
			// 
			this.oContextEnable.Enabled = false;
			this.oContextEnable.Location = new System.Drawing.Point(8, 8);
			this.oContextEnable.Name = "oContextEnable";
			this.oContextEnable.Size = new System.Drawing.Size(232, 24);
			this.oContextEnable.TabIndex = 0;
			this.oContextEnable.Text = "Enable context menu (not implemented)";
			this.oContextEnable.CheckedChanged += new System.EventHandler(this.oRightClickEnable_CheckedChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.oApply);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 264);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(274, 40);
			this.panel2.TabIndex = 1;
			// 
			// oApply
			// 
			this.oApply.Location = new System.Drawing.Point(8, 8);
			this.oApply.Name = "oApply";
			this.oApply.Size = new System.Drawing.Size(48, 23);
			this.oApply.TabIndex = 0;
			this.oApply.Text = "Apply";
			this.oApply.Click += new System.EventHandler(this.oApply_Click);
			// 
			// oOpenDialog
			// 
			this.oOpenDialog.DefaultExt = "png";
			this.oOpenDialog.FileName = "samurizeoutput.png";
			this.oOpenDialog.Filter = "Samurize output|samurizeoutput.png";
			this.oOpenDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.oOpenDialog_FileOk);
			// 
			// advanced
			// 
			this.advanced.Controls.Add(this.oBrowse);
			this.advanced.Controls.Add(this.label7);
			this.advanced.Controls.Add(this.oFile);
			this.advanced.Controls.Add(this.oHideTime);
			this.advanced.Controls.Add(this.oHide);
			this.advanced.Location = new System.Drawing.Point(4, 22);
			this.advanced.Name = "advanced";
			this.advanced.Size = new System.Drawing.Size(266, 238);
			this.advanced.TabIndex = 4;
			this.advanced.Text = "Advanced";
			// 
			// oHideTime
			// 
			this.oHideTime.Enabled = false;
			this.oHideTime.Increment = new System.Decimal(new int[] {
																		500,
																		0,
																		0,
																		0});
			this.oHideTime.Location = new System.Drawing.Point(152, 8);
			this.oHideTime.Maximum = new System.Decimal(new int[] {
																	  60000,
																	  0,
																	  0,
																	  0});
			this.oHideTime.Name = "oHideTime";
			this.oHideTime.Size = new System.Drawing.Size(104, 20);
			this.oHideTime.TabIndex = 11;
			this.oHideTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.oHideTime.ThousandsSeparator = true;
			this.oHideTime.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
			this.oHideTime.Value = new System.Decimal(new int[] {
																	10000,
																	0,
																	0,
																	0});
			// 
			// oHide
			// 
			this.oHide.Location = new System.Drawing.Point(8, 8);
			this.oHide.Name = "oHide";
			this.oHide.TabIndex = 10;
			this.oHide.Text = "Autohide";
			this.oHide.CheckedChanged += new System.EventHandler(this.oHide_CheckedChanged);
			// 
			// oBrowse
			// 
			this.oBrowse.Location = new System.Drawing.Point(176, 200);
			this.oBrowse.Name = "oBrowse";
			this.oBrowse.TabIndex = 14;
			this.oBrowse.Text = "Browse...";
			this.oBrowse.Click += new System.EventHandler(this.oBrowse_Click);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(8, 160);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(57, 16);
			this.label7.TabIndex = 13;
			this.label7.Text = "Picture file";
			// 
			// oFile
			// 
			this.oFile.Location = new System.Drawing.Point(8, 176);
			this.oFile.Name = "oFile";
			this.oFile.Size = new System.Drawing.Size(248, 20);
			this.oFile.TabIndex = 12;
			this.oFile.Text = "";
			// 
			// fSettings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(274, 304);
			this.Controls.Add(this.oTab);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "fSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CursorClient settings";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.fSettings_Closing);
			this.Load += new System.EventHandler(this.fSettings_Load);
			this.oTab.ResumeLayout(false);
			this.about.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.main.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.oOpacity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oBump)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oDisplayTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oReloadTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oYoffset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.oXoffset)).EndInit();
			this.rightclick.ResumeLayout(false);
			this.oPanelContext.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.advanced.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.oHideTime)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// NumericUpDown and TrackBar throw if given a value outside their Minimum and Maximum, and
		/// the combo box throws for an index outside 0..2. Stored values must therefore stay within
		/// the ranges set in InitializeComponent.
		/// </summary>
		protected void LoadSettings()
		{
			oOpacity.Value=fMain.OpacityValue;
			oReloadTime.Value=fMain.ReloadTime;
			// oBump starts disabled. Setting Checked to true raises CheckedChanged, which enables
			// it; false raises nothing, so it stays disabled. oHide and oHideTime below follow the
			// same pattern.
			oSmoothing.Checked=fMain.Smoothing;
			oBump.Value=fMain.Bump;
			oCursorDodge.SelectedIndex=fMain.CursorDodge;
			oDisplayTime.Value=fMain.DisplayTime;
			oFile.Text=fMain.Samurizeoutput;
			oXoffset.Value=fMain.Xoffset;
			oYoffset.Value=fMain.Yoffset;
			oVersion.Text="v"+Application.ProductVersion;
			oHide.Checked=fMain.Hiding;
			oHideTime.Value=fMain.HideTime;
		}

		/// <summary>
		/// Updates the in-memory statics first, then writes each one to the "main" section of
		/// settings.ini, so the file always matches what fMain now holds.
		/// </summary>
		protected void SaveSettings()
		{
			fMain.OpacityValue=oOpacity.Value;
			// ReloadTime and HideTime go through Int32 because ReloadTime's maximum of 3,600,000
			// does not fit in Int16. The other numeric fields reach at most 1000 in magnitude.
			fMain.ReloadTime=System.Convert.ToInt32(oReloadTime.Value);
			fMain.Smoothing=oSmoothing.Checked;
			fMain.Bump=System.Convert.ToInt16(oBump.Value);
			fMain.CursorDodge=oCursorDodge.SelectedIndex;
			fMain.DisplayTime=System.Convert.ToInt16(oDisplayTime.Value);
			fMain.Samurizeoutput=oFile.Text;
			fMain.Xoffset=System.Convert.ToInt16(oXoffset.Value);
			fMain.Yoffset=System.Convert.ToInt16(oYoffset.Value);
			fMain.Hiding=oHide.Checked;
			fMain.HideTime=System.Convert.ToInt32(oHideTime.Value);

			IniFile.WriteString("settings.ini","main","Opacity",fMain.OpacityValue.ToString());
			IniFile.WriteString("settings.ini","main","ReloadTime",fMain.ReloadTime.ToString());
			// Booleans are stored as "1" or "0" rather than as True/False.
			IniFile.WriteString("settings.ini","main","Smoothing",fMain.Smoothing?"1":"0");
			IniFile.WriteString("settings.ini","main","Bump",fMain.Bump.ToString());
			IniFile.WriteString("settings.ini","main","CursorDodge",fMain.CursorDodge.ToString());
			IniFile.WriteString("settings.ini","main","DisplayTime",fMain.DisplayTime.ToString());
			IniFile.WriteString("settings.ini","main","samurizeoutput",fMain.Samurizeoutput);
			IniFile.WriteString("settings.ini","main","Xoffset",fMain.Xoffset.ToString());
			IniFile.WriteString("settings.ini","main","Yoffset",fMain.Yoffset.ToString());
			IniFile.WriteString("settings.ini","main","HideTime",fMain.HideTime.ToString());
			IniFile.WriteString("settings.ini","main","Hiding",fMain.Hiding?"1":"0");
		}

		private void oLinkHome_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://homepage.example/cursorclient.htm");
		}

		private void oBrowse_Click(object sender, System.EventArgs e)
		{
			oOpenDialog.ShowDialog();
		}

		/// <summary>
		/// FileOk fires only when the user accepts a file. Cancelling leaves oFile unchanged, which
		/// is why oBrowse_Click ignores the ShowDialog result.
		/// </summary>
		private void oOpenDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			oFile.Text=oOpenDialog.FileName;
		}

		private void oSmoothing_CheckedChanged(object sender, System.EventArgs e)
		{
			oBump.Enabled=oSmoothing.Checked;
		}

		private void fSettings_Load(object sender, System.EventArgs e)
		{
			LoadSettings();
		}

		/// <summary>
		/// Saving must come before the parent reloads, because parent.LoadSettings reads the values
		/// that SaveSettings has just written.
		/// </summary>
		private void oApply_Click(object sender, System.EventArgs e)
		{
			SaveSettings();
			parent.LoadSettings();
			parent.LoadPlusSize();
		}

		/// <summary>
		/// Closing the window persists any edits even without Apply, but the parent is not
		/// reloaded.
		/// </summary>
		private void fSettings_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SaveSettings();
		}

		/// <summary>
		/// oContextEnable is created disabled, so this handler only matters if that control is
		/// enabled elsewhere.
		/// </summary>
		private void oRightClickEnable_CheckedChanged(object sender, System.EventArgs e)
		{
			oPanelContext.Enabled=oContextEnable.Checked;
		}

		private void oHide_CheckedChanged(object sender, System.EventArgs e)
		{
			oHideTime.Enabled=oHide.Checked;
		}

	}
}
