// Stand-in for the robot controller, a device these machines lack: its operating mode, program
// execution and persistent data values, driven by operator commands read one a line.
using System;
using System.Collections.Generic;
using System.IO;

namespace ABB.Robotics
{
	/// <summary>
	/// The controller's operating mode, set by its key switch.
	/// </summary>
	public enum CtrlOperatingMode
	{
		Manual,
		Auto
	}

	/// <summary>
	/// The robot controller; it starts in manual mode with no program executing.
	/// </summary>
	public class Controller
	{
		#region fields

		/// <summary>
		/// Raised when the operating mode or the program execution changes.
		/// </summary>
		public event EventHandler StateChanged;

		private string _dataFile = null;
		private Dictionary<string, string> _data = new Dictionary<string, string>();
		private CtrlOperatingMode _operatingMode = CtrlOperatingMode.Manual;
		private bool _isExecuting = false;

		#endregion //fields
		#region constructors

		/// <summary>
		/// the constructor; the data values are kept in the given file, one name=value a line
		/// </summary>
		public Controller(string dataFile)
		{
			this._dataFile = dataFile;
			if(File.Exists(dataFile))
			{
				foreach(string line in File.ReadAllLines(dataFile))
				{
					string[] pair = line.Split('=');
					this._data[pair[0]] = pair[1];
				}
			}
		}

		#endregion //constructors
		#region public members

		public CtrlOperatingMode OperatingMode
		{
			get { return this._operatingMode; }
		}

		public bool IsExecuting
		{
			get { return this._isExecuting; }
		}

		/// <summary>
		/// returns the data value of the given name, or null when it has none
		/// </summary>
		public string ReadData(string name)
		{
			string value = null;
			this._data.TryGetValue(name, out value);
			return value;
		}

		/// <summary>
		/// writes a data value; refused while a program executes
		/// </summary>
		public void WriteData(string name, string value)
		{
			if(this._isExecuting)
			{
				throw new InvalidOperationException("A program is executing.");
			}
			this._data[name] = value;
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, string> pair in this._data)
			{
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(this._dataFile, lines.ToArray());
		}

		/// <summary>
		/// reads operator commands, one a line, until the reader ends: manual, auto, start, stop
		/// </summary>
		public void ReadCommands(TextReader reader)
		{
			string line;
			while((line = reader.ReadLine()) != null)
			{
				CtrlOperatingMode mode = this._operatingMode;
				bool executing = this._isExecuting;
				switch(line.Trim())
				{
					case "manual": this._operatingMode = CtrlOperatingMode.Manual; break;
					case "auto": this._operatingMode = CtrlOperatingMode.Auto; break;
					case "start": this._isExecuting = true; break;
					case "stop": this._isExecuting = false; break;
				}
				if((mode != this._operatingMode || executing != this._isExecuting) && this.StateChanged != null)
				{
					this.StateChanged(this, EventArgs.Empty);
				}
			}
		}

		#endregion //public members
	}
}
