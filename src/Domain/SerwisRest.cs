/*
 * Reads the conference's lists from the REST server and posts sign-ups to it. Each list method
 * GETs one path through Pobierz and takes the list out of its JSON wrapper object, where ?. turns
 * a failed fetch into null rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using BraraVo.Domain.Entities;
using Newtonsoft.Json;

namespace BraraVo.Domain
{
	/// <summary>
	/// The conference's REST server. Each call waits for the answer. A failure is only logged and
	/// gives null, as in LokalnaDb.
	/// </summary>
	internal class SerwisRest
	{
		/// <summary>
		/// One HttpClient is shared by every instance, so connections are reused instead of a
		/// client being made for each call.
		/// </summary>
		private static readonly HttpClient klient = new HttpClient ();
		private string adresSerwera;

		public SerwisRest (string adres)
		{
			adresSerwera = adres;
		}

		public List<Licznik> PobierzLicznikiZmian ()
		{
			return Pobierz<ListaLicznikow> ("/liczniki")?.Liczniki;
		}

		public List<Instytucja> PobierzInstytucje ()
		{
			return Pobierz<ListaInstytucji> ("/instytucje")?.Instytucje;
		}

		public List<Punkt> PobierzPunkty ()
		{
			return Pobierz<ListaPunktow> ("/punkty")?.Punkty;
		}

		public List<Sesja> PobierzSesje ()
		{
			return Pobierz<ListaSesji> ("/sesje")?.Sesje;
		}

		public List<Wykladowca> PobierzWykladowcow ()
		{
			return Pobierz<ListaWykladowcow> ("/wykladowcy")?.Wykladowcy;
		}

		public List<Powiadomienie> PobierzPowiadomienia ()
		{
			return Pobierz<ListaPowiedomien> ("/powiadomienia")?.Powiadomienia;
		}

		/// <summary>
		/// POSTs the user as JSON to /uzytkownicy. True when the server took it.
		/// </summary>
		public bool WyslijUzytkownika (Uzytkownik uzytkownik)
		{
			try {
				var tresc = new StringContent (JsonConvert.SerializeObject (uzytkownik), Encoding.UTF8, "application/json");
				var odpowiedz = klient.PostAsync (adresSerwera + "/uzytkownicy", tresc).GetAwaiter ().GetResult ();
				Console.WriteLine ("Serwer REST odpowiedział na rejestrację: " + (int)odpowiedz.StatusCode);
				// Only a 2xx status counts as success, and the status is logged either way.
				return odpowiedz.IsSuccessStatusCode;
			} catch (Exception e) {
				Console.WriteLine ("Podczas wysyłania użytkownika do serwera REST wystąpił błąd: " + e.Message);
				return false;
			}
		}

		private T Pobierz<T> (string sciezka) where T : class
		{
			try {
				string json = klient.GetStringAsync (adresSerwera + sciezka).GetAwaiter ().GetResult ();
				return JsonConvert.DeserializeObject<T> (json);
			} catch (Exception e) {
				Console.WriteLine ("Podczas pobierania " + sciezka + " z serwera REST wystąpił błąd: " + e.Message);
				return null;
			}
		}
	}
}
