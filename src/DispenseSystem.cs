namespace ABB.Robotics.Processes.Dispense
{
	/// <summary>
	/// The dispense process on the robot controller.
	/// </summary>
	public class DispenseSystem
	{
		private GlobalState _globalState = null;

		/// <summary>
		/// the constructor
		/// </summary>
		public DispenseSystem(Controller controller)
		{
			this._globalState = new GlobalState(controller);
		}

		public GlobalState GlobalState
		{
			get { return this._globalState; }
		}
	}

	/// <summary>
	/// The process's global state, kept on the controller.
	/// </summary>
	public class GlobalState
	{
		private Controller _controller = null;

		internal GlobalState(Controller controller)
		{
			this._controller = controller;
		}

		/// <summary>
		/// true while the process runs dry: the robot moves and nothing is dispensed
		/// </summary>
		public bool IsDry
		{
			get { return this._controller.ReadData("IsDry") == bool.TrueString; }
			set { this._controller.WriteData("IsDry", value.ToString()); }
		}

		public CtrlOperatingMode OperatingMode
		{
			get { return this._controller.OperatingMode; }
		}

		public bool IsExecuting
		{
			get { return this._controller.IsExecuting; }
		}
	}
}
