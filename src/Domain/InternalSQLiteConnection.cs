using System;
using BraraVo.Domain.Entities;

namespace BraraVo.Domain
{
	/// <summary>
	/// The store's connection. DateTime values are kept as text, as SprawdzDb opens the file. Missing
	/// tables are created, and an empty Licznik table gets the change counters at "0".
	/// </summary>
	internal class InternalSQLiteConnection : SQLite.SQLiteConnection
	{
		public InternalSQLiteConnection (string sciezka) : base (sciezka, false)
		{
			CreateTable<Instytucja> ();
			CreateTable<Licznik> ();
			CreateTable<Notatka> ();
			CreateTable<Powiadomienie> ();
			CreateTable<Punkt> ();
			CreateTable<Sesja> ();
			CreateTable<Ulubione> ();
			CreateTable<Wykladowca> ();
			CreateTable<Parametr> ();
			if (Table<Licznik> ().Count () == 0)
			{
				foreach (var nazwa in new[] { "instytucje", "punkty", "sesje", "wykladowcy", "powiadomienia" })
				{
					Insert (new Licznik { Nazwa = nazwa, Wartosc = "0" });
				}
				Console.WriteLine ("Utworzono liczniki zmian");
			}
		}
	}
}
