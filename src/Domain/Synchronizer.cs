/*
 * Brings the local database up to date from a REST service by comparing change counters kept for
 * each data set. Synchronizuj checks that a network interface is available, then
 * ProcesSynchronizacji reads the counters from both sides. For each of five data sets, it replaces
 * the local rows and the local counter whenever the server's number is higher. The REST and
 * database objects are created once in the constructor and reused by every call. Exceptions raised
 * during the comparison are caught in Synchronizuj and only printed, not passed on to the caller.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using BraraVo.Domain.Entities;

namespace BraraVo.Domain
{
	internal class Synchronizer
	{
		/// <summary>
		/// Created once per Synchronizer and reused for every sync; building the local database
		/// object already logs any missing tables.
		/// </summary>
		SerwisRest serwisRest;
		LokalnaDb lokalnaDb;
		string restIp;

		public Synchronizer(string RestIp)
		{
			restIp = RestIp;
			serwisRest = new SerwisRest ("http://" + restIp);
			lokalnaDb = new LokalnaDb ();
		}

		/// <summary>
		/// Returns without doing anything when offline. Any exception from ProcesSynchronizacji,
		/// such as a missing counter or a non-numeric value, is caught here, but data sets
		/// refreshed before the failure stay refreshed.
		/// </summary>
		async public Task Synchronizuj ()
		{
			if (!JestOnline ())
			{
				Console.WriteLine ("Nie ma dostępu do sieci, nie mogę synchronizować!");
				return;
			}
			Console.WriteLine ("Jest dostęp do Internetu");

			try 
			{
				if (!ProcesSynchronizacji ()) 
				{
					Console.WriteLine ("Synchronizacja była zbędna");
					return;
				}
				Console.WriteLine ("Co najmniej jeden element został zsynchronizowany");
			} 
			catch (Exception e) 
			{
				Console.WriteLine ("Wystąpił problem podczas synchronizacji! " + e);
			}
		}

		/// <summary>
		/// GetIsNetworkAvailable only says that some network interface is up. It does not prove the
		/// REST server is reachable, so a sync can still fail later. Any exception is treated as
		/// offline.
		/// </summary>
		public bool JestOnline ()
		{
			// return false = no connection
			try
			{
				if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
				{
					return true;
				}
				return false;
			}
			catch (Exception) { return false; }
		}


		/// <summary>
		/// Delegates to the local database, deleting its whole file.
		/// </summary>
		async public Task UsunBaze ()
		{
			lokalnaDb.UsunBaze ();
		}



		/// <summary>
		/// Returns true when at least one data set was refreshed. Counters are matched by the names
		/// instytucje, punkty, sesje, wykladowcy and powiadomienia. Each name must be present in
		/// both lists with an integer value; otherwise First or Int32.Parse throws and the
		/// remaining sets are skipped.
		/// </summary>
		private bool ProcesSynchronizacji ()
		{
			// Pobierz liczniki z serwera REST
			List<Licznik> licznikiRest = serwisRest.PobierzLicznikiZmian ();
			if (licznikiRest == null)
			{
				throw new Exception ("liczniki z REST zwróciły NULL!");
			}
			else
			{
				Console.WriteLine ("liczniki (" + licznikiRest.Count + ") z REST:");
				foreach (Licznik l in licznikiRest)
				{
					Console.WriteLine ("licznik: "+l.Nazwa+" wartość: "+l.Wartosc);
				}
			}

			// Pobierz liczniki z lokalnej db
			List<Licznik> licznikiDb = lokalnaDb.PobierzLicznikiZmian ();
			if (licznikiDb == null) {
				throw new Exception ("liczniki z DB zwróciły NULL!");
			} else {
				Console.WriteLine ("liczniki (" + licznikiDb.Count + ") z DB:");
				foreach (Licznik l in licznikiDb) {
					Console.WriteLine ("licznik: " + l.Nazwa + " wartość: " + l.Wartosc);
				}
			}

			bool czySynchronizowano = false;

			// Porównaj liczniki
			int licznikInstytucjiRest = Int32.Parse(licznikiRest.Where(l => l.Nazwa=="instytucje").First().Wartosc);
			int licznikInstytucjiDb = Int32.Parse(licznikiDb.Where(l => l.Nazwa=="instytucje").First().Wartosc);
			if (licznikInstytucjiRest>licznikInstytucjiDb) {
				Console.WriteLine ("Synchronizuję instytucje");
				List<Instytucja> instytucje = serwisRest.PobierzInstytucje ();
				// Clearing must come before inserting because the add methods only append rows;
				// the counter is written after the rows.
				lokalnaDb.CzyscInstytucje ();
				lokalnaDb.DodajInstytucje (instytucje);
				lokalnaDb.UstawLicznikZmian ("instytucje", licznikInstytucjiRest);
				czySynchronizowano = true;
			} else {
				Console.WriteLine ("Nie trzeba synchronizować instytucji");
			}

			int licznikPunktyRest = Int32.Parse(licznikiRest.Where(l => l.Nazwa=="punkty").First().Wartosc);
			int licznikPunktyDb = Int32.Parse(licznikiDb.Where(l => l.Nazwa=="punkty").First().Wartosc);
			if (licznikPunktyRest>licznikPunktyDb) {
				Console.WriteLine ("Synchronizuję punkty");
				List<Punkt> punkty = serwisRest.PobierzPunkty ();
				lokalnaDb.CzyscPunkty ();
				lokalnaDb.DodajPunkty (punkty);
				lokalnaDb.UstawLicznikZmian ("punkty", licznikPunktyRest);
				czySynchronizowano = true;
			} else {
				Console.WriteLine ("Nie trzeba synchronizować punktów");
			}

			int licznikSesjeRest = Int32.Parse(licznikiRest.Where(l => l.Nazwa=="sesje").First().Wartosc);
			int licznikSesjeDb = Int32.Parse(licznikiDb.Where(l => l.Nazwa=="sesje").First().Wartosc);
			if (licznikSesjeRest>licznikSesjeDb) {
				Console.WriteLine ("Synchronizuję sesje");
				List<Sesja> sesje = serwisRest.PobierzSesje ();
				lokalnaDb.CzyscSesje ();
				lokalnaDb.DodajSesje (sesje);
				lokalnaDb.UstawLicznikZmian ("sesje", licznikSesjeRest);
				czySynchronizowano = true;
			} else {
				Console.WriteLine ("Nie trzeba synchronizować sesji");
			}

			int licznikWykladowcyRest = Int32.Parse(licznikiRest.Where(l => l.Nazwa=="wykladowcy").First().Wartosc);
			int licznikWykladowcyDb = Int32.Parse(licznikiDb.Where(l => l.Nazwa=="wykladowcy").First().Wartosc);
			if (licznikWykladowcyRest>licznikWykladowcyDb) {
				Console.WriteLine ("Synchronizuję wykładowców");
				List<Wykladowca> wykladowcy = serwisRest.PobierzWykladowcow ();
				lokalnaDb.CzyscWykladowcow ();
				lokalnaDb.DodajWykladowcow (wykladowcy);
				lokalnaDb.UstawLicznikZmian ("wykladowcy", licznikWykladowcyRest);
				czySynchronizowano = true;
			} else {
				Console.WriteLine ("Nie trzeba synchronizować wykładowców");
			}

			int licznikPowiadomieniaRest = Int32.Parse(licznikiRest.Where(l => l.Nazwa=="powiadomienia").First().Wartosc);
			int licznikPowiadomieniaDb = Int32.Parse(licznikiDb.Where(l => l.Nazwa=="powiadomienia").First().Wartosc);
			if (licznikPowiadomieniaRest>licznikPowiadomieniaDb) {
				Console.WriteLine ("Synchronizuję powiadomienia");
				List<Powiadomienie> powiadomienia = serwisRest.PobierzPowiadomienia ();
				lokalnaDb.CzyscPowiadomienia ();
				lokalnaDb.DodajPowiadomienia (powiadomienia);
				lokalnaDb.UstawLicznikZmian ("powiadomienia", licznikPowiadomieniaRest);
				czySynchronizowano = true;
			} else {
				Console.WriteLine ("Nie trzeba synchronizować powiadomień");
			}

			// True if any of the five branches ran; Synchronizuj uses this only to pick its log
			// message.
			return czySynchronizowano;
		}
	}
}
