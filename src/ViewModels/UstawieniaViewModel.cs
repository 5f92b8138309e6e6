/*
 * Backs the settings page with two commands that, like the main page, build a Synchronizer from
 * App.AdresSerweraSynchronizacji on each press and call Synchronizuj or UsunBaze on it.
 */
using System.Windows.Input;
using Xamarin.Forms;
using XamarinUniversity.Interfaces;
using XamarinUniversity.Services;
using XamarinUniversity.Infrastructure;
using BraraVo.Domain;
using BraraVo.Enums;

namespace BraraVo.ViewModels
{
    class UstawieniaViewModel : SimpleViewModel
    {
        private readonly IDependencyService _serviceLocator;

        public ICommand Synchronizuj { get; set; }




        public ICommand UsunBaze { get; set; }

        public UstawieniaViewModel(IDependencyService serviceLocator)
        {
            _serviceLocator = serviceLocator;
            // Unlike the main page, these handlers are plain void methods passed straight to
            // Command, with no async wrapper.
            Synchronizuj = new Command(OnSynchronizuj);
            UsunBaze = new Command(OnUsunBaze);
        }

        public UstawieniaViewModel()
            : this(new DependencyServiceWrapper())
        {
        }

        private void OnSynchronizuj()
        {
            System.Console.WriteLine("Wywołanie procesu synchronizacji");
            Synchronizer synchronizer = new Synchronizer(App.AdresSerweraSynchronizacji);
            synchronizer.Synchronizuj();

        }

        private void OnUsunBaze()
        {
            Synchronizer synchronizer = new Synchronizer(App.AdresSerweraSynchronizacji);
            synchronizer.UsunBaze();

        }



    }
}
