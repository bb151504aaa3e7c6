using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ABB.Robotics;
using ABB.Robotics.Processes.Dispense;
using ABB.Robotics.Tps.Resources;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The Test Modes dialog over the controller stand-in, joined as the start joins them.
	/// </summary>
	public class DialogTests : IDisposable
	{
		private string _dataFile = Path.GetTempFileName();
		private TpsResourceManager _tpsRm = new TpsResourceManager("Dispense.Strings", typeof(DispenseSystem).Assembly);
		private Controller _controller = null;
		private DispenseViewTestModes _dialog = null;

		public void Dispose()
		{
			this._dialog.Dispose();
			File.Delete(this._dataFile);
		}

		private DispenseViewTestModes Open()
		{
			this._controller = new Controller(this._dataFile);
			this._dialog = new DispenseViewTestModes(new DispenseSystem(this._controller), this._tpsRm);
			Program.Join(this._controller, this._dialog);
			this._dialog.Show();
			Application.DoEvents();
			return this._dialog;
		}

		private static object Field(object owner, string name)
		{
			return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void OpeningShowsTheControllersMode(bool dry)
		{
			new DispenseSystem(new Controller(this._dataFile)).GlobalState.IsDry = dry;
			DispenseViewTestModes dialog = this.Open();
			object panel = Field(dialog, "_selectTestModesPanel");
			Assert.Equal("Test Modes", dialog.Text);
			Assert.Equal("Close", dialog.Menu.MenuItems[0].Text);
			Assert.Equal(dry, ((RadioButton)Field(panel, "_btnDry")).Checked);
			Assert.Same(Field(panel, dry ? "_imgDry" : "_imgWet"), ((PictureBox)Field(panel, "_picTestMode")).Image);
			Assert.Equal(dry, ((PictureBox)Field(dialog, "_picDPdrymode")).Visible);
		}
	}
}
