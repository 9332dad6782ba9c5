/*
 * Shows a screen where the user picks an origin and a destination city, then opens the itinerary
 * view with both choices. OnCreate sets the layout and toolbar and shows a blocking progress
 * dialog. A background thread waits three seconds, then runs programaPrincipal on the UI thread
 * and dismisses the dialog. programaPrincipal asks a SQL web service for the city rows, fills
 * listaOrigenes and the origin spinner, and wires spinner_ItemSelected, which rebuilds the
 * destination spinner from that same array without the chosen city. The options menu sends the
 * user to other activities or to web pages.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

using Bririvia.Droid.WSSQL;
using Android.OS;
using Android.Support.V7.App;
using System.Data;

namespace Bririvia.Droid
{
    /// <summary>
    /// Portrait only, and orientation is listed in ConfigurationChanges, so rotating does not
    /// recreate the activity or rerun the three-second load in OnCreate.
    /// </summary>
    [Activity(Label = "Itineraios", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation, Theme = "@style/MyTheme")]
    public class ActividadSeleccionarRutas : AppCompatActivity
    {
        // Carga definida de las ciudades posibles de origen
        string[] listaOrigenes = new String[22];

        // Dialogo de carga
        ProgressDialog mensajeCarga;

        // Variables globales para pestañas y Toolbar
        private Android.Support.V7.Widget.Toolbar mToolbar;

        /// <summary>
        /// Order matters: the layout must be set before FindViewById, and the toolbar must be the
        /// action bar before the menu callbacks add items to it.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ConsultaItinerarios);

            // Toolbar
            mToolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
            // Makes the toolbar the support action bar, so the items built in OnCreateOptionsMenu
            // appear on it.
            SetSupportActionBar(mToolbar);


            // The last argument makes the dialog indeterminate; it stays up until the UI-thread
            // callback below dismisses it.
            mensajeCarga = ProgressDialog.Show(this, "Cargando", "Por favor espere", true);

            // The worker only sleeps a fixed 3000 ms and loads nothing itself; all view work is
            // posted back with RunOnUiThread, because Android views may only be touched on the UI
            // thread.
            new Thread(new ThreadStart(delegate {
                Thread.Sleep(3000);

                RunOnUiThread(() => {
                    // programaPrincipal runs inside the UI-thread callback, so its web service
                    // call also runs on the UI thread, and the dialog is dismissed only after it
                    // returns.
                    this.programaPrincipal();

                    // Parar el mensaje de carga
                    mensajeCarga.Dismiss();
                });
            })).Start();



        }


        /// <summary>
        /// Fills the origin spinner from the service and wires the consult button; any exception
        /// from the query or the row reading is caught and sends the user to MainActivity.
        /// </summary>
        private void programaPrincipal()
        {
            // Estructuración grafica
            Spinner ddlOrigen = FindViewById<Spinner>(Resource.Id.ddlOrigen);

            try
            {
                // Cargando el Dropdown lista Origen - Destino
                Service1 conn = new Service1();
                // The proxy must be pointed at the endpoint before its first call.
                conn.Url = "http://www7.aerolinea.example/WSSQLServer/Service1.asmx";

                // Sentencia para sacar el origen
                DataSet dt_origen = conn.SQLServerDataSetPuro("select * from CIUDADES WHERE COD_CIUDADES IN (SELECT COD_CIUDADES FROM CONSULITINERARIOS WHERE DESTINO=1)", "DestinosBririvia", "USUARIO_BD", "CONTRASENA_BD");

                // Write index into listaOrigenes, shared across every table of the result.
                int j = 0;

                // The array is sized from the row count of the first table only.
                listaOrigenes = new string[dt_origen.Tables[0].Rows.Count];

                foreach (DataTable dt in dt_origen.Tables)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Builds the display label from three trimmed columns, e.g. "Lima ",
                        // "LIM", "PE" gives "Lima (LIM, PE)"; the same label is later compared in
                        // spinner_ItemSelected and sent to the next screen.
                        string ciudadGenerada = dr["NOMBRECIUDAD"].ToString().Trim() + " (" + dr["CODIGOAEROPUERTO"].ToString().Trim() + ", " + dr["CODIGOPAIS"].ToString().Trim() + ")";
                        listaOrigenes[j] = ciudadGenerada;
                        j++;
                    }
                }

                ArrayAdapter<String> adapterOrigen = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, listaOrigenes);
                // Setting the adapter makes Android select position 0, which fires ItemSelected
                // once the handler is attached and fills the destination spinner.
                ddlOrigen.Adapter = adapterOrigen;

                // Configurar unas opciones
                ddlOrigen.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(spinner_ItemSelected);

            }
            catch
            {
                // On failure MainActivity receives the extra "error" = "conexion"; this activity
                // is not finished, and execution continues to wire the button below.
                var error = "conexion";
                var intent = new Android.Content.Intent(this, typeof(MainActivity));
                intent.PutExtra("error", error);
                this.StartActivity(intent);
            }

            // Reached on both success and failure, so the button is wired even when the origin
            // list was not loaded.
            Button btnConsultar = FindViewById<Button>(Resource.Id.btnConsInt);


            // programaPrincipal runs once per OnCreate, so the button gets a single handler.
            btnConsultar.Click += delegate {

                Spinner ddlOrigen1 = FindViewById<Spinner>(Resource.Id.ddlOrigen);
                Spinner ddlDestino = FindViewById<Spinner>(Resource.Id.ddlDestino);

                // SelectedItem gives the full label, e.g. "Lima (LIM, PE)", not just the airport
                // code.
                string origen = ddlOrigen1.SelectedItem.ToString();
                string destino = ddlDestino.SelectedItem.ToString();

                // Both extras are plain strings read by key in VistaItienerarios.
                var intent = new Android.Content.Intent(this, typeof(VistaItienerarios));

                // Definiendo los campos a pasar
                intent.PutExtra("ciudadOrigen", origen);
                intent.PutExtra("ciudadDestino", destino);

                this.StartActivity(intent);
            };
        }



        // Implementación del Listener del Spinner
        private void spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // sender is the origin spinner, the only control this handler is attached to.
            Spinner spinner = (Spinner)sender;
            // The label at the selected position, in the same format as the entries of
            // listaOrigenes.
            string sel = string.Format("{0}", spinner.GetItemAtPosition(e.Position));

            // Obtener una lista con las ciudades destino disponibles
            String[] destinos = new String[listaOrigenes.Length - 1];
            // Write index into destinos.
            int k = 0;

            // Copies every entry that differs from the selection, keeping the original order:
            // ["A","B","C"] with "B" selected gives ["A","C"].
            for (int i = 0; i < listaOrigenes.Length; i++)
            {
                if (listaOrigenes[i] != sel) { destinos[k++] = listaOrigenes[i]; }
            }


            // Cargando el Dropdown lista Origen - Destino
            Spinner ddlDestino = FindViewById<Spinner>(Resource.Id.ddlDestino);
            ArrayAdapter<String> adapterDestino = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, destinos);
            // A new adapter on every origin change resets the destination selection to its first
            // entry.
            ddlDestino.Adapter = adapterDestino;
        }


        // Creando el menú en el menú principal
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Takes the shared menu titles and removes the exact string "Consulta de Itienraios";
            // the six Add calls then need at least six titles to remain.
            Constantes constantes = new Constantes();
            List<string> menus = constantes.obtenerMenu();
            menus.Remove("Consulta de Itienraios");

            // Item id and order are both 0 to 5, matching the cases in OnOptionsItemSelected.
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
            // Ids follow the order of the titles added in OnCreateOptionsMenu.
            var id = item.ItemId;
            // Cases 0 and 3 start activities of this app; cases 1, 2, 4 and 5 open a web address
            // with ActionView, which hands it to a browser, and cases 1 and 2 open the same
            // address.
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
            // Returns true for every id, including ids with no case, so each selection is reported
            // as handled.
            return true;
        }



    }
}
