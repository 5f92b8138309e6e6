/*
 * SQLite row pairing a Punkt string with a UserID under an auto-increment key.
 */
using SQLite;

namespace BraraVo.Domain.Entities
{
	public class Ulubione
	{
		[PrimaryKey, AutoIncrement]
		public int ID { set; get; }

        public string Punkt { set; get; }

		public string UserID { set; get; }
	}
}
