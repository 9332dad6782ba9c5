/*
 * RecyclerView adapter for the detail screen: each row shows one leg's flight number, departure,
 * arrival, duration and "origen - destino" route, read from an ItinerarioIndividual list. Rows
 * have no click handling. MyView only holds the row's views so binding sets text directly.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V7;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System.Collections.Generic;

using Bririvia.Objetos.Itinerarios;

namespace Bririvia.Droid
{
    public class RecyclerAdapterDetalle : Android.Support.V7.Widget.RecyclerView.Adapter
    {
        private List<ItinerarioIndividual> listaItinerarios;
        private Android.Support.V7.Widget.RecyclerView objetoReciclerView;

        public RecyclerAdapterDetalle(List<ItinerarioIndividual> itinerariosRecibidos, Android.Support.V7.Widget.RecyclerView reciclerView)
        {
            listaItinerarios = itinerariosRecibidos;
            objetoReciclerView = reciclerView;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because RecyclerView attaches the row itself.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.SingleViewDetalle, parent, false);

            TextView txtNumeroVuelo = itemView.FindViewById<TextView>(Resource.Id.numeroVuelo);
            TextView txtHoraSalida = itemView.FindViewById<TextView>(Resource.Id.horaSalida);
            TextView txtHoraLlegada = itemView.FindViewById<TextView>(Resource.Id.horaLlegada);
            TextView txtDuracion = itemView.FindViewById<TextView>(Resource.Id.duracion);
            TextView txtRuta = itemView.FindViewById<TextView>(Resource.Id.ruta);
            
            // Looks up the row's views once, so each bind only sets their text.
            MyView view = new MyView(itemView)
            {
                txtNumeroVuelo = txtNumeroVuelo,
                txtHoraSalida = txtHoraSalida,
                txtHoraLlegada = txtHoraLlegada,
                txtDuracion=txtDuracion,
                txtRuta=txtRuta,
            };

            return view;
        }

        public override void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position)
        {
            MyView myHolder = holder as MyView;
            myHolder.txtNumeroVuelo.Text = listaItinerarios[position].numeroVuelo;
            // Shown as stored, so a leg moved to the next day by calcularDuracion reads e.g.
            // "00:30 +1 día".
            myHolder.txtHoraSalida.Text = listaItinerarios[position].horaSalida;
            myHolder.txtHoraLlegada.Text = listaItinerarios[position].horaLlegada;
            // Empty when calcularDuracion could not parse the leg's times.
            myHolder.txtDuracion.Text = listaItinerarios[position].duracion;
            // With resolved labels this reads e.g. "Lima (LIM) - Cusco (CUZ)".
            myHolder.txtRuta.Text = listaItinerarios[position].origen + " - " + listaItinerarios[position].destino;
        }

        public override int ItemCount
        {
            // One row per leg.
            get { return listaItinerarios.Count; }
        }

        
        // Adaptador personalizado
        public class MyView : Android.Support.V7.Widget.RecyclerView.ViewHolder
        {
            public View VistaPrincipal { get; set; }
            public TextView txtNumeroVuelo { get; set; }
            public TextView txtHoraSalida { get; set; }
            public TextView txtHoraLlegada { get; set; }
            public TextView txtDuracion { get; set; }
            public TextView txtRuta { get; set; }

            public MyView(View view) : base(view) { VistaPrincipal = view; }
        }

      
    }
}
