/*
 * Carries one flight-status row as nine display strings and lets Android write it to, and rebuild
 * it from, a Parcel. WriteToParcel, CreateFromParcel and the nine-argument constructor's
 * parameters all use one order: origin, destination, status, scheduled departure, scheduled
 * arrival, real departure, real arrival, flight number, search date. Changing that order in any
 * one place would put values in the wrong fields after a round trip.
 */
using System;
using Android.OS;

namespace Bririvia.Droid
{
    public class ObjetoEstado : Java.Lang.Object, IParcelable
    {
        public String origen;
        public String destino;
        public String estado;
        public String horaSalidaEstimada;
        public String horaLlegadaEstimada;
        public String horaSalidaReal;
        public String horaLlegadaReal;
        public String numeroVuelo;
        public String fechaBusqueda;

        /// <summary>
        /// Used by cargarTabla, which sets the fields one by one. Any field it skips stays null and
        /// is written to the parcel as null.
        /// </summary>
        public ObjetoEstado(){ }

        /// <summary>
        /// Zero means the parcel holds no file descriptors.
        /// </summary>
        public int DescribeContents()
        { return 0; }
        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags)
        {
            dest.WriteString(origen);
            dest.WriteString(destino);
            dest.WriteString(estado);
            dest.WriteString(horaSalidaEstimada);
            dest.WriteString(horaLlegadaEstimada);
            dest.WriteString(horaSalidaReal);
            dest.WriteString(horaLlegadaReal);
            dest.WriteString(numeroVuelo);
            dest.WriteString(fechaBusqueda);
        }

        /// <summary>
        /// Reads the strings back in the same order WriteToParcel wrote them, then passes them to
        /// the nine-argument constructor.
        /// </summary>
        private class MyParcelableCreator: Java.Lang.Object, IParcelableCreator
        {
            public Java.Lang.Object CreateFromParcel(Parcel source)
            {
                String ori = source.ReadString();
                String des = source.ReadString();
                String est = source.ReadString();
                String horSaliE = source.ReadString();
                String horLleE = source.ReadString();
                String horSaliR = source.ReadString();
                String horLleR = source.ReadString();
                String numeroVuelo = source.ReadString();
                String fechaBusqueda = source.ReadString();
                return new ObjetoEstado(ori, des, est, horSaliE, horLleE, horSaliR, horLleR, numeroVuelo,fechaBusqueda);
            }
            /// <summary>
            /// Returns an array of the requested size with every slot null.
            /// </summary>
            public Java.Lang.Object[] NewArray(int size)
            { return new Java.Lang.Object[size]; }
        }

        /// <summary>
        /// ExportField publishes the returned creator as the static CREATOR field, which Android
        /// looks up when unparceling this type.
        /// </summary>
        [Java.Interop.ExportField("CREATOR")]
        public static IParcelableCreator GetCreator()
        { return new ObjetoEstado.MyParcelableCreator(); }
        public ObjetoEstado( string origenO, string destinoO, string estadoO,string horaSalidaEstimadaO,string horaLlegadaEstimadaO,string horaSalidaRealO,string horaLlegadaRealO,string numeroVueloO,string fechaBusquedaO)
        {
            this.origen = origenO;
            this.destino = destinoO;
            this.horaSalidaEstimada = horaSalidaEstimadaO;
            this.horaLlegadaEstimada = horaLlegadaEstimadaO;
            this.horaSalidaReal = horaSalidaRealO;
            this.horaLlegadaReal = horaLlegadaRealO;
            this.numeroVuelo = numeroVueloO;
            this.estado = estadoO; 
            this.fechaBusqueda = fechaBusquedaO;
        }
    }
}
