/*
 * SQLite row with an auto-increment ID, five strings, a required CzasStart and an optional
 * CzasStop.
 */
using SQLite;
using System;

namespace BraraVo.Domain.Entities
{
	public class Sesja
	{
		[PrimaryKey, AutoIncrement]
		public int ID { set; get; }

        public string Nazwa { set; get; }

        public string Tytul { set; get; }

        public string Opis1 { set; get; }

        public string Opis2 { set; get; }

        public string Szczegoly { set; get; }

        public DateTime CzasStart { set; get; }

        /// <summary>
        /// Nullable, unlike CzasStart, so a row may have no stop time.
        /// </summary>
        public DateTime? CzasStop { set; get; }

	}
}
