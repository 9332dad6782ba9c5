// Stand-in for the web reference WSEstadoVuelos and its server: flights from datos/vuelos.sql,
// whose dates are relative to today.
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace Bririvia.Droid.WSEstadoVuelos
{
    public enum flightStatus
    {
        SCHEDULED, TAKEN_OFF, TAKEN_OFF_WITH_DELAY, ACTUALISED, ACTUALISED_WITH_DELAY, CANCELED,
        REPROGRAMMED, DEPARTURE_NOT_CONFIRMED, ARRIVAL_NOT_CONFIRMED
    }

    public class FlightIdentification
    {
        public int flightNumber;
    }

    public class Flight
    {
        public FlightIdentification flightIdentification;
        public flightStatus flightStatus;
        public string departureAirportCode, arrivalAirportCode, scheduledArrivalAirportCode;
        public DateTime scheduledDepartureDateGMT, scheduledArrivalDateGMT, departureDateGMT, arrivalDateGMT;
    }

    public class ObjetoRespuestaVuelos
    {
        public Flight[] vuelos;
    }

    public class WSBuscarVuelos
    {
        public ObjetoRespuestaVuelos buscarVuelosPorFechasRuta(DateTime desde, DateTime hasta, string origen, string destino) =>
            Buscar(desde, hasta, "ORIGEN = $1 AND DESTINO_PROGRAMADO = $2", origen, destino);

        public ObjetoRespuestaVuelos buscarVuelosPorFechasNumeroVuelo(DateTime desde, DateTime hasta, string numero) =>
            Buscar(desde, hasta, "NUMERO = $1", numero);

        // The flights whose scheduled departure lies in [desde, hasta] and that meet the condition.
        static ObjetoRespuestaVuelos Buscar(DateTime desde, DateTime hasta, string condicion, params string[] valores)
        {
            using SqliteConnection conexion = BaseDatos.Abrir("vuelos");
            using var comando = new SqliteCommand("SELECT NUMERO, ESTADO, ORIGEN, DESTINO, DESTINO_PROGRAMADO, SALIDA_PROGRAMADA, LLEGADA_PROGRAMADA, SALIDA, LLEGADA FROM VUELOS"
                + " WHERE SALIDA_PROGRAMADA BETWEEN $desde AND $hasta AND " + condicion, conexion);
            comando.Parameters.AddWithValue("$desde", desde.ToString("yyyy-MM-dd HH:mm:ss"));
            comando.Parameters.AddWithValue("$hasta", hasta.ToString("yyyy-MM-dd HH:mm:ss"));
            for (int i = 0; i < valores.Length; i++) comando.Parameters.AddWithValue("$" + (i + 1), (object)valores[i] ?? DBNull.Value);
            var vuelos = new List<Flight>();
            using SqliteDataReader lector = comando.ExecuteReader();
            while (lector.Read())
            {
                vuelos.Add(new Flight
                {
                    flightIdentification = new FlightIdentification { flightNumber = lector.GetInt32(0) },
                    flightStatus = Enum.Parse<flightStatus>(lector.GetString(1)),
                    departureAirportCode = lector.GetString(2),
                    arrivalAirportCode = lector.IsDBNull(3) ? null : lector.GetString(3),
                    scheduledArrivalAirportCode = lector.GetString(4),
                    scheduledDepartureDateGMT = Fecha(lector, 5),
                    scheduledArrivalDateGMT = Fecha(lector, 6),
                    departureDateGMT = Fecha(lector, 7),
                    arrivalDateGMT = Fecha(lector, 8),
                });
            }
            return new ObjetoRespuestaVuelos { vuelos = vuelos.ToArray() };
        }

        static DateTime Fecha(SqliteDataReader lector, int columna) => lector.IsDBNull(columna)
            ? default(DateTime) : DateTime.ParseExact(lector.GetString(columna), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
    }
}
