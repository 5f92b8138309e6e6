/*
 * Wraps the app's single SQLite file in the user's personal folder, with clear, bulk-insert and
 * read methods per table plus single-note, parameter and change-counter access. Every method opens
 * its own connection on the stored path, does one job and disposes that connection, so calls share
 * nothing but the file itself. Readers first check that their table exists. They return null when
 * it does not or when any exception is thrown, while an existing but empty table gives an empty
 * list. Writers and clearers catch exceptions and only log them to the console, so callers are
 * never told that a write failed.
 */
using System;
using System.Collections.Generic;
using SQLite;
using System.IO;
using System.Threading.Tasks;
using System.Linq;
using BraraVo.Domain.Entities;

namespace BraraVo.Domain
{
	internal class LokalnaDb
	{
		/// <summary>
		/// Full path of the database file, fixed in the constructor and used by every method to
		/// open its own connection.
		/// </summary>
		private string lokalizacjaPlikuBazyDanych;

		/// <summary>
		/// Builds the path from the platform's personal folder and a fixed file name, then runs
		/// SprawdzDb, so each new instance logs any missing tables.
		/// </summary>
		public LokalnaDb()
		{
			var path = Environment.GetFolderPath(
				Environment.SpecialFolder.Personal);
			lokalizacjaPlikuBazyDanych = System.IO.Path.Combine(path, "mt2017.db");

			// sprawdź DB
			SprawdzDb ();
	
		}

		/// <summary>
		/// Only reports: a missing file or table is printed to the console, and this method adds no
		/// tables. GetTableInfo returns a table's column list, so a count of zero means the table
		/// does not exist; the readers below use the same test as their guard.
		/// </summary>
		public void SprawdzDb()
		{
			if (!File.Exists (lokalizacjaPlikuBazyDanych)) 
			{
				Console.WriteLine ("Plik DB nie istnieje");
			}

			using (var connection = new SQLite.SQLiteConnection (lokalizacjaPlikuBazyDanych, false))
			{
				if (connection.GetTableInfo("Instytucja").Count==0) {Console.WriteLine("Brakuje tablicy Instytucje");}
				if (connection.GetTableInfo("Licznik").Count==0) {Console.WriteLine("Brakuje tablicy Liczniki");}
				if (connection.GetTableInfo("Notatka").Count==0) {Console.WriteLine("Brakuje tablicy Notatki");}
				if (connection.GetTableInfo("Powiadomienie").Count==0) {Console.WriteLine("Brakuje tablicy Powiadomienia");}
				if (connection.GetTableInfo("Punkt").Count==0) {Console.WriteLine("Brakuje tablicy Punkty");}
				if (connection.GetTableInfo("Sesja").Count==0) {Console.WriteLine("Brakuje tablicy Sesje");}
				if (connection.GetTableInfo("Ulubione").Count==0) {Console.WriteLine("Brakuje tablicy Ulubione");}
				if (connection.GetTableInfo("Wykladowca").Count==0) {Console.WriteLine("Brakuje tablicy Wykladowcy");}
				if (connection.GetTableInfo("Parametr").Count==0) {Console.WriteLine("Brakuje tablicy Parametry");}
			}

		}
			
		/// <summary>
		/// Deletes the whole database file, so every table and change counter goes with it; when
		/// the file is absent it only logs.
		/// </summary>
		async public Task UsunBaze ()
		{
			if (File.Exists (lokalizacjaPlikuBazyDanych)) 
			{
				File.Delete (lokalizacjaPlikuBazyDanych);
				Console.WriteLine ("Plik DB został skasowany");
			} else 
			{
				Console.WriteLine ("Plik DB nie istnieje");
			}
		}

		/// <summary>
		/// Removes every Instytucja row but keeps the table. The result is true whether or not the
		/// delete succeeded, because errors are caught and only logged; the other Czysc methods
		/// follow the same pattern for their own tables.
		/// </summary>
		public bool CzyscInstytucje()
		{
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					connection.DeleteAll<Instytucja>(); 
					Console.WriteLine ("Tablica Instytucja została wyczyszczona");
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas czyszczenia tabeli Instytucja w DB wystąpił błąd: " + e.Message);
			}
			return true;
				
		}

		/// <summary>
		/// Same pattern as CzyscInstytucje for the Punkt table: rows go, the table stays, and true
		/// comes back even after a logged failure.
		/// </summary>
		public bool CzyscPunkty()
		{
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					connection.DeleteAll<Punkt>(); 
					Console.WriteLine ("Tablica Punkt została wyczyszczona");
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas czyszczenia tabeli Punkt w DB wystąpił błąd: " + e.Message);
			}
			return true;
		}

		public bool CzyscSesje()
		{
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					connection.DeleteAll<Sesja>(); 
					Console.WriteLine ("Tablica Sesja została wyczyszczona");
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas czyszczenia tabeli Sesja w DB wystąpił błąd: " + e.Message);
			}
			return true;
		}

		public bool CzyscWykladowcow()
		{
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					connection.DeleteAll<Wykladowca>(); 
					Console.WriteLine ("Tablica Wykladowca została wyczyszczona");
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas czyszczenia tabeli Wykladowca w DB wystąpił błąd: " + e.Message);
			}
			return true;
		}
	
		public bool CzyscPowiadomienia()
		{
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					connection.DeleteAll<Powiadomienie>(); 
					Console.WriteLine ("Tablica Powiadomienia została wyczyszczona");
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas czyszczenia tabeli Powiadomienia w DB wystąpił błąd: " + e.Message);
			}
			return true;
		}
	

		/// <summary>
		/// Returns all stored change counters, one row per synchronized data set, with each value
		/// kept as text. Null means the Licznik table is missing or the read failed, and
		/// Synchronizer throws when it gets null.
		/// </summary>
		public List<Licznik> PobierzLicznikiZmian ()
		{
			List<Licznik> liczniki = new List<Licznik>();
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					if (connection.GetTableInfo ("Licznik").Count==0) 
					{
						Console.WriteLine ("Tablica z licznikami nie istnieje w DB");
						// Returning inside the using block still disposes the connection.
						return null;
					}
					liczniki = connection.Table<Licznik>().ToList(); 
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas pobierania liczników z DB wystąpił błąd: " + e.Message);
				return null;
			}
			return liczniki;
		}

		/// <summary>
		/// With no typ, every institution is returned; otherwise only rows whose Typ equals it
		/// exactly. A typ that matches nothing gives an empty list, not null.
		/// </summary>
		public List<Instytucja> PobierzInstytucje (string typ = null)
		{
			List<Instytucja> instytucje = new List<Instytucja>();
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					if (connection.GetTableInfo ("Instytucja").Count==0) 
					{
						Console.WriteLine ("Tablica z instytucjami nie istnieje w DB");
						return null;
					}
					if (typ==null)
					{
						instytucje = connection.Table<Instytucja>().ToList(); 
					}
					else
					{
						instytucje = (from i in connection.Table<Instytucja>() where i.Typ == typ select i).ToList();
					}
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas pobierania instytucji z DB wystąpił błąd: " + e.Message);
				return null;
			}
			return instytucje;
		}

		public List<Punkt> PobierzPunkty ()
		{
			List<Punkt> punkty = new List<Punkt>();
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					if (connection.GetTableInfo ("Punkt").Count==0) 
					{
						Console.WriteLine ("Tablica z punktami nie istnieje w DB");
						return null;
					}
					punkty = connection.Table<Punkt>().ToList(); 
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas pobierania liczników z DB wystąpił błąd: " + e.Message);
				return null;
			}
			return punkty;
		}

		/// <summary>
		/// The name filter is applied in the query. The date filter is applied afterwards in memory
		/// and compares only the calendar day of CzasStart, so time of day is ignored: with data
		/// set to some day at 15:00, a session starting at 08:00 that day is kept and one starting
		/// at 00:30 the next day is not. Both filters can be combined, and the returned list is
		/// sorted by CzasStart ascending.
		/// </summary>
		public List<Sesja> PobierzSesje (DateTime? data = null, string nazwa = null)
		{
			List<Sesja> sesje = new List<Sesja>();
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					if (connection.GetTableInfo ("Sesja").Count==0) 
					{
						Console.WriteLine ("Tablica z sesjami nie istnieje w DB");
						return null;
					}
					var sesjeQuery = connection.Table<Sesja>();
					if (nazwa != null)
					{
						sesjeQuery = sesjeQuery.Where(s => s.Nazwa == nazwa);
					}

					if (!data.HasValue)
					{
						sesje = sesjeQuery.ToList(); 
					}
					else
					{
						// Enumerating the query runs it on the open connection, so this loop must
						// stay inside the using block.
						foreach (Sesja si in sesjeQuery)
						{
							if (si.CzasStart.Date == data.Value.Date)
							{
								sesje.Add (si);
							}
						}
					}
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas pobierania sesji z DB wystąpił błąd: " + e.Message);
				return null;
			}
			// Sorting runs on the in-memory list after the connection is disposed; sessions with
			// equal start times keep their loaded order.
			return sesje.OrderBy(p => p.CzasStart).ToList();
		}

		/// <summary>
		/// Returns the first session whose Nazwa equals nazwa. No match makes First throw, which is
		/// caught and logged, so null covers a missing table, a missing name and any other error.
		/// With duplicate names, which row comes first depends on the table's order.
		/// </summary>
		public Sesja PobierzSesje (string nazwa)
		{
			Sesja sesja;
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					if (connection.GetTableInfo ("Sesja").Count==0) 
					{
						Console.WriteLine ("Tablica z sesjami nie istnieje w DB");
						return null;
					}
					sesja = connection.Table<Sesja>().Where(s => s.Nazwa==nazwa).First();
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas pobierania sesji z DB wystąpił błąd: " + e.Message);
				return null;
			}
			return sesja;
		}

		/// <summary>
		/// Loads every lecturer row: an empty table gives an empty list, while a missing table or
		/// an error gives null.
		/// </summary>
		public List<Wykladowca> PobierzWykladowcow()
		{
			List<Wykladowca> wykladowcy = new List<Wykladowca>();
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					if (connection.GetTableInfo ("Wykladowca").Count==0) 
					{
						Console.WriteLine ("Tablica z wykładowcami nie istnieje w DB");
						return null;
					}
					wykladowcy = connection.Table<Wykladowca>().ToList(); 
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas pobierania wykładowców z DB wystąpił błąd: " + e.Message);
				return null;
			}
			return wykladowcy;
		}

		/// <summary>
		/// Same contract as PobierzWykladowcow for notifications.
		/// </summary>
		public List<Powiadomienie> PobierzPowiadomienia ()
		{
			List<Powiadomienie> powiadomienia = new List<Powiadomienie>();
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					if (connection.GetTableInfo ("Powiadomienie").Count==0) 
					{
						Console.WriteLine ("Tablica z powiadomieniami nie istnieje w DB");
						return null;
					}
					powiadomienia = connection.Table<Powiadomienie>().ToList(); 
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas pobierania powiadomień z DB wystąpił błąd: " + e.Message);
				return null;
			}
			return powiadomienia;
		}

		/// <summary>
		/// Appends the given rows without clearing the table first, which is why Synchronizer calls
		/// CzyscInstytucje before it. A failure is only logged. The other Dodaj methods behave the
		/// same way for their own tables.
		/// </summary>
		public void DodajInstytucje (List<Instytucja> instytucje)
		{
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					connection.InsertAll (instytucje);
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas dodawania instytucji do DB wystąpił błąd: " + e.Message);
			}
		}

		public void DodajPunkty (List<Punkt> punkty)
		{
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					connection.InsertAll (punkty);
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas dodawania punktów do DB wystąpił błąd: " + e.Message);
			}
		}


		public void DodajSesje (List<Sesja> sesje)
		{
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					connection.InsertAll (sesje);
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas dodawania sesji do DB wystąpił błąd: " + e.Message);
			}
		}

		public void DodajWykladowcow (List<Wykladowca> wykladowcy)
		{
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					connection.InsertAll (wykladowcy);
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas dodawania wykładowców do DB wystąpił błąd: " + e.Message);
			}
		}

		public void DodajPowiadomienia (List<Powiadomienie> powiadomienia)
		{
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					connection.InsertAll (powiadomienia);
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas dodawania powiadomień do DB wystąpił błąd: " + e.Message);
			}
		}

		/// <summary>
		/// Finds the counter row by name, stores the new number as text and updates that row. For
		/// example, wartosc 12 is saved as "12", which Synchronizer later reads back with
		/// Int32.Parse. An unknown name makes First throw; the error is logged and no row is added,
		/// so every counter must already exist before it can be set.
		/// </summary>
		public void UstawLicznikZmian (string nazwa, int wartosc)
		{
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					Licznik licznik = connection.Table<Licznik>().Where(l => l.Nazwa==nazwa).First();
					licznik.Wartosc = wartosc.ToString();
					connection.Update (licznik);
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas ustawiania licznika zmian do DB wystąpił błąd: " + e.Message);
			}
		}

		/// <summary>
		/// Loads every stored note: null means the Notatka table is missing or the read failed, and
		/// an empty list means there are no notes.
		/// </summary>
		public List<Notatka> PobierzNotatki ()
		{
			List<Notatka> notatki = new List<Notatka>();
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					if (connection.GetTableInfo ("Notatka").Count==0) 
					{
						connection.Close ();
						Console.WriteLine ("Tablica z notatkami nie istnieje w DB");
						return null;
					}
					notatki = connection.Table<Notatka>().ToList(); 
					connection.Close ();
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas pobierania notatek z DB wystąpił błąd: " + e.Message);
				return null;
			}
			return notatki;
		}

		/// <summary>
		/// Looks up one note by ID. An ID with no row makes First throw, which is caught, so null
		/// is returned both for a missing note and for a missing table.
		/// </summary>
		public Notatka PobierzNotatke (int id)
		{
			Notatka notatka;
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					if (connection.GetTableInfo ("Notatka").Count==0) 
					{
						connection.Close ();
						Console.WriteLine ("Tablica z notatkami nie istnieje w DB");
						return null;
					}
					notatka = connection.Table<Notatka>().Where(n => n.ID==id).First();
					connection.Close ();
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas pobierania notatki z DB wystąpił błąd: " + e.Message);
				return null;
			}
			return notatka;
		}
			
		/// <summary>
		/// A negative id means a new note, and Insert receives an object with no ID set. Any other
		/// id goes through InsertOrReplace, which replaces a row that clashes on the table's key,
		/// so re-saving an edited note under its id does not add a second row. userId defaults to
		/// an empty string. A missing table or an error is only logged.
		/// </summary>
		public void ZapiszNotatke (int id, string tytul, string tresc, string userId = "")
		{
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					if (connection.GetTableInfo ("Notatka").Count==0) 
					{
						connection.Close ();
						Console.WriteLine ("Tablica z notatkami nie istnieje w DB");
						return;
					}
					if (id < 0)
					{
						connection.Insert (new Notatka{ Tytul = tytul, Tresc = tresc, UserID = userId});
					}
					else
					{
						connection.InsertOrReplace (new Notatka{ID = id, Tytul = tytul, Tresc = tresc, UserID = userId});
					}
					connection.Close ();
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas zapisu notatki w DB wystąpił błąd: " + e.Message);
			}
		}

		/// <summary>
		/// Deletes by primary key; an id with no row deletes nothing and prints nothing.
		/// </summary>
		public void KasujNotatke(int id)
		{
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					if (connection.GetTableInfo ("Notatka").Count==0) 
					{
						Console.WriteLine ("Tablica z notatkami nie istnieje w DB");
						return;
					}
					connection.Delete<Notatka> (id);
					connection.Close ();
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas kasowania notatki w DB wystąpił błąd: " + e.Message);
			}
		}

		/// <summary>
		/// Stores a named text setting through InsertOrReplace, so a row that clashes on the
		/// table's key is overwritten instead of a second row being added.
		/// </summary>
		public void ZapiszParametr(string nazwa, string wartosc)
		{
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					if (connection.GetTableInfo ("Parametr").Count==0) 
					{
						connection.Close ();
						Console.WriteLine ("Tablica z parametrami nie istnieje w DB");
						return;
					}
					connection.InsertOrReplace (new Parametr{Nazwa = nazwa, Wartosc = wartosc});
					connection.Close ();
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas zapisu parametru w DB wystąpił błąd: " + e.Message);
			}
		}

		/// <summary>
		/// Reads a setting's value by name. An unknown name makes First throw, which is caught, so
		/// null is returned for a missing name, a missing table or any other error, and callers
		/// cannot tell these cases apart.
		/// </summary>
		public string PobierzParametr (string nazwa)
		{
			string wartosc;
			try {
				using (var connection = new InternalSQLiteConnection (this.lokalizacjaPlikuBazyDanych)) {
					if (connection.GetTableInfo ("Parametr").Count==0) 
					{
						connection.Close ();
						Console.WriteLine ("Tablica z notatkami nie istnieje w DB");
						return null;
					}
					wartosc = connection.Table<Parametr>().Where(n => n.Nazwa==nazwa).First().Wartosc;
					connection.Close ();
				}
			} catch (Exception e) {
				Console.WriteLine ("Podczas pobierania parametru z DB wystąpił błąd: " + e.Message);
				return null;
			}
			return wartosc;
		}
	}
}
