/*
 * Drives the notes list and editor through taps and typed fields, then checks both the screen and
 * the rows LokalnaDb returns. The constructor opens the notes list, so every test starts there.
 */
using System.Linq;
using Xunit;

namespace BraraVo.Tests
{
    public class NotatkiTests : TestAplikacji
    {
        /// <summary>
        /// Opens the editor, fills the title and a body of "treść " plus the title, saves, and
        /// returns the screen shown after saving.
        /// </summary>
        string NowaNotatka(string tytul)
        {
            return Wykonaj("tap Nowa notatka", "type Tytuł=" + tytul, "type Treść=treść " + tytul, "tap Zapisz");
        }

        public NotatkiTests()
        {
            Wykonaj("tap Moje notatki");
        }

        [Fact]
        public void NowaNotatkaZapisanaWEdytorzeJestWBazieINaLiscie()
        {
            var lista = NowaNotatka("Sala B");
            Assert.StartsWith("== NotatnikPage", lista);
            Assert.Contains("- Sala B", lista);
            var notatka = Db.PobierzNotatki().Single();
            Assert.Equal(("Sala B", "treść Sala B"), (notatka.Tytul, notatka.Tresc));
        }

        [Fact]
        public void EdytowanaNotatkaZachowujeIDIPokazujeNowyTytul()
        {
            NowaNotatka("Sala B");
            var id = Db.PobierzNotatki().Single().ID;
            // Tapping the list entry reopens the saved note; only the title is retyped, so the
            // body must survive the edit.
            var lista = Wykonaj("tap Sala B", "type Tytuł=Sala C", "tap Zapisz");
            Assert.Contains("- Sala C", lista);
            Assert.DoesNotContain("Sala B", lista);
            var notatka = Db.PobierzNotatki().Single();
            // The unchanged ID shows the edit updated the existing row instead of inserting a
            // second one.
            Assert.Equal((id, "Sala C", "treść Sala B"), (notatka.ID, notatka.Tytul, notatka.Tresc));
        }

        [Fact]
        public void KasujUsuwaZapisanaNotatkeANowejNie()
        {
            NowaNotatka("Kawa");
            // Deleting a note that was never saved returns to the list and leaves the one stored
            // note in place.
            Assert.Contains("- Kawa", Wykonaj("tap Nowa notatka", "tap Kasuj"));
            Assert.Single(Db.PobierzNotatki());
            var lista = Wykonaj("tap Kawa", "tap Kasuj");
            Assert.DoesNotContain("Kawa", lista);
            Assert.Empty(Db.PobierzNotatki());
        }
    }
}
