/*
 * Dialog for editing a ShortcutCommand collection supplied through RegisterCommands. Add and Edit
 * copy the two text boxes into a new item or the selected item, and Delete removes the selected
 * item. OK returns true after dropping entries whose Command is empty.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace Imouto
{
	/// <summary>
	/// ShortcutWindow.xaml の相互作用ロジック
	/// </summary>
	public partial class ShortcutWindow : Window
	{
		public ShortcutWindow()
		{
			InitializeComponent();
		}

		public ObservableCollection<ShortcutCommand> RegisterCommands
		{
			get { return (ObservableCollection<ShortcutCommand>)GetValue(RegisterCommandsProperty); }
			set { SetValue(RegisterCommandsProperty, value); }
		}
		/// <summary>
		/// The caller hands in the collection, and the handlers change that same instance in place,
		/// so it must be set before any button is used.
		/// </summary>
		public static readonly DependencyProperty RegisterCommandsProperty =
			DependencyProperty.Register("RegisterCommands", typeof(ObservableCollection<ShortcutCommand>), typeof(ShortcutWindow));

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
			for (int i = 0; i < RegisterCommands.Count; i++) {
				if (String.IsNullOrEmpty(RegisterCommands[i].Command)) {
					RegisterCommands.RemoveAt(i);
					// Stepping back rechecks the item that shifted into index i; otherwise, with
					// empty Commands at indexes 1 and 2, the second would be skipped.
					i--;
				}
			}
		}

		private void AddButton_Click(object sender, RoutedEventArgs e)
		{
			// Only an empty name blocks adding; an empty Command is accepted here and is removed
			// later by OK.
			if (String.IsNullOrEmpty(commandName.Text)) {
				return;
			}
			var item = new ShortcutCommand(commandName.Text, executeCommand.Text);
			RegisterCommands.Add(item);
			ListBox.SelectedItem = item;
			commandName.Focus();
		}

		private void DeleteMenuItem_Click(object sender, RoutedEventArgs e)
		{
			var item = (ShortcutCommand)ListBox.SelectedItem;
			if (item != null) {
				RegisterCommands.Remove(item);
			}
		}

		private void EditButton_Click(object sender, RoutedEventArgs e)
		{
			var item = (ShortcutCommand)ListBox.SelectedItem;
			if (item != null && !String.IsNullOrEmpty(commandName.Text)) {
				item.Name = commandName.Text;
				item.Command = executeCommand.Text;
			}
		}
	}
}
