// Stands in for the conference's REST server, which can't be had here: serves the lists of a JSON data
// file, read anew for each request, on 127.0.0.1 only; a sign-up is added to that file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace SerwerRest
{
    public static class Serwer
    {
        static readonly Dictionary<string, string> Listy = new Dictionary<string, string>
        {
            ["/liczniki"] = "Liczniki",
            ["/instytucje"] = "Instytucje",
            ["/punkty"] = "Punkty",
            ["/sesje"] = "Sesje",
            ["/wykladowcy"] = "Wykladowcy",
            ["/powiadomienia"] = "Powiadomienia",
        };

        /// <summary>
        /// Starts listening and answers requests one at a time in the background until the listener stops.
        /// </summary>
        public static HttpListener Uruchom(string plikDanych, int port)
        {
            var nasluch = new HttpListener();
            nasluch.Prefixes.Add("http://127.0.0.1:" + port + "/");
            nasluch.Start();
            Task.Run(() =>
            {
                while (nasluch.IsListening)
                {
                    HttpListenerContext kontekst;
                    try
                    {
                        kontekst = nasluch.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    Obsluz(kontekst, plikDanych);
                }
            });
            return nasluch;
        }

        static void Obsluz(HttpListenerContext kontekst, string plikDanych)
        {
            var zadanie = kontekst.Request;
            var odpowiedz = kontekst.Response;
            var sciezka = zadanie.Url.AbsolutePath;
            var dane = JsonNode.Parse(File.ReadAllText(plikDanych));
            if (zadanie.HttpMethod == "GET" && Listy.TryGetValue(sciezka, out var nazwa))
            {
                var tresc = Encoding.UTF8.GetBytes(new JsonObject { [nazwa] = dane[nazwa]?.DeepClone() }.ToJsonString());
                odpowiedz.ContentType = "application/json; charset=utf-8";
                odpowiedz.OutputStream.Write(tresc, 0, tresc.Length);
            }
            else if (zadanie.HttpMethod == "POST" && sciezka == "/uzytkownicy")
            {
                // The user is added to the list Uzytkownicy of the data file.
                using (var czytnik = new StreamReader(zadanie.InputStream, Encoding.UTF8))
                {
                    var uzytkownik = JsonNode.Parse(czytnik.ReadToEnd());
                    if (dane["Uzytkownicy"] == null)
                    {
                        dane["Uzytkownicy"] = new JsonArray();
                    }
                    dane["Uzytkownicy"].AsArray().Add(uzytkownik);
                }
                File.WriteAllText(plikDanych, dane.ToJsonString(new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
                odpowiedz.StatusCode = 201;
            }
            else
            {
                odpowiedz.StatusCode = 404;
            }
            Console.WriteLine(zadanie.HttpMethod + " " + sciezka + " " + odpowiedz.StatusCode);
            odpowiedz.Close();
        }
    }
}
