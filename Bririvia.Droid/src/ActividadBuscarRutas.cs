/*
 * Lets the user pick a day, an origin city and a destination city, then opens
 * ActividadTablaEstadoVuelos with the three selections and the search type "ruta". Origins come
 * from a web-service query whose rows are turned into labels and kept in listaOrigenes. Selecting
 * an origin rebuilds the destination spinner from that same array, minus the chosen entry. If
 * loading the cities throws, the user is sent to MainActivity with the extra "error" set to
 * "conexion". The options menu ids 0 to 5 are defined and handled in the same way as on the other
 * search screens.
 */
using System;
using System.Linq;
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
    [Activity(Label = "Estado de Vuelos", Theme = "@android:style/Theme.Holo.Light", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]

    public class ActividadBuscarRutas : Activity
    {
        /// <summary>
        /// Shared between two methods. CargarDatosOrigenes replaces it with an array sized to the
        /// query result, and spinner_ItemSelected reads it to build destinations. The initial
        /// 22-slot array is in use only until that replacement.
        /// </summary>
        string[] listaOrigenes = new string[22];

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.buscar_por_fecha);
            // Both loaders need the layout set by SetContentView. Origins are loaded after dates,
            // and the destination spinner gets an adapter only when an origin selection reaches
            // spinner_ItemSelected.
            CargarDatosFechas();
            CargarDatosOrigenes();

            Button btnBuscarVuelo = FindViewById<Button>(Resource.Id.btnBuscarVuelo);

            Spinner fechaBusqueda = FindViewById<Spinner>(Resource.Id.cmbFechaNumero);
            Spinner origen = FindViewById<Spinner>(Resource.Id.cmbOrigen);
            Spinner destino = FindViewById<Spinner>(Resource.Id.cmbDestino);
       

            // Reads SelectedItem from all three spinners at click time. The origin and destination
            // labels are passed whole, and the result screen pulls the airport code out of the
            // text after the parenthesis.
            btnBuscarVuelo.Click += delegate
            {

                var estadoVuelos = new Intent(this, typeof(ActividadTablaEstadoVuelos));
                estadoVuelos.PutExtra("fechaBusquda", fechaBusqueda.SelectedItem.ToString());
                estadoVuelos.PutExtra("origen", origen.SelectedItem.ToString());
                estadoVuelos.PutExtra("destino", destino.SelectedItem.ToString());
                estadoVuelos.PutExtra("tipoBusqueda", "ruta");
                StartActivity(estadoVuelos);
            };



        }

        private void CargarDatosOrigenes()
        {
            Bririvia.Droid.WSSQL.Service1 objetoWSSQL = new Bririvia.Droid.WSSQL.Service1();
            try
            {
                objetoWSSQL.Url = "http://www7.airline.example/WSSQLServer/Service1.asmx";
                // Runs synchronously in OnCreate, so the screen waits on the network. The query
                // keeps only cities whose code appears in ESTADOVUELOS rows where DESTINO equals
                // 1.
                System.Data.DataSet dstDatosCiudades = objetoWSSQL.SQLServerDataSetPuro("select * from CIUDADES WHERE COD_CIUDADES IN (SELECT COD_CIUDADES FROM ESTADOVUELOS WHERE DESTINO=1)", "DestinosBririvia", "UsuarioBase", "<password>");
                int contador = 0;
                // The array length comes from the first table's row count, and contador advances
                // once per row, in result order.
                listaOrigenes = new string[dstDatosCiudades.Tables[0].Rows.Count];
                foreach (System.Data.DataTable tabla in dstDatosCiudades.Tables)
                {

                    foreach (System.Data.DataRow registro in tabla.Rows)
                    {
                        // Builds "NAME (CODE, COUNTRY)", for example "City (ABC, XY)".
                        // ActividadTablaEstadoVuelos splits on '(' and takes the first three
                        // characters after it, so airport codes are expected to be three
                        // characters long and city names must contain no '('.
                        string concatenar = registro["NOMBRECIUDAD"].ToString().Trim() + " (" + registro["CODIGOAEROPUERTO"].ToString().Trim() + ", " + registro["CODIGOPAIS"].ToString().Trim() + ")";
                        listaOrigenes[contador] = concatenar;
                        contador++;
                    }
                }
                Spinner cmbOrigen = FindViewById<Spinner>(Resource.Id.cmbOrigen);
                var adapterOrigenes = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, listaOrigenes);
                cmbOrigen.Adapter = adapterOrigenes;
                // The handler is attached after the adapter is set, so destinations are always
                // built from the array just filled.
                cmbOrigen.ItemSelected += new EventHandler<Android.Widget.AdapterView.ItemSelectedEventArgs>(spinner_ItemSelected);
            }
            catch (Exception)
            {
                // Any exception from the query or the row loop lands here, including one from a
                // missing column. The user is then sent to MainActivity with the error extra
                // instead of seeing an empty spinner.
                string error = "conexion";
                var inicio = new Intent(this, typeof(MainActivity));
                inicio.PutExtra("error", error);
                StartActivity(inicio);
            }

        }



        /// <summary>
        /// Produces the same three labels as the flight-number screen, in the same order and
        /// format, because the result screen parses them the same way whichever search started it.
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
        /// <summary>
        /// Receives the origin spinner as sender and copies every label that differs from the
        /// selected one, keeping their order. For example, with four origins A, B, C, D and B
        /// chosen, the destinations become A, C, D. The array is one shorter than listaOrigenes,
        /// which fits when the labels are distinct and the selection is one of them.
        /// </summary>
        private void spinner_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            Spinner spinner = (Spinner)sender;
            // string.Format turns the Java item at the selected position into a string, so it can
            // be compared by value with the labels.
            string seleccion = string.Format("{0}", spinner.GetItemAtPosition(e.Position));
            var destinos = new String[listaOrigenes.Length - 1];
            int pos = 0;
            for (int i = 0; i < listaOrigenes.Length; i++) {
                if (listaOrigenes[i] != seleccion)
                {
                    destinos[pos++] = listaOrigenes[i];

                }
            }

            // A new adapter replaces the old one on every origin change, so the destination choice
            // starts again from its first entry.
            Spinner cmbDestino = FindViewById<Spinner>(Resource.Id.cmbDestino);
            var adapterDestino = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, destinos);
            cmbDestino.Adapter = adapterDestino;
        }





        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            Constantes constantes = new Constantes();
            List<String> menus = constantes.obtenerMenu();
            // Removes this screen's title before positions 0 to 5 are read, so the menu shows the
            // six entries that remain after it.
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
        /// Ids 0 and 3 start app screens, and ids 1, 2, 4 and 5 hand a URI to whichever app handles
        /// ACTION_VIEW. Every path returns true.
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
