using System.ComponentModel;

namespace Imouto
{
	/// <summary>
	/// One entry of the shortcut commands: the name shown and the command it stands for.
	/// </summary>
	public class ShortcutCommand : INotifyPropertyChanged
	{
		string name;
		string command;

		public ShortcutCommand(string name, string command)
		{
			this.name = name;
			this.command = command;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public string Name
		{
			get { return name; }
			set { name = value; OnPropertyChanged("Name"); }
		}

		public string Command
		{
			get { return command; }
			set { command = value; OnPropertyChanged("Command"); }
		}

		private void OnPropertyChanged(string propertyName)
		{
			var handler = PropertyChanged;
			if (handler != null) {
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
