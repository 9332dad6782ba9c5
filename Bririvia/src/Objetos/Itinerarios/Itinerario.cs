/*
 * Holds the data for one itinerary: a day, a connections value and several string arrays, with a
 * comentario set only after construction.
 */
namespace Bririvia.Objetos.Itinerarios
{
    public class Itinerario
    {
        public string conexiones, dia;
        public string[] horaSalida, horaLlegada;
        public string[] listaOrigenes, listaDestinos, listaNumeroVuelos, listaConexiones;
        public string comentario;
        public Itinerario(string conexiones, string dia, string[] horasSalida, string[] horaLlegada, string[] listaOrigenes, string[] listaDestinos, string[] listaNumeroVuelos, string[] listaConexiones)
        {
            this.conexiones = conexiones;
            this.dia = dia;
            // The parameter horasSalida goes into the field horaSalida; arrays are stored without
            // copies or length checks.
            this.horaSalida = horasSalida;
            this.horaLlegada = horaLlegada;
            this.listaOrigenes = listaOrigenes;
            this.listaDestinos = listaDestinos;
            this.listaNumeroVuelos = listaNumeroVuelos;
            this.listaConexiones = listaConexiones;
        }

        /// <summary>
        /// Leaves every field null until the caller assigns them.
        /// </summary>
        public Itinerario()
        {
        }
    }
}
