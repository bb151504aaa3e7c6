using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using ABB.Robotics.Tps.Resources;

[assembly: InternalsVisibleTo("Tests")]

namespace ABB.Robotics.Processes.Dispense
{
	/// <summary>
	/// Starts the Test Modes dialog over the controller.
	/// </summary>
	internal class Program
	{
		private DispenseViewTestModes _dialog = null;

		[STAThread]
		private static void Main()
		{
			Controller controller = new Controller("controller.dat");
			DispenseViewTestModes dialog = new DispenseViewTestModes(new DispenseSystem(controller), new TpsResourceManager("Dispense.Strings", typeof(Program).Assembly));
			Program.Join(controller, dialog);
			Thread commands = new Thread(new ParameterizedThreadStart(Program.ReadCommands));
			commands.IsBackground = true;
			commands.Start(controller);
			Application.Run(dialog);
		}

		/// <summary>
		/// passes the controller's state changes to the dialog, on the dialog's thread
		/// </summary>
		internal static void Join(Controller controller, DispenseViewTestModes dialog)
		{
			Program program = new Program();
			program._dialog = dialog;
			// BeginInvoke needs the dialog's window, so it is made before any change can arrive.
			IntPtr window = dialog.Handle;
			controller.StateChanged += new EventHandler(program.Controller_StateChanged);
		}

		private static void ReadCommands(object controller)
		{
			((Controller)controller).ReadCommands(Console.In);
		}

		private void Controller_StateChanged(object sender, EventArgs e)
		{
			ControllerStateChangedDelegate update = this._dialog.UpdateControllerState;
			if(update != null)
			{
				this._dialog.BeginInvoke(update);
			}
		}
	}
}
