using System.Windows;
using System.Windows.Media;

namespace Imouto
{
    /// <summary>
    /// A frameless, transparent window out of the taskbar that shows its Surface picture beside the
    /// character. The balloon and command windows are both of this kind.
    /// </summary>
    public class SurfaceWindow : Window
    {
        public static readonly DependencyProperty SurfaceProperty = DependencyProperty.Register
        (
            "Surface",
            typeof(ImageSource),
            typeof(SurfaceWindow)
        );

        BalloonAlignment alignment;
        Point locationOffset;

        public SurfaceWindow()
        {
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            Background = Brushes.Transparent;
            ShowInTaskbar = false;
            SizeToContent = SizeToContent.WidthAndHeight;
        }

        public ImageSource Surface
        {
            get
            {
                return (ImageSource)GetValue(SurfaceProperty);
            }
            set
            {
                SetValue(SurfaceProperty, value);
            }
        }

        public BalloonAlignment Alignment
        {
            get
            {
                return alignment;
            }
            set
            {
                alignment = value;
            }
        }

        /// <summary>
        /// X is how far the window reaches over the character; Y is its distance below her top.
        /// </summary>
        public Point LocationOffset
        {
            get
            {
                return locationOffset;
            }
            set
            {
                locationOffset = value;
            }
        }
    }
}
