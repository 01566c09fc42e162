/*
 * Shows a character image as a window whose bottom edge sits on the bottom of the working area
 * around it, and keeps a balloon window and a command window placed beside it. Changing Surface
 * sizes and docks the window, and location changes place the two companion windows left or right
 * of it; with Auto alignment they switch sides when they would cross the working area's edge. A
 * left-button drag moves the window sideways only, re-docking it to the bottom of the working area
 * under the cursor. Dropped audio, video or image files become script commands played through the
 * context. Context, BalloonWindow and CommandWindow must be set before the window moves, is
 * clicked or takes a drop.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Interop;

namespace Imouto
{
    /// <summary>
    /// ImoutoWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ImoutoWindow : Window
    {
        /// <summary>
        /// Registers Surface so that every new image passes through SurfacePropertyChanged, which
        /// re-docks the window to the image's size.
        /// </summary>
        public static readonly DependencyProperty SurfaceProperty = DependencyProperty.Register
        (
            "Surface",
            typeof(ImageSource),
            typeof(ImoutoWindow),
            new PropertyMetadata(new PropertyChangedCallback(SurfacePropertyChanged))
        );

        bool isDragging = false;
        /// <summary>
        /// Last handled cursor point in screen coordinates; a drag moves the window by the
        /// horizontal difference from this point.
        /// </summary>
        Point prevMousePosition;
        /// <summary>
        /// False until the first Surface change, which places the window in the bottom-right
        /// corner; later changes only adjust Top.
        /// </summary>
        bool isLocationInitialized = false;
        /// <summary>
        /// Used for BringToFront on mouse down and for the script player on drop, so it must be set
        /// before either happens.
        /// </summary>
        ImoutoContext context;
        BalloonWindow balloonWindow;
        /// <summary>
        /// Auto lets ImoutoWindow_LocationChanged switch the balloon's side; any other value leaves
        /// balloonWindow.Alignment as it is.
        /// </summary>
        BalloonAlignment balloonAlignment;
        CommandWindow commandWindow;
        /// <summary>
        /// Free makes ImoutoWindow_LocationChanged stop before placing the command window, so it
        /// stays wherever it was.
        /// </summary>
        BalloonAlignment commandAlignment;

        public ImoutoWindow()
        {
            InitializeComponent();
        }

        public ImoutoContext Context
        {
            get
            {
                return context;
            }
            set
            {
                context = value;
            }
        }

        public BalloonWindow BalloonWindow
        {
            get
            {
                return balloonWindow;
            }
            set
            {
                balloonWindow = value;
            }
        }

        public BalloonAlignment BalloonAlignment
        {
            get
            {
                return balloonAlignment;
            }
            set
            {
                balloonAlignment = value;
            }
        }

        public CommandWindow CommandWindow
        {
            get
            {
                return commandWindow;
            }
            set
            {
                commandWindow = value;
            }
        }

        public BalloonAlignment CommandAlignment
        {
            get
            {
                return commandAlignment;
            }
            set
            {
                commandAlignment = value;
            }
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

        private static void SurfacePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var imoutoWindow = sender as ImoutoWindow;
            // The new image's own width and height are passed as the size to dock to.
            imoutoWindow.ImoutoWindow_SizeChanged(((ImageSource)e.NewValue).Width, ((ImageSource)e.NewValue).Height);
        }

        /// <summary>
        /// Example: working area right 1920 and bottom 1040 with a 200x300 image gives Left 1720
        /// and Top 740 the first time; a later 200x350 image sets only Top to 690, so the bottom
        /// edge stays at 1040.
        /// </summary>
        private void ImoutoWindow_SizeChanged(double width, double height)
        {
            Rect workingArea;
            NativeMethod.GetWorkingArea(new Point(this.Left, this.Top), out workingArea);

            if (!isLocationInitialized)
            {
                this.Left = workingArea.Right - width;
                this.Top = workingArea.Bottom - height;
                isLocationInitialized = true;
            }
            else
            {
                this.Top = workingArea.Bottom - height;
            }
        }

        /// <summary>
        /// Runs the location handler with null arguments, which it does not read, so the companion
        /// windows are placed without waiting for a move.
        /// </summary>
        public void InitializeLocation()
        {
            ImoutoWindow_LocationChanged(null, null);
        }

        private void ImoutoWindow_LocationChanged(object sender, EventArgs e)
        {
            Rect workingArea;
            NativeMethod.GetWorkingArea(new Point(this.Left, this.Top), out workingArea);

            // The side switches only when the current side would cross the working area; the other
            // side is not checked. Example: Left 100, balloon width 250, offset X 20 gives 100 -
            // 250 + 20 = -130, left of a working area starting at 0, so the balloon moves to the
            // right.
            if (balloonAlignment == Imouto.BalloonAlignment.Auto)
            {
                if (balloonWindow.Alignment == Imouto.BalloonAlignment.Left)
                {
                    if (this.Left - balloonWindow.Surface.Width + balloonWindow.LocationOffset.X < workingArea.Left)
                    {
                        balloonWindow.Alignment = Imouto.BalloonAlignment.Right;
                    }
                }
                else if (balloonWindow.Alignment == Imouto.BalloonAlignment.Right)
                {
                    if (this.Left + balloonWindow.Surface.Width + this.ActualWidth - balloonWindow.LocationOffset.X > workingArea.Right)
                    {
                        balloonWindow.Alignment = Imouto.BalloonAlignment.Left;
                    }
                }
            }
            // Only Left and Right place the balloon; any other Alignment value leaves its position
            // unchanged.
            switch (balloonWindow.Alignment)
            {
                case Imouto.BalloonAlignment.Left:
                    balloonWindow.Alignment = Imouto.BalloonAlignment.Left;
                    // The balloon ends at this window's left edge, overlapping it by
                    // LocationOffset.X; Top follows this window's Top plus LocationOffset.Y.
                    balloonWindow.Left = this.Left - balloonWindow.Surface.Width + balloonWindow.LocationOffset.X;
                    balloonWindow.Top = this.Top + balloonWindow.LocationOffset.Y;
                    break;
                case Imouto.BalloonAlignment.Right:
                    balloonWindow.Alignment = Imouto.BalloonAlignment.Right;
                    // Starts at this window's right edge, pulled back over it by LocationOffset.X.
                    balloonWindow.Left = this.Left + this.ActualWidth - balloonWindow.LocationOffset.X;
                    balloonWindow.Top = this.Top + balloonWindow.LocationOffset.Y;
                    break;
            }

            // Same side-switching and placement as the balloon, except that Free returns before
            // the command window is placed.
            if (commandAlignment == Imouto.BalloonAlignment.Auto)
            {
                if (commandWindow.Alignment == Imouto.BalloonAlignment.Left)
                {
                    if (this.Left - commandWindow.Surface.Width + commandWindow.LocationOffset.X < workingArea.Left)
                    {
                        commandWindow.Alignment = Imouto.BalloonAlignment.Right;
                    }
                }
                else if (commandWindow.Alignment == Imouto.BalloonAlignment.Right)
                {
                    if (this.Left + commandWindow.Surface.Width + this.ActualWidth - commandWindow.LocationOffset.X > workingArea.Right)
                    {
                        commandWindow.Alignment = Imouto.BalloonAlignment.Left;
                    }
                }
            }
            else if (commandAlignment == Imouto.BalloonAlignment.Free)
            {
                return;
            }
            switch (commandWindow.Alignment)
            {
                case Imouto.BalloonAlignment.Left:
                    commandWindow.Alignment = Imouto.BalloonAlignment.Left;
                    commandWindow.Left = this.Left - commandWindow.Surface.Width + commandWindow.LocationOffset.X;
                    commandWindow.Top = this.Top + commandWindow.LocationOffset.Y;
                    break;
                case Imouto.BalloonAlignment.Right:
                    commandWindow.Alignment = Imouto.BalloonAlignment.Right;
                    commandWindow.Left = this.Left + this.ActualWidth - commandWindow.LocationOffset.X;
                    commandWindow.Top = this.Top + commandWindow.LocationOffset.Y;
                    break;
            }
        }

        private void ImoutoWindow_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing capture ends the drag started in ImoutoWindow_MouseLeftButtonDown.
            if (this.IsMouseCaptured == true)
            {
                this.ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// Captures the mouse so moves outside the window still arrive while dragging, and brings
        /// the context to the front first.
        /// </summary>
        private void ImoutoWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            isDragging = false;
            prevMousePosition = this.PointToScreen(e.GetPosition(this));
            this.context.BringToFront();
            this.CaptureMouse();
        }

        private void ImoutoWindow_MouseMove(object sender, MouseEventArgs e)
        {
            // Screen coordinates are used because the window moves under the cursor, which would
            // shift any position measured relative to it.
            Point mousePosition = this.PointToScreen(e.GetPosition(this));
            if (mousePosition == prevMousePosition)
            {
                return;
            }

            if (this.IsMouseCaptured == true && e.LeftButton == MouseButtonState.Pressed)
            {
                isDragging = true;
                Rect workingArea;
                NativeMethod.GetWorkingArea(mousePosition, out workingArea);
                // Only horizontal movement applies: prev X 500 and new X 530 move Left from 1000
                // to 1030, while Top is snapped so the window's bottom meets the working area
                // found at the cursor.
                this.Left = this.Left + mousePosition.X - prevMousePosition.X;
                this.Top = workingArea.Bottom - this.ActualHeight;
                prevMousePosition = mousePosition;
            }
        }

        private void ImoutoWindow_Drop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is used, and its extension is lower-cased so ".PNG"
            // matches ".png".
            string fileName = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
            string extension = System.IO.Path.GetExtension(fileName).ToLower();
            // The script language reads \ and ] as its own, so the file name escapes them.
            string scriptFileName = ImoutoScript.Escape(fileName);
            ImoutoScript script = new ImoutoScript(context);
            // Audio files become \_a[play,...], video \_v[play,...] and images \_i[...]; any other
            // extension returns without playing a script.
            switch (extension)
            {
                case ".mp3":
                case ".wma":
                    script.Append(Scope.System, string.Format(@"\_a[play,{0}]", scriptFileName));
                    break;
                case ".mpg":
                case ".wmv":
                    script.Append(Scope.System, string.Format(@"\_v[play,{0}]", scriptFileName));
                    break;
                case ".bmp":
                case ".png":
                case ".gif":
                case ".jpg":
                case ".jpeg":
                    script.Append(Scope.System, string.Format(@"\_i[{0}]", scriptFileName));
                    break;
                default:
                    return;
            }
            context.ScriptPlayer.Play(script);
        }

        private void ImoutoWindow_DragOver(object sender, DragEventArgs e)
        {
            // Only file drops get the Copy effect, matching the FileDrop data the drop handler
            // reads.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effects = DragDropEffects.Copy;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
        }
    }
}
