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
        Type actividad = typeof(Bririvia.Droid.MainActivity).Assembly.GetTypes().FirstOrDefault(t => args.Length > 0
            ? t.Name == args[0] && typeof(Activity).IsAssignableFrom(t)
            : t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        if (actividad == null)
        {
            Console.WriteLine("No hay actividad " + args[0]);
            return 2;
        }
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
                string id = partes.Length > 1 ? partes[1] : "", resto = partes.Length > 2 ? partes[2] : "";
                bool numero = int.TryParse(partes[0] == "menu" ? id : partes[0] == "tap" && resto == "" ? "1" : resto, out int n);
                try
                {
                    if (partes[0] == "tap" && id != "" && numero) device.Tap(id, n);
                    else if (partes[0] == "type" && id != "") device.Type(id, resto);
                    else if (partes[0] == "pick" && numero) device.Pick(id, n);
                    else if (partes[0] == "menu" && numero) device.Menu(n);
                    else
                    {
                        Console.WriteLine("Órdenes: tap ID [N], tap OK, type ID TEXT, pick ID POSITION, menu ITEMID, quit");
                        continue;
                    }
                }
                catch (KeyNotFoundException e)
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
