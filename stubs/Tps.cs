// Stand-in for the teach pendant SDK, which these machines lack: plain Windows Forms classes under
// the SDK's names, with only the members that the dialog calls.
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace ABB.Robotics.Tps.Resources
{
	/// <summary>
	/// Reads a program's string resources and the images embedded under their file names.
	/// </summary>
	public class TpsResourceManager : ResourceManager
	{
		/// <summary>
		/// the constructor
		/// </summary>
		public TpsResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
		{
		}

		/// <summary>
		/// loads the image embedded under the given file name
		/// </summary>
		public Image GetImage(string fileName)
		{
			return Image.FromStream(this.MainAssembly.GetManifestResourceStream(fileName));
		}
	}
}

namespace ABB.Robotics.Tps.Controls
{
	/// <summary>
	/// A group box.
	/// </summary>
	public class TpsCtrlGroupBox : GroupBox
	{
	}
}

namespace ABB.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// Base of the pendant's panels.
	/// </summary>
	public class TpsControl : UserControl
	{
	}

	/// <summary>
	/// A radio button.
	/// </summary>
	public class RadioButton : System.Windows.Forms.RadioButton
	{
	}

	/// <summary>
	/// A picture box.
	/// </summary>
	public class PictureBox : System.Windows.Forms.PictureBox
	{
	}

	/// <summary>
	/// A dialog's menu.
	/// </summary>
	public class MainMenu : System.Windows.Forms.MainMenu
	{
	}

	/// <summary>
	/// The pendant's fonts.
	/// </summary>
	public sealed class TpsFont
	{
		public static readonly Font Font11b = new Font(FontFamily.GenericSansSerif, 11F, FontStyle.Bold);
	}

	/// <summary>
	/// The pendant's message box; it does not block its caller.
	/// </summary>
	public sealed class GTPUMessageBox
	{
		/// <summary>
		/// shows the text in a window owned by the given control; closed is raised when it closes
		/// </summary>
		public static void Show(Control owner, EventHandler closed, string text, string caption, MessageBoxIcon icon, MessageBoxButtons buttons)
		{
			Form box = new Form();
			Label label = new Label();
			label.Text = text;
			label.Dock = DockStyle.Fill;
			box.Text = caption;
			box.Controls.Add(label);
			box.Closed += closed;
			box.Show(owner);
		}
	}
}
