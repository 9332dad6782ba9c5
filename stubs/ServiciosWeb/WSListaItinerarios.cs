// Stand-in for the web reference WSListaItinerarios and its server: itineraries from
// datos/itinerarios.xml.
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Bririvia.Droid.WSListaItinerarios
{
    public class DiasOperacion
    {
        public bool lunes, martes, miercoles, jueves, viernes, sabado, domingo;
    }

    public class ObjetoItinerario
    {
        public string[] ListaOrigenes, ListaDestinos, ListaHorasSalida, ListaHorasLlegada, listaVuelos, listaParadas;
        public DiasOperacion diasOperacion;
    }

    public class WSItinerarios
    {
        // The itineraries whose first origin and last destination are those given.
        public ObjetoItinerario[] listarItinerarios(string origen, string destino)
        {
            string archivo = Path.Combine(Path.GetDirectoryName(typeof(WSItinerarios).Assembly.Location), "datos", "itinerarios.xml");
            using FileStream lector = File.OpenRead(archivo);
            var itinerarios = (ObjetoItinerario[])new XmlSerializer(typeof(ObjetoItinerario[])).Deserialize(lector);
            return itinerarios.Where(i => i.ListaOrigenes[0] == origen && i.ListaDestinos[i.ListaDestinos.Length - 1] == destino).ToArray();
        }
    }
}
