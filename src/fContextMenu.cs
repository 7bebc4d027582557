using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CursorClient
	{
	/// <summary>
	/// Summary description for fContextMenu.
	/// </summary>
	public class fContextMenu : System.Windows.Forms.Form
		{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public fContextMenu ()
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
			// The designer container is only disposed from Dispose, not from the finalizer, where
			// managed objects may already be gone; the base form releases its own handles either
			// way.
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
			this.Size = new System.Drawing.Size(300,300);
			this.Text = "fContextMenu";
			}
		#endregion
		}
	}
