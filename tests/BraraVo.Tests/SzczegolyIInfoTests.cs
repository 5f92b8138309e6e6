/*
 * Stores sessions, points and notifications directly through LokalnaDb, then walks the app to the
 * scientific program, a session's detail page and the info page. Both sessions share one day and
 * time window, so only Szczegoly tells them apart.
 */
using System;
using System.Collections.Generic;
using BraraVo.Domain;
using BraraVo.Domain.Entities;
using Xunit;

namespace BraraVo.Tests
{
    public class SzczegolyIInfoTests : TestAplikacji
    {
        static Sesja Sesja(string nazwa, string opis1, string szczegoly) => new Sesja
        {
            Nazwa = nazwa, Tytul = "Tytuł " + nazwa, Opis1 = opis1, Opis2 = "", Szczegoly = szczegoly,
            CzasStart = new DateTime(2018, 5, 23, 9, 0, 0), CzasStop = new DateTime(2018, 5, 23, 10, 30, 0),
        };

        /// <summary>
        /// Each point starts on the given hour of the sessions' day and lasts half an hour.
        /// </summary>
        static Punkt Punkt(string sesja, string tytul, int godzina) => new Punkt
        {
            Sesja = sesja, Tytul = tytul, Wykladowcy = "dr X", Opis = "",
            CzasStart = new DateTime(2018, 5, 23, godzina, 0, 0), CzasStop = new DateTime(2018, 5, 23, godzina, 30, 0),
        };

        [Fact]
        public void SesjaZeSzczegolamiOtwieraSwojaStroneZeSwoimiPunktami()
        {
            Db.DodajSesje(new List<Sesja> { Sesja("s1", "Z detalami", "2 wykłady"), Sesja("s2", "Bez detali", "") });
            // The points are stored out of order and one belongs to s2, so the detail page must
            // filter by session name and sort by start time.
            Db.DodajPunkty(new List<Punkt> { Punkt("s1", "Drugi punkt", 10), Punkt("s2", "Obcy punkt", 9), Punkt("s1", "Pierwszy punkt", 9) });

            // Tapping a session whose Szczegoly is empty leaves the program page in place.
            Assert.StartsWith("== ProgramNaukowyPage", Wykonaj("tap Program naukowy", "tap 23", "tap Bez detali"));
            var szczegoly = Wykonaj("tap Z detalami");
            Assert.StartsWith("== SzczegolySesjiPage: Tytuł s1", szczegoly);
            // The tapped session's name is kept in App.nazwaSesji for the detail page.
            Assert.Equal("s1", App.nazwaSesji);
            // The session's own span is shown as start-stop in hours and minutes, here
            // 09:00-10:30.
            Assert.Contains("09:00-10:30", szczegoly);
            Assert.DoesNotContain("Obcy punkt", szczegoly);
            // "Pierwszy punkt" at 9 must appear before "Drugi punkt" at 10, even though it was
            // stored last.
            Assert.True(szczegoly.IndexOf("Pierwszy punkt") >= 0 && szczegoly.IndexOf("Pierwszy punkt") < szczegoly.IndexOf("Drugi punkt"));
            Assert.StartsWith("== ProgramNaukowyPage", Wykonaj("back"));
        }

        [Fact]
        public void InfoPokazujeZapisanePowiadomienia()
        {
            // One notification is stored before the Info page opens, so the page must read both
            // its title and its text from the database.
            Db.DodajPowiadomienia(new List<Powiadomienie> { new Powiadomienie { Tytul = "Zmiana sali", Tresc = "Sesja w sali B" } });
            var info = Wykonaj("tap Info");
            Assert.StartsWith("== InfoPage", info);
            Assert.Contains("Zmiana sali", info);
            Assert.Contains("Sesja w sali B", info);
        }
    }
}
