/*
 * Holds the balloon picture beside the character, where scripts show videos and pictures.
 */
namespace Imouto
{
    /// <summary>
    /// BalloonWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class BalloonWindow : SurfaceWindow
    {
        public BalloonWindow()
        {
            InitializeComponent();
        }
    }
}
