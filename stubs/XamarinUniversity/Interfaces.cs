// Stands in for XamU.Infrastructure (not served by any registry here): the interfaces the view models call.
using System.Threading.Tasks;

namespace XamarinUniversity.Interfaces
{
    public interface IDependencyService
    {
        T Get<T>() where T : class;
    }

    public interface INavigationService
    {
        Task NavigateAsync(object pageKey);
    }
}
