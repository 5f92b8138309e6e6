// Stands in for XamU.Infrastructure (not served by any registry here): hands each lookup on to Xamarin.Forms.
using XamarinUniversity.Interfaces;

namespace XamarinUniversity.Services
{
    public class DependencyServiceWrapper : IDependencyService
    {
        public T Get<T>() where T : class
        {
            return Xamarin.Forms.DependencyService.Get<T>();
        }
    }
}
