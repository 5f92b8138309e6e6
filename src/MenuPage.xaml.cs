/*
 * Sets up the app's master-detail page: after loading its XAML, it binds the page to the menu view
 * model obtained from the dependency service, then fills the menu list with six fixed entries.
 */
using BraraVo.Models;
using BraraVo.ViewModels;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BraraVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : MasterDetailPage
    {
        public MenuPage()
        {
            InitializeComponent();
            BindingContext = DependencyService.Get<MenuViewModel>();
           
            // The entries are hard-coded, and their order here is the order the list shows.
            var pozycjeMenu = new List<MenuItemModel>()
            {
                new MenuItemModel("O konferencji","w_s_okonferencji","OKonferencjiPage"),
                new MenuItemModel("Program naukowy","w_s_program","ProgramNaukowyPage"),
                new MenuItemModel("Organizatorzy i Patroni","iko_group_white","OrganizatorzyPage"),
                new MenuItemModel("Wystawcy i Sponsorzy","w_s_wystawcy","WystawcyPage"),
                new MenuItemModel("Info","w_s_info","InfoPage"),
                new MenuItemModel("Moje notatki","ic_book_wh","NotatkiPage")
            };
            // lvMenu is created by InitializeComponent, so this line depends on that call running
            // first.
            lvMenu.ItemsSource = pozycjeMenu;
           
        }
    }
}
