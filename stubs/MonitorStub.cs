// Stand-in for the desktop monitor program that writes samurizeoutput.png, which is not to be had
// here: every second it redraws the picture at the path it is given as a clock showing the time.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;

namespace MonitorStub
	{
	public class Program
		{
		static void Main ( string[] args )
			{
			string sPath = Path.GetFullPath ( args.Length > 0 ? args[0] : "samurizeoutput.png" );
			while ( true )
				{
				Draw ( sPath, DateTime.Now );
				Thread.Sleep ( 1000 );
				}
			}

		//Draws the time as clock hands, into a side file that then replaces the picture whole
		static void Draw ( string sPath, DateTime oTime )
			{
			using ( Bitmap oBitmap = new Bitmap ( 64, 64 ) )
				{
				using ( Graphics oGraphics = Graphics.FromImage ( oBitmap ) )
					{
					oGraphics.Clear ( Color.White );
					oGraphics.DrawEllipse ( Pens.Black, 1, 1, 61, 61 );
					Hand ( oGraphics, Pens.Black, 16, ( oTime.Hour % 12 + oTime.Minute / 60.0 ) / 12 );
					Hand ( oGraphics, Pens.Black, 26, oTime.Minute / 60.0 );
					Hand ( oGraphics, Pens.Red, 28, oTime.Second / 60.0 );
					}
				oBitmap.Save ( sPath + ".new", ImageFormat.Png );
				}
			if ( File.Exists ( sPath ) )
				File.Replace ( sPath + ".new", sPath, null );
			else
				File.Move ( sPath + ".new", sPath );
			}

		static void Hand ( Graphics oGraphics, Pen oPen, int iLength, double dTurn )
			{
			double dAngle = dTurn * 2 * Math.PI;
			oGraphics.DrawLine ( oPen, 32, 32, 32 + (float)( iLength * Math.Sin ( dAngle ) ), 32 - (float)( iLength * Math.Cos ( dAngle ) ) );
			}
		}
	}
