/*
 * Builds a session's detail view from the local store: its times, descriptions and details as
 * labels, then one grid card per point of the session in start-time order. Points belong to the
 * session when Punkt.Sesja equals the session's Nazwa, and everything is read once when the page
 * is made.
 */
using System.Linq;
using BraraVo.Domain;
using BraraVo.Domain.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BraraVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SzczegolySesjiPage : ContentPage
    {
        /// <summary>
        /// Pushed on the programme's NavigationPage, so Back pops to the programme.
        /// </summary>
        public SzczegolySesjiPage(string nazwaSesji)
        {
            InitializeComponent();
            var lokalnaDb = new LokalnaDb();
            // nazwaSesji must name a stored session, as its fields are read below.
            var sesja = lokalnaDb.PobierzSesje(nazwaSesji);
            Title = sesja.Tytul;
            // The time as the programme shows it.
            sl.Children.Add(new Label { Text = sesja.CzasStart.ToString("HH:mm") + (sesja.CzasStop == null ? "          " : "-" + sesja.CzasStop.Value.ToString("HH:mm")), FontSize = 12, FontAttributes = FontAttributes.Bold });
            sl.Children.Add(new Label { Text = sesja.Opis1, TextColor = Color.FromHex("#03A9F5") });
            sl.Children.Add(new Label { Text = sesja.Opis2 });
            sl.Children.Add(new Label { Text = sesja.Szczegoly, FontAttributes = FontAttributes.Italic });

            // The session's points, by start time, each as a row like the programme's.
            foreach (var punkt in lokalnaDb.PobierzPunkty().Where(p => p.Sesja == sesja.Nazwa).OrderBy(p => p.CzasStart))
            {
                DodajPunkt(punkt);
            }
        }

        private void DodajPunkt(Punkt punkt)
        {
            // The Auto column takes the time's width and the Star column gets the rest; #20aaaaaa
            // is grey with alpha 0x20, a faint tint.
            var element = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                },
                BackgroundColor = Color.FromHex("#20aaaaaa"),
                ColumnSpacing = 16,
                RowSpacing = 4,
                Padding = new Thickness(10),
            };
            // Add(view, left, right, top, bottom) puts the time in column 0 across rows 0 to 2,
            // beside the title, lecturers and description stacked in column 1; a point's CzasStop
            // has no null case here, so each row shows both ends, e.g. 09:00-09:45.
            element.Children.Add(new Label { Text = punkt.CzasStart.ToString("HH:mm") + "-" + punkt.CzasStop.ToString("HH:mm"), FontSize = 12, FontAttributes = FontAttributes.Bold }, 0, 1, 0, 3);
            element.Children.Add(new Label { Text = punkt.Tytul, TextColor = Color.FromHex("#03A9F5") }, 1, 0);
            element.Children.Add(new Label { Text = punkt.Wykladowcy, FontAttributes = FontAttributes.Italic }, 1, 1);
            element.Children.Add(new Label { Text = punkt.Opis }, 1, 2);
            sl.Children.Add(element);
        }
    }
}
