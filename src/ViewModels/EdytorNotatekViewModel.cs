/*
 * Backs the note editor: ID, Tytul and Tresc are set from outside, and the two commands act on
 * them through a new LokalnaDb each time. Zapisz passes the three values to ZapiszNotatke and
 * Kasuj deletes by ID; both then pop the top page off the NavigationPage held in
 * App.MDPage.Detail, returning to the page that pushed the editor. ZmienionoTresc only raises the
 * DokonanoZmian flag.
 */
using System.Windows.Input;
using Xamarin.Forms;
using XamarinUniversity.Interfaces;
using XamarinUniversity.Services;
using XamarinUniversity.Infrastructure;
using BraraVo.Enums;
using BraraVo.Models;
using System.Windows;
using BraraVo.Domain;

namespace BraraVo.ViewModels
{
    class EdytorNotatekViewModel : SimpleViewModel
    {
        private readonly IDependencyService _serviceLocator;
        /// <summary>
        /// Starts false and is set only by ZmienionoTresc; nothing shown here resets it.
        /// </summary>
        public bool DokonanoZmian = false;

        public int ID { get; set; }
        public string Tytul { get; set; }
        public string Tresc { get; set; }

        public ICommand Zapisz { get; private set; }
        public ICommand Kasuj { get; private set; }

        public EdytorNotatekViewModel(IDependencyService serviceLocator)
        {
            _serviceLocator = serviceLocator;
            Zapisz = new Command(OnZapisz);
            Kasuj = new Command(OnKasuj);
        }

        /// <summary>
        /// The parameterless constructor supplies a DependencyServiceWrapper as the locator.
        /// </summary>
        public EdytorNotatekViewModel()
            : this(new DependencyServiceWrapper())
        {
        }

        /// <summary>
        /// The three properties are plain auto-properties that raise no change events, so after
        /// setting them a caller must call this for bound views to show the new values.
        /// </summary>
        public void OdswiezWidok()
        {
            RaiseAllPropertiesChanged();
        }
        public void OnZapisz()
        {
            System.Console.WriteLine("naciśnięto przycisk zapisz");
            LokalnaDb db = new LokalnaDb();
            // ID is -1 when the editor was opened for a new note, as NotatnikViewModel.OnEdytuj
            // passes it; how that value is stored is up to ZapiszNotatke.
            db.ZapiszNotatke(ID, Tytul, Tresc,"");            
            (App.MDPage.Detail as NavigationPage).PopAsync();
        }

        public void OnKasuj()
        {
            System.Console.WriteLine("naciśnięto przycisk kasuj");
            LokalnaDb db = new LokalnaDb();
            db.KasujNotatke(ID);            
            (App.MDPage.Detail as NavigationPage).PopAsync();
        }

        public void ZmienionoTresc()
        {
            System.Console.WriteLine("zmieniono treść");
            DokonanoZmian = true;
        }
    }
}
