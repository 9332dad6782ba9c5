/*
 * RecyclerView adapter for a list of Itinerario objects. Each row shows the first flight number,
 * the connection text, the first departure and the last arrival. A tap turns the Itinerario into
 * one ItinerarioIndividual per leg, stores the leg count in the first leg, and starts
 * ActividadVistaDetalleItinerarios with the legs as extras "itinerario1" to "itinerario5". MyView
 * keeps the row's views and its current click handler, so a recycled row can detach the old
 * handler before a new one is attached.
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
using System.Linq;

using Bririvia.Objetos.Itinerarios;

namespace Bririvia.Droid
{
    public class RecyclerAdapter : Android.Support.V7.Widget.RecyclerView.Adapter
    {
        /// <summary>
        /// Read by position in both binding and click handling.
        /// </summary>
        private List<Itinerario> listaItinerarios;
        private Android.Support.V7.Widget.RecyclerView objetoReciclerView;
        /// <summary>
        /// Used to start the detail activity from a click, since the adapter is not itself a
        /// Context.
        /// </summary>
        private Context myContexto;

        public RecyclerAdapter(List<Itinerario> itinerariosRecibidos, Android.Support.V7.Widget.RecyclerView reciclerView, Context mContext)
        {
            listaItinerarios = itinerariosRecibidos;
            objetoReciclerView = reciclerView;
            myContexto = mContext;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because RecyclerView attaches the row itself.
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.SingleItinerarioView, parent, false);

            TextView txtNumeroVuelo = itemView.FindViewById<TextView>(Resource.Id.numeroVuelo);
            TextView txtConexion = itemView.FindViewById<TextView>(Resource.Id.conexion);
            TextView txtHoraSalida = itemView.FindViewById<TextView>(Resource.Id.horaSalida);
            TextView txtHoraLlegada = itemView.FindViewById<TextView>(Resource.Id.horaLlegada);
            LinearLayout margenPrincipal = itemView.FindViewById<LinearLayout>(Resource.Id.layoutMargenPrincipal);

            // Looks up the row's views once, so binding only sets their text.
            MyView view = new MyView(itemView)
            {
                txtNumeroVuelo = txtNumeroVuelo,
                txtConexion = txtConexion,
                txtHoraSalida = txtHoraSalida,
                txtHoraLlegada = txtHoraLlegada,
                margenPrincipal = margenPrincipal,
            };

            return view;
        }

        public override void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position)
        {
            MyView myHolder = holder as MyView;
            // Only the first flight number and the first departure are shown.
            myHolder.txtNumeroVuelo.Text = listaItinerarios[position].listaNumeroVuelos[0].ToString();
            myHolder.txtConexion.Text = listaItinerarios[position].conexiones;
            myHolder.txtHoraSalida.Text = listaItinerarios[position].horaSalida[0].ToString();
            // The last arrival, cut to "HH:mm"; e.g. {"14:05:00","18:20:00"} shows "18:20".
            myHolder.txtHoraLlegada.Text = listaItinerarios[position].horaLlegada[listaItinerarios[position].horaLlegada.Length - 1].Substring(0, 5);

            // A recycled holder still carries the handler from its previous position; without
            // removing it, one tap would start one activity per earlier binding.
            if (myHolder.manejadorClick != null)
            {
                myHolder.margenPrincipal.Click -= myHolder.manejadorClick;
            }

            // The handler captures the position from this bind, so it opens the itinerary
            // currently shown in the row.
            myHolder.manejadorClick = delegate {

                Itinerario objetoItinerario = listaItinerarios[position];

                Intent intent = new Intent(myContexto, typeof(ActividadVistaDetalleItinerarios));

                try
                {
                    // La lista obtenida la convierto a una lista de itinerarios individuales
                    List<ItinerarioIndividual> listaItinerario = convertirLista(objetoItinerario);
                    // Replaces the value convertirLista put in conexion with the leg count as
                    // text, e.g. three legs give "3", which is how the detail screen knows how
                    // many extras to read.
                    listaItinerario[0].conexion = listaItinerario.Count + "";

                    // Envío del primer itinerario
                    intent.PutExtra("itinerario1", listaItinerario[0]);

                    // A count of 1, or more than 5, sends only itinerario1.
                    switch (listaItinerario.Count)
                    {
                        case 2:
                            intent.PutExtra("itinerario2", listaItinerario[1]);
                            break;
                        case 3:
                            intent.PutExtra("itinerario2", listaItinerario[1]);
                            intent.PutExtra("itinerario3", listaItinerario[2]);
                            break;
                        case 4:
                            intent.PutExtra("itinerario2", listaItinerario[1]);
                            intent.PutExtra("itinerario3", listaItinerario[2]);
                            intent.PutExtra("itinerario4", listaItinerario[3]);
                            break;
                        case 5:
                            intent.PutExtra("itinerario2", listaItinerario[1]);
                            intent.PutExtra("itinerario3", listaItinerario[2]);
                            intent.PutExtra("itinerario4", listaItinerario[3]);
                            intent.PutExtra("itinerario5", listaItinerario[4]);
                            break;
                    }

                    // Any exception in the conversion or the extras is swallowed, so the tap then
                    // does nothing.
                    myContexto.StartActivity(intent);
                }
                catch { }
            };
            myHolder.margenPrincipal.Click += myHolder.manejadorClick;
        }

        /// <summary>
        /// Builds one ItinerarioIndividual per entry of horaSalida, reading every parallel list at
        /// the same index, so each must be at least that long.
        /// </summary>
        public List<ItinerarioIndividual> convertirLista(Itinerario objetoItinerario)
        {
            List<ItinerarioIndividual> lista_itinerarios = new List<ItinerarioIndividual>();

            for (int i = 0; i < objetoItinerario.horaSalida.Count(); i++)
            {
                ItinerarioIndividual itindividual = new ItinerarioIndividual();
                // Keeps "HH:mm" from each time string.
                itindividual.horaSalida = objetoItinerario.horaSalida[i].Substring(0, 5);
                itindividual.horaLlegada = objetoItinerario.horaLlegada[i].Substring(0, 5);
                itindividual.numeroVuelo = objetoItinerario.listaNumeroVuelos[i];
                itindividual.origen = objetoItinerario.listaOrigenes[i];
                itindividual.destino = objetoItinerario.listaDestinos[i];
                // The same dia is copied to every leg.
                itindividual.dia = objetoItinerario.dia;
                try
                {
                    // Both parada and conexion take the first connection entry; when the list is
                    // empty or null, the catch leaves them unset.
                    itindividual.parada = objetoItinerario.listaConexiones[0];
                }
                catch { }

                try
                {
                    itindividual.conexion = objetoItinerario.listaConexiones[0];
                }
                catch { }

                lista_itinerarios.Add(itindividual);
            }

            return lista_itinerarios;
        }


        /// <summary>
        /// One row per Itinerario.
        /// </summary>
        public override int ItemCount
        {
            get { return listaItinerarios.Count; }
        }



        // Adaptador personalizado
        public class MyView : Android.Support.V7.Widget.RecyclerView.ViewHolder
        {
            public View VistaPrincipal { get; set; }
            public TextView txtNumeroVuelo { get; set; }
            public TextView txtConexion { get; set; }
            public TextView txtHoraSalida { get; set; }
            public TextView txtHoraLlegada { get; set; }
            public LinearLayout margenPrincipal { get; set; }
            /// <summary>
            /// The handler attached at the last bind, kept so the next bind can remove it.
            /// </summary>
            public System.EventHandler manejadorClick { get; set; }


            public MyView(View view) : base(view) { VistaPrincipal = view; }
        }
    }
}
