/*
 * Drives fMain and fSettings in place: each test gives the form a fresh working folder with its
 * own settings.ini and solid-colour picture and resets the static state. It then either raises
 * handlers directly through reflection or pumps messages so the real timers run. Finally it checks
 * the window's place, size, opacity and timers, the settings dialog and the written settings.
 * Dispose closes every form left open and restores the working folder.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// fMain keeps its settings in statics and reads the working folder, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization=true)]

namespace CursorClient.Tests
{
	public class fMainTests : IDisposable
	{
		/// <summary>
		/// Reaches the private designer fields and protected On... methods as well as public
		/// members.
		/// </summary>
		const BindingFlags Any=BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance;
		readonly string oldFolder=Environment.CurrentDirectory;
		fMain form;

		// Shows fMain from a new working folder holding settings.ini and a 40x30 picture, with the cursor at (100,100).
		void Start(string settings)
		{
			// Each test gets an empty folder of its own, so a settings.ini or picture written by
			// one test is never read by the next.
			Environment.CurrentDirectory=Directory.CreateDirectory(Path.Combine(Path.GetTempPath(),Path.GetRandomFileName())).FullName;
			File.WriteAllText("settings.ini","[main]\nsamurizeoutput=pic.png\n"+settings);
			Picture("pic.png",40,30,Color.Red);
			// These statics outlive the previous form, so they are cleared before the new one
			// reads them.
			fMain.Hidden=fMain.Hidden2=false;
			fMain.LastX=fMain.LastY=fMain.TimeToHide=0;
			// With no offsets in the settings the tests expect the form 10 pixels right of and
			// below the cursor, so here at (110,110).
			Cursor.Position=new Point(100,100);
			form=new fMain();
			form.Show();
		}

		public void Dispose()
		{
			// ToArray copies first, because each Close removes the form from OpenForms and
			// enumerating the live collection would then fail.
			foreach(Form open in Application.OpenForms.Cast<Form>().ToArray())
				open.Close();
			Environment.CurrentDirectory=oldFolder;
		}

		static void Picture(string file,int width,int height,Color color)
		{
			using(Bitmap picture=new Bitmap(width,height))
			{
				using(Graphics graphics=Graphics.FromImage(picture))
					graphics.Clear(color);
				picture.Save(file,ImageFormat.Png);
			}
		}

		static T Field<T>(object owner,string name)
		{
			return (T)owner.GetType().GetField(name,Any).GetValue(owner);
		}

		// Raises an event through the control's own On... method, so the handlers the designer joined run.
		static void Raise(object owner,string method,EventArgs e)
		{
			owner.GetType().GetMethod(method,Any).Invoke(owner,new object[]{e});
		}

		void Key(char key)
		{
			Raise(form,"OnKeyPress",new KeyPressEventArgs(key));
		}

		void Tick()
		{
			// Raising OnTick directly runs exactly one move step; the timer's own ticks come only
			// as window messages, which are handled only inside Pump, so tick counts stay exact.
			Raise(Field<System.Windows.Forms.Timer>(form,"oTimerMove"),"OnTick",EventArgs.Empty);
		}

		static void Pump(Func<bool> done,int ms)
		{
			// Handles window messages so the form's real timers fire, until done holds or ms runs
			// out; it never fails by itself, and the assertion after it reports a timeout.
			Stopwatch watch=Stopwatch.StartNew();
			while(!done()&&watch.ElapsedMilliseconds<ms)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
		}

		static fSettings Settings()
		{
			// Single throws unless exactly one settings window is open.
			return Application.OpenForms.OfType<fSettings>().Single();
		}

		static T Find<T>(Form owner,string name) where T:Control
		{
			return (T)owner.Controls.Find(name,true).Single();
		}

		Color Shown()
		{
			// Each test picture is one colour, so pixel (0,0) tells which file was last loaded.
			return ((Bitmap)Field<PictureBox>(form,"oPicture").Image).GetPixel(0,0);
		}

		[Fact]
		public void StartsBesideTheCursorAndFollowsIt()
		{
			Start("Xoffset=15\nYoffset=20\nDisplayTime=10\nOpacity=102\n");
			Assert.Equal(new Size(40,30),form.Size);
			// (115,120) is the cursor (100,100) plus Xoffset 15 and Yoffset 20, and 102 of 255
			// gives opacity 0.4.
			Assert.Equal(new Point(115,120),form.Location);
			Assert.Equal(0.4,form.Opacity,2);
			Cursor.Position=new Point(300,200);
			// No Tick is raised here, so reaching (315,220) shows the move timer itself follows
			// the cursor once messages are pumped.
			Pump(()=>form.Location==new Point(315,220),1000);
			Assert.Equal(new Point(315,220),form.Location);
		}

		[Fact]
		public void ReloadsThePictureAndOnADoublingIntervalItsSizeAndSettings()
		{
			Start("ReloadTime=50\n");
			Picture("pic.png",60,50,Color.Blue);
			File.AppendAllText("settings.ini","Xoffset=33\n");
			Pump(()=>form.Width==60,2000);
			Assert.Equal(new Size(60,50),form.Size);
			Assert.Equal(33,fMain.Xoffset);
			// 1000 is one doubling from the 500 that key r is expected to reset this timer to.
			Assert.Equal(1000,Field<System.Windows.Forms.Timer>(form,"oTimerReload").Interval);
			// The size is read again only a second later, so only the 50 ms picture reload shows this one.
			// Another reader holding the picture open allows reading only.
			Picture("pic.png",60,50,Color.Lime);
			// This stream shares reading only, so the form's own open of the picture succeeds only
			// if it asks for read access alone.
			using(new FileStream("pic.png",FileMode.Open,FileAccess.Read,FileShare.Read))
				Pump(()=>false,300);
			Assert.Equal(Color.Lime.ToArgb(),Shown().ToArgb());
		}

		[Fact]
		public void SmoothingWeightsTheOldPlaceByBump()
		{
			Start("Smoothing=1\nBump=750\n");
			Cursor.Position=new Point(510,100);
			Tick();
			// Target X is 510 plus the offset 10, giving 520; three quarters of the old 110 plus a
			// quarter of 520 is 212.5, shown as 212, and Y stays 110, so Bump 750 fits a
			// per-thousand weight on the old place.
			Assert.Equal(new Point(212,110),form.Location);
		}

		[Fact]
		public void HoverActionDoesNothingDodgesOrWaits()
		{
			Start("CursorDodge=0\n");
			PictureBox picture=Field<PictureBox>(form,"oPicture");
			System.Windows.Forms.Timer move=Field<System.Windows.Forms.Timer>(form,"oTimerMove");
			// The form is first moved away so that any dodge shows as a change of location.
			form.Location=new Point(0,0);
			Raise(picture,"OnMouseHover",EventArgs.Empty);
			Assert.Equal(new Point(0,0),form.Location);
			Assert.True(move.Enabled);
			fMain.CursorDodge=1;
			Raise(picture,"OnMouseHover",EventArgs.Empty);
			// Mode 1 puts the form back beside the cursor at (110,110); mode 2, shown as Wait in
			// the settings, stops the move timer until the mouse leaves.
			Assert.Equal(new Point(110,110),form.Location);
			fMain.CursorDodge=2;
			Raise(picture,"OnMouseHover",EventArgs.Empty);
			Assert.False(move.Enabled);
			Raise(picture,"OnMouseLeave",EventArgs.Empty);
			Assert.True(move.Enabled);
		}

		[Fact]
		public void AutohideHidesWhenTheCursorStandsStillAndShowsWhenItMoves()
		{
			Start("Hiding=1\nHideTime=100\nDisplayTime=50\n");
			// With the cursor still throughout, two ticks leave the picture shown and the third
			// hides it off to the left.
			Tick();
			Tick();
			Assert.False(fMain.Hidden2);
			Tick();
			Assert.True(fMain.Hidden2);
			Assert.True(form.Left<0);
			Cursor.Position=new Point(200,200);
			Tick();
			Assert.False(fMain.Hidden2);
			Assert.Equal(new Rectangle(210,210,40,30),form.Bounds);
		}

		[Fact]
		public void KeyHHidesAndShows()
		{
			Start("");
			System.Windows.Forms.Timer move=Field<System.Windows.Forms.Timer>(form,"oTimerMove");
			// The first h moves the form off screen and stops following; the second, after the
			// cursor moves, restarts the move timer, which then brings the form to the new place.
			Key('h');
			Assert.True(form.Left<0);
			Assert.False(move.Enabled);
			Cursor.Position=new Point(200,200);
			Key('h');
			Assert.True(move.Enabled);
			Pump(()=>form.Location==new Point(210,210),1000);
			Assert.Equal(new Rectangle(210,210,40,30),form.Bounds);
		}

		[Fact]
		public void KeyRReadsTheSettingsAndResizes()
		{
			Start("Opacity=255\n");
			System.Windows.Forms.Timer reload=Field<System.Windows.Forms.Timer>(form,"oTimerReload");
			// Set high first so the expected 500 can only come from key r.
			reload.Interval=4000;
			File.WriteAllText("settings.ini","[main]\nsamurizeoutput=pic.png\nOpacity=51\nReloadTime=700\n");
			Picture("pic.png",70,60,Color.Blue);
			// Opacity 51 of 255 gives 0.2, ReloadTime goes to oTimerLoad, and the size follows the
			// new 70x60 picture.
			Key('r');
			Assert.Equal(0.2,form.Opacity,2);
			Assert.Equal(700,Field<System.Windows.Forms.Timer>(form,"oTimerLoad").Interval);
			Assert.Equal(new Size(70,60),form.Size);
			Assert.Equal(500,reload.Interval);
		}

		[Fact]
		public void KeySOpensTheSettingsWithTheCurrentValues()
		{
			Start("Xoffset=-20\nOpacity=99\nSmoothing=1\nBump=300\nCursorDodge=2\nHiding=1\nHideTime=4500\n");
			// The dialog shows opacity as the raw 0 to 255 value.
			Key('s');
			fSettings settings=Settings();
			Assert.Equal(-20m,Find<NumericUpDown>(settings,"oXoffset").Value);
			Assert.Equal(99,Find<TrackBar>(settings,"oOpacity").Value);
			Assert.Equal(300m,Find<NumericUpDown>(settings,"oBump").Value);
			Assert.Equal("Wait",Find<ComboBox>(settings,"oCursorDodge").Text);
			Assert.Equal(4500m,Find<NumericUpDown>(settings,"oHideTime").Value);
			Assert.Equal("pic.png",Find<TextBox>(settings,"oFile").Text);
			Assert.StartsWith("v1.0",Find<Label>(settings,"oVersion").Text);
		}

		[Fact]
		public void SettingsApplyTakesEffectAndApplyAndCloseWriteSettings()
		{
			Start("");
			Key('s');
			fSettings settings=Settings();
			CheckBox smoothing=Find<CheckBox>(settings,"oSmoothing");
			CheckBox hide=Find<CheckBox>(settings,"oHide");
			Assert.False(Find<NumericUpDown>(settings,"oBump").Enabled);
			Assert.False(Find<NumericUpDown>(settings,"oHideTime").Enabled);
			smoothing.Checked=hide.Checked=true;
			Assert.True(Find<NumericUpDown>(settings,"oBump").Enabled);
			Assert.True(Find<NumericUpDown>(settings,"oHideTime").Enabled);
			// Browse...: the chosen file goes into Picture file
			Picture("big.png",50,40,Color.Blue);
			OpenFileDialog open=Field<OpenFileDialog>(settings,"oOpenDialog");
			open.FileName=Path.GetFullPath("big.png");
			// OnFileOk is raised instead of showing the dialog, which would block the test.
			Raise(open,"OnFileOk",new CancelEventArgs());
			Assert.Equal(open.FileName,Find<TextBox>(settings,"oFile").Text);
			Find<NumericUpDown>(settings,"oXoffset").Value=33;
			Find<TrackBar>(settings,"oOpacity").Value=51;
			Find<NumericUpDown>(settings,"oReloadTime").Value=40000;
			Find<NumericUpDown>(settings,"oHideTime").Value=50000;
			// Apply is expected to act at once on the form and statics and also to write
			// settings.ini.
			Find<Button>(settings,"oApply").PerformClick();
			Assert.Equal(40000,Field<System.Windows.Forms.Timer>(form,"oTimerLoad").Interval);
			Assert.Equal(50000,fMain.HideTime);
			Assert.Equal(0.2,form.Opacity,2);
			Assert.Equal(new Size(50,40),form.Size);
			Assert.Equal(33,fMain.Xoffset);
			Assert.Equal("33",IniFile.ReadString("settings.ini","main","Xoffset",""));
			Assert.Equal("1",IniFile.ReadString("settings.ini","main","Smoothing",""));
			// Yoffset changes after Apply, so finding 44 in the file shows that closing the dialog
			// writes the settings too.
			Find<NumericUpDown>(settings,"oYoffset").Value=44;
			settings.Close();
			Assert.Equal("44",IniFile.ReadString("settings.ini","main","Yoffset",""));
		}

		[Fact]
		public void PictureMenuOpensTheSettingsAndQuits()
		{
			Start("");
			Menu menu=Field<PictureBox>(form,"oPicture").ContextMenu;
			Assert.Equal(new[]{"Settings","Quit"},menu.MenuItems.Cast<MenuItem>().Select(item=>item.Text));
			menu.MenuItems[0].PerformClick();
			Assert.Equal(0m+fMain.Xoffset,Find<NumericUpDown>(Settings(),"oXoffset").Value);
			// Quit is expected to close every form, the settings window included.
			menu.MenuItems[1].PerformClick();
			Assert.Empty(Application.OpenForms);
		}
	}
}
