/*
 * Turns an upper-case flight-status code into a Spanish display label through one switch with no
 * shared state.
 */
namespace Bririvia
{
    public class FuncionesVarias
    {

        /// <summary>
        /// Matching is exact and case-sensitive, and several codes share one label; for example,
        /// "TAKEN_OFF" gives "A tiempo", the same as "SCHEDULED".
        /// </summary>
        public string cambiarEstado(string estado)
        {
            // A null or unlisted code matches no case and returns this empty string, so callers
            // can test for it before display.
            string retorno = "";
            switch (estado)
            {
                case "SCHEDULED":
                    retorno = "A tiempo";
                    break;
                case "TAKEN_OFF":
                    retorno = "A tiempo";
                    break;
                case "TAKEN_OFF_WITH_DELAY":
                    retorno = "Demorado";
                    break;
                case "ACTUALISED":
                    retorno = "A tiempo";
                    break;
                case "ACTUALISED_WITH_DELAY":
                    retorno = "Demorado";
                    break;
                case "CANCELED":
                    retorno = "Cancelado";
                    break;
                // A reprogrammed flight reads as "Por confirmar", the same as an unconfirmed
                // departure or arrival, not as delayed.
                case "REPROGRAMMED":
                    retorno = "Por confirmar";
                    break;
                case "DEPARTURE_NOT_CONFIRMED":
                    retorno = "Por confirmar";
                    break;
                case "ARRIVAL_NOT_CONFIRMED":
                    retorno = "Por confirmar";
                    break;
            }
            return retorno;
        }
    }
}
