/*
 * Checks that a ContentPage bound to an AboutViewModel's Title first shows About and then follows
 * a title set later.
 */
using System.IO;
using MisaNor.Host;
using MisaNor.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace MisaNor.Tests
{
    public class AboutViewModelTests
    {
        [Fact]
        public void BoundPageShowsAboutAndFollowsNewTitle()
        {
            // Init alone sets up Xamarin.Forms, without starting the app.
            new Phone(TextWriter.Null, new string[0]).Init();
            var model = new AboutViewModel();
            var page = new ContentPage { BindingContext = model };
            page.SetBinding(Page.TitleProperty, nameof(AboutViewModel.Title));
            Assert.Equal("About", page.Title);

            model.Title = "Live";
            Assert.Equal("Live", page.Title);
        }
    }
}
