/*
 * SQLite row with Nazwa and Wartosc strings under an auto-increment ID.
 */
using SQLite;

namespace BraraVo.Domain.Entities
{
	public class Licznik
	{
		[PrimaryKey, AutoIncrement]
		public int ID { set; get; }

        public string Nazwa { set; get; }

        public string Wartosc { set; get; }

	}
}
