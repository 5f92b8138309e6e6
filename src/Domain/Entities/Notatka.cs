/*
 * SQLite row with Tytul, Tresc and UserID strings under an auto-increment integer ID.
 */
using SQLite;

namespace BraraVo.Domain.Entities
{
	public class Notatka
	{
		[PrimaryKey, AutoIncrement]
		public int ID { set; get; }
        public string Tytul { set; get; }
        public string Tresc { set; get; }
		public string UserID { set; get; }
	}
}
