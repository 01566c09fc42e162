using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Imouto
{
    /// <summary>
    /// Creates the character, her balloon and command windows and the script player, and joins them.
    /// </summary>
    public class ImoutoContext
    {
        ImoutoWindow imoutoWindow;
        BalloonWindow balloonWindow;
        CommandWindow commandWindow;
        ScriptPlayer scriptPlayer;
        ObservableCollection<ShortcutCommand> shortcutCommands = new ObservableCollection<ShortcutCommand>();

        public ImoutoContext()
        {
            // The character's LocationChanged handler reads these windows and their Surfaces, so
            // they are made before her.
            balloonWindow = new BalloonWindow();
            balloonWindow.Surface = LoadSurface("balloon.png");
            balloonWindow.Alignment = BalloonAlignment.Left;
            commandWindow = new CommandWindow(shortcutCommands);
            commandWindow.Surface = LoadSurface("command.png");
            commandWindow.Alignment = BalloonAlignment.Left;
            // The command window stands below the balloon, so the two never cover each other.
            commandWindow.LocationOffset = new Point(0, balloonWindow.Surface.Height);
            scriptPlayer = new ScriptPlayer();

            imoutoWindow = new ImoutoWindow();
            imoutoWindow.Context = this;
            imoutoWindow.BalloonWindow = balloonWindow;
            imoutoWindow.BalloonAlignment = BalloonAlignment.Auto;
            imoutoWindow.CommandWindow = commandWindow;
            imoutoWindow.CommandAlignment = BalloonAlignment.Auto;
            // Her first Surface places her in the bottom-right corner of the working area.
            imoutoWindow.Surface = LoadSurface("imouto.png");
            // Once she is drawn, her ActualWidth is the picture's, and her windows can be placed.
            imoutoWindow.ContentRendered += (sender, e) => imoutoWindow.InitializeLocation();
        }

        public BalloonWindow BalloonWindow
        {
            get
            {
                return balloonWindow;
            }
        }

        public ScriptPlayer ScriptPlayer
        {
            get
            {
                return scriptPlayer;
            }
        }

        public void Show()
        {
            // Closing the character window ends the program (ShutdownMode is OnMainWindowClose).
            Application.Current.MainWindow = imoutoWindow;
            imoutoWindow.Show();
            balloonWindow.Show();
            commandWindow.Show();
        }

        public void BringToFront()
        {
            balloonWindow.Activate();
            commandWindow.Activate();
            // The character is activated last, so she stays the active window and keeps the mouse
            // capture that she takes next.
            imoutoWindow.Activate();
        }

        private static ImageSource LoadSurface(string fileName)
        {
            return new BitmapImage(new Uri("pack://application:,,,/Images/" + fileName));
        }
    }
}
