using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using AndroidHost;
using BraraVo;
using BraraVo.Domain;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BraraVo.Tests
{
    /// <summary>
    /// Each test starts the app on the stand-in device with a fresh HOME, so a fresh store, and with
    /// the server address pointing at a port where nothing listens.
    /// </summary>
    public abstract class TestAplikacji
    {
        protected readonly Urzadzenie Urzadzenie = new Urzadzenie();
        private protected readonly LokalnaDb Db;

        protected TestAplikacji()
        {
            Environment.SetEnvironmentVariable("HOME", Directory.CreateTempSubdirectory("braravo").FullName);
            App.AdresSerweraSynchronizacji = "127.0.0.1:" + WolnyPort();
            Urzadzenie.Uruchom();
            Db = new LokalnaDb();
        }

        protected static int WolnyPort()
        {
            var nasluch = new TcpListener(IPAddress.Loopback, 0);
            nasluch.Start();
            var port = ((IPEndPoint)nasluch.LocalEndpoint).Port;
            nasluch.Stop();
            return port;
        }

        protected string Wykonaj(params string[] linie)
        {
            foreach (var linia in linie)
            {
                Urzadzenie.Wykonaj(linia);
            }
            return Urzadzenie.Ekran();
        }
    }
}
