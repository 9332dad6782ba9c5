/*
 * Asks the itinerary web service for the itineraries between an origin and a destination and
 * copies the result into a new List. A null result makes that constructor throw
 * ArgumentNullException.
 */
using System.Collections.Generic;

namespace Bririvia.Logica
{
    public class CargarItinerarios
    {
        // Itinerarios de la ruta, desde el servicio web
        public List<Bririvia.Droid.WSListaItinerarios.ObjetoItinerario> cargarItinerarios(string origen, string destino)
        {
            Bririvia.Droid.WSListaItinerarios.WSItinerarios servicio = new Bririvia.Droid.WSListaItinerarios.WSItinerarios();
            return new List<Bririvia.Droid.WSListaItinerarios.ObjetoItinerario>(servicio.listarItinerarios(origen, destino));
        }
    }
}
