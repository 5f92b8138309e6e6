// Stands in for the Android device, which doesn't run here: prints the page in view after the start
// and after each input line (tap TEXT, type PLACEHOLDER=TEXT, back, open KEY), until the input ends.
using System;
using AndroidHost;

var urzadzenie = new Urzadzenie();
urzadzenie.Uruchom();
Console.Write(urzadzenie.Ekran());
string linia;
while ((linia = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + linia);
    if (!urzadzenie.Wykonaj(linia))
    {
        break;
    }
    Console.Write(urzadzenie.Ekran());
}
