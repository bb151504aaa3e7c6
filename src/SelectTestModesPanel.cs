using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ABB.Robotics;
using ABB.Robotics.Tps;
using ABB.Robotics.Tps.Windows.Forms;
using ABB.Robotics.Tps.Controls;
using ABB.Robotics.Tps.Resources;
using RadioButton = ABB.Robotics.Tps.Windows.Forms.RadioButton;
using PictureBox = ABB.Robotics.Tps.Windows.Forms.PictureBox;

namespace ABB.Robotics.Processes.Dispense
{
	/// <summary>
	/// Summary description for SelectTestModesPanel.
	/// </summary>
	public class SelectTestModesPanel : TpsControl
	{
		#region private fields

		private DispenseSystem _dispenseSystem = null;
		private TpsResourceManager _tpsRm = null;

		private TpsCtrlGroupBox _grpMode = null;
		private Image _imgDry = null;
		private Image _imgWet = null;
		private RadioButton _btnDry = null;
		private RadioButton _btnWet = null;
		private PictureBox _picTestMode = null;
		#endregion //private fields

		#region constructors / disposing

		/// <summary>
		/// the constructor
		/// </summary>
		public SelectTestModesPanel(DispenseSystem dpSystem, TpsResourceManager tpsRm)
		{
			_dispenseSystem = dpSystem;
			_tpsRm = tpsRm;
			// Both mode images are loaded before InitializeComponent, because the designer code
			// assigns the wet image to the picture box as its default.
			this._imgDry = this._tpsRm.GetImage("manual_dry_mode_up.png");
			this._imgWet = this._tpsRm.GetImage("manual_wet_mode_up.png");
			InitializeComponent();
			// Runs after InitializeComponent so the radio buttons exist; checking one here raises
			// CheckedChanged, which calls back into SetWetDryMode and writes the same value to the
			// global state again.
			SetWetDryMode(this._dispenseSystem.GlobalState.IsDry);
		}

		/// <summary>
		/// clean up any resources being used
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Guards against a second Dispose call reaching the child controls or the base class
			// twice.
			if(!this.IsDisposed)
			{
				if( disposing )
				{
					if(this._grpMode != null) 
					{
						// Each child of the group box is disposed explicitly before the group box
						// itself is disposed.
						foreach(Control control in this._grpMode.Controls)
						{
							if(control != null) 
							{
								control.Dispose();
							}
						}
						this._grpMode.Dispose();
						this._grpMode = null;
					}
					this._dispenseSystem	= null;
					this._tpsRm				= null;
				}
				base.Dispose( disposing );
			}
		}

		#endregion //constructors / disposing
		#region windows form designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._grpMode		= new TpsCtrlGroupBox();
			this._btnDry		= new RadioButton();
			this._btnWet		= new RadioButton();
			this._picTestMode	= new PictureBox();

			this._grpMode.Size	= new Size(302,264);
			this._grpMode.Text	= this._tpsRm.GetString("OPTGLD_MANUAL_GRBOX_DRY");
			this._grpMode.Controls.Add(this._picTestMode);
			this._grpMode.Controls.Add(this._btnDry);
			this._grpMode.Controls.Add(this._btnWet);

			this._picTestMode.Image		= this._imgWet;
			this._picTestMode.Size		= new Size(60, 60);
			this._picTestMode.Location	= new Point(120,60);

			this._btnDry.Text			= this._tpsRm.GetString("OPTGLD_MANUAL_TXT_DRY");
			this._btnDry.Font			= TpsFont.Font11b;
			this._btnDry.Size			= new Size(200, 25);
			this._btnDry.Location		= new Point(55, 140);
			this._btnDry.CheckedChanged	+= new EventHandler(this.RadioButton_CheckedChanged);

			this._btnWet.Text			= this._tpsRm.GetString("OPTGLD_MANUAL_TXT_WET");
			this._btnWet.Font			= TpsFont.Font11b;
			this._btnWet.Size			= new Size(200, 25);
			this._btnWet.Location		= new Point(55, 175);
			this._btnWet.CheckedChanged	+= new EventHandler(this.RadioButton_CheckedChanged);

			base.Size					= new Size(302, 264);
			base.Controls.Add(this._grpMode);
		}
		#endregion //windows form designer generated code
		#region internal methods

		/// <summary>
		/// sets wet mode respective dry mode
		/// </summary>
		/// <param name="dryMode">true for dry mode, false for wet mode</param>
		internal void SetWetDryMode(bool dryMode)
		{
			// Writing IsDry may fail on the controller; the error is shown to the operator rather
			// than thrown out of the constructor or the event handler.
			try
			{
				if(dryMode)
				{
					this._dispenseSystem.GlobalState.IsDry = true;
					this._picTestMode.Image = this._imgDry;
					// Checking one radio button unchecks the other, so CheckedChanged fires for
					// both buttons; each call passes the dry button's current state and ends in
					// the same mode.
					this._btnDry.Checked = true;
				}
				else
				{
					this._dispenseSystem.GlobalState.IsDry = false;
					this._picTestMode.Image	= this._imgWet;
					this._btnWet.Checked = true;
				}
			}
			catch(Exception e)
			{
				// Parent.Parent is the owning dialog; while the panel is not yet placed inside a
				// container, the error is shown without an owner.
				GTPUMessageBox.Show(
					this.Parent == null ? null : this.Parent.Parent,
					null, 
					string.Format(this._tpsRm.GetString("OPTGLD_ERROR_TXT_READDATA"), e.Message),
					this._tpsRm.GetString("OPTGLD_MANUAL_TXT_ERROR"), 
					MessageBoxIcon.Error, 
					MessageBoxButtons.OK);
			}
			
		}

		/// <summary>
		/// checks the controller state and enables or disables the group box depending on the state
		/// </summary>
		internal void ControllerStateChanged()
		{
			// The mode may only be changed in manual mode while no program is executing; any other
			// state disables the whole group.
			if(this._dispenseSystem.GlobalState.OperatingMode == CtrlOperatingMode.Manual && !this._dispenseSystem.GlobalState.IsExecuting)
			{
				this._grpMode.Enabled = true;

			}
			else
			{
				this._grpMode.Enabled = false;
			}
		}

		#endregion // internal methods
		#region event handling

		/// <summary>
		/// RadioButton_CheckedChanged - change dry and wet mode
		/// </summary>
		private void RadioButton_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Both buttons share this handler, so the dry button's state alone decides the
				// mode.
				this.SetWetDryMode(this._btnDry.Checked);
			}
			catch(Exception ex)
			{
				GTPUMessageBox.Show(
					this.Parent.Parent,
					null,
					string.Format(this._tpsRm.GetString("OPTGLD_MSGBOX_COMMON_UNEXPECTED"), ex.ToString()),
					this._tpsRm.GetString("OPTGLD_MSGBOX_CAPTION_UNEXPECTED"),
					MessageBoxIcon.Error, 
					MessageBoxButtons.OK);
			}
		}

		#endregion // event handling
	}
}
