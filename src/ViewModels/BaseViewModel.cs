using System.ComponentModel;

namespace MisaNor.ViewModels
{
    /// <summary>
    /// Base of the view models: a Title that raises PropertyChanged, so a page bound to it follows it.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        string title = string.Empty;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Title)));
            }
        }
    }
}
