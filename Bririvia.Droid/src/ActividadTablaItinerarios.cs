/*
 * Activity that sets no layout and loads no data: OnCreate only calls the base class. Its visible
 * behaviour is the options menu, built from the shared Constantes titles with the same six items,
 * ids and targets as the other itinerary screens.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

using Bririvia.Droid.WSListaItinerarios;

using Bririvia.Droid.WSSQL;

using Android.Support.V7.Widget;
using Android.Support.V7.App;

using Bririvia.Objetos.Itinerarios;
using Bririvia.Logica;

namespace Bririvia.Droid
{
    /// <summary>
    /// Holo Light theme on a plain Activity, not AppCompat, so the menu goes to the framework
    /// action bar and no toolbar has to be set.
    /// </summary>
    [Activity(Label = "Itinerarios", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation, Theme = "@android:style/Theme.Holo.Light")]
    public class ActividadTablaItinerarios : Android.App.Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            // No SetContentView call, so the screen shows no content of its own.
            base.OnCreate(bundle);
        }

        


        // Creando el menú en el menú principal
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Removes the exact title "Consulta de Itienraios" from the shared list; menus[0] to
            // menus[5] then need six titles left or indexing throws.
            Constantes constantes = new Constantes();
            List<string> menus = constantes.obtenerMenu();
            menus.Remove("Consulta de Itienraios");

            // Ids 0 to 5 equal the order values and are the keys used in OnOptionsItemSelected.
            menu.Add(0, 0, 0, menus[0]).SetIcon(Android.Resource.Drawable.IcMenuSend);
            menu.Add(0, 1, 1, menus[1]).SetIcon(Resource.Drawable.flighticon);
            menu.Add(0, 2, 2, menus[2]).SetIcon(Android.Resource.Drawable.IcMenuAgenda);
            menu.Add(0, 3, 3, menus[3]).SetIcon(Android.Resource.Drawable.IcMenuEdit);
            menu.Add(0, 4, 4, menus[4]).SetIcon(Android.Resource.Drawable.IcMenuCompose);
            menu.Add(0, 5, 5, menus[5]).SetIcon(Android.Resource.Drawable.IcMenuCamera);
            return true;
        }

        // Eventos del menú en el Menú principal
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Dispatches on the id given in OnCreateOptionsMenu.
            var id = item.ItemId;
            // 0 goes to MainActivity and 3 to SeleccionOpcion; 1, 2, 4 and 5 open web addresses
            // through ActionView, with 1 and 2 opening the same one.
            switch (id)
            {
                case 0:
                    var intent = new Android.Content.Intent(this, typeof(MainActivity));
                    this.StartActivity(intent);
                    break;

                case 1:
                    var uri = Android.Net.Uri.Parse("https://www.aerolinea.example");
                    var intent1 = new Intent(Intent.ActionView, uri);
                    this.StartActivity(intent1);
                    break;
                case 2:
                    var uri2 = Android.Net.Uri.Parse("https://www.aerolinea.example");
                    var intent2 = new Intent(Intent.ActionView, uri2);
                    this.StartActivity(intent2);
                    break;
                case 3:
                    var intent3 = new Android.Content.Intent(this, typeof(SeleccionOpcion));
                    this.StartActivity(intent3);
                    break;
                case 4:
                    var uri4 = Android.Net.Uri.Parse("http://servicioalcliente.aerolinea.example/seguimientocaso/");
                    var intent4 = new Intent(Intent.ActionView, uri4);
                    this.StartActivity(intent4);
                    break;
                case 5:
                    var uri5 = Android.Net.Uri.Parse("http://www.millasaerolinea.example/eqmillasw/home.seam");
                    var intent5 = new Intent(Intent.ActionView, uri5);
                    this.StartActivity(intent5);
                    break;
            }
            // true for every id, so unknown ids are also treated as handled.
            return true;
        }
    }

}
