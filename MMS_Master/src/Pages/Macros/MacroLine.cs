/*
 * One row of a macro listing: its number, type, PID, DID and description. Each setter raises
 * PropertyChanged with its own property name so a bound view redraws that cell.
 */
using System;
using System.ComponentModel;

namespace MMS_Master.Pages.Macros
{
	public class MacroLine : INotifyPropertyChanged
	{
		private int line;
		public int Line
		{
			get
			{
				return this.line;
			}
			set
			{
				this.line = value;
				this.OnPropertyChanged("Line");
			}
		}

		private string type;
		public string Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
				this.OnPropertyChanged("Type");
			}
		}

		private string pid;
		public string PID
		{
			get
			{
				return this.pid;
			}
			set
			{
				this.pid = value;
				this.OnPropertyChanged("PID");
			}
		}

		private string did;
		public string DID
		{
			get
			{
				return this.did;
			}
			set
			{
				this.did = value;
				this.OnPropertyChanged("DID");
			}
		}

		private string description;
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
				this.OnPropertyChanged("Description");
			}
		}

		/// <summary>
		/// Assigns the fields directly rather than through the properties, so no change events fire
		/// while the object is built.
		/// </summary>
		public MacroLine(int line, string type, string pid, string did, string description)
		{
			this.line = line;
			this.type = type;
			this.pid = pid;
			this.did = did;
			this.description = description;
		}


		#region INotifyPropertyChanged Members

		protected void OnPropertyChanged(string name)
		{
			// With no subscribers the event is null and nothing is raised.
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
	}
}
