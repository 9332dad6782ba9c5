/*
 * Holds fixed database names and web addresses as compile-time constants, and builds the ordered
 * list of menu labels.
 */
using System.Collections.Generic;

namespace Bririvia
{
    public class Constantes
    {
        /// <summary>
        /// Const values are copied into calling code when it is compiled, so a changed value needs
        /// those callers rebuilt too.
        /// </summary>
        public const string nombreBase = "DestinosBririvia";
        public const string usuarioBase = "UsuarioBase";
        public const string contrasena = "CONTRASENA_PLACEHOLDER";
        public const string sitioWeb = "https://www.aerolinea.example";
        public const string urlWebCheckIn = "https://www.aerolinea.example";
        public const string ServicioCliente = "http://servicioalcliente.aerolinea.example/seguimientocaso/";
        public const string BririviaMillas = "http://www.millas.example/eqmillasw/home.seam";
        public const string Contactos = "https://www.aerolinea.example/index.php/es/contacto";

        /// <summary>
        /// Returns a fresh list on every call, so a caller may change it without affecting others;
        /// the seven labels come back in a fixed order, starting with "Inicio".
        /// </summary>
        public List<string> obtenerMenu()
        {
            List<string> listaMenu = new List<string>();
            listaMenu.Add("Inicio");
            listaMenu.Add("Sitio Web");
            listaMenu.Add("Web Check-In");
            listaMenu.Add("Estado de Vuelos");
            listaMenu.Add("Consulta de Itienraios");
            listaMenu.Add("Servicio Al Cliente");
            listaMenu.Add("Bririvia Millas");
            return listaMenu;
        }

    }
}
