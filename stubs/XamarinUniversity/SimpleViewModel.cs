// Stands in for XamU.Infrastructure (not served by any registry here): the view models' base class.
using System.ComponentModel;

namespace XamarinUniversity.Infrastructure
{
    public class SimpleViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        // An empty name tells Xamarin.Forms bindings that every property changed.
        protected void RaiseAllPropertiesChanged()
        {
            RaisePropertyChanged(string.Empty);
        }
    }
}
