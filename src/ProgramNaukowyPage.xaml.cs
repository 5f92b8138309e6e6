/*
 * Page bound to a view model from DependencyService; it colours two day elements, notifies the
 * view model each time it appears, and sends back presses to StronaGlownaPage.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BraraVo.ViewModels;
using BraraVo.Models;
using BraraVo.Domain;
using BraraVo.Domain.Entities;

namespace BraraVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgramNaukowyPage : ContentPage
    {
        List<ProgramSesjaModel> ProgramSesje = new List<ProgramSesjaModel>();

        List<Sesja> Sesje = new List<Sesja>();

        public ProgramNaukowyPage()
        {
            InitializeComponent();
            
            BindingContext = DependencyService.Get<ProgramNaukowyViewModel>();

            Title = "Program naukowy";

            // Both bindings resolve against the view model set above.
            ProgramDzienPierwszy.SetBinding(BackgroundColorProperty, "DzienPierwszyKolorTla");
            ProgramDzienDrugi.SetBinding(BackgroundColorProperty, "DzienDrugiKolorTla");
            // The view model is the sender, so subscribers must listen with
            // ProgramNaukowyViewModel as sender type.
            Appearing += (s, e) => MessagingCenter.Send((ProgramNaukowyViewModel)BindingContext, "OnAppearing");
        }

        protected override bool OnBackButtonPressed()
        {
            App.MDPage.Detail = new StronaGlownaPage();
            App.MDPage.IsPresented = false;
            // Returning true stops the default back navigation from also running.
            return true;
        }
    }
}
