using System.Collections.ObjectModel;
using System.Windows;

namespace Imouto
{
    /// <summary>
    /// CommandWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class CommandWindow : SurfaceWindow
    {
        ObservableCollection<ShortcutCommand> shortcutCommands;

        public CommandWindow(ObservableCollection<ShortcutCommand> shortcutCommands)
        {
            InitializeComponent();
            this.shortcutCommands = shortcutCommands;
        }

        private void ShortcutMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The dialog edits the program's one list in place, so it shows the list as it was left.
            var shortcutWindow = new ShortcutWindow();
            shortcutWindow.Owner = this;
            shortcutWindow.RegisterCommands = shortcutCommands;
            shortcutWindow.ShowDialog();
        }
    }
}
