// Stands in for the conference's REST server, which can't be had here.
// Usage: SerwerRest DATA.json [PORT]; the port is 8080 if none is given.
using System;
using System.Threading;

if (args.Length < 1)
{
    Console.WriteLine("Użycie: SerwerRest PLIK_DANYCH.json [PORT]");
    return 1;
}
var port = args.Length > 1 ? int.Parse(args[1]) : 8080;
SerwerRest.Serwer.Uruchom(args[0], port);
Console.WriteLine("Serwer REST słucha na http://127.0.0.1:" + port + "/, dane z " + args[0]);
Thread.Sleep(Timeout.Infinite);
return 0;
