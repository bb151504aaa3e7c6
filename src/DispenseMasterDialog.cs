using System;
using System.Drawing;
using System.Windows.Forms;
using ABB.Robotics.Tps.Resources;

namespace ABB.Robotics.Processes.Dispense
{
	/// <summary>
	/// Base of the dispense dialogs: a main panel, the dry-mode marker and an action item.
	/// </summary>
	public class DispenseMasterDialog : Form
	{
		#region protected fields

		protected DispenseSystem _dispenseSystem = null;
		protected TpsResourceManager _tpsRm = null;
		/// <summary>
		/// Marks the dry mode; the derived dialog decides whether it is shown.
		/// </summary>
		protected PictureBox _picDPdrymode = new PictureBox();
		/// <summary>
		/// Holds the dialog's content; a direct child of the dialog.
		/// </summary>
		protected Panel MainPanel = new Panel();
		/// <summary>
		/// Shown in the menu when enabled; clicking it closes the dialog.
		/// </summary>
		protected MenuItem ActionItem = new MenuItem();

		#endregion //protected fields
		#region constructors

		/// <summary>
		/// the constructor
		/// </summary>
		public DispenseMasterDialog(DispenseSystem dispenseSys, TpsResourceManager tpsRM)
		{
			this._picDPdrymode.Image	= tpsRM.GetImage("manual_dry_mode_up.png");
			this._picDPdrymode.Size		= new Size(60, 60);
			this._picDPdrymode.Location	= new Point(20, 28);
			this.MainPanel.Dock		= DockStyle.Fill;
			this.MainPanel.Controls.Add(this._picDPdrymode);
			this.Controls.Add(this.MainPanel);
			this.ActionItem.Click	+= new EventHandler(this.ActionItem_Click);
		}

		#endregion //constructors
		#region protected properties

		/// <summary>
		/// puts the action item into the menu, or takes it out
		/// </summary>
		protected bool ActionItemEnabled
		{
			set
			{
				if(value)
				{
					this.Menu.MenuItems.Add(this.ActionItem);
				}
				else
				{
					this.Menu.MenuItems.Remove(this.ActionItem);
				}
			}
		}

		#endregion //protected properties
		#region event handling

		private void ActionItem_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#endregion //event handling
	}
}
