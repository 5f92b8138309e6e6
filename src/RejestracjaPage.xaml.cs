/*
 * Signs up a user: the four fields' texts go in one Uzytkownik to the server's /uzytkownicy, and
 * an alert tells whether the server accepted it. Back returns to the start page with the menu
 * closed.
 */
using System;
using BraraVo.Domain;
using BraraVo.Domain.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BraraVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RejestracjaPage : ContentPage
    {
        public RejestracjaPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sends the user to the synchronisation server.
        /// </summary>
        async void OnZarejestruj(object sender, EventArgs e)
        {
            var uzytkownik = new Uzytkownik { Imie = imie.Text, Nazwisko = nazwisko.Text, Email = email.Text, Haslo = haslo.Text };
            // SerwisRest uses the address as a prefix as it is, so the scheme is added here to the
            // bare host:port.
            var serwisRest = new SerwisRest("http://" + App.AdresSerweraSynchronizacji);
            // False covers both a refused sign-up and a request that failed, so both get the same
            // alert.
            if (serwisRest.WyslijUzytkownika(uzytkownik))
            {
                await DisplayAlert("Rejestracja", "Rejestracja przebiegła pomyślnie.", "OK");
            }
            else
            {
                await DisplayAlert("Rejestracja", "Rejestracja nie powiodła się.", "OK");
            }
        }

        protected override bool OnBackButtonPressed()
        {
            App.MDPage.Detail = new StronaGlownaPage();
            App.MDPage.IsPresented = false;
            return true;
        }
    }
}
