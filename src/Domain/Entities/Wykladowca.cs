/*
 * SQLite row with Nazwa, Imie, Nazwisko, Zdjecie and Opis strings under an auto-increment integer
 * ID.
 */
using SQLite;

namespace BraraVo.Domain.Entities
{
	public class Wykladowca
	{
		[PrimaryKey, AutoIncrement]
		public int ID { set; get; }

        public string Nazwa { set; get; }

        public string Imie { set; get; }

        public string Nazwisko { set; get; }

        public string Zdjecie { set; get; }

        public string Opis { set; get; }

	}
}
