// Stand-in for the phone and its launcher: launches the app's MainLauncher activity (or the
// activity named as the argument) on the device, prints the screen, and takes one command a line:
// tap ID [N] | tap OK | type ID TEXT | pick ID POSITION | menu ITEMID | quit
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;

class Program
{
    static int Main(string[] args)
    {
        var device = new Device();
        Type actividad = typeof(Bririvia.Droid.MainActivity).Assembly.GetTypes().First(t => args.Length > 0
            ? t.Name == args[0] && typeof(Activity).IsAssignableFrom(t)
            : t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        try
        {
            device.StartActivity(new Intent(device, actividad));
            Console.Write(device.Screen());
            string linea;
            while ((linea = Console.ReadLine()) != null && linea.Trim() != "quit")
            {
                string[] partes = linea.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (partes.Length == 0) continue;
                Console.WriteLine("> " + linea.Trim());
                try
                {
                    switch (partes[0])
                    {
                        case "tap": device.Tap(partes[1], partes.Length > 2 ? int.Parse(partes[2]) : 1); break;
                        case "type": device.Type(partes[1], partes.Length > 2 ? partes[2] : ""); break;
                        case "pick": device.Pick(partes[1], int.Parse(partes[2])); break;
                        case "menu": device.Menu(int.Parse(partes[1])); break;
                        default: Console.WriteLine("Órdenes: tap ID [N], type ID TEXT, pick ID POSITION, menu ITEMID, quit"); continue;
                    }
                }
                catch (Exception e) when (e is KeyNotFoundException || e is FormatException || e is IndexOutOfRangeException)
                {
                    Console.WriteLine(e.Message);
                    continue;
                }
                Console.Write(device.Screen());
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("La aplicación se detuvo: " + e);
            Environment.Exit(1);
        }
        Environment.Exit(0);
        return 0;
    }
}
