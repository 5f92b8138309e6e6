/*
 * Checks the start screen, the side menu and its page keys, back navigation, and the freshly
 * created database. StronyMenu pairs each menu key with the page type it must open; both the menu
 * test and the back test loop over it, so a new key must be added there.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace BraraVo.Tests
{
    public class StartTests : TestAplikacji
    {
        // Each key of the side menu's GoToPage and the page it opens.
        static readonly (string, Type)[] StronyMenu =
        {
            ("OKonferencjiPage", typeof(OKonferencjiPage)), ("ProgramNaukowyPage", typeof(ProgramNaukowyPage)),
            ("WarsztatyUsgPage", typeof(WarsztatyUsgPage)), ("WykladowcyPage", typeof(WykladowcyPage)),
            ("WystawcyPage", typeof(WystawcyPage)), ("OrganizatorzyPage", typeof(OrganizatorzyPage)),
            ("MapyPage", typeof(MapyPage)), ("InfoPage", typeof(InfoPage)), ("UstawieniaPage", typeof(UstawieniaPage)),
            ("NotatkiPage", typeof(NotatnikPage)), ("RejestracjaPage", typeof(RejestracjaPage)), ("CertyfikatPage", typeof(CertyfikatPage)),
        };

        [Fact]
        public void StartPokazujeStroneGlownaZMenuIPrzyciskiemRejestracji()
        {
            // Before any navigation the detail is the home page itself, not wrapped in a
            // NavigationPage.
            Assert.IsType<StronaGlownaPage>(App.MDPage.Detail);
            var menu = Wykonaj("tap menu.png");
            Assert.True(App.MDPage.IsPresented);
            // The open menu lists six entries, counted as screen lines that start with "- ".
            Assert.Equal(6, menu.Split(Environment.NewLine).Count(l => l.StartsWith("- ")));
            // Closes the menu so the next tap reaches the home page.
            App.MDPage.IsPresented = false;
            Assert.StartsWith("== RejestracjaPage", Wykonaj("tap Zarejestruj się"));
            Assert.IsType<NavigationPage>(App.MDPage.Detail);
        }

        [Fact]
        public void KluczMenuOtwieraStroneWNawigacjiIZamykaMenu()
        {
            foreach (var (klucz, typ) in StronyMenu)
            {
                // Reopens the menu on each pass so every key can be shown to close it.
                App.MDPage.IsPresented = true;
                Wykonaj("open " + klucz);
                Assert.IsType(typ, Assert.IsType<NavigationPage>(App.MDPage.Detail).CurrentPage);
                Assert.False(App.MDPage.IsPresented);
            }
            App.MDPage.IsPresented = true;
            // An unknown key falls back to the unwrapped home page and still closes the menu.
            Wykonaj("open NieznanaStrona");
            Assert.IsType<StronaGlownaPage>(App.MDPage.Detail);
            Assert.False(App.MDPage.IsPresented);
        }

        [Fact]
        public void BackZeStronyMenuWracaDoStronyGlownejAZeStronyWypchnietejCofa()
        {
            foreach (var (klucz, _) in StronyMenu)
            {
                Assert.StartsWith("== StronaGlownaPage", Wykonaj("open " + klucz, "back"));
            }
            // Back from a page pushed over a menu page pops to that menu page, not to the home
            // page.
            Assert.StartsWith("== NotatnikPage", Wykonaj("open NotatkiPage", "tap Nowa notatka", "back"));
        }

        [Fact]
        public void NowaBazaMaTabliceILicznikiTakzePoUsunieciu()
        {
            // A second pass checks the state that UsunBaze leaves behind: still five counters at
            // "0" and nine user tables.
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(5, Db.PobierzLicznikiZmian().Count(l => l.Wartosc == "0"));
                // Opens the database file in the Personal folder directly, bypassing LokalnaDb, to
                // count tables in sqlite_master while excluding SQLite's internal sqlite_ tables.
                using (var polaczenie = new SQLite.SQLiteConnection(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "mt2017.db")))
                {
                    Assert.Equal(9, polaczenie.Query<int>("select name from sqlite_master where type = 'table' and name not like 'sqlite_%'").Count);
                }
                Db.UsunBaze().Wait();
            }
        }
    }
}
