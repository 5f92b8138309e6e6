/*
 * Builds the scientific program screen one day at a time. OnWybranoDzien takes a day string in
 * day.month.year form, sets the two day-tab background colours, loads that day's sessions from
 * LokalnaDb and rebuilds ProgramLayout from them; UtworzLayout turns each Sesja into a Grid, a
 * header row when Tytul is empty and a session row otherwise. A session row with details gets a
 * tap gesture bound to PokazSzczegolySesji, which stores the session name in App.nazwaSesji and
 * pushes SzczegolySesjiPage. The chosen day is kept in wybranyDzien and reloaded when an
 * OnAppearing message arrives through MessagingCenter.
 */
using System.Windows.Input;
using Xamarin.Forms;
using XamarinUniversity.Interfaces;
using XamarinUniversity.Services;
using XamarinUniversity.Infrastructure;
using System.Threading.Tasks;
using BraraVo.Enums;
using BraraVo.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using BraraVo.Domain.Entities;
using BraraVo.Domain;

namespace BraraVo.ViewModels
{
    class ProgramNaukowyViewModel : SimpleViewModel
    {
        private readonly IDependencyService _serviceLocator;

        /// <summary>
        /// Backing fields for the two day tabs; the selected day gets white and the other gets
        /// f0f0f0.
        /// </summary>
        private Color _dzienPierwszyKolorTla;
        private Color _dzienDrugiKolorTla;

        /// <summary>
        /// Last chosen day, starting at the first day; it must parse as a date under pl-PL, since
        /// OnWybranoDzien passes it to DateTime.Parse.
        /// </summary>
        string wybranyDzien = "23.05.2018";

        public ICommand PokazSzczegolySesji { get; set; }
        public ICommand WybranoDzien { get; set; }
        /// <summary>
        /// Rebuilt by OnWybranoDzien through Clear and AddRange on the same instance, so bound
        /// views get collection events rather than a new object.
        /// </summary>
        public ObservableCollection<View> ProgramLayout { get; set; }

        /// <summary>
        /// The setters raise no change event; OnWybranoDzien also writes the fields directly and
        /// relies on RaiseAllPropertiesChanged to refresh bindings.
        /// </summary>
        public Color DzienPierwszyKolorTla {set{ _dzienPierwszyKolorTla = value;}get { return _dzienPierwszyKolorTla; }}
        public Color DzienDrugiKolorTla {set { _dzienDrugiKolorTla = value; }get { return _dzienDrugiKolorTla; } }



        public ProgramNaukowyViewModel(IDependencyService serviceLocator)
        {
            _serviceLocator = serviceLocator;

            PokazSzczegolySesji = new Command(async nazwaSesji => await OnPokazSzczegolySesji((string)nazwaSesji));
            WybranoDzien = new Command(async dzien => await OnWybranoDzien((string)dzien));

            ProgramLayout = new ObservableCollection<View>();

            // Only messages named OnAppearing whose sender type is ProgramNaukowyViewModel reach
            // this handler, which reloads wybranyDzien so the page comes back on the last chosen
            // day.
            MessagingCenter.Subscribe<ProgramNaukowyViewModel>(this, "OnAppearing", sender =>{
                OnWybranoDzien(wybranyDzien);
            });
            

        }

        public ProgramNaukowyViewModel()
            : this(new DependencyServiceWrapper())
        {
        }

        private async Task OnWybranoDzien(string dzien)
        {
            try
            {
                // child serves only the closing log line; if Detail is not a NavigationPage, this
                // line throws and the catch runs before anything changes.
                ProgramNaukowyPage child = (App.MDPage.Detail as NavigationPage).CurrentPage as ProgramNaukowyPage;
                wybranyDzien = dzien;

                // A day other than the two listed leaves both colours as they were but still loads
                // its sessions.
                switch (dzien)
                {
                    case "23.05.2018":
                        {
                            _dzienPierwszyKolorTla = Color.White;
                            _dzienDrugiKolorTla = Color.FromHex("f0f0f0");

                        }
                        break;
                    case "24.05.2018": {
                            _dzienPierwszyKolorTla = Color.FromHex("f0f0f0");
                            _dzienDrugiKolorTla = Color.White;
                        } break;
                }

                // The string is read as day.month.year under pl-PL and yields midnight of that
                // day; a string that fails to parse throws here, before Clear, so the previous
                // layout stays shown.
                var sesje = PobierzSesje(System.DateTime.Parse(dzien, new CultureInfo("pl-PL")));
                // Clear runs before UtworzLayout, so if building any row throws, the catch below
                // leaves ProgramLayout empty.
                ProgramLayout.Clear();
                ProgramLayout.AddRange(UtworzLayout(sesje));

                // Pushes the new colour values, which were written straight to the fields.
                RaiseAllPropertiesChanged();

                // If the current page is not a ProgramNaukowyPage, child is null and this line
                // throws; the layout is already rebuilt, so only the log line is lost.
                System.Console.WriteLine("elementów w slProgramy: " + (child.FindByName("slProgram") as StackLayout).Children.Count);

            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }

        private async Task OnPokazSzczegolySesji(string nazwaSesji)
        {
            System.Console.WriteLine("Pokaż szczegóły sesji: " + nazwaSesji);
            // The name goes both to App.nazwaSesji and to the page constructor.
            App.nazwaSesji = nazwaSesji;
            await (App.MDPage.Detail as NavigationPage).PushAsync(new SzczegolySesjiPage(nazwaSesji));

        }

        /// <summary>
        /// data defaults to null and is handed to LokalnaDb.PobierzSesje unchanged; a new LokalnaDb
        /// is made per call.
        /// </summary>
        private List<Sesja> PobierzSesje(System.DateTime? data = null)
        {
            LokalnaDb db = new LokalnaDb();
            return db.PobierzSesje(data);
        }

        private ObservableCollection<View> UtworzLayout(List<Sesja> sesje)
        {
            var layout = new ObservableCollection<View>();
            foreach (var sesja in sesje)
            {
                // Only an empty Tytul makes a header; a null Tytul is not equal to the empty
                // string and gives a session row.
                if (sesja.Tytul == "")
                {
                    layout.Add(UtworzNaglowek(sesja));
                }
                else
                {
                    layout.Add(UtworzElement(sesja));
                }

            }
            return layout;
        }

        /// <summary>
        /// Header row: white background and two columns, the time on the left and the text in the
        /// wide second column.
        /// </summary>
        private Grid UtworzNaglowek(Sesja sesja)
        {
            Grid element = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                ColumnDefinitions = {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                },
                BackgroundColor = Color.White,
                ColumnSpacing = 16,
                RowSpacing = 4,
                Padding = new Thickness(10),
            };

            // With no Opis2 the header is one row of time and Opis1; otherwise the time spans two
            // rows beside Opis1 over an italic Opis2. A null Opis2 throws here.
            if (sesja.Opis2.Length == 0)
            {
                // Start 09:00 with stop 10:30 reads 09:00-10:30; with no stop, a run of spaces
                // follows the start time instead.
                element.Children.Add(new Label()
                {
                    Text = sesja.CzasStart.ToString("HH:mm") + (sesja.CzasStop == null ? "          " : "-" + sesja.CzasStop.Value.ToString("HH:mm")),
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = 12,
                    FontAttributes = FontAttributes.Bold,
                }, 0, 0);

                element.Children.Add(new Label()
                {
                    Text = sesja.Opis1,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                }, 1, 0);
            }
            else
            {
                // The four-index Add takes left, right, top and bottom, so 0, 1, 0, 2 puts the
                // time in column 0 across rows 0 and 1.
                element.Children.Add(new Label()
                {
                    Text = sesja.CzasStart.ToString("HH:mm") + (sesja.CzasStop == null ? "          " : "-" + sesja.CzasStop.Value.ToString("HH:mm")),
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = 12,
                    FontAttributes = FontAttributes.Bold,
                }, 0, 1, 0, 2);

                element.Children.Add(new Label()
                {
                    Text = sesja.Opis1,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                }, 1, 0);

                element.Children.Add(new Label()
                {
                    Text = sesja.Opis2,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontSize = 12,
                    FontAttributes = FontAttributes.Italic,
                }, 1, 1);
            }
            return element;
        }

        /// <summary>
        /// Session row: time, texts and an optional arrow in three columns, title over subtitle in
        /// two auto-height rows.
        /// </summary>
        private Grid UtworzElement(Sesja sesja)
        {
            Grid element = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                ColumnDefinitions = {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                },
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                },
                BackgroundColor = Color.FromHex("#20aaaaaa"),
                ColumnSpacing = 16,
                RowSpacing = 4,
                Padding = new Thickness(10),
            };

            // The time label spans both rows of column 0 and uses the same text rule as the
            // header.
            element.Children.Add(new Label()
            {
                Text = sesja.CzasStart.ToString("HH:mm") + (sesja.CzasStop == null ? "          " : "-" + sesja.CzasStop.Value.ToString("HH:mm")),
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                FontSize = 12,
                FontAttributes = FontAttributes.Bold,
            }, 0, 1, 0,2);
            // Opis1 is the coloured first line; Opis2 sits in the row below it.
            element.Children.Add(new Label()
            {
                Text = sesja.Opis1,
                TextColor = Color.FromHex("#03A9F5"),
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start,
            }, 1, 0);

            element.Children.Add(new Label()
            {
                Text = sesja.Opis2,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Start,
            }, 1, 1);

            // Only sessions with non-empty Szczegoly can be tapped; a null Szczegoly throws here
            // and, through UtworzLayout, leaves ProgramLayout empty.
            if (sesja.Szczegoly.Length > 0)
            {
                TapGestureRecognizer dodajSzczegolySesji = new TapGestureRecognizer();
                // The path is resolved against the BindingContext the grid takes from its parent
                // view, so the tap reaches this command only when that context is this view model.
                dodajSzczegolySesji.SetBinding(TapGestureRecognizer.CommandProperty, "PokazSzczegolySesji");
                // The session Nazwa becomes the parameter that OnPokazSzczegolySesji casts to
                // string.
                dodajSzczegolySesji.CommandParameter = sesja.Nazwa;
                element.GestureRecognizers.Add(dodajSzczegolySesji);
                // The arrow sits in column 2 across both rows and is added only together with the
                // tap gesture.
                element.Children.Add(new Image { Source = "b_s_arrow_right", Scale = 0.75 }, 2, 3, 0, 2);
            }
            return element;
        }
    }
}
