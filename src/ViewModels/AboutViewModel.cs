/*
 * View model whose only setup sets the inherited Title to About.
 */
using Xamarin.Forms;

namespace MisaNor.ViewModels
{
    public class AboutViewModel : BaseViewModel
    {
        public AboutViewModel()
        {
            Title = "About";
        }
    }
}
