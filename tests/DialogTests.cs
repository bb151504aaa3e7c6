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
		/// <summary>
		/// GetTempFileName creates the file empty, so a fresh controller reads no values and IsDry
		/// starts false.
		/// </summary>
		private string _dataFile = Path.GetTempFileName();
		private TpsResourceManager _tpsRm = new TpsResourceManager("Dispense.Strings", typeof(DispenseSystem).Assembly);
		private Controller _controller = null;
		private DispenseViewTestModes _dialog = null;

		public void Dispose()
		{
			// Every test calls Open, so _dialog is set; it holds the last dialog opened or
			// assigned.
			this._dialog.Dispose();
			File.Delete(this._dataFile);
		}

		private DispenseViewTestModes Open()
		{
			// Each call builds a new controller over the same file and replaces the previous one,
			// so values written earlier are read back.
			this._controller = new Controller(this._dataFile);
			this._dialog = new DispenseViewTestModes(new DispenseSystem(this._controller), this._tpsRm);
			Program.Join(this._controller, this._dialog);
			this._dialog.Show();
			Application.DoEvents();
			return this._dialog;
		}

		private void Command(string command)
		{
			// The reader holds one line, so ReadCommands handles one command and returns;
			// StateChanged fires on this thread, and the dialog's update, queued by BeginInvoke,
			// runs in DoEvents.
			this._controller.ReadCommands(new StringReader(command));
			Application.DoEvents();
		}

		private bool StoredDry()
		{
			// Rereads the file through a new controller, so this reports the persisted value, not
			// what the open controller holds in memory.
			return new DispenseSystem(new Controller(this._dataFile)).GlobalState.IsDry;
		}

		private static object Field(object owner, string name)
		{
			// GetField returns null for a missing name, so a wrong name fails here with a
			// NullReferenceException.
			return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void OpeningShowsTheControllersMode(bool dry)
		{
			// Written through a separate idle controller before Open, so the dialog's controller
			// reads it from the file.
			new DispenseSystem(new Controller(this._dataFile)).GlobalState.IsDry = dry;
			DispenseViewTestModes dialog = this.Open();
			object panel = Field(dialog, "_selectTestModesPanel");
			Assert.Equal("Test Modes", dialog.Text);
			Assert.Equal("Close", dialog.Menu.MenuItems[0].Text);
			Assert.Equal(dry, ((RadioButton)Field(panel, "_btnDry")).Checked);
			Assert.Same(Field(panel, dry ? "_imgDry" : "_imgWet"), ((PictureBox)Field(panel, "_picTestMode")).Image);
			Assert.Equal(dry, ((PictureBox)Field(dialog, "_picDPdrymode")).Visible);
		}

		[Fact]
		public void DryAndWetWriteTheFlagAndSwapThePicture()
		{
			object panel = Field(this.Open(), "_selectTestModesPanel");
			PictureBox picture = (PictureBox)Field(panel, "_picTestMode");
			((RadioButton)Field(panel, "_btnDry")).PerformClick();
			Assert.True(this.StoredDry());
			Assert.Same(Field(panel, "_imgDry"), picture.Image);
			((RadioButton)Field(panel, "_btnWet")).PerformClick();
			Assert.False(this.StoredDry());
			Assert.Same(Field(panel, "_imgWet"), picture.Image);
		}

		[Fact]
		public void GroupIsEnabledOnlyInManualModeWithNothingExecuting()
		{
			Control group = (Control)Field(Field(this.Open(), "_selectTestModesPanel"), "_grpMode");
			this.Command("auto");
			Assert.False(group.Enabled);
			this.Command("manual");
			Assert.True(group.Enabled);
			this.Command("start");
			Assert.False(group.Enabled);
			this.Command("stop");
			Assert.True(group.Enabled);
		}

		[Fact]
		public void CloseItemDisposesTheDialogAndOnlyOneLives()
		{
			DispenseViewTestModes first = this.Open();
			DispenseViewTestModes second = new DispenseViewTestModes(new DispenseSystem(this._controller), this._tpsRm);
			second.Dispose();
			second = new DispenseViewTestModes(new DispenseSystem(this._controller), this._tpsRm);
			Assert.Null(Field(second, "_selectTestModesPanel"));
			// ActionItem_Click closes the dialog, and closing a form shown with Show disposes it.
			first.Menu.MenuItems[0].PerformClick();
			Assert.True(first.IsDisposed);
			Assert.NotNull(Field(this.Open(), "_selectTestModesPanel"));
			second.Dispose();
		}

		[Fact]
		public void RefusedWriteKeepsTheFlagAndShowsTheError()
		{
			DispenseViewTestModes dialog = this.Open();
			SelectTestModesPanel panel = (SelectTestModesPanel)Field(dialog, "_selectTestModesPanel");
			// The controller is now executing, so the write below throws
			// InvalidOperationException.
			this._controller.ReadCommands(new StringReader("start"));
			panel.SetWetDryMode(true);
			Assert.False(this.StoredDry());
			Form box = dialog.OwnedForms[0];
			Assert.Equal("Error", box.Text);
			Assert.Equal("The controller's data could not be written: A program is executing.", box.Controls[0].Text);
			dialog.Dispose();
			// Assigned to _dialog so that Dispose cleans it up.
			this._dialog = new DispenseViewTestModes(new DispenseSystem(this._controller), this._tpsRm);
			box = Application.OpenForms[Application.OpenForms.Count - 1];
			Assert.Equal("Error", box.Text);
			box.Dispose();
		}
	}
}
