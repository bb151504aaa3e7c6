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
using MainMenu = ABB.Robotics.Tps.Windows.Forms.MainMenu;

namespace ABB.Robotics.Processes.Dispense
{
	/// <summary>
	/// Delegate that notifies that the controller state has changed
	/// </summary>
	internal delegate void ControllerStateChangedDelegate();

	/// <summary>
	/// Summary description for DispenseViewTestModes.
	/// </summary>
	public class DispenseViewTestModes : DispenseMasterDialog
	{
		#region internal fields

		/// <summary>
		/// Invoked when the controller state changes; it is cleared on dispose so no further call
		/// reaches the disposed panel.
		/// </summary>
		internal ControllerStateChangedDelegate	UpdateControllerState = null;

		#endregion //internal fields
		#region private fields

		private SelectTestModesPanel	_selectTestModesPanel = null;
		/// <summary>
		/// Holds the single live instance. The next constructor returns early while this is set.
		/// </summary>
		private static DispenseViewTestModes _this = null;

		#endregion //private fields
		#region constructors / disposing

		/// <summary>
		/// the constructor
		/// </summary>
		public DispenseViewTestModes(DispenseSystem dispenseSys, TpsResourceManager tpsRM) : base(dispenseSys, tpsRM)
		{
			// If an instance already exists, this object is left without a panel or delegate, and
			// its base dialog is still constructed.
			if (DispenseViewTestModes._this != null) {
				return;
			}
			this.UpdateControllerState= new ControllerStateChangedDelegate(this.UpdateControllerStateMethod);
			this._dispenseSystem	= dispenseSys;
			this._tpsRm				= tpsRM;
			InitializeComponentNoDesigner();
			// The dry-mode marker is visible only when the global state is dry at the moment the
			// dialog opens.
			this._picDPdrymode.Visible	= this._dispenseSystem.GlobalState.IsDry;
			DispenseViewTestModes._this = this;
		}

		/// <summary>
		/// clean up any resources being used
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(!this.IsDisposed)
			{
				try
				{
					if( disposing )
					{
						// The panel lives inside MainPanel, so whether it is reached here depends
						// on the base class; it is disposed again below, and its IsDisposed guard
						// makes that second call harmless.
						foreach(Control control in this.Controls)
						{
							if(control != null) 
							{
								control.Dispose();
							}
						}
						this.UpdateControllerState  = null;
						if(this._selectTestModesPanel != null)
						{
							this._selectTestModesPanel.Dispose();
							this._selectTestModesPanel = null;
						}
					}
				}
				finally
				{
					// This runs in finally so the live instance is released, even if disposing a
					// child throws, which allows a new dialog to be created.
					if(DispenseViewTestModes._this == this)
					{
						DispenseViewTestModes._this = null;
					}
					base.Dispose(disposing);
				}
			}
		}

		#endregion //constructors / disposing
		#region windows form designer generated code

		/// <summary>
		/// InitializeComponentNoDesigner - no Designer generated code
		/// </summary>
		private void InitializeComponentNoDesigner()
		{
			this.Text			= this._tpsRm.GetString("OPTGLD_TESTMODES_TXT_CAPTION");

			this._selectTestModesPanel = new SelectTestModesPanel(this._dispenseSystem, this._tpsRm);
			this._selectTestModesPanel.Location = new Point(169, 28);

			this.MainPanel.Controls.Add(this._selectTestModesPanel);
			this.Menu = new MainMenu();
			this.ActionItemEnabled = true;
			this.ActionItem.Text = this._tpsRm.GetString("OPTGLD_COMMON_TXT_CLOSE");
			this.Size = new Size(640,390);
			this.Invalidate();
		}

		#endregion //windows form designer generated code
		#region private methods

		/// <summary>
		/// UpdateControllerState
		/// </summary>
		private void UpdateControllerStateMethod()
		{
			this._selectTestModesPanel.ControllerStateChanged();
		}
		#endregion //private methods
	}
}
