/*
 * Shows the legs of one chosen itinerary with their route, times and duration. OnCreate reads up
 * to five ItinerarioIndividual parcels from the intent; the first leg's conexion field holds the
 * leg count, set by RecyclerAdapter before it starts this activity. A background thread waits
 * three seconds, then replaces each leg's airport codes with city labels from the SQL web service
 * and fills duracion through calcularDuracion. Only then does it post back to the UI thread to
 * bind RecyclerAdapterDetalle and dismiss the progress dialog. convertirLista folds the parallel
 * lists of an ObjetoItinerario into a single ItinerarioIndividual.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Bririvia.Droid.WSListaItinerarios;
using Bririvia.Droid.WSSQL;

namespace Bririvia.Droid
{
    /// <summary>
    /// Orientation is listed in ConfigurationChanges, so rotating does not restart OnCreate and
    /// rerun the three-second load and the service lookups.
    /// </summary>
    [Activity(Label = "Itinerarios", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation, Theme = "@android:style/Theme.Holo.Light")]
    public class ActividadVistaDetalleItinerarios : Android.App.Activity
    {
        // Variables sobre las pestañas y controles para la pestaña de detalle
        private RecyclerView rvVistaReciclada;
        /// <summary>
        /// A vertical LinearLayoutManager, set once in OnCreate.
        /// </summary>
        private RecyclerView.LayoutManager mLayoutManager;
        /// <summary>
        /// Created on the UI thread only after every leg has been resolved and timed.
        /// </summary>
        private Android.Support.V7.Widget.RecyclerView.Adapter mAdapter;

        // Variables sobre los itinerarios individuales
        List<ItinerarioIndividual> listaItinerarios;

        // Dialogo de carga
        ProgressDialog mensajeCarga;

        /// <summary>
        /// The list, the RecyclerView and the dialog are set up on the UI thread; the service calls
        /// and duration math run on the worker thread.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.DetalleVistaItinerarioTabItinerario);

            // Replaced again on the worker thread before the adapter ever reads it.
            listaItinerarios = new List<ItinerarioIndividual>();

            // Inicializacion variables pestaña
            ItinerarioIndividual objItinerario1 = Intent.GetParcelableExtra("itinerario1") as ItinerarioIndividual;

            // The layout manager is set here, before the adapter is attached later on the UI
            // thread.
            rvVistaReciclada = FindViewById<RecyclerView>(Resource.Id.rvVistaReciclada);
            mLayoutManager = new LinearLayoutManager(this);
            rvVistaReciclada.SetLayoutManager(mLayoutManager);

            // The last argument makes the dialog indeterminate; only the UI-thread callback at the
            // end of the worker dismisses it.
            mensajeCarga = ProgressDialog.Show(this, "Cargando", "Por favor espere", true);

            // Network calls run on this worker thread; only the adapter binding and dialog
            // dismissal are posted to the UI thread.
            new Thread(new ThreadStart(delegate {
                Thread.Sleep(3000);

                    listaItinerarios = new List<ItinerarioIndividual>();
                    // conexion carries the leg count as text, e.g. "3"; Convert.ToInt32 gives 0
                    // for null and throws on text that is not a number.
                    int numerodeVuelos = Convert.ToInt32(objItinerario1.conexion);

                    // Counts 2 to 5 read that many extras in order; any other value, including 0,
                    // 1 or more than 5, keeps only the first leg.
                    switch (numerodeVuelos)
                    {
                        case 2:
                            ItinerarioIndividual objItinerario2 = Intent.GetParcelableExtra("itinerario2") as ItinerarioIndividual;
                            listaItinerarios.Add(objItinerario1);
                            listaItinerarios.Add(objItinerario2);
                            break;
                        case 3:
                            ItinerarioIndividual objItinerario2_1 = Intent.GetParcelableExtra("itinerario2") as ItinerarioIndividual;
                            ItinerarioIndividual objItinerario3 = Intent.GetParcelableExtra("itinerario3") as ItinerarioIndividual;
                            listaItinerarios.Add(objItinerario1);
                            listaItinerarios.Add(objItinerario2_1);
                            listaItinerarios.Add(objItinerario3);
                            break;
                        case 4:
                            ItinerarioIndividual objItinerario2_2 = Intent.GetParcelableExtra("itinerario2") as ItinerarioIndividual;
                            ItinerarioIndividual objItinerario3_1 = Intent.GetParcelableExtra("itinerario3") as ItinerarioIndividual;
                            ItinerarioIndividual objItinerario4 = Intent.GetParcelableExtra("itinerario4") as ItinerarioIndividual;
                            listaItinerarios.Add(objItinerario1);
                            listaItinerarios.Add(objItinerario2_2);
                            listaItinerarios.Add(objItinerario3_1);
                            listaItinerarios.Add(objItinerario4);
                            break;
                        case 5:
                            ItinerarioIndividual objItinerario2_3 = Intent.GetParcelableExtra("itinerario2") as ItinerarioIndividual;
                            ItinerarioIndividual objItinerario3_2 = Intent.GetParcelableExtra("itinerario3") as ItinerarioIndividual;
                            ItinerarioIndividual objItinerario4_1 = Intent.GetParcelableExtra("itinerario4") as ItinerarioIndividual;
                            ItinerarioIndividual objItinerario5 = Intent.GetParcelableExtra("itinerario5") as ItinerarioIndividual;
                            listaItinerarios.Add(objItinerario1);
                            listaItinerarios.Add(objItinerario2_3);
                            listaItinerarios.Add(objItinerario3_2);
                            listaItinerarios.Add(objItinerario4_1);
                            listaItinerarios.Add(objItinerario5);
                            break;
                        default:
                            listaItinerarios.Add(objItinerario1);
                            break;
                    }

                    // One proxy is used for every lookup; its endpoint has to be set before the
                    // first call.
                    WSSQL.Service1 objetoWSSQL = new WSSQL.Service1();
                    objetoWSSQL.Url = "http://www7.aerolinea.example/WSSQLServer/Service1.asmx";

                    // Before this loop, origen and destino hold airport codes; afterwards they
                    // hold labels built by the query's CONCAT, e.g. code "LIM" becomes "Lima
                    // (LIM)".
                    foreach (ItinerarioIndividual item in listaItinerarios)
                    {
                        // Obtencion Origen
                        item.origen = objetoWSSQL.SelectSQLServer("CONCAT(RTRIM(NOMBRECIUDAD),' (',CODIGOAEROPUERTO,')')", "CIUDADES", "COD_CIUDADES IN "
                            + "(SELECT COD_CIUDADES FROM  CONSULITINERARIOS WHERE ORIGEN=1) "
                            + "AND CODIGOAEROPUERTO='" + (item.origen ?? "").Replace("'", "''") + "'", false, 1, "DestinosBririvia", "USUARIO_BD", "CONTRASENA_BD");

                        // Obtencion Destino
                        item.destino = objetoWSSQL.SelectSQLServer("CONCAT(RTRIM(NOMBRECIUDAD),' (',CODIGOAEROPUERTO,')')", "CIUDADES", "COD_CIUDADES IN "
                            + "(SELECT COD_CIUDADES FROM  CONSULITINERARIOS WHERE ORIGEN=1) "
                            + "AND CODIGOAEROPUERTO='" + (item.destino ?? "").Replace("'", "''") + "'", false, 1, "DestinosBririvia", "USUARIO_BD", "CONTRASENA_BD");
                    }

                    // Runs after the lookups. It only reads the hours and writes duracion, and may
                    // add " +1 día" to horaSalida.
                    listaItinerarios = calcularDuracion(listaItinerarios);

                // The adapter is built from the finished list, so the rows never show unresolved
                // codes.
                RunOnUiThread(() => {
                    mAdapter = new RecyclerAdapterDetalle(listaItinerarios, rvVistaReciclada);
                    rvVistaReciclada.SetAdapter(mAdapter);

                    // Parar el mensaje de carga
                    mensajeCarga.Dismiss();
                });
            })).Start();
        }





        // Este método recibe una lista de itinerarios y calcula la duración de cada vuelo
        public List<ItinerarioIndividual> calcularDuracion(List<ItinerarioIndividual> listaItinerarios)
        {
            // Walks the legs in order and writes "hh:mm" plus any day suffix into duracion. Each
            // departure and arrival is parsed onto today's date with en-US rules, so "08:45"
            // becomes "MM/dd/yyyy 08:45". A leg whose departure is earlier than the previous
            // arrival is moved to the next day. A failed parse leaves that leg's duracion empty
            // and moves on to the next leg.
            string resultado = "";
            // Holds the " +1 día" suffix for overnight arrivals; a leg that lands the same day
            // resets it, but consecutive overnight legs add to it.
            string dias = "";
            // Read only from the second leg on, after the first pass has set it.
            DateTime fechaAnteriorLlegada = new DateTime();

            for (int i = 0; i < listaItinerarios.Count; i++)
            {
                try
                {
                    // Necesario para convertir formato 
                    IFormatProvider culture = new System.Globalization.CultureInfo("en-US", true);

                    DateTime fechaSalida, fechaLlegada;

                    // Toma la hora más actual
                    DateTime thisDay = DateTime.Now;

                    // Se le adiciona a cada hora la fecha actual
                    fechaSalida = Convert.ToDateTime(thisDay.ToString("MM/dd/yyyy") + " " + listaItinerarios[i].horaSalida, culture);
                    // Arrival gets the same date as departure, so an arrival earlier than
                    // departure is a flight across midnight.
                    fechaLlegada = Convert.ToDateTime(DateTime.Now.ToString("MM/dd/yyyy") + " " + listaItinerarios[i].horaLlegada, culture);

                    // Example: previous arrival 23:40 and this departure 00:30 means this leg
                    // leaves the next day, so both times move forward one day and the departure
                    // text becomes "00:30 +1 día".
                    if (i > 0)
                    {
                        if (fechaAnteriorLlegada > fechaSalida)
                        {
                            listaItinerarios[i].horaSalida = listaItinerarios[i].horaSalida + " +1 día";
                            fechaSalida = fechaSalida.AddDays(1);
                            fechaLlegada = fechaLlegada.AddDays(1);
                        }
                    }

                    // Stored before the midnight correction below, so the next leg is compared
                    // with the arrival's clock time on the current day.
                    fechaAnteriorLlegada = fechaLlegada;

                    // Example: departure 22:30 and arrival 01:15 gives arrival plus one day and a
                    // span of 02:45:00, so duracion becomes "02:45 +1 día".
                    if (fechaLlegada < fechaSalida)
                    {
                        fechaLlegada = fechaLlegada.AddDays(1);
                        dias += " +1 día";
                    }
                    else
                    {
                        dias = "";
                    }

                    // Calcula la diferencia entre las horas
                    resultado = (fechaLlegada - fechaSalida).ToString().Substring(0, 5);
                }
                catch { resultado = ""; dias = ""; }

                // resultado and dias carry over from earlier legs; both are reassigned on each leg
                // before this line.
                listaItinerarios[i].duracion = resultado + dias;
            }

            return listaItinerarios;
        }




        // Método para convertir la lista obtenida de cada itinerario en lista de itinerarios individuales
        public ItinerarioIndividual convertirLista(ObjetoItinerario objetoItinerario)
        {
            // Every pass writes into this one object, so it returns the values at the last index
            // of the lists.
            ItinerarioIndividual itindividual = new ItinerarioIndividual();

            // All five lists are read at index i, so each must be at least as long as
            // ListaHorasSalida.
            for (int i = 0; i < objetoItinerario.ListaHorasSalida.Count(); i++)
            {
                // Keeps the first five characters, e.g. "08:45:00" becomes "08:45"; a shorter
                // string throws.
                itindividual.horaSalida = objetoItinerario.ListaHorasSalida[i].Substring(0, 5);
                itindividual.horaLlegada = objetoItinerario.ListaHorasLlegada[i].Substring(0, 5);
                itindividual.numeroVuelo = objetoItinerario.listaVuelos[i];
                itindividual.origen = objetoItinerario.ListaOrigenes[i];
                itindividual.destino = objetoItinerario.ListaDestinos[i];
            }

            return itindividual;
        }



        
        // Creando el menú en el menú principal
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Removes the exact title "Consulta de Itienraios"; six titles must remain for
            // menus[0] to menus[5].
            Constantes constantes = new Constantes();
            List<string> menus = constantes.obtenerMenu();
            menus.Remove("Consulta de Itienraios");

            // Ids 0 to 5 are matched in OnOptionsItemSelected.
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
            var id = item.ItemId;
            // 0 goes to MainActivity and 3 to SeleccionOpcion; 1, 2, 4 and 5 open web addresses
            // through ActionView.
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
