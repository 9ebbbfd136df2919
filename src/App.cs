/*
 * Starts the app with MainPage as its first page.
 */
using MisaNor.Views;
using Xamarin.Forms;

namespace MisaNor
{
    public class App : Application
    {
        public App()
        {
            MainPage = new MainPage();
        }
    }
}
