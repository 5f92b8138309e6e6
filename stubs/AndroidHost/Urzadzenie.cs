// Stands in for the Android device, which doesn't run here: it starts the app as MainActivity does,
// raises Appearing and Disappearing as the Android renderers would, shows the page that is in view as
// text and takes a user's taps, typing and Back as input lines.
using System;
using System.Collections.Generic;
using System.Linq;
using BraraVo;
using BraraVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace AndroidHost
{
    public class Urzadzenie
    {
        public App Aplikacja { get; private set; }

        /// <summary>
        /// MainActivity's part: a platform for Xamarin.Forms, new App() and its start.
        /// </summary>
        public void Uruchom()
        {
            Platforma.Init();
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (strona, alert) =>
            {
                // Answered with the cancel button.
                Console.WriteLine("Alert: " + alert.Title + ": " + alert.Message + " [" + alert.Cancel + "]");
                // On Android a dialog stays open until the user picks a button; here the alert
                // ends at once as if cancel were pressed, so DisplayAlert returns without waiting
                // and an alert with two buttons always gives false.
                alert.SetResult(false);
            });
            Aplikacja = new App();
            var md = App.MDPage;
            md.PropertyChanging += (s, e) => { if (e.PropertyName == "Detail") md.Detail.SendDisappearing(); };
            md.PropertyChanged += (s, e) => { if (e.PropertyName == "Detail") Pokaz(md.Detail); };
            Aplikacja.SendStart();
            md.IsPlatformEnabled = true;
            md.Master.IsPlatformEnabled = true;
            md.SendAppearing();
            Pokaz(md.Detail);
        }

        void Pokaz(Page strona)
        {
            strona.IsPlatformEnabled = true;
            strona.SendAppearing();
            if (strona is NavigationPage nav)
            {
                nav.CurrentPage.IsPlatformEnabled = true;
                nav.Pushed += (s, e) =>
                {
                    var stos = nav.Navigation.NavigationStack;
                    stos[stos.Count - 2].SendDisappearing();
                    e.Page.IsPlatformEnabled = true;
                    e.Page.SendAppearing();
                };
                nav.Popped += (s, e) =>
                {
                    e.Page.SendDisappearing();
                    nav.CurrentPage.SendAppearing();
                };
            }
        }

        /// <summary>
        /// The detail's current page, or the menu page while the menu is presented.
        /// </summary>
        public Page PokazanaStrona
        {
            get
            {
                var md = App.MDPage;
                if (md.IsPresented)
                {
                    return md.Master;
                }
                return (md.Detail as NavigationPage)?.CurrentPage ?? md.Detail;
            }
        }

        public string Ekran()
        {
            var strona = PokazanaStrona;
            var linie = new List<string> { "== " + strona.GetType().Name + ": " + strona.Title };
            Opisz(strona, linie);
            return string.Join(Environment.NewLine, linie) + Environment.NewLine;
        }

        static void Opisz(Element element, List<string> linie)
        {
            if (element is VisualElement widok && !widok.IsVisible)
            {
                return;
            }
            switch (element)
            {
                case Label etykieta when !string.IsNullOrEmpty(etykieta.Text):
                    linie.Add(etykieta.Text.Replace("\r", ""));
                    break;
                case Button przycisk:
                    linie.Add("[" + przycisk.Text + "]");
                    break;
                case InputView pole when pole is Entry || pole is Editor:
                    var tekst = pole is Entry e && e.IsPassword ? new string('*', (e.Text ?? "").Length) : pole.Text;
                    linie.Add(pole.Placeholder + ": " + tekst);
                    break;
                case Image obraz:
                    linie.Add(Plik(obraz.Source));
                    break;
                case WebView web:
                    linie.Add("web: " + ((web.Source as HtmlWebViewSource)?.Html ?? (web.Source as UrlWebViewSource)?.Url));
                    break;
                case ListView lista:
                    for (int i = 0; i < lista.TemplatedItems.Count; i++)
                    {
                        var wiersz = new List<string>();
                        var komorka = lista.TemplatedItems[i];
                        if (komorka is TextCell tekstowa)
                        {
                            wiersz.Add(tekstowa.Text);
                        }
                        else if (komorka is ViewCell zWidokiem)
                        {
                            Opisz(zWidokiem.View, wiersz);
                        }
                        linie.Add("- " + string.Join(" ", wiersz));
                    }
                    return;
            }
            foreach (var dziecko in element.LogicalChildren)
            {
                Opisz(dziecko, linie);
            }
        }

        static string Plik(ImageSource zrodlo)
        {
            return zrodlo is FileImageSource plik ? "<" + plik.File + ">" : "<stream>";
        }

        /// <summary>
        /// Runs one input line. False when the app has left the screen (Back on its first page).
        /// </summary>
        public bool Wykonaj(string linia)
        {
            var spacja = linia.IndexOf(' ');
            var polecenie = spacja < 0 ? linia.Trim() : linia.Substring(0, spacja);
            var argument = spacja < 0 ? "" : linia.Substring(spacja + 1);
            switch (polecenie)
            {
                case "tap":
                    // Falls back to the menu even when it is not presented, where on a device a
                    // hidden menu cannot be tapped.
                    var stukniecie = Znajdz(PokazanaStrona, argument) ?? Znajdz(App.MDPage.Master, argument);
                    if (stukniecie == null)
                    {
                        Console.WriteLine("Nic do stuknięcia: " + argument);
                    }
                    stukniecie?.Invoke();
                    break;
                case "type":
                    var rowna = argument.IndexOf('=');
                    var pole = Pola(PokazanaStrona).FirstOrDefault(p => rowna > 0 && p.Placeholder == argument.Substring(0, rowna));
                    if (pole == null)
                    {
                        Console.WriteLine("Nie ma pola: " + argument);
                        break;
                    }
                    // The whole text is set in one step and raises TextChanged once, where typing
                    // on Android raises it for each character.
                    pole.Text = argument.Substring(rowna + 1);
                    break;
                case "back":
                    // As the activity does: what the app does not handle closes it.
                    if (!Aplikacja.MainPage.SendBackButtonPressed())
                    {
                        Console.WriteLine("Back: aplikacja zamknięta");
                        return false;
                    }
                    break;
                case "open":
                    ((MenuViewModel)App.MDPage.BindingContext).GoToPage.Execute(argument);
                    break;
                default:
                    Console.WriteLine("Nieznane polecenie: " + linia);
                    break;
            }
            return true;
        }

        static IEnumerable<InputView> Pola(Element element)
        {
            if (element is InputView pole)
            {
                yield return pole;
            }
            foreach (var dziecko in element.LogicalChildren.SelectMany(Pola))
            {
                yield return dziecko;
            }
        }

        /// <summary>
        /// The tap on the first Button, ToolbarItem, ListView row, or Label or Image (through the
        /// nearest view with a TapGestureRecognizer) whose text or file is tekst; null if none.
        /// </summary>
        static Action Znajdz(Element element, string tekst)
        {
            if (element is VisualElement widok && !widok.IsVisible)
            {
                return null;
            }
            switch (element)
            {
                case Page strona when strona.ToolbarItems.Any(t => t.Text == tekst):
                    var pozycja = strona.ToolbarItems.First(t => t.Text == tekst);
                    return () => ((IMenuItemController)pozycja).Activate();
                case Button przycisk when przycisk.Text == tekst:
                    return () => ((IButtonController)przycisk).SendClicked();
                case Label etykieta when etykieta.Text == tekst:
                case Image obraz when Plik(obraz.Source) == "<" + tekst + ">":
                    return Gest(element);
                case ListView lista:
                    for (int i = 0; i < lista.TemplatedItems.Count; i++)
                    {
                        var komorka = lista.TemplatedItems[i];
                        var wiersz = i;
                        var wWidoku = (komorka as ViewCell)?.View;
                        if (wWidoku != null && Znajdz(wWidoku, tekst) is Action gest)
                        {
                            return gest;
                        }
                        if ((komorka as TextCell)?.Text == tekst || (wWidoku != null && Teksty(wWidoku).Contains(tekst)))
                        {
                            return () => lista.NotifyRowTapped(wiersz, komorka);
                        }
                    }
                    return null;
            }
            foreach (var dziecko in element.LogicalChildren)
            {
                if (Znajdz(dziecko, tekst) is Action stukniecie)
                {
                    return stukniecie;
                }
            }
            return null;
        }

        static IEnumerable<string> Teksty(Element element)
        {
            var linie = new List<string>();
            Opisz(element, linie);
            return linie;
        }

        static Action Gest(Element element)
        {
            for (var e = element; e != null; e = e.Parent)
            {
                if (e is View widok && widok.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault(g => g.NumberOfTapsRequired == 1) is TapGestureRecognizer gest)
                {
                    return () => gest.SendTapped(widok);
                }
            }
            return null;
        }
    }
}
