// Stand-in for the MediaManager plugin's player, which no registry here serves: it shows no video,
// and keeps the item that Play was given and whether it is playing or stopped.
using System.Threading.Tasks;
using MediaManager.Library;
using Xamarin.Forms;

namespace MediaManager
{
    public static class CrossMediaManager
    {
        public static Player Current { get; } = new Player();
    }

    public class Player
    {
        public Extractor Extractor { get; } = new Extractor();

        public MediaItem Item { get; private set; }

        public bool IsPlaying { get; private set; }

        /// <summary>
        /// Only records the item and sets IsPlaying; unlike the plugin's player, it plays and shows
        /// nothing.
        /// </summary>
        public Task Play(MediaItem item)
        {
            Item = item;
            IsPlaying = true;
            return Task.CompletedTask;
        }

        public Task Stop()
        {
            IsPlaying = false;
            return Task.CompletedTask;
        }
    }

    public class Extractor
    {
        public Task<MediaItem> CreateMediaItem(string url)
        {
            return Task.FromResult(new MediaItem { MediaUri = url });
        }
    }
}

namespace MediaManager.Library
{
    public enum MediaType
    {
        Default,
        Dash
    }

    public class MediaItem
    {
        public string MediaUri { get; set; }

        public MediaType MediaType { get; set; }
    }
}

namespace MediaManager.Forms
{
    public enum VideoAspect
    {
        AspectFit
    }

    public class VideoView : View
    {
        public static readonly BindableProperty ShowControlsProperty =
            BindableProperty.Create(nameof(ShowControls), typeof(bool), typeof(VideoView), true);

        public bool ShowControls
        {
            get { return (bool)GetValue(ShowControlsProperty); }
            set { SetValue(ShowControlsProperty, value); }
        }

        public VideoAspect VideoAspect { get; set; }
    }
}
