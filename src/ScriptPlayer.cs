using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Imouto
{
    /// <summary>
    /// Does what an ImoutoScript's tags say: sounds play here, videos and pictures show in the
    /// balloon window of the script's context.
    /// </summary>
    public class ScriptPlayer
    {
        // Held in a field so that a playing sound isn't collected; opening a new sound replaces
        // the one playing.
        MediaPlayer soundPlayer = new MediaPlayer();

        public void Play(ImoutoScript script)
        {
            ContentControl screen = script.Context.BalloonWindow.Screen;
            // Text outside the tags, and tags that this player doesn't know, are left alone.
            foreach (ImoutoScriptTag tag in script.Tags)
            {
                if (tag.Name == "_a" && tag.Arguments[0] == "play")
                {
                    soundPlayer.Open(new Uri(tag.Arguments[1]));
                    soundPlayer.Play();
                }
                else if (tag.Name == "_v" && tag.Arguments[0] == "play")
                {
                    // A MediaElement plays as soon as it is shown.
                    screen.Content = new MediaElement { Source = new Uri(tag.Arguments[1]) };
                }
                else if (tag.Name == "_i")
                {
                    screen.Content = new Image { Source = new BitmapImage(new Uri(tag.Arguments[0])) };
                }
            }
        }
    }
}
