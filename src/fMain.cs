/*
 * Shows an image read from a configured file in a borderless, topmost, partly transparent window
 * that trails the mouse cursor. LoadSettings reads settings.ini into static fields. Three timers
 * then run: the move timer repositions the window and counts idle time toward auto-hide, the load
 * timer rereads the image, and the reload timer resizes the window to the image and rereads
 * settings at a doubling interval. Keys and the context menu toggle hiding, reload, open fSettings
 * or quit.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

//Added Libraries
using System.Xml.XPath;

namespace CursorClient
	{
	/// <summary>
	/// Summary description for fMain.
	/// </summary>
	public class fMain : System.Windows.Forms.Form
		{
		private System.Windows.Forms.Timer oTimerMove;
		private System.Windows.Forms.PictureBox oPicture;
		private System.Windows.Forms.Timer oTimerLoad;
		private System.Windows.Forms.Timer oTimerReload;

		//Menu Bits
		private System.Windows.Forms.ContextMenu oContextMenu;
		private System.Windows.Forms.MenuItem oMenuSettings;
		private System.Windows.Forms.MenuItem oMenuQuit;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Pixel distance from the cursor position to the window's top-left corner.
		/// </summary>
		public static int Xoffset;
		public static int Yoffset;

		public static int ReloadTime;
		public static int DisplayTime;
		public static int OpacityValue;
		public static int HideTime;
		/// <summary>
		/// Out of 1000, the share of the previous position kept on each smoothed move; 0 snaps
		/// straight to the cursor.
		/// </summary>
		public static int Bump;

		/// <summary>
		/// 1 jumps the window to the cursor offset on hover, 2 freezes it until the mouse leaves;
		/// other values do nothing.
		/// </summary>
		public static int CursorDodge;

		public static string Samurizeoutput;

		public static bool Smoothing;
		public static bool DynamicMove;

		/// <summary>
		/// Hidden is the state toggled by the 'h' key and the Hide command; Hidden2 is the idle
		/// auto-hide, and each toggle keeps its own flag.
		/// </summary>
		public static bool Hidden = false;
		public static bool Hidden2 = false;
		public static bool Hiding;

		public static int LastX = 0;
		public static int LastY = 0;
		public static int TimeToHide = 0;

		public fMain ()
			{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent ();
			}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose ( bool disposing )
			{
			if ( disposing )
				{
				if ( components != null )
					{
					components.Dispose();
					}
				}
			base.Dispose( disposing );
			}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fMain));
			this.oTimerMove = new System.Windows.Forms.Timer(this.components);
			this.oPicture = new System.Windows.Forms.PictureBox();
			this.oContextMenu = new System.Windows.Forms.ContextMenu();
			this.oMenuSettings = new System.Windows.Forms.MenuItem();
			this.oMenuQuit = new System.Windows.Forms.MenuItem();
			this.oTimerLoad = new System.Windows.Forms.Timer(this.components);
			this.oTimerReload = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// oTimerMove
			// 
			this.oTimerMove.Enabled = true;
			this.oTimerMove.Interval = 200;
			this.oTimerMove.Tick += new System.EventHandler(this.oTimerMove_Tick);
			// 
			// oPicture
			// 
			this.oPicture.BackColor = System.Drawing.Color.Transparent;
			this.oPicture.ContextMenu = this.oContextMenu;
			this.oPicture.Location = new System.Drawing.Point(0, 0);
			this.oPicture.Name = "oPicture";
			this.oPicture.Size = new System.Drawing.Size(0, 0);
			this.oPicture.TabIndex = 0;
			this.oPicture.TabStop = false;
			this.oPicture.MouseHover += new System.EventHandler(this.oPicture_MouseHover);
			this.oPicture.MouseLeave += new System.EventHandler(this.oPicture_MouseLeave);
			// 
			// oContextMenu
			// 
			this.oContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.oMenuSettings,
																						 this.oMenuQuit});
			// 
			// oMenuSettings
			// 
			this.oMenuSettings.Index = 0;
			this.oMenuSettings.Text = "Settings";
			this.oMenuSettings.Click += new System.EventHandler(this.oMenuSettings_Click);
			// 
			// oMenuQuit
			// 
			this.oMenuQuit.Index = 1;
			this.oMenuQuit.Text = "Quit";
			this.oMenuQuit.Click += new System.EventHandler(this.oMenuQuit_Click);
			// 
			// oTimerLoad
			// 
			this.oTimerLoad.Enabled = true;
			this.oTimerLoad.Interval = 1000;
			this.oTimerLoad.Tick += new System.EventHandler(this.oTimerLoad_Tick);
			// 
			// oTimerReload
			// 
			this.oTimerReload.Enabled = true;
			this.oTimerReload.Interval = 500;
			this.oTimerReload.Tick += new System.EventHandler(this.oTimerReload_Tick);
			// 
			// fMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(168, 128);
			this.Controls.Add(this.oPicture);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "fMain";
			this.Opacity = 0.5;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "CursorClient";
			this.TopMost = true;
			this.TransparencyKey = System.Drawing.SystemColors.Control;
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fMain_KeyPress);
			this.Load += new System.EventHandler(this.fMain_Load);
			this.ResumeLayout(false);

			}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main ()
			{
			Application.Run ( new fMain () );
			}
		//Some simple Functions
		//An Image read from a stream needs that stream open while it lives, so a copy is
		//shown; the picture it replaces is released.
		private void ShowPicture ( Stream oFile )
			{
			Image oOld = oPicture.Image;
			using ( Image oRead = Image.FromStream ( oFile ) )
				oPicture.Image = new Bitmap ( oRead );
			if ( oOld != null ) oOld.Dispose ();
			}
		public void LoadPicture()
			{
			FileStream oFile = null;
			try
				{
				// Any failure, such as the file being missing or locked, is swallowed and leaves
				// the current picture shown.
				oFile = new FileStream ( Samurizeoutput, FileMode.Open, FileAccess.Read );
				ShowPicture ( oFile );
				}
			catch { }
			finally
				{
				if ( oFile != null ) oFile.Close ();
				}
			}
		public void LoadPlusSize()
			{
			FileStream oFile = null;
			try
				{
				oFile = new FileStream ( Samurizeoutput, FileMode.Open, FileAccess.Read );
				ShowPicture ( oFile );
				// Window and picture box take the image size; if no image was ever loaded, the
				// resulting exception is swallowed and the size stays.
				this.Width = this.oPicture.Width = oPicture.Image.Width;
				this.Height = this.oPicture.Height = oPicture.Image.Height;
				}
			catch { }
			finally
				{
				if ( oFile != null ) oFile.Close ();
				}
			}
		public void LoadSettings()
			{
			Samurizeoutput = IniFile.ReadString ( "settings.ini", "main", "samurizeoutput", @"c:\Program files\Samurize\samurizeoutput.png" );

			// Values read with ToInt16 must be numeric and fit -32768..32767, otherwise Convert
			// throws and nothing here catches it.
			Xoffset = Convert.ToInt16 ( IniFile.ReadString ( "settings.ini", "main", "Xoffset", "10" ) );
			Yoffset = Convert.ToInt16 ( IniFile.ReadString ( "settings.ini", "main", "Yoffset", "10" ) );

			ReloadTime = Convert.ToInt32 ( IniFile.ReadString ( "settings.ini", "main", "ReloadTime", "500" ) );
			DisplayTime = Convert.ToInt16 ( IniFile.ReadString ( "settings.ini", "main", "DisplayTime", "10" ) );
			OpacityValue = Convert.ToInt16 ( IniFile.ReadString ( "settings.ini", "main", "Opacity", "200" ) );
			Bump = Convert.ToInt16 ( IniFile.ReadString ( "settings.ini", "main", "Bump", "500" ) );

			Smoothing = IniFile.ReadString ( "settings.ini", "main", "Smoothing", "0" )=="1";
			DynamicMove = IniFile.ReadString ( "settings.ini", "main", "DynamicMove", "0" )=="1";
			CursorDodge = Convert.ToInt16 ( IniFile.ReadString ( "settings.ini", "main", "CursorDodge", "0" ) );
			Hiding = IniFile.ReadString ( "settings.ini", "main", "Hiding", "0" )=="1";

			HideTime = Convert.ToInt32 ( IniFile.ReadString ( "settings.ini", "main", "HideTime", "3000" ) );

			// Opacity is stored on a 0-255 scale: the default 200 gives 200/255, about 0.78.
			this.Opacity = OpacityValue / 255.0f;

			//Set Timer intervals
			oTimerLoad.Interval = ReloadTime;
			// Timer intervals must be positive, so a ReloadTime or DisplayTime of 0 throws here.
			oTimerMove.Interval = DisplayTime;

			//Set us to above normal priority (to hide the animating)
			Process.GetCurrentProcess ().PriorityClass = ProcessPriorityClass.AboveNormal;
			}
		public void MainHide()
			{
			if ( Hidden )
				{
				LoadPlusSize ();
				oTimerMove.Start ();
				oTimerReload.Start ();
				}
			else
				{
				// Shrinks to zero and parks at (-5,-5) off screen; the load timer is not stopped,
				// so the picture keeps refreshing while hidden.
				this.Width = this.Height = 0;
				this.Left = -5 - this.Width;
				this.Top = -5 - this.Height;
				oTimerMove.Stop ();
				oTimerReload.Stop ();
				}
			Hidden = !Hidden;
			}
		public void MainHide2()
			{
			if ( Hidden2 )
				{
				LoadPlusSize ();
				// Snaps to the cursor at once so a smoothed move does not glide in from the parked
				// position.
				Location = new Point ( Cursor.Position.X + Xoffset, Cursor.Position.Y + Yoffset );
				oTimerMove.Interval = DisplayTime;
				oTimerReload.Start ();
				}
			else
				{
				this.Width = this.Height = 0;
				this.Left = -5 - this.Width;
				this.Top = -5 - this.Height;
				// The move timer keeps running while idle-hidden because its tick is what notices
				// the cursor moving again; it then runs no more often than every 100 ms.
				oTimerMove.Interval = Math.Max ( 100, DisplayTime );
				oTimerReload.Stop ();
				}
			Hidden2 = !Hidden2;
			}
		
		//Timer
		private void oTimerMove_Tick ( object sender, EventArgs e )
			{
			if ( !Hidden2 )
				{
				// Smoothing blends the target with the current position: with Bump 500, a target X
				// of 110 and Left 10, the new Left is (110*500+10*500)/1000 = 60, halfway there.
				if ( !Smoothing )
					Location = new Point ( Cursor.Position.X + Xoffset, Cursor.Position.Y + Yoffset );
				else
					Location = new Point ( ( ( Cursor.Position.X + Xoffset ) * ( 1000 - Bump ) + this.Left * Bump ) / 1000, ( ( Cursor.Position.Y + Yoffset ) * ( 1000 - Bump ) + this.Top * Bump ) / 1000 );
				}
			if ( Hiding )
				{
				// While the mouse is still, TimeToHide drains by the tick length: HideTime 3000 at
				// a 200 ms interval hides after 15 still ticks.
				if ( Cursor.Position.X == LastX & Cursor.Position.Y == LastY & !Hidden2 )
					TimeToHide -= oTimerMove.Interval;
				if ( TimeToHide < 1 & !Hidden2 )
					MainHide2 ();

				// Any movement restarts the countdown and reveals an idle-hidden window.
				if ( !( Cursor.Position.X == LastX ) | !( Cursor.Position.Y == LastY ) )
					{
					TimeToHide = HideTime;
					if ( Hidden2 )
						MainHide2 ();
					}
				LastX = Cursor.Position.X;
				LastY = Cursor.Position.Y;
				}
			}
		
			
		
		//Load the App
		private void fMain_Load ( object sender, EventArgs e )
			{
			// Zero size first, so the designer's 168x128 window is not shown before the image
			// arrives.
			this.Width = 0;
			this.Height = 0;
			LoadSettings ();
			LoadPlusSize ();
			Location = new Point ( Cursor.Position.X + Xoffset, Cursor.Position.Y + Yoffset );
			}

		//Makes it load the picture every interval
		private void oTimerLoad_Tick ( object sender, EventArgs e )
			{
			LoadPicture ();
			}
		//Reacts when the mouse is over the picture
		private void oPicture_MouseHover ( object sender, EventArgs e )
			{
			// Stopping the move timer in case 2 leaves the window still; MouseLeave restarts it.
			switch ( CursorDodge )
				{
				case 1 : Location = new Point ( Cursor.Position.X + Xoffset, Cursor.Position.Y + Yoffset ); break;
				case 2 : oTimerMove.Stop (); break;
				}
			}
		private void fMain_KeyPress ( object sender, KeyPressEventArgs e )
			{
			switch ( e.KeyChar )
				{
					//r - Reload
					//h - hide
				case 'r' :
					LoadSettings ();
					LoadPlusSize ();
					// Restarts the back-off at 500 ms so edited settings are picked up quickly.
					oTimerReload.Interval = 500;
					oTimerReload.Start ();
					break;
				case 'h' : MainHide (); break;
				case 's' :
					new fSettings ( this ).Show ();
					break;
				}
			}
		private void oPicture_MouseLeave ( object sender, EventArgs e )
			{
			oTimerMove.Start ();
			}
		private void oTimerReload_Tick ( object sender, EventArgs e )
			{
			// The window is resized before settings are reread, so a changed image path is first
			// used on the next tick.
			LoadPlusSize ();
			LoadSettings ();
			int iOld = oTimerReload.Interval;
			// Doubles on each tick, 500, 1000, 2000 ms, so rereading backs off over time.
			oTimerReload.Interval = oTimerReload.Interval * 2;
			if ( oTimerReload.Interval < iOld )
				oTimerReload.Interval = iOld;
			}
		private void oMenuQuit_Click ( object sender, EventArgs e )
			{
			Application.Exit ();
			}
		private void oMenuSettings_Click ( object sender, EventArgs e )
			{
			new fSettings ( this ).Show ();
			}
		}
	}
