/*
 * Defines a named command base whose Execute does nothing unless overridden, plus three defaults:
 * "Exit" ends the application, "Hide" calls MainHide on the fMain it was built with, and
 * "Settings" does nothing when executed.
 */
using System.Windows.Forms;

namespace CursorClient
	{
	public class Command
		{
		public string name;

		public Command ()
			{
			}

		public virtual void Execute ()
			{
			}
		}

	public class CommandDefaultExit : Command
		{
		public CommandDefaultExit ()
			{
			name = "Exit";
			}

		public override void Execute ()
			{
			Application.Exit ();
			}
		}

	public class CommandDefaultHide : Command
		{
		protected fMain ParentForm;

		public CommandDefaultHide ( fMain _fMain )
			{
			name = "Hide";
			ParentForm = _fMain;
			}

		public override void Execute ()
			{
			ParentForm.MainHide ();
			}
		}

	public class CommandDefaultSettings : Command
		{
		public CommandDefaultSettings ()
			{
			name = "Settings";
			}

		public override void Execute ()
			{
			}
		}
	}
