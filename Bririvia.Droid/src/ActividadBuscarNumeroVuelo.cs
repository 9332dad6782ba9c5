/*
 * Collects a flight number and a day, then opens ActividadTablaEstadoVuelos with both as intent
 * extras and the search type "NumeroVuelo". The day spinner is filled in OnCreate before the
 * button handler is attached, so the handler finds an adapter holding three dated labels. The
 * options menu and its handler work as a pair: OnCreateOptionsMenu gives each item an id from 0 to
 * 5, and OnOptionsItemSelected switches on those same ids to open other screens or web pages.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Net;
using Bririvia.Droid;


namespace Bririvia.Droid
{
    /// <summary>
    /// ConfigurationChanges lists Orientation, so an orientation change is handed to the running
    /// activity instead of recreating it. Together with the portrait lock, this keeps the typed
    /// flight number and the chosen date in place.
    /// </summary>
    [Activity(Label = "Estado de Vuelos",  Theme = "@android:style/Theme.Holo.Light",ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ActividadBuscarNumeroVuelo : Activity
    {

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.buscar_numero_vuelo);
            // Must run after SetContentView, because CargarDatosFechas looks up cmbFechaNumero in
            // the inflated layout.
            CargarDatosFechas();
            Button btnBuscarVuelo = FindViewById<Button>(Resource.Id.btnBuscarVuelo);
            TextView txtNumeroVuelo = FindViewById<TextView>(Resource.Id.txtNumeroVuelo);
            Spinner fechaBusqueda = FindViewById<Spinner>(Resource.Id.cmbFechaNumero);

            btnBuscarVuelo.Click += delegate
            {
                var estadoVuelos = new Intent(this, typeof(ActividadTablaEstadoVuelos));  
                // The text is passed exactly as typed, with no trimming and no check for empty
                // input, and the result screen receives it unchanged.
                estadoVuelos.PutExtra("numeroVuelo", txtNumeroVuelo.Text);
                // The extra key "fechaBusquda" must match the key read by
                // ActividadTablaEstadoVuelos character for character, or that screen gets null.
                estadoVuelos.PutExtra("fechaBusquda", fechaBusqueda.SelectedItem.ToString());
                estadoVuelos.PutExtra("tipoBusqueda", "NumeroVuelo");
                StartActivity(estadoVuelos);
            };
        }
        /// <summary>
        /// Each label is one word, a space, then the date as dd-MMM-yyyy. The result screen splits
        /// on spaces and parses the second part, so the word before the date must contain no space.
        /// The spinner order is today, yesterday, tomorrow, so today sits at position 0 and is
        /// selected first.
        /// </summary>
        private void CargarDatosFechas()
        {
            List<String> fechas = new List<String>();
            String hoy = "Hoy " + DateTime.Now.ToString("dd-MMM-yyyy");
            String ayer = "Ayer " + DateTime.Now.AddDays(-1).ToString("dd-MMM-yyyy");
            String manana = "Mañana " + DateTime.Now.AddDays(+1).ToString("dd-MMM-yyyy");
            fechas.Add(hoy);
            fechas.Add(ayer);
            fechas.Add(manana);
            Spinner cmbFechaNumero = FindViewById<Spinner>(Resource.Id.cmbFechaNumero);
            var adapterFecha = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, fechas);
            cmbFechaNumero.Adapter = adapterFecha;
        }




        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            Constantes constantes = new Constantes();
            List<String> menus = constantes.obtenerMenu();
            // Drops this screen's entry by its text, then reads positions 0 to 5, so the remaining
            // list must hold at least six entries. If the text is not found, nothing is removed
            // and the first six entries are shown.
            menus.Remove("Estado de Vuelos");
            menu.Add(0, 0, 0, menus[0]).SetIcon(Android.Resource.Drawable.IcMenuManage);
            menu.Add(0, 1, 1, menus[1]).SetIcon(Resource.Drawable.ic_cerrar);
            menu.Add(0, 2, 2, menus[2]).SetIcon(Android.Resource.Drawable.IcMenuCompass);
            menu.Add(0, 3, 3, menus[3]).SetIcon(Android.Resource.Drawable.IcMenuAgenda);
            menu.Add(0, 4, 4, menus[4]).SetIcon(Android.Resource.Drawable.IcMenuMapmode);
            menu.Add(0, 5, 5, menus[5]).SetIcon(Android.Resource.Drawable.IcMenuShare);
            return true;


        }
        /// <summary>
        /// The cases use the ids assigned in OnCreateOptionsMenu. Any other id matches no case and
        /// still returns true, which marks the selection as handled.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var menuId = item.ItemId;
            switch (menuId)
            {
                case 0:
                    {
                        var inicio = new Intent(this, typeof(MainActivity));
                        StartActivity(inicio);
                        break;
                    }
                case 1:
                    {
                        var uri = Android.Net.Uri.Parse("https://www.airline.example");
                        var intent = new Intent(Intent.ActionView, uri);
                        StartActivity(intent);
                        break;
                    }
                case 2:
                    {
                        var uri = Android.Net.Uri.Parse("https://www.airline.example");
                        var intent = new Intent(Intent.ActionView, uri);
                        StartActivity(intent);
                        break;
                    }
                case 3:
                    {
                        var actividadSeleccionarRutas = new Intent(this, typeof(ActividadSeleccionarRutas));
                        StartActivity(actividadSeleccionarRutas);
                        break;
                    }
                case 4:
                    {
                        var uri = Android.Net.Uri.Parse("http://servicioalcliente.airline.example/seguimientocaso/");
                        var intent = new Intent(Intent.ActionView, uri);
                        StartActivity(intent);
                        break;
                    }
                case 5:
                    {
                        var uri = Android.Net.Uri.Parse("http://www.millas.example/millas/home.seam");
                        var intent = new Intent(Intent.ActionView, uri);
                        StartActivity(intent);
                        break;
                    }
            }
            return true;
        }
    }
}
