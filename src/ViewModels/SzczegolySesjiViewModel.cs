/*
 * Offers one command, typed to a string, that stores a session name in App.nazwaSesji and asks the
 * INavigationService from the service locator to open AppPages.SzczegolySesjiPage.
 */
using System.Windows.Input;
using Xamarin.Forms;
using XamarinUniversity.Interfaces;
using XamarinUniversity.Services;
using XamarinUniversity.Infrastructure;
using BraraVo.Enums;
using BraraVo.Models;
using System.Windows;

namespace BraraVo.ViewModels
{
    class SzczegolySesjiViewModel : SimpleViewModel
    {
        private readonly IDependencyService _serviceLocator;

        public ICommand PokazSzczegolySesji { get; set; }

        public SzczegolySesjiViewModel(IDependencyService serviceLocator)
        {
            _serviceLocator = serviceLocator;
            PokazSzczegolySesji = new Command<string>(OnPokazSzczegolySesji);
        }

        public SzczegolySesjiViewModel()
            : this(new DependencyServiceWrapper())
        {
        }

        private void OnPokazSzczegolySesji(string nazwaSesji)
        {
            System.Console.WriteLine("Pokaż szczegóły sesji: " + nazwaSesji);
            App.nazwaSesji = nazwaSesji;
            // No argument goes with the navigation, so the opened page can learn the session only
            // from App.nazwaSesji, which is why it is set first.
            _serviceLocator.Get<INavigationService>().NavigateAsync(AppPages.SzczegolySesjiPage);
        }



    }
}
