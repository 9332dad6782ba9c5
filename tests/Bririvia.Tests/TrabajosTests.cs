/*
 * End to end tests launch app activities on the stub Device and drive them as a user would, with
 * taps, typed text, spinner picks and menu items. They then read the printed screen text, the
 * addresses handed to the browser, and the activity on top. Data comes from the datos files beside
 * the test assembly, the same files the web service stubs open. SinConexion renames one of those
 * shared files to make the server unreachable, which is why the assembly runs its tests one at a
 * time. ComprobarMenu checks the shared options menu of each section against several screens in
 * turn.
 */
using System;
using Android.App;
using Android.Content;
using Bririvia.Droid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bririvia.Tests
{
    // One test a job, through the device, as a user would.
    public class TrabajosTests
    {
        /// <summary>
        /// Extras come as name and value pairs, so their count must be even; an odd count makes
        /// extras[i + 1] throw IndexOutOfRangeException.
        /// </summary>
        internal static Device Lanzar(Type actividad, params string[] extras)
        {
            var device = new Device();
            var intent = new Intent(device, actividad);
            for (int i = 0; i < extras.Length; i += 2) intent.PutExtra(extras[i], extras[i + 1]);
            device.StartActivity(intent);
            return device;
        }

        /// <summary>
        /// This is the screen line for the app's connection error dialog with its single OK button.
        /// </summary>
        const string ErrorConexion = "dialog: Mensaje - Ocurrio un error, por favor revise su conexión a internet. [OK]";

        // The server out of reach: its database is gone while the action runs.
        static void SinConexion(string baseDatos, Action accion)
        {
            // BaseDatos.Abrir throws SqliteException when the file is missing, and the app is
            // expected to show that failure as ErrorConexion.
            string archivo = System.IO.Path.Combine(AppContext.BaseDirectory, "datos", baseDatos + ".sql");
            System.IO.File.Move(archivo, archivo + ".fuera");
            // The finally block moves the file back even when the action or an assert inside it
            // throws, so later tests still find the database.
            try { accion(); }
            finally { System.IO.File.Move(archivo + ".fuera", archivo); }
        }

        /// <summary>
        /// This matches the first entry of the date spinner. Both sides format with the current
        /// culture, so the MMM month name agrees.
        /// </summary>
        static string Hoy => "Hoy " + DateTime.Now.ToString("dd-MMM-yyyy");

        [Fact]
        public void LaunchShowsTheMainScreenAndTheConnectionDialogOnlyWhenAsked()
        {
            Device device = Lanzar(typeof(MainActivity));
            Assert.Contains("== Bririvia (MainActivity) ==", device.Screen());
            Assert.DoesNotContain("dialog:", device.Screen());

            // The extra pair "error" = "conexion" makes MainActivity open the connection dialog at
            // launch, and tapping OK must close it.
            device = Lanzar(typeof(MainActivity), "error", "conexion");
            Assert.Contains(ErrorConexion, device.Screen());
            device.Tap("OK");
            Assert.DoesNotContain("dialog:", device.Screen());
        }

        [Fact]
        public void MainScreenLinksOpenTheirAddresses()
        {
            Device device = Lanzar(typeof(MainActivity));
            // Each button should add one address to device.Browser, in tap order.
            foreach (string boton in new[] { "ImageButton1", "ImageButton2", "ImageButton6", "ImageButton7", "ImageButton9", "ImageButton10", "ImageButton11" })
                device.Tap(boton);
            Assert.Equal(new[] { "https://www.aerolinea.example", "https://www.aerolinea.example",
                "https://reservas.example/aerolinea/ReservationSearch.do?lang=es", "https://www.aerolinea.example/index.php/es/contacto",
                "http://servicioalcliente.aerolinea.example/seguimientocaso/", "http://www.millas.example/eqmillasw/home.seam",
                "http://www.dutyfree.example/" }, device.Browser);
            // The links open the browser only: MainActivity stays on top.
            Assert.IsType<MainActivity>(device.Top);
        }
    
        [Fact]
        public void FlightStatusOptionsOpenBothSearches()
        {
            Device device = Lanzar(typeof(MainActivity));
            device.Tap("ImageButton5");
            Assert.IsType<SeleccionOpcion>(device.Top);
            device.Tap("btnbuscarPorNumero");
            Assert.IsType<ActividadBuscarNumeroVuelo>(device.Top);

            // A fresh launch of SeleccionOpcion reaches the route search without going back
            // through the number search.
            device = Lanzar(typeof(SeleccionOpcion));
            device.Tap("btnbuscarPorRutas");
            Assert.IsType<ActividadBuscarRutas>(device.Top);
        }

        [Fact]
        public void FlightStatusByNumberListsThatFlightOnTheChosenDay()
        {
            Device device = Lanzar(typeof(ActividadBuscarNumeroVuelo));
            // The date spinner holds today (selected), yesterday and tomorrow, so position 2
            // picked below is tomorrow.
            Assert.Contains("cmbFechaNumero: [" + Hoy + "] | Ayer " + DateTime.Now.AddDays(-1).ToString("dd-MMM-yyyy")
                + " | Mañana " + DateTime.Now.AddDays(1).ToString("dd-MMM-yyyy"), device.Screen());
            device.Type("txtNumeroVuelo", "401");
            device.Pick("cmbFechaNumero", 2);
            device.Tap("btnBuscarVuelo");
            // Tomorrow's 401 is still scheduled, so both real times are "" and the date column
            // shows tomorrow's date.
            Assert.Contains("  - numeroVuelo: \"401\"  origen: \"UIO\"  destino: \"GYE\"  estado: \"A tiempo\"  horaSalidaEstimada: \"08:00:00\"  horaLlegadaEstimada: \"08:50:00\"  horaSalidaReal: \"\"  horaLlegadaReal: \"\"  fecha: \""
                + DateTime.Now.AddDays(1).ToString("dd-MMM-yyyy") + "\"", device.Screen());
            // Splitting on "numeroVuelo" gives one piece more than the number of rows, so this
            // asserts exactly one row.
            Assert.Equal(1, device.Screen().Split("numeroVuelo").Length - 1);
        }

        [Theory]
        [InlineData("999")]
        [InlineData("")]
        public void FlightStatusByUnknownOrEmptyNumberSaysNoFlights(string numero)
        {
            Device device = Lanzar(typeof(ActividadBuscarNumeroVuelo));
            // An empty number gives the same no-flights message as a number absent from the data.
            device.Type("txtNumeroVuelo", numero);
            device.Tap("btnBuscarVuelo");
            Assert.Contains("- mensaje: \"No se encontró vuelos para este día.\"", device.Screen());
        }

        [Fact]
        public void FlightStatusByRouteListsTheRoutesFlightsOfThatDay()
        {
            Device device = Lanzar(typeof(ActividadBuscarRutas));
            Assert.Contains("cmbOrigen: [Quito (UIO, EC)] | Guayaquil (GYE, EC) | Cuenca (CUE, EC)", device.Screen());
            Assert.Contains("cmbDestino: [Guayaquil (GYE, EC)] | Cuenca (CUE, EC)", device.Screen());
            device.Pick("cmbOrigen", 1);
            // The destination spinner leaves out the selected origin: with Guayaquil as origin it
            // offers Quito and Cuenca.
            Assert.Contains("cmbDestino: [Quito (UIO, EC)] | Cuenca (CUE, EC)", device.Screen());
            // Going back to Quito restores Guayaquil as the default destination, so the search
            // runs UIO to GYE for today.
            device.Pick("cmbOrigen", 0);
            device.Tap("btnBuscarVuelo");
            string pantalla = device.Screen();
            Assert.Contains("numeroVuelo: \"401\"  origen: \"UIO\"  destino: \"GYE\"  estado: \"A tiempo\"  horaSalidaEstimada: \"08:00:00\"  horaLlegadaEstimada: \"08:50:00\"  horaSalidaReal: \"08:12:00\"  horaLlegadaReal: \"08:55:00\"", pantalla);
            Assert.Contains("numeroVuelo: \"403\"", pantalla);
            Assert.Contains("numeroVuelo: \"405\"", pantalla);
            Assert.Contains("numeroVuelo: \"409\"", pantalla);
            Assert.Equal(4, pantalla.Split("numeroVuelo").Length - 1);

            device = Lanzar(typeof(ActividadBuscarRutas));
            // Here the vuelos database vanishes only during the search tap, and the error must
            // appear after the tap.
            SinConexion("vuelos", () => device.Tap("btnBuscarVuelo"));
            Assert.Contains(ErrorConexion, device.Screen());
            // Here DestinosBririvia is gone during the launch itself, so opening the screen
            // already reads it and must show the error.
            SinConexion("DestinosBririvia", () => device = Lanzar(typeof(ActividadBuscarRutas)));
            Assert.Contains(ErrorConexion, device.Screen());
        }

        [Fact]
        public void FlightStatusMenusOpenHomeItinerariesAndAddresses()
        {
            var pantallas = new Func<Device>[]
            {
                () => Lanzar(typeof(SeleccionOpcion)),
                () => Lanzar(typeof(ActividadBuscarNumeroVuelo)),
                () => Lanzar(typeof(ActividadBuscarRutas)),
                () => Lanzar(typeof(ActividadTablaEstadoVuelos), "tipoBusqueda", "NumeroVuelo", "numeroVuelo", "401", "fechaBusquda", Hoy),
            };
            foreach (Func<Device> pantalla in pantallas)
                ComprobarMenu(pantalla, "3 Consulta de Itienraios", typeof(ActividadSeleccionarRutas), "https://www.airline.example", "https://www.airline.example",
                    "http://servicioalcliente.airline.example/seguimientocaso/", "http://www.millas.example/millas/home.seam");
        }

        // Items 1, 2, 4 and 5 open the addresses, 0 the home screen and 3 the other section.
        static void ComprobarMenu(Func<Device> pantalla, string opcion3, Type destino3, params string[] direcciones)
        {
            Device device = pantalla();
            // Every screen of this section shows the same six menu items; only item 3's text and
            // target vary by section.
            Assert.Contains("menu: 0 Inicio | 1 Sitio Web | 2 Web Check-In | " + opcion3 + " | 4 Servicio Al Cliente | 5 Bririvia Millas", device.Screen());
            // Items 1, 2, 4 and 5 each add one address to device.Browser, in that order, so the
            // order of direcciones matters.
            foreach (int item in new[] { 1, 2, 4, 5 }) device.Menu(item);
            Assert.Equal(direcciones, device.Browser);
            device.Menu(0);
            Assert.IsType<MainActivity>(device.Top);
            // Item 0 has replaced the top activity, so a fresh launch of the screen is needed
            // before checking item 3.
            device = pantalla();
            device.Menu(3);
            Assert.IsType(destino3, device.Top);
        }

        [Fact]
        public void ItinerarySearchListsCitiesAndOpensTheWeekOfTheChosenRoute()
        {
            Device device = Lanzar(typeof(MainActivity));
            device.Tap("ImageButton3");
            Assert.IsType<ActividadSeleccionarRutas>(device.Top);
            Assert.Contains("ddlOrigen: [Quito (UIO, EC)] | Guayaquil (GYE, EC) | Miami (MIA, US) | Bogota (BOG, CO)", device.Screen());
            Assert.Contains("ddlDestino: [Guayaquil (GYE, EC)] | Miami (MIA, US) | Bogota (BOG, CO)", device.Screen());
            // After Guayaquil is picked as origin, position 1 of the destination list is Miami, as
            // the assert above it shows.
            device.Pick("ddlOrigen", 1);
            Assert.Contains("ddlDestino: [Quito (UIO, EC)] | Miami (MIA, US) | Bogota (BOG, CO)", device.Screen());
            device.Pick("ddlDestino", 1);
            device.Tap("btnConsInt");
            Assert.IsType<VistaItienerarios>(device.Top);
            Assert.Contains("txtRuta: \"Ruta: Guayaquil (GYE, EC) - Miami (MIA, US)\"", device.Screen());
        }

        [Fact]
        public void ItinerariesOfTheWeekShowTheFirstDayWithFlightsThenEachDayTapped()
        {
            Device device = Lanzar(typeof(VistaItienerarios), "ciudadOrigen", "Quito (UIO, EC)", "ciudadDestino", "Guayaquil (GYE, EC)");
            string pantalla = device.Screen();
            Assert.Contains("txtRuta: \"Ruta: Quito (UIO, EC) - Guayaquil (GYE, EC)\"", pantalla);
            // The newline right after "Lun" proves Monday has no selected style; "\r" is removed
            // so the check holds on either line ending.
            Assert.Contains("btnLunes: \"Lun\"\n", pantalla.Replace("\r", ""));
            Assert.Contains("btnMartes: \"Mar\" {boton_round_select}", pantalla);
            // As shown, the departure keeps its seconds while the arrival is cut to hours and
            // minutes.
            Assert.Contains("- layoutMargenPrincipal  numeroVuelo: \"401\"  conexion: \"Sin Escalas\"  horaSalida: \"07:00:00\"  horaLlegada: \"07:50\"", pantalla);
            Assert.Contains("numeroVuelo: \"403\"", pantalla);
            device.Tap("btnLunes");
            Assert.Contains("- mensaje: \"No se encontro vuelos para este dia\"", device.Screen());
            device.Tap("btnJueves");
            Assert.Contains("btnJueves: \"Jue\" {boton_round_select}", device.Screen());
            // Thursday has 401 but not 403, so the list is rebuilt for each tapped day rather than
            // added to.
            Assert.Contains("numeroVuelo: \"401\"", device.Screen());
            Assert.DoesNotContain("numeroVuelo: \"403\"", device.Screen());

            // UIO to BOG has no itineraries on any day, so the launch itself shows the empty
            // message.
            device = Lanzar(typeof(VistaItienerarios), "ciudadOrigen", "Quito (UIO, EC)", "ciudadDestino", "Bogota (BOG, CO)");
            Assert.Contains("- mensaje: \"No se encontro vuelos para este dia\"", device.Screen());
        }

        [Fact]
        public void ItineraryDetailListsEachLegWithCitiesAndDuration()
        {
            Device device = Lanzar(typeof(VistaItienerarios), "ciudadOrigen", "Quito (UIO, EC)", "ciudadDestino", "Miami (MIA, US)");
            Assert.Contains("numeroVuelo: \"411\"  conexion: \"1 parada\"  horaSalida: \"20:00:00\"  horaLlegada: \"02:45\"", device.Screen());
            device.Tap("layoutMargenPrincipal");
            Assert.IsType<ActividadVistaDetalleItinerarios>(device.Top);
            // The second leg's "04:15 +1 día" is the same midnight case as mismaNoche in
            // ReglasTests.
            Assert.Contains("- numeroVuelo: \"411\"  horaSalida: \"20:00\"  horaLlegada: \"21:00\"  duracion: \"01:00\"  ruta: \"Quito (UIO) - Guayaquil (GYE)\"\n"
                + "    - numeroVuelo: \"421\"  horaSalida: \"22:30\"  horaLlegada: \"02:45\"  duracion: \"04:15 +1 día\"  ruta: \"Guayaquil (GYE) - Miami (MIA)\"", device.Screen().Replace("\r", ""));

            device = Lanzar(typeof(VistaItienerarios), "ciudadOrigen", "Quito (UIO, EC)", "ciudadDestino", "Miami (MIA, US)");
            // Sunday's itinerary has two stops, so its detail should list three legs, the last
            // from Bogota.
            device.Tap("btnDomingo");
            Assert.Contains("conexion: \"2 paradas\"", device.Screen());
            device.Tap("layoutMargenPrincipal");
            Assert.Contains("ruta: \"Bogota (BOG) - Miami (MIA)\"", device.Screen());
            Assert.Equal(3, device.Screen().Split("ruta:").Length - 1);
        }

        [Fact]
        public void ItineraryMenusOpenHomeFlightStatusAndAddresses()
        {
            var pantallas = new Func<Device>[]
            {
                () => Lanzar(typeof(ActividadSeleccionarRutas)),
                () => Lanzar(typeof(VistaItienerarios), "ciudadOrigen", "Quito (UIO, EC)", "ciudadDestino", "Bogota (BOG, CO)"),
                () =>
                {
                    var device = new Device();
                    var intent = new Intent(device, typeof(ActividadVistaDetalleItinerarios));
                    // The detail screen takes an ItinerarioIndividual object as its extra, which
                    // Lanzar cannot pass, so this launch is built by hand.
                    intent.PutExtra("itinerario1", new ItinerarioIndividual { numeroVuelo = "401", origen = "UIO", destino = "GYE", horaSalida = "07:00", horaLlegada = "07:50", conexion = "1" });
                    device.StartActivity(intent);
                    return device;
                },
                () => Lanzar(typeof(ActividadTablaItinerarios)),
            };
            // All four screens share the itinerary section's menu, whose item 3 opens the flight
            // status options. Only the list screen at index 1 gives a different address for item
            // 5.
            for (int i = 0; i < pantallas.Length; i++)
                ComprobarMenu(pantallas[i], "3 Estado de Vuelos", typeof(SeleccionOpcion), "https://www.aerolinea.example", "https://www.aerolinea.example",
                    "http://servicioalcliente.aerolinea.example/seguimientocaso/",
                    i == 1 ? "http://www.programamillas.example/eqmillasw/home.seam" : "http://www.millasaerolinea.example/eqmillasw/home.seam");
        }
    }
}
