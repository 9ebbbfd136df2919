/*
 * Drives a page that streams one fixed live video and offers contact and social links. An overlay
 * starts visible. A successful Play hides it along with the player controls, and each link handler
 * that opens its target without an exception stops playback and shows the overlay again. The
 * layout for the current orientation is recomputed on every size change, which moves the overlay
 * and shows or hides the contact links. The click handlers are async void, so each one wraps its
 * work in try/catch to keep failures from escaping the event.
 */
using System;
using System.ComponentModel;
using MediaManager;
using MediaManager.Forms;
using Xamarin.Forms;

namespace MisaNor.Views
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [DesignTimeVisible(false)]
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// Single stream source passed to the media extractor on every Play tap.
        /// </summary>
        string videoUrl = "http://stream.newsdesk.example/live/playlist.m3u8";

        public MainPage()
        {
            InitializeComponent();
            // Subscribed so the layout choice is corrected once real dimensions arrive after
            // layout.
            SizeChanged += MainPage_SizeChanged;
            // Runs before layout, when Width and Height are both -1, so Height > Width is false
            // and the landscape branch applies until SizeChanged fires.
            ApplyOrientationLayout();
            overlay.IsVisible = true;
        }

        void MainPage_SizeChanged(object sender, EventArgs e)
        {
            ApplyOrientationLayout();
        }

        /// <summary>
        /// Treats only strictly taller-than-wide as portrait; a square size falls to landscape.
        /// </summary>
        private void ApplyOrientationLayout()
        {

            if (Height > Width)
            {
                // Portrait orientation

                contactLinks.IsVisible = true;
                // Portrait shows the contact links and places the 100x100 overlay at y .25 instead
                // of .5.
                AbsoluteLayout.SetLayoutBounds(overlay, new Rectangle(new Point(.5, .25), new Size(100, 100)));
            }
            else
            {
                // Landscape orientation
                contactLinks.IsVisible = false;
                // Landscape hides the contact links and places the same-size overlay at .5, .5.
                AbsoluteLayout.SetLayoutBounds(overlay, new Rectangle(new Point(.5, .5), new Size(100, 100)));
            }
        }




        async void Play_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The extractor builds a media item from the URL, and its type is then overridden
                // before Play.
                var mediaItem = await CrossMediaManager.Current.Extractor.CreateMediaItem(videoUrl);
                mediaItem.MediaType = MediaManager.Library.MediaType.Dash;
                await CrossMediaManager.Current.Play(mediaItem);
                // Reached only when Play completes without throwing; on failure the overlay stays
                // visible and the alert is shown.
                videoView.ShowControls = false;
                overlay.IsVisible = false;
            }
            catch (Exception ex)
            {
                await DisplayAlert("Error", "Some Error Occurred. Check Internet.", "Ok");
            }
        }

        async void Email_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Stop and re-showing the overlay run only if opening the mail URI does not throw;
                // otherwise the alert appears and playback continues.
                Device.OpenUri(new Uri("mailto:contact@newsdesk.example"));
                await CrossMediaManager.Current.Stop();
                overlay.IsVisible = true;
            }
            catch
            {
                await DisplayAlert("Error", "Unable to find default App for Mailing", "OK");
            }
        }

        async void Phone_Clicked(object sender, EventArgs e)
        {
            try
            {
                Device.OpenUri(new Uri(string.Format("tel:{0}", "+15550100")));
                await CrossMediaManager.Current.Stop();
                overlay.IsVisible = true;
            }
            catch
            {
                await DisplayAlert("Error", "Unable to find default App for Calling", "OK");
            }

        }

        async void Fb_Clicked(object sender, EventArgs e)
        {

            try
            {
                // If the app-scheme URI throws, the catch opens the web page instead and skips
                // Stop, so playback keeps running.
                Device.OpenUri(new Uri("fb://page/000000000000000"));
                await CrossMediaManager.Current.Stop();
                overlay.IsVisible = true;
            }
            catch
            {
                Device.OpenUri(new Uri("https://www.facebook.com/SampleNewsDesk/"));
            }
        }

        async void Insta_Clicked(object sender, EventArgs e)
        {
            try
            {
                Device.OpenUri(new Uri("instagram://user?username=samplenewsdesk"));
                await CrossMediaManager.Current.Stop();
                overlay.IsVisible = true;
            }
            catch
            {
                Device.OpenUri(new Uri("https://www.instagram.com/samplenewsdesk/"));
            }
        }
        async void Twitter_Clicked(object sender, EventArgs e)
        {
            try
            {
                Device.OpenUri(new Uri("https://www.twitter.com/samplenewsdesk/"));
                await CrossMediaManager.Current.Stop();
                overlay.IsVisible = true;
            }
            catch
            {
                Device.OpenUri(new Uri("https://www.twitter.com/samplenewsdesk/"));
            }
        }
        async void Youtube_Clicked(object sender, EventArgs e)
        {
            try
            {
                Device.OpenUri(new Uri("https://www.youtube.com/channel/YOUTUBE_CHANNEL_ID"));
                await CrossMediaManager.Current.Stop();
                overlay.IsVisible = true;
            }
            catch
            {
                Device.OpenUri(new Uri("https://www.youtube.com/channel/YOUTUBE_CHANNEL_ID"));
            }
        }
        async void Www_Clicked(object sender, EventArgs e)
        {
            try
            {
                Device.OpenUri(new Uri("http://newsdesk.example/"));
                await CrossMediaManager.Current.Stop();
                overlay.IsVisible = true;
            }
            catch
            {
                Device.OpenUri(new Uri("http://newsdesk.example/"));
            }
        }
    }
}
