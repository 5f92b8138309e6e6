/*
 * Checks that the partner pages group stored institutions by type, show each group that has
 * members under its own icon and heading in a fixed page order, and leave out groups with none.
 * Wykonaj drives the running app and returns the screen text that the assertions match.
 */
using System;
using System.Linq;
using BraraVo.Domain.Entities;
using Xunit;

namespace BraraVo.Tests
{
    public class InstytucjeTests : TestAplikacji
    {
        /// <summary>
        /// Builds an institution whose type doubles as its name; every one gets the same Logo.
        /// </summary>
        static Instytucja Instytucja(string typ) => new Instytucja { Typ = typ, Nazwa = typ, Logo = "iVBORw0KGgo=", ImageUrl = "" };

        /// <summary>
        /// Joins with a trailing newline, so Contains must match whole consecutive screen lines
        /// rather than fragments.
        /// </summary>
        static string Linie(params string[] linie) => string.Join(Environment.NewLine, linie) + Environment.NewLine;

        [Fact]
        public void KazdaKategoriaZInstytucjamiMaTytulILogaWKolejnosciStronyAPustejNieMa()
        {
            // Stores two media patrons, one organizer, two sponsors and one gold sponsor, so the
            // remaining categories must stay hidden.
            Db.DodajInstytucje(new[] { "patron_medialny", "organizator", "patron_medialny", "sponsor", "sponsor_zloty", "sponsor" }.Select(Instytucja).ToList());

            var organizatorzy = Wykonaj("tap Organizatorzy i Patroni");
            Assert.StartsWith("== OrganizatorzyPage", organizatorzy);
            // Organizer comes before media patronage even though a media patron was stored first,
            // and the two patrons produce two image lines.
            Assert.Contains(Linie("<bg_s.jpg>", "<iko_user_gray>", "Organizator", "<stream>",
                "<iko_camera_gray>", "Patronat medialny", "<stream>", "<stream>", "© MireNex Silesia"), organizatorzy);

            var wystawcy = Wykonaj("tap Wystawcy i Sponsorzy");
            Assert.StartsWith("== WystawcyPage", wystawcy);
            Assert.Contains(Linie("<bg_s.jpg>", "<iko_star_gold>", "Złoty sponsor", "<stream>",
                "<iko_star_white>", "Sponsorzy", "<stream>", "<stream>", "© MireNex Silesia"), wystawcy);
        }
    }
}
