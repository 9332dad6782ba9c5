/*
 * Shows the flight-status results for a search started from either search screen. OnCreate reads
 * the search type and day from the intent, shows a progress dialog and starts a background thread.
 * That thread calls the flight web service for a window beginning on the chosen day, passes the
 * response to cargarTabla, then switches back to the UI thread to set the RecyclerView adapter and
 * close the dialog. cargarTabla keeps only flights departing on the chosen day and turns each one
 * into an ObjetoEstado of display strings. When the service reports a real departure, it also
 * checks a database table for a take-off time.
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
using Android.Support.V7.Widget;
using System.Threading;


namespace Bririvia.Droid
{
    [Activity(Label = "Estado de Vuelos", Theme = "@android:style/Theme.Holo.Light", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ActividadTablaEstadoVuelos : Activity
    {
        //RecyclerView
        private RecyclerView rvVistaReciclada;
        /// <summary>
        /// These fields are filled in OnCreate. mAdapter is created only when flights are found and
        /// myAdaptadorMensaje only when none are, so at most one of them exists per launch.
        /// </summary>
        private RecyclerView.LayoutManager mLayoutManager;
        private VistaRecyclerEstadoVuelos mAdapter;
        private ProgressDialog mensajeCarga;
        /// <summary>
        /// Starts as an empty response object, so if the service call throws, cargarTabla still
        /// receives an object and builds its list from it.
        /// </summary>
        private Bririvia.Droid.WSEstadoVuelos.ObjetoRespuestaVuelos respuesta = new Bririvia.Droid.WSEstadoVuelos.ObjetoRespuestaVuelos();
        RevisionReciclada myAdaptadorMensaje;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.estados);
            LinearLayout layoutTabla = FindViewById<LinearLayout>(Resource.Id.llTablaVuelosResultado);
            String tipoBusqueda = Intent.GetStringExtra("tipoBusqueda");
            String fechaBusquda = Intent.GetStringExtra("fechaBusquda");
            // The extra looks like "Hoy dd-MMM-yyyy". Splitting on spaces and taking index 1
            // leaves the date part, which Convert.ToDateTime parses with the current culture into
            // a DateTime at midnight.
            String busquedaPorDiaEspesifico = fechaBusquda.Split(' ')[1];
            DateTime fecha = Convert.ToDateTime(busquedaPorDiaEspesifico);
            rvVistaReciclada = FindViewById<RecyclerView>(Resource.Id.recycler_view);
            mLayoutManager = new LinearLayoutManager(this);
            rvVistaReciclada.SetLayoutManager(mLayoutManager);
            List<ObjetoEstado> listaVuelos = new List<ObjetoEstado>();
            Bririvia.Droid.WSEstadoVuelos.WSBuscarVuelos objetoBucador = new Bririvia.Droid.WSEstadoVuelos.WSBuscarVuelos();
            // The dialog is shown before the thread starts and dismissed only inside RunOnUiThread
            // at the end. It therefore stays up through the fixed delay and every network call.
            mensajeCarga = ProgressDialog.Show(this, "Cargando", "Por favor espere", true);
            new Thread(new ThreadStart(delegate
            {
                // Waits three seconds before any request. This runs on the background thread, so
                // the UI thread stays free.
                Thread.Sleep(3000);
                    if (tipoBusqueda == "ruta")
                    {
                        String origenCadena = Intent.GetStringExtra("origen");
                        String destinoCadena = Intent.GetStringExtra("destino");
                        string[] origenesAeropuerto = origenCadena.Split('(');
                        string[] destinoAeropuerto = destinoCadena.Split('(');
                        // From a label such as "City (ABC, XY)", the split gives "ABC, XY)" at
                        // index 1, and the first three characters give "ABC".
                        String origenPuro = origenesAeropuerto[1].Substring(0, 3);
                        String destinoPuro = destinoAeropuerto[1].Substring(0, 3);
                        try{
                        // Asks for flights from the chosen day up to two days later. cargarTabla
                        // later narrows the results to the chosen day.
                        respuesta = objetoBucador.buscarVuelosPorFechasRuta(fecha, (fecha.AddDays(2)), origenPuro, destinoPuro);
                    }
                        catch
                        {
                            // If the call fails, respuesta keeps its earlier value and the user is
                            // sent to MainActivity with the error extra. The thread still goes on
                            // to build and show the list.
                            string error = "conexion";
                            var inicio = new Intent(this, typeof(MainActivity));
                            inicio.PutExtra("error", error);
                            StartActivity(inicio);
                        }
                    }
                    else
                    {
                        // Flight-number searches read the number extra here and use the same day
                        // window as route searches.
                        String numeroVuelo = Intent.GetStringExtra("numeroVuelo");
                        try{
                        respuesta = objetoBucador.buscarVuelosPorFechasNumeroVuelo(fecha, (fecha.AddDays(2)), numeroVuelo);
                    }
                        catch
                        {
                            string error = "conexion";
                            var inicio = new Intent(this, typeof(MainActivity));
                            inicio.PutExtra("error", error);
                            StartActivity(inicio);
                        }

                    }


                    // Runs on the background thread, so the per-flight database lookups inside
                    // cargarTabla also stay off the UI thread.
                    listaVuelos = cargarTabla(respuesta, fecha);
                RunOnUiThread(() =>
                {
                    // Adapters are set here on the UI thread. The lambda runs after cargarTabla
                    // has replaced listaVuelos, so it sees the finished list.
                    if (listaVuelos.Count > 0)
                    {

                        // The date is passed formatted as dd-MMM-yyyy, the same form used in the
                        // spinner labels.
                        mAdapter = new VistaRecyclerEstadoVuelos(listaVuelos, rvVistaReciclada, this,fecha.ToString("dd-MMM-yyyy"));
                        rvVistaReciclada.SetAdapter(mAdapter);
                    
                    }
                    else {
                        myAdaptadorMensaje = new RevisionReciclada("No se encontró vuelos para este día.");
                        rvVistaReciclada.SetAdapter(myAdaptadorMensaje);
                    }

                    mensajeCarga.Dismiss();
                });
            })).Start();     

        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null value is returned as null.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
           
        /// <summary>
        /// Returns an empty list when respuesta.vuelos is null or empty. Within a three-day window
        /// the day numbers never repeat, so comparing only Day against fecha picks the flights
        /// scheduled for the chosen day. A real time equal to DateTime's default formats as
        /// "00:00:00" and is shown blank, so any real time of exactly 00:00 is also blanked.
        /// </summary>
        public List<ObjetoEstado> cargarTabla(Bririvia.Droid.WSEstadoVuelos.ObjetoRespuestaVuelos respuesta, DateTime fecha)
        {
            Bririvia.FuncionesVarias cambioEstados = new Bririvia.FuncionesVarias();
            List<ObjetoEstado> listaVuelos = new List<ObjetoEstado>();
            if (respuesta.vuelos != null && respuesta.vuelos.Count() > 0)
            {
                foreach (Bririvia.Droid.WSEstadoVuelos.Flight vuelo in respuesta.vuelos)
                {
                    // Fills a missing actual arrival airport from the scheduled one, before it is
                    // used in the database lookup and as destino.
                    if (vuelo.arrivalAirportCode == null)
                    {
                        vuelo.arrivalAirportCode = vuelo.scheduledArrivalAirportCode;
                    }
                    
                    if (vuelo.scheduledDepartureDateGMT.Day == fecha.Day)
                    {
                        ObjetoEstado objetoManipluadoEstado = new ObjetoEstado();

                        String HoraLlegada;
                        if (vuelo.arrivalDateGMT != default(DateTime))
                        {
                             HoraLlegada = vuelo.arrivalDateGMT.ToString("HH:mmm:00");
                        }
                        else
                        {
                            HoraLlegada = vuelo.scheduledArrivalDateGMT.ToString("HH:mm:ss");
                        }
                        String HoraSalida;
                        if (vuelo.departureDateGMT != default(DateTime))
                        {
                             HoraSalida = vuelo.departureDateGMT.ToString("HH:mmm:00");
                        }
                        else
                        {
                             HoraSalida = vuelo.scheduledDepartureDateGMT.ToString("HH:mm:ss");
                        }




                        //preguntar si existe una hora salida Real
                        objetoManipluadoEstado.estado =  cambioEstados.cambiarEstado(vuelo.flightStatus.ToString()) ;
                        // All four times use the same format, so the blank checks below can
                        // compare against "00:00:00".
                        objetoManipluadoEstado.horaSalidaEstimada =  vuelo.scheduledDepartureDateGMT.ToString("HH:mmm:00");
                        objetoManipluadoEstado.horaSalidaReal =  vuelo.departureDateGMT.ToString("HH:mmm:00");
                        objetoManipluadoEstado.horaLlegadaReal =  vuelo.arrivalDateGMT.ToString("HH:mmm:00"); 
                        objetoManipluadoEstado.horaLlegadaEstimada =  vuelo.scheduledArrivalDateGMT.ToString("HH:mmm:00");
                        // A missing real departure is shown blank. Otherwise, the take-off table
                        // may replace the service's value.
                        if (objetoManipluadoEstado.horaSalidaReal == "00:00:00" || objetoManipluadoEstado.horaSalidaReal == "")
                        {
                            objetoManipluadoEstado.horaSalidaReal = "";
                        }
                        else
                        {
                            //preguntar si existe en la base de datos 
                            Bririvia.Droid.WSSQL.Service1 objetoWSSQL = new Bririvia.Droid.WSSQL.Service1();
                            objetoWSSQL.Url = "http://www7.airline.example/WSSQLServer/Service1.asmx";
                            String horaDespegue = "";
                            try
                            {
                                // Looks up TakeOff in KPSVuelos for the same day, flight number,
                                // origin and destination. Each text value passes through
                                // EscaparSql before being placed in quotes. The call runs once for
                                // every flight that has a real departure.
                                horaDespegue = objetoWSSQL.SelectSQLServerPorServidor("TakeOff", "KPSVuelos", "substring(CONVERT(varchar,Fecha,120),0,11)='" + fecha.ToString("yyyy-MM-dd") + "' and Vuelo='" + EscaparSql(vuelo.flightIdentification.flightNumber.ToString()) + "' and Origen='" + EscaparSql(vuelo.departureAirportCode) + "' and Destino='" + EscaparSql(vuelo.arrivalAirportCode) + "'", false, 1,"10.10.1.46","KEOPS","sa","<password>");

                            }
                            catch
                            {
                                // If the lookup throws, horaDespegue stays empty. The code below
                                // then falls back to the service's departure time for this flight,
                                // and the loop continues.
                                string error = "conexion";
                                var inicio = new Intent(this, typeof(MainActivity));
                                inicio.PutExtra("error", error);
                                StartActivity(inicio);
                            }

                            if (horaDespegue != "")
                            {
                                DateTime horaRealSalida = fecha;
                                // Reads hours from characters 0-1 and minutes from 3-4, so the
                                // value must start with "HH:mm".
                                int horaNueva = Convert.ToInt32(horaDespegue.Substring(0, 2));
                                int minutosNuevos = Convert.ToInt32(horaDespegue.Substring(3, 2));

                                horaRealSalida = horaRealSalida.AddHours(horaNueva);
                                horaRealSalida = horaRealSalida.AddMinutes(minutosNuevos);
                                // Adds the hours and minutes to midnight of fecha, then moves back
                                // five hours. For example, "14:35" becomes 09:35, and "03:10"
                                // becomes 22:10 because only the time of day is kept.
                                objetoManipluadoEstado.horaSalidaReal = horaRealSalida.AddHours(-5).ToString("HH:mmm:00"); 
                            }
                            else {
                                // When the table has no row, the service's real departure time is
                                // kept.
                                objetoManipluadoEstado.horaSalidaReal = vuelo.departureDateGMT.ToString("HH:mmm:00"); 
                            }
                           
                        }
                        // Arrival follows the same blank rule, with no database override.
                        if (objetoManipluadoEstado.horaLlegadaReal == "00:00:00" || objetoManipluadoEstado.horaLlegadaReal == "")
                        {
                            objetoManipluadoEstado.horaLlegadaReal = "";
                        }
                        objetoManipluadoEstado.origen = vuelo.departureAirportCode;
                        objetoManipluadoEstado.destino = vuelo.arrivalAirportCode;
                        // The flight number is stored as text. fechaBusqueda is never set here and
                        // stays null.
                        objetoManipluadoEstado.numeroVuelo =  vuelo.flightIdentification.flightNumber.ToString();

                        listaVuelos.Add(objetoManipluadoEstado);
                    }
                }
            }
            return listaVuelos;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // The entries come from Constantes. After this screen's title is removed, positions 0
            // to 5 must exist.
            Constantes constantes = new Constantes();
            List<String> menus = constantes.obtenerMenu();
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
        /// Item ids match those given above. Id 0 starts MainActivity with a plain intent that
        /// carries no error extra.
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
