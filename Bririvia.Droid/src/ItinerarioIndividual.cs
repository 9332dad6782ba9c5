/*
 * Holds one flight of an itinerary as nine text fields and lets it travel between activities as an
 * Android Parcelable. WriteToParcel writes the fields as strings, and the nested creator reads
 * them back in the same order into a new object. The creator is handed out by the method marked as
 * the CREATOR export field, where the platform looks for it when it rebuilds the object.
 */
using System;
using Android.OS;

namespace Bririvia.Droid
{
    public class ItinerarioIndividual : Java.Lang.Object, IParcelable
    {
        public String horaSalida;
        public String horaLlegada;
        public String numeroVuelo;
        public String origen;
        public String destino;
        public String dia;
        public String parada;
        public String conexion;
        public String duracion;

        public ItinerarioIndividual() { }

        public int DescribeContents()
        { return 0; }
        /// <summary>
        /// The order of these writes is the wire format. CreateFromParcel reads by position, so
        /// adding, removing or reordering a field here needs the same change there, or every later
        /// field lands in the wrong member.
        /// </summary>
        public void WriteToParcel(Parcel dest, ParcelableWriteFlags flags)
        {
            dest.WriteString(horaSalida);
            dest.WriteString(horaLlegada);
            dest.WriteString(numeroVuelo);
            dest.WriteString(origen);
            dest.WriteString(destino);
            dest.WriteString(dia);
            dest.WriteString(parada);
            dest.WriteString(conexion);
            dest.WriteString(duracion);
        }

        private class MyParcelableCreator : Java.Lang.Object, IParcelableCreator
        {
            public Java.Lang.Object CreateFromParcel(Parcel source)
            {
                return new ItinerarioIndividual
                {
                    horaSalida = source.ReadString(),
                    horaLlegada = source.ReadString(),
                    numeroVuelo = source.ReadString(),
                    origen = source.ReadString(),
                    destino = source.ReadString(),
                    dia = source.ReadString(),
                    parada = source.ReadString(),
                    conexion = source.ReadString(),
                    duracion = source.ReadString()
                };
            }
            public Java.Lang.Object[] NewArray(int size)
            { return new Java.Lang.Object[size]; }
        }

        [Java.Interop.ExportField("CREATOR")]
        public static IParcelableCreator GetCreator()
        { return new ItinerarioIndividual.MyParcelableCreator(); }
    }
}
