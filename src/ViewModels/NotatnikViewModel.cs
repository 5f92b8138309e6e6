/*
 * Backs the notes list: PobierzNotatki reads the notes from a new LokalnaDb into ListaNotatek,
 * once from the constructor and again whenever a caller invokes it. Edytuj opens an existing note
 * by its ID and NowaNotatka opens an empty one with ID -1; both go through OnEdytuj, which looks
 * the note up in the loaded list and pushes an EdytorNotatekPage onto the NavigationPage in
 * App.MDPage.Detail.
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
using System.Linq;
using System.Windows;
using BraraVo.Domain.Entities;
using BraraVo.Domain;

namespace BraraVo.ViewModels
{
    class NotatnikViewModel : SimpleViewModel
    {
        private readonly IDependencyService _serviceLocator;

        public List<Notatka> ListaNotatek { get; set; }

        public ICommand Edytuj { get; private set; }
        public ICommand NowaNotatka { get; private set; }

        public NotatnikViewModel(IDependencyService serviceLocator)
        {
            _serviceLocator = serviceLocator;

            Edytuj = new Command(async id => await OnEdytuj((int)id));
            // -1 marks a new note: OnEdytuj then skips the lookup and hands an empty title and
            // content to the editor.
            NowaNotatka = new Command(async () => await OnEdytuj(-1));
            
            PobierzNotatki();
        }

        public NotatnikViewModel()
            : this(new DependencyServiceWrapper())
        {
        }

        public void PobierzNotatki()
        {
            LokalnaDb db = new LokalnaDb();
            ListaNotatek = db.PobierzNotatki();
            db = null;
            // ListaNotatek raises no change event of its own, so the bound view only sees the new
            // list after this call.
            RaisePropertyChanged("ListaNotatek");

        }

        public async Task OnEdytuj(int id)
        {
            System.Console.WriteLine("naciśnięto notatkę " + id.ToString());
            // First throws if the ID is not in ListaNotatek, for example when the list was loaded
            // before that note existed; nothing here catches it.
            var tytul = (id >= 0) ? ListaNotatek.Where(n => n.ID == id).First().Tytul : "";
            var tresc = (id >= 0) ? ListaNotatek.Where(n => n.ID == id).First().Tresc : "";

            EdytorNotatekViewModel vm = new EdytorNotatekViewModel();
            vm.ID = id;
            vm.Tytul = (id >= 0) ? tytul : "";
            vm.Tresc = (id >= 0) ? tresc : "";
            // The editor page receives the ID, title and content directly as constructor
            // arguments.
            await (App.MDPage.Detail as NavigationPage).PushAsync(new EdytorNotatekPage(id,tytul,tresc));
        }

    }
}
