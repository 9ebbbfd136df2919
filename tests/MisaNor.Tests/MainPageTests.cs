/*
 * Drives the whole app through a Phone host, sending the text commands a user would type and
 * reading back the lines it writes to a StringWriter. Each test builds a fresh Phone, whose
 * constructor arguments name the link schemes treated as installed apps, and starts it before any
 * Run call. Checks read controls by their XAML names, the player state from the static
 * CrossMediaManager.Current, and opened links from the output. That player and
 * Device.PlatformServices are static and shared, so parallel test runs are turned off for the
 * assembly.
 */
using System;
using System.IO;
using System.Linq;
using MediaManager;
using MediaManager.Library;
using MisaNor.Host;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MisaNor.Tests
{
    public class MainPageTests
    {
        const string Stream = "http://stream.newsdesk.example/live/playlist.m3u8";

        readonly StringWriter output = new StringWriter();
        Phone phone;

        void Start(params string[] apps)
        {
            phone = new Phone(output, apps);
            phone.Start();
        }

        View Find(string name) => phone.Page.FindByName<View>(name);

        string[] Lines => output.ToString().Split(Environment.NewLine);

        /// <summary>
        /// Takes the last "open " line, so after several taps it yields the newest link; if nothing
        /// was opened, Last throws.
        /// </summary>
        Uri Opened => new Uri(Lines.Last(line => line.StartsWith("open ")).Substring("open ".Length));

        [Fact]
        public void RotationHidesContactsAndCentresPlayButton()
        {
            Start();
            Assert.True(Find("contactLinks").IsVisible);
            // In portrait, at 360 by 640, the overlay is expected at 0.5, 0.25. Rotate swaps
            // Phone's size to 640 by 360, after which contacts are hidden and the overlay sits at
            // 0.5, 0.5.
            Assert.Equal(new Rectangle(0.5, 0.25, 100, 100), AbsoluteLayout.GetLayoutBounds(Find("overlay")));

            phone.Run("rotate");
            Assert.False(Find("contactLinks").IsVisible);
            Assert.Equal(new Rectangle(0.5, 0.5, 100, 100), AbsoluteLayout.GetLayoutBounds(Find("overlay")));
        }

        [Fact]
        public void PlayStartsStreamAsDashAndHidesPlayButton()
        {
            Start();
            phone.Run("tap play");

            Assert.True(CrossMediaManager.Current.IsPlaying);
            Assert.Equal(Stream, CrossMediaManager.Current.Item.MediaUri);
            Assert.Equal(MediaType.Dash, CrossMediaManager.Current.Item.MediaType);
            Assert.False(Find("overlay").IsVisible);
        }

        [Theory]
        [InlineData("email", "mailto:contact@newsdesk.example")]
        [InlineData("phone", "tel:+15550100")]
        [InlineData("fb", "fb://page/000000000000000")]
        [InlineData("insta", "instagram://user?username=samplenewsdesk")]
        [InlineData("twitter", "https://www.twitter.com/samplenewsdesk/")]
        [InlineData("youtube", "https://www.youtube.com/channel/YOUTUBE_CHANNEL_ID")]
        [InlineData("www", "http://newsdesk.example/")]
        public void LinkOpensItsAddressStopsPlayerAndShowsPlayButton(string link, string address)
        {
            Start("mailto", "tel", "fb", "instagram");
            phone.Run("tap play");
            phone.Run("tap " + link);

            Assert.Equal(new Uri(address), Opened);
            Assert.False(CrossMediaManager.Current.IsPlaying);
            Assert.True(Find("overlay").IsVisible);
        }

        [Fact]
        public void WithoutAppsSocialLinksFallBackToWebAndMailOrPhoneAlert()
        {
            Start();
            phone.Run("tap play");

            phone.Run("tap fb");
            Assert.Equal(new Uri("https://www.facebook.com/SampleNewsDesk/"), Opened);
            phone.Run("tap insta");
            Assert.Equal(new Uri("https://www.instagram.com/samplenewsdesk/"), Opened);
            Assert.True(CrossMediaManager.Current.IsPlaying);

            phone.Run("tap email");
            phone.Run("tap phone");
            Assert.Contains("alert Error: Unable to find default App for Mailing [OK]", Lines);
            Assert.Contains("alert Error: Unable to find default App for Calling [OK]", Lines);
        }
    }
}
