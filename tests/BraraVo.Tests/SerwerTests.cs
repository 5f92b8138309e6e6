/*
 * Runs the app against a REST server started from SerwerRest, which serves the JSON file each test
 * writes into its own HOME. Each test opens the settings page, then taps sync or register and
 * checks the rows in LokalnaDb, the screen, or the file the server wrote back. Edits to dane reach
 * the server only after ZapiszDane rewrites the file, and closing the listener mid-test makes the
 * server stop answering.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json.Nodes;
using AndroidHost;
using BraraVo.Domain;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace BraraVo.Tests
{
    /// <summary>
    /// Synchronisation and sign-up with the server stand-in, on a free port, serving a data file the
    /// test writes.
    /// </summary>
    public class SerwerTests : TestAplikacji, IDisposable
    {
        readonly string plikDanych;
        /// <summary>
        /// Five change counters, each "1", one per entity kind; tests index Liczniki by position,
        /// so index 2 is the sessions counter. The two sessions fall on different days so the day
        /// filter can be checked.
        /// </summary>
        readonly JsonNode dane = JsonNode.Parse(@"{
            ""Liczniki"": [{""Nazwa"": ""instytucje"", ""Wartosc"": ""1""}, {""Nazwa"": ""punkty"", ""Wartosc"": ""1""},
                {""Nazwa"": ""sesje"", ""Wartosc"": ""1""}, {""Nazwa"": ""wykladowcy"", ""Wartosc"": ""1""}, {""Nazwa"": ""powiadomienia"", ""Wartosc"": ""1""}],
            ""Instytucje"": [{""Typ"": ""organizator"", ""Nazwa"": ""Org"", ""Logo"": """"}],
            ""Punkty"": [{""Sesja"": ""s1"", ""Tytul"": ""Punkt"", ""CzasStart"": ""2018-05-23T09:00:00"", ""CzasStop"": ""2018-05-23T09:30:00""}],
            ""Sesje"": [
                {""Nazwa"": ""s1"", ""Tytul"": ""Sesja"", ""Opis1"": ""Pierwszy dzień"", ""Opis2"": """", ""Szczegoly"": """", ""CzasStart"": ""2018-05-23T09:00:00""},
                {""Nazwa"": ""s2"", ""Tytul"": ""Sesja"", ""Opis1"": ""Drugi dzień"", ""Opis2"": """", ""Szczegoly"": """", ""CzasStart"": ""2018-05-24T09:00:00""}],
            ""Wykladowcy"": [{""Nazwa"": ""w1""}],
            ""Powiadomienia"": [{""Tytul"": ""Uwaga"", ""Tresc"": ""Tekst""}]
        }");
        readonly HttpListener serwer;

        public SerwerTests()
        {
            // HOME was just set to a fresh temporary directory by the base constructor, so each
            // test gets its own data file.
            plikDanych = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "dane.json");
            ZapiszDane();
            var port = WolnyPort();
            serwer = SerwerRest.Serwer.Uruchom(plikDanych, port);
            // Replaces the base class's address, which pointed at a port with no listener, so only
            // this class's tests reach a server.
            App.AdresSerweraSynchronizacji = "127.0.0.1:" + port;
            // Opens the settings page, where the Synchronizuj and Usuń bazę buttons are tapped.
            Wykonaj("open UstawieniaPage");
        }

        public void Dispose()
        {
            serwer.Close();
        }

        void ZapiszDane()
        {
            File.WriteAllText(plikDanych, dane.ToJsonString());
        }

        [Fact]
        public void PierwszaSynchronizacjaWypelniaBazeIProgramPokazujeSesjeDnia()
        {
            Wykonaj("tap Synchronizuj");
            // After the first sync every local counter equals the server's "1", and each table
            // holds exactly what the file lists.
            Assert.All(Db.PobierzLicznikiZmian(), l => Assert.Equal("1", l.Wartosc));
            Assert.Single(Db.PobierzInstytucje());
            Assert.Single(Db.PobierzPunkty());
            Assert.Equal(2, Db.PobierzSesje().Count);
            Assert.Single(Db.PobierzWykladowcow());
            Assert.Single(Db.PobierzPowiadomienia());

            var program = Wykonaj("tap Program naukowy", "tap 23");
            Assert.Contains("Pierwszy dzień", program);
            Assert.DoesNotContain("Drugi dzień", program);
            var strona = (ProgramNaukowyPage)Urzadzenie.PokazanaStrona;
            // The selected day's button is the one painted white.
            Assert.Equal(Color.White, strona.FindByName<ContentView>("ProgramDzienPierwszy").BackgroundColor);
            program = Wykonaj("tap 24");
            Assert.Contains("Drugi dzień", program);
            Assert.DoesNotContain("Pierwszy dzień", program);
            Assert.Equal(Color.White, strona.FindByName<ContentView>("ProgramDzienDrugi").BackgroundColor);
        }

        [Fact]
        public void PobieraSieTylkoTaEncjaKtorejLicznikNaSerwerzeWzrosl()
        {
            Wykonaj("tap Synchronizuj");
            dane["Sesje"][0]["Opis1"] = "Zmieniona sesja";
            dane["Instytucje"][0]["Nazwa"] = "Zmieniona instytucja";
            // Content changes but the counters stay the same, so the next sync downloads nothing
            // and the old session text remains.
            ZapiszDane();
            Wykonaj("tap Synchronizuj");
            Assert.Equal("Pierwszy dzień", Db.PobierzSesje()[0].Opis1);

            // Raising only the sessions counter to 2 makes the next sync fetch sessions alone;
            // institutions keep their old name and counter.
            dane["Liczniki"][2]["Wartosc"] = "2";
            ZapiszDane();
            Wykonaj("tap Synchronizuj");
            Assert.Equal("Zmieniona sesja", Db.PobierzSesje()[0].Opis1);
            Assert.Equal("Org", Db.PobierzInstytucje().Single().Nazwa);
            Assert.Equal("2", Db.PobierzLicznikiZmian().Single(l => l.Nazwa == "sesje").Wartosc);
            Assert.Equal("1", Db.PobierzLicznikiZmian().Single(l => l.Nazwa == "instytucje").Wartosc);
        }

        [Fact]
        public void SerwerKtoryNieOdpowiadaZostawiaBazeBezZmian()
        {
            Wykonaj("tap Synchronizuj");
            // With the listener closed the sync request fails, and the sessions and counters
            // downloaded earlier must be left as they were.
            serwer.Close();
            Wykonaj("tap Synchronizuj");
            Assert.Equal(2, Db.PobierzSesje().Count);
            Assert.All(Db.PobierzLicznikiZmian(), l => Assert.Equal("1", l.Wartosc));
        }

        [Fact]
        public void UsunBazeZostawiaPustaBazeZLicznikamiZero()
        {
            // Deleting the database resets all five counters to "0" and empties the tables.
            Wykonaj("tap Synchronizuj", "tap Usuń bazę");
            Assert.All(Db.PobierzLicznikiZmian(), l => Assert.Equal("0", l.Wartosc));
            Assert.Empty(Db.PobierzSesje());
            Assert.Empty(Db.PobierzInstytucje());
        }

        [Fact]
        public void StronaGlownaSynchronizujeZSerweremZUstawien()
        {
            // The view model resolved through DependencyService syncs with the address held in
            // App.AdresSerweraSynchronizacji, just as the settings page does.
            DependencyService.Get<ViewModels.StronaGlownaViewModel>().Synchronizuj.Execute(null);
            Assert.Equal(2, Db.PobierzSesje().Count);
        }

        [Fact]
        public void AplikacjaSynchronizujeSiePrzyStarcie()
        {
            // The base class's device started before the address pointed at this server, so the
            // tables were empty; this second device must fill them during start-up.
            new Urzadzenie().Uruchom();
            Assert.Equal(2, Db.PobierzSesje().Count);
        }

        [Fact]
        public void RejestracjaWysylaUzytkownikaAGdySerwerMilczyMowiZeSieNieUdala()
        {
            string alert = null;
            // Captures the text of the alert signal that pages send through MessagingCenter, so
            // the registration outcome can be compared.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (strona, argumenty) => alert = argumenty.Message);
            Wykonaj("tap Zarejestruj się", "type Imię=Ewa", "type Nazwisko=Zielińska", "type Email=ewa@example.org", "type Hasło=tajne", "tap Zarejestruj");
            Assert.Equal("Rejestracja przebiegła pomyślnie.", alert);
            // The server appends the registered user to the data file under Uzytkownicy; exactly
            // one entry is expected.
            var uzytkownik = JsonNode.Parse(File.ReadAllText(plikDanych))["Uzytkownicy"].AsArray().Single();
            Assert.Equal(("Ewa", "Zielińska", "ewa@example.org", "tajne"),
                ((string)uzytkownik["Imie"], (string)uzytkownik["Nazwisko"], (string)uzytkownik["Email"], (string)uzytkownik["Haslo"]));

            serwer.Close();
            // The fields are still filled in, so tapping again with the listener closed must
            // produce the failure alert.
            Wykonaj("tap Zarejestruj");
            Assert.Equal("Rejestracja nie powiodła się.", alert);
            // MessagingCenter subscriptions are static, so unsubscribing keeps this handler from
            // catching alerts in later tests.
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
        }
    }
}
