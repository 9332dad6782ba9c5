/*
 * Unit tests call the app's conversion methods directly on hand-built web service objects, with no
 * device and no database. They check that cargarTabla keeps one day's flights and formats their
 * times, that cambiarEstado turns status codes into Spanish texts, and that procesarItinerarios
 * files itineraries under each operating day. They also check that convertirLista splits an
 * itinerary into legs and that calcularDuracion works out leg durations across midnight. The
 * expected values here are the rules that TrabajosTests then sees end to end through the screens.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Bririvia.Droid.WSListaItinerarios;
using Bririvia.Objetos.Itinerarios;
using Bririvia.Droid;
using Bririvia.Droid.WSEstadoVuelos;
using Xunit;

namespace Bririvia.Tests
{
    // The rules that the jobs rest on.
    public class ReglasTests
    {
        /// <summary>
        /// Every flight leaves UIO with GYE as scheduled arrival airport and is scheduled to land
        /// 50 minutes after its scheduled departure. A real time left at default(DateTime) is how
        /// the web service stub reports a missing time, and such a time shows as "" in the table.
        /// </summary>
        static Flight Vuelo(int numero, flightStatus estado, string destino, DateTime salidaProgramada, DateTime salida = default, DateTime llegada = default) => new Flight
        {
            flightIdentification = new FlightIdentification { flightNumber = numero },
            flightStatus = estado,
            departureAirportCode = "UIO",
            arrivalAirportCode = destino,
            scheduledArrivalAirportCode = "GYE",
            scheduledDepartureDateGMT = salidaProgramada,
            scheduledArrivalDateGMT = salidaProgramada.AddMinutes(50),
            departureDateGMT = salida,
            arrivalDateGMT = llegada,
        };

        [Fact]
        public void CargarTablaKeepsTheDaysFlightsWithStatusTextRealTimesAndArrivalAirport()
        {
            // DateTime.Today is midnight, so the hour offsets below give exact clock times, for
            // example AddHours(20.5) gives 20:30:00.
            DateTime hoy = DateTime.Today;
            var respuesta = new ObjetoRespuestaVuelos
            {
                vuelos = new[]
                {
                    Vuelo(401, flightStatus.ACTUALISED, "GYE", hoy.AddHours(8), hoy.AddHours(8).AddMinutes(5), hoy.AddHours(8).AddMinutes(55)),
                    Vuelo(403, flightStatus.TAKEN_OFF_WITH_DELAY, "GYE", hoy.AddHours(12), hoy.AddHours(12).AddMinutes(20)),
                    Vuelo(405, flightStatus.CANCELED, null, hoy.AddHours(18)),
                    Vuelo(409, flightStatus.ACTUALISED, "GYE", hoy.AddHours(20.5), hoy.AddHours(20.5)),
                    Vuelo(401, flightStatus.SCHEDULED, "GYE", hoy.AddDays(1).AddHours(8)),
                }
            };

            // The second 401 is scheduled tomorrow (hoy + 1 day + 8 h), so only four of the five
            // flights should come back, in input order.
            List<ObjetoEstado> filas = new ActividadTablaEstadoVuelos().cargarTabla(respuesta, hoy);

            Assert.Equal(new[] { "401", "403", "405", "409" }, filas.ConvertAll(f => f.numeroVuelo));
            Assert.Equal(new[] { "A tiempo", "Demorado", "Cancelado", "A tiempo" }, filas.ConvertAll(f => f.estado));
            // 401 and 409 have KPSVuelos take-offs at 13:12 and, after midnight, 01:35 GMT; 403 has none and keeps its own departure.
            Assert.Equal(new[] { "08:12:00", "12:20:00", "", "20:35:00" }, filas.ConvertAll(f => f.horaSalidaReal));
            // Only 401 has a real landing time; 403 and 409 carry default arrivals, and 405 is
            // cancelled with none.
            Assert.Equal(new[] { "08:55:00", "", "", "" }, filas.ConvertAll(f => f.horaLlegadaReal));
            // The estimated departure is the scheduled departure's time of day, including the
            // 20:30 of the 20.5 hour offset.
            Assert.Equal(new[] { "08:00:00", "12:00:00", "18:00:00", "20:30:00" }, filas.ConvertAll(f => f.horaSalidaEstimada));
            // Flight 405 has a null arrivalAirportCode, yet its row shows GYE, the scheduled
            // arrival airport set by Vuelo.
            Assert.Equal("GYE", filas[2].destino);
        }

        /// <summary>
        /// The codes match only as written in upper case: lower case "scheduled" and null both give
        /// "".
        /// </summary>
        [Theory]
        [InlineData("SCHEDULED", "A tiempo")]
        [InlineData("TAKEN_OFF", "A tiempo")]
        [InlineData("TAKEN_OFF_WITH_DELAY", "Demorado")]
        [InlineData("ACTUALISED", "A tiempo")]
        [InlineData("ACTUALISED_WITH_DELAY", "Demorado")]
        [InlineData("CANCELED", "Cancelado")]
        [InlineData("REPROGRAMMED", "Por confirmar")]
        [InlineData("DEPARTURE_NOT_CONFIRMED", "Por confirmar")]
        [InlineData("ARRIVAL_NOT_CONFIRMED", "Por confirmar")]
        [InlineData("scheduled", "")]
        [InlineData(null, "")]
        public void CambiarEstadoGivesEachCodesText(string codigo, string texto)
        {
            Assert.Equal(texto, new FuncionesVarias().cambiarEstado(codigo));
        }

        /// <summary>
        /// Both legs are fixed, UIO to GYE 20:00 to 21:00 and GYE to MIA 22:30 to 02:45, so the
        /// itineraries below differ only in their stops and operating days.
        /// </summary>
        static ObjetoItinerario ItinerarioWS(string[] paradas, DiasOperacion dias) => new ObjetoItinerario
        {
            ListaOrigenes = new[] { "UIO", "GYE" },
            ListaDestinos = new[] { "GYE", "MIA" },
            ListaHorasSalida = new[] { "20:00:00", "22:30:00" },
            ListaHorasLlegada = new[] { "21:00:00", "02:45:00" },
            listaVuelos = new[] { "411", "421" },
            listaParadas = paradas,
            diasOperacion = dias,
        };

        [Fact]
        public void ProcesarItinerariosPutsEachItineraryInEachOfItsDaysWithItsStopLabel()
        {
            var vista = new VistaItienerarios();
            var dias = new Dictionary<string, FieldInfo>();
            foreach (string dia in new[] { "Lunes", "Martes", "Miercoles", "Jueves", "Viernes", "Sabado", "Domingo" })
            {
                // procesarItinerarios appends to seven private per-day lists. Each is set to a new
                // empty list here so the asserts see only what this call added.
                dias[dia] = typeof(VistaItienerarios).GetField("listaItinerarios" + dia, BindingFlags.NonPublic | BindingFlags.Instance);
                dias[dia].SetValue(vista, new List<Itinerario>());
            }
            List<Itinerario> Dia(string dia) => (List<Itinerario>)dias[dia].GetValue(vista);

            // The stop arrays cover the labelled cases: empty gives "Sin Escalas", one gives "1
            // parada", two gives "2 paradas" and null leaves conexiones null.
            vista.procesarItinerarios(new List<ObjetoItinerario>
            {
                ItinerarioWS(new string[0], new DiasOperacion { lunes = true, viernes = true }),
                ItinerarioWS(new[] { "GYE" }, new DiasOperacion { martes = true }),
                ItinerarioWS(new[] { "GYE", "BOG" }, new DiasOperacion { domingo = true }),
                ItinerarioWS(null, new DiasOperacion { sabado = true }),
            });

            Assert.Equal("Sin Escalas", Assert.Single(Dia("Lunes")).conexiones);
            Assert.Equal("LUN", Dia("Lunes")[0].dia);
            // The Monday-and-Friday itinerary lands once in each of those lists, each copy
            // labelled with its own three-letter day.
            Assert.Equal("VIE", Assert.Single(Dia("Viernes")).dia);
            Assert.Equal("1 parada", Assert.Single(Dia("Martes")).conexiones);
            Assert.Equal("2 paradas", Assert.Single(Dia("Domingo")).conexiones);
            Assert.Null(Assert.Single(Dia("Sabado")).conexiones);
            // No itinerary sets miercoles, so Wednesday's list stays empty.
            Assert.Empty(Dia("Miercoles"));
            Assert.Equal(new[] { "411", "421" }, Dia("Domingo")[0].listaNumeroVuelos);
        }

        [Fact]
        public void ConvertirListaGivesOneLegPerDepartureWithTimesCutToHoursAndMinutes()
        {
            // The arguments run: stop label, day, departure times, arrival times, origins,
            // destinations, flight numbers, stops.
            var itinerario = new Itinerario("1 parada", "LUN", new[] { "20:00:00", "22:30:00" }, new[] { "21:00:00", "02:45:00" },
                new[] { "UIO", "GYE" }, new[] { "GYE", "MIA" }, new[] { "411", "421" }, new[] { "GYE" });

            // The adapter gets an empty list and two nulls only so that convertirLista can be
            // reached.
            List<ItinerarioIndividual> tramos = new RecyclerAdapter(new List<Itinerario>(), null, null).convertirLista(itinerario);

            Assert.Equal(2, tramos.Count);
            // "20:00:00" is cut to "20:00": seconds are dropped from both departure and arrival
            // times.
            Assert.Equal(new[] { "20:00", "22:30" }, tramos.ConvertAll(t => t.horaSalida));
            Assert.Equal(new[] { "21:00", "02:45" }, tramos.ConvertAll(t => t.horaLlegada));
            Assert.Equal(new[] { "411", "421" }, tramos.ConvertAll(t => t.numeroVuelo));
            Assert.Equal(new[] { "GYE", "MIA" }, tramos.ConvertAll(t => t.destino));
            Assert.All(tramos, t => Assert.Equal("LUN", t.dia));
            // The itinerary's single stop "GYE" is copied onto every leg, not just the first.
            Assert.All(tramos, t => Assert.Equal("GYE", t.parada));
        }

        static ItinerarioIndividual Tramo(string salida, string llegada) => new ItinerarioIndividual { horaSalida = salida, horaLlegada = llegada };

        [Fact]
        public void CalcularDuracionCountsPastMidnightAndALegThatPassesIntoTheNextDay()
        {
            var detalle = new ActividadVistaDetalleItinerarios();

            // 07:00 to 07:50 is a same-day leg, so the duration is 00:50 and the departure keeps
            // its text.
            List<ItinerarioIndividual> sencillo = detalle.calcularDuracion(new List<ItinerarioIndividual> { Tramo("07:00", "07:50") });
            Assert.Equal("00:50", sencillo[0].duracion);
            Assert.Equal("07:00", sencillo[0].horaSalida);

            // The second leg departs at 01:00, earlier than the first leg's 23:00 arrival, so it
            // is taken as next day: "+1 día" goes on its departure, and its duration is 03:00
            // minus 01:00, that is 02:00.
            List<ItinerarioIndividual> diaSiguiente = detalle.calcularDuracion(new List<ItinerarioIndividual> { Tramo("20:00", "23:00"), Tramo("01:00", "03:00") });
            Assert.Equal("03:00", diaSiguiente[0].duracion);
            Assert.Equal("01:00 +1 día", diaSiguiente[1].horaSalida);
            Assert.Equal("02:00", diaSiguiente[1].duracion);

            // 22:30 is after the first leg's 21:00 arrival, so the departure stays the same day.
            // The 02:45 arrival is earlier than the departure, so the leg crosses midnight: 1:30
            // to midnight plus 2:45 gives "04:15 +1 día" on the duration.
            List<ItinerarioIndividual> mismaNoche = detalle.calcularDuracion(new List<ItinerarioIndividual> { Tramo("20:00", "21:00"), Tramo("22:30", "02:45") });
            Assert.Equal("22:30", mismaNoche[1].horaSalida);
            Assert.Equal("04:15 +1 día", mismaNoche[1].duracion);
        }
    }
}
