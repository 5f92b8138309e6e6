/*
 * SQLite row with an auto-increment ID, five strings and a CzasStart/CzasStop DateTime pair.
 */
using System;
using SQLite;

namespace BraraVo.Domain.Entities
{
	public class Punkt
	{
		[PrimaryKey, AutoIncrement]
		public int ID { set; get; }

        /// <summary>
        /// Sesja and Wykladowcy are plain strings, not typed links to Sesja or Wykladowca rows.
        /// </summary>
        public string Sesja { set; get; }

        public string Nazwa { set; get; }

        public string Tytul { set; get; }

        public string Wykladowcy { set; get; }

        public string Opis { set; get; }

        public DateTime CzasStart { set; get; }

        public DateTime CzasStop { set; get; }

	}
}
