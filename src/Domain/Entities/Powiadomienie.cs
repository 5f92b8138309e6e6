/*
 * SQLite row with Tytul and Tresc strings, a DataWaznosci DateTime and an Odczytane flag, under an
 * auto-increment ID.
 */
using SQLite;
using System;

namespace BraraVo.Domain.Entities
{
	public class Powiadomienie
	{
		[PrimaryKey, AutoIncrement]
		public int ID { set; get; }

        public string Tytul { set; get; }

        public string Tresc { set; get; }

        public DateTime DataWaznosci { set; get; }

		public bool Odczytane { set; get; }

	}
}
