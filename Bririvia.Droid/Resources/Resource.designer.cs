namespace Bririvia.Droid
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int boton_round = 0x7f020000;
            public const int boton_round_select = 0x7f020001;
            public const int flighticon = 0x7f020002;
            public const int ic_action_search = 0x7f020003;
            public const int ic_cerrar = 0x7f020004;
        }

        public partial class Layout
        {
            public const int Main = 0x7f030000;
            public const int seleccionar_opcion = 0x7f030001;
            public const int buscar_numero_vuelo = 0x7f030002;
            public const int buscar_por_fecha = 0x7f030003;
            public const int ConsultaItinerarios = 0x7f030004;
            public const int estados = 0x7f030005;
            public const int itinerarios = 0x7f030006;
            public const int DetalleVistaItinerarioTabItinerario = 0x7f030007;
            public const int SingleItinerarioView = 0x7f030008;
            public const int SingleViewDetalle = 0x7f030009;
            public const int SingleViewEstado = 0x7f03000a;
            public const int SingleViewMensaje = 0x7f03000b;
        }

        public partial class Id
        {
            public const int ImageButton1 = 0x7f050000;
            public const int ImageButton2 = 0x7f050001;
            public const int ImageButton3 = 0x7f050002;
            public const int ImageButton5 = 0x7f050003;
            public const int ImageButton6 = 0x7f050004;
            public const int ImageButton7 = 0x7f050005;
            public const int ImageButton9 = 0x7f050006;
            public const int ImageButton10 = 0x7f050007;
            public const int ImageButton11 = 0x7f050008;
            public const int btnbuscarPorNumero = 0x7f050009;
            public const int btnbuscarPorRutas = 0x7f05000a;
            public const int cmbFechaNumero = 0x7f05000b;
            public const int txtNumeroVuelo = 0x7f05000c;
            public const int btnBuscarVuelo = 0x7f05000d;
            public const int cmbOrigen = 0x7f05000e;
            public const int cmbDestino = 0x7f05000f;
            public const int toolbar = 0x7f050010;
            public const int ddlOrigen = 0x7f050011;
            public const int ddlDestino = 0x7f050012;
            public const int btnConsInt = 0x7f050013;
            public const int llTablaVuelosResultado = 0x7f050014;
            public const int recycler_view = 0x7f050015;
            public const int txtRuta = 0x7f050016;
            public const int btnLunes = 0x7f050017;
            public const int btnMartes = 0x7f050018;
            public const int btnMiercoles = 0x7f050019;
            public const int btnJueves = 0x7f05001a;
            public const int btnViernes = 0x7f05001b;
            public const int btnSabado = 0x7f05001c;
            public const int btnDomingo = 0x7f05001d;
            public const int rvVistaReciclada = 0x7f05001e;
            public const int layoutMargenPrincipal = 0x7f05001f;
            public const int numeroVuelo = 0x7f050020;
            public const int conexion = 0x7f050021;
            public const int horaSalida = 0x7f050022;
            public const int horaLlegada = 0x7f050023;
            public const int duracion = 0x7f050024;
            public const int ruta = 0x7f050025;
            public const int origen = 0x7f050026;
            public const int destino = 0x7f050027;
            public const int estado = 0x7f050028;
            public const int horaSalidaEstimada = 0x7f050029;
            public const int horaLlegadaEstimada = 0x7f05002a;
            public const int horaSalidaReal = 0x7f05002b;
            public const int horaLlegadaReal = 0x7f05002c;
            public const int fecha = 0x7f05002d;
            public const int mensaje = 0x7f05002e;
        }
    }
}
