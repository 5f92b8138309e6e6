/*
 * Backs the main page with three parameterless commands. ShowMenu opens the flyout of App.MDPage,
 * which MenuViewModel closes again after a selection. Synchronizuj and UsunBaze each build a new
 * Synchronizer for the current App.AdresSerweraSynchronizacji and call the matching method, the
 * same pair of actions the settings page offers.
 */
using System.Windows.Input;
using Xamarin.Forms;
using XamarinUniversity.Interfaces;
using XamarinUniversity.Services;
using XamarinUniversity.Infrastructure;
using System.Threading.Tasks;
using BraraVo.Enums;
using BraraVo.Models;
using System.Windows;
using BraraVo.Domain;

namespace BraraVo.ViewModels
{
    class StronaGlownaViewModel : SimpleViewModel
    {
        private readonly IDependencyService _serviceLocator;

        public ICommand ShowMenu { get; set; }
        public ICommand Synchronizuj { get; set; }
        public ICommand UsunBaze { get; set; }

        public StronaGlownaViewModel(IDependencyService serviceLocator)
        {
            _serviceLocator = serviceLocator;
            ShowMenu = new Command(async () => await OnShowMenu());
            Synchronizuj = new Command(async () => await OnSynchronizuj());
            UsunBaze = new Command(async () => await OnUsunBaze());
        }

        public StronaGlownaViewModel()
            : this(new DependencyServiceWrapper())
        {
        }

        private async Task OnShowMenu()
        {
            System.Console.WriteLine("Nawigacja z przycisku MENU na stronie głównej");
            // Only opens the flyout; Detail stays as it is.
            App.MDPage.IsPresented = true;
        }


        /// <summary>
        /// These handlers use App.AdresSerweraSynchronizacji, as the settings page does. Neither
        /// contains an await.
        /// </summary>
        private async Task OnSynchronizuj()
        {
            System.Console.WriteLine("Wywołanie procesu synchronizacji");
            // A new Synchronizer per press, so a changed server address takes effect on the next
            // press.
            Synchronizer synchronizer = new Synchronizer(App.AdresSerweraSynchronizacji);
            synchronizer.Synchronizuj();
        }

        private async Task OnUsunBaze()
        {
            Synchronizer synchronizer = new Synchronizer(App.AdresSerweraSynchronizacji);
            synchronizer.UsunBaze();
        }
    }
}
