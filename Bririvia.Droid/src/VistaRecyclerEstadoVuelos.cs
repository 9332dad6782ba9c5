/*
 * A RecyclerView adapter that shows one row per flight status in the list it is given, in list
 * order. OnCreateViewHolder inflates SingleViewEstado and caches its nine text views on a holder.
 * OnBindViewHolder copies the flight at that position into those views. Every row shows the same
 * search date. The list is kept by reference, not copied, so ItemCount always reports its current
 * count.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace Bririvia.Droid
{
    public class VistaRecyclerEstadoVuelos : Android.Support.V7.Widget.RecyclerView.Adapter
    {
        private List<ObjetoEstado> listaVuelos;
        private string fechaBusqueda;

        public VistaRecyclerEstadoVuelos(List<ObjetoEstado> vuelosRecibidos, Android.Support.V7.Widget.RecyclerView reciclerView, Context mContext, string fecha)
        {
            // A null list makes ItemCount throw on the first layout.
            listaVuelos = vuelosRecibidos;
            fechaBusqueda = fecha;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.SingleViewEstado, parent, false);

            MyView view = new MyView(itemView)
            {
                txtNumeroVuelo = itemView.FindViewById<TextView>(Resource.Id.numeroVuelo),
                txtOrigen = itemView.FindViewById<TextView>(Resource.Id.origen),
                txtDestino = itemView.FindViewById<TextView>(Resource.Id.destino),
                txtEstado = itemView.FindViewById<TextView>(Resource.Id.estado),
                txtHoraSalidaEstimada = itemView.FindViewById<TextView>(Resource.Id.horaSalidaEstimada),
                txtHoraLlegadaEstimada = itemView.FindViewById<TextView>(Resource.Id.horaLlegadaEstimada),
                txtHoraSalidaReal = itemView.FindViewById<TextView>(Resource.Id.horaSalidaReal),
                txtHoraLlegadaReal = itemView.FindViewById<TextView>(Resource.Id.horaLlegadaReal),
                txtFecha = itemView.FindViewById<TextView>(Resource.Id.fecha),
            };

            return view;
        }

        public override void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position)
        {
            MyView myHolder = holder as MyView;
            // The position indexes listaVuelos directly. It stays below ItemCount because that
            // count is read from the same list.
            myHolder.txtNumeroVuelo.Text = listaVuelos[position].numeroVuelo;
            myHolder.txtOrigen.Text = listaVuelos[position].origen;
            myHolder.txtDestino.Text = listaVuelos[position].destino;
            myHolder.txtEstado.Text = listaVuelos[position].estado;
            myHolder.txtHoraSalidaEstimada.Text = listaVuelos[position].horaSalidaEstimada;
            myHolder.txtHoraLlegadaEstimada.Text = listaVuelos[position].horaLlegadaEstimada;
            myHolder.txtHoraSalidaReal.Text = listaVuelos[position].horaSalidaReal;
            myHolder.txtHoraLlegadaReal.Text = listaVuelos[position].horaLlegadaReal;
            // The date comes from the constructor, not from the flight, so every row shows the
            // date that was searched.
            myHolder.txtFecha.Text = fechaBusqueda;
        }

        public override int ItemCount
        {
            get { return listaVuelos.Count; }
        }

        // Adaptador personalizado
        public class MyView : Android.Support.V7.Widget.RecyclerView.ViewHolder
        {
            /// <summary>
            /// These are set once in OnCreateViewHolder. Any of them is null if the layout lacks
            /// that id, and binding would then throw.
            /// </summary>
            public TextView txtNumeroVuelo { get; set; }
            public TextView txtOrigen { get; set; }
            public TextView txtDestino { get; set; }
            public TextView txtEstado { get; set; }
            public TextView txtHoraSalidaEstimada { get; set; }
            public TextView txtHoraLlegadaEstimada { get; set; }
            public TextView txtHoraSalidaReal { get; set; }
            public TextView txtHoraLlegadaReal { get; set; }
            public TextView txtFecha { get; set; }

            public MyView(View view) : base(view) { }
        }
    }
}
