/*
 * When the application starts up, builds the character's context and shows her balloon and command
 * windows.
 */
using System.Windows;

namespace Imouto
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        private void App_Startup(object sender, StartupEventArgs e)
        {
            new ImoutoContext().Show();
        }
    }
}
