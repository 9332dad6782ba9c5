using System;
using System.Collections.Generic;
using Bririvia.Droid;
using Bririvia.Droid.WSEstadoVuelos;
using Xunit;

namespace Bririvia.Tests
{
    // The rules that the jobs rest on.
    public class ReglasTests
    {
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
            DateTime hoy = DateTime.Today;
            var respuesta = new ObjetoRespuestaVuelos
            {
                vuelos = new[]
                {
                    Vuelo(401, flightStatus.ACTUALISED, "GYE", hoy.AddHours(8), hoy.AddHours(8).AddMinutes(5), hoy.AddHours(8).AddMinutes(55)),
                    Vuelo(403, flightStatus.TAKEN_OFF_WITH_DELAY, "GYE", hoy.AddHours(12), hoy.AddHours(12).AddMinutes(20)),
                    Vuelo(405, flightStatus.CANCELED, null, hoy.AddHours(18)),
                    Vuelo(401, flightStatus.SCHEDULED, "GYE", hoy.AddDays(1).AddHours(8)),
                }
            };

            List<ObjetoEstado> filas = new ActividadTablaEstadoVuelos().cargarTabla(respuesta, hoy);

            Assert.Equal(new[] { "401", "403", "405" }, filas.ConvertAll(f => f.numeroVuelo));
            Assert.Equal(new[] { "A tiempo", "Demorado", "Cancelado" }, filas.ConvertAll(f => f.estado));
            // 401 has a KPSVuelos take-off at 13:12 GMT; 403 has none and keeps its own departure.
            Assert.Equal(new[] { "08:12:00", "12:20:00", "" }, filas.ConvertAll(f => f.horaSalidaReal));
            Assert.Equal(new[] { "08:55:00", "", "" }, filas.ConvertAll(f => f.horaLlegadaReal));
            Assert.Equal(new[] { "08:00:00", "12:00:00", "18:00:00" }, filas.ConvertAll(f => f.horaSalidaEstimada));
            Assert.Equal("GYE", filas[2].destino);
        }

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
    }
}
