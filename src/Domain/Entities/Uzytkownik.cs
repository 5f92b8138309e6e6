/*
 * Plain holder of Imie, Nazwisko, Email and Haslo strings, with no SQLite attributes.
 */
namespace BraraVo.Domain.Entities
{
	public class Uzytkownik
	{
		public string Imie { set; get; }
        public string Nazwisko { set; get; }
        public string Email { set; get; }
        public string Haslo { set; get; }

	}
}
