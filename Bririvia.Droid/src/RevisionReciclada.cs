/*
 * A RecyclerView adapter whose item count is fixed at one. Its single row is inflated from
 * SingleViewMensaje, and the text passed to the constructor is shown in that row's mensaje view.
 */
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Bririvia.Droid
{
    // Adaptador de una sola fila con un mensaje
    public class RevisionReciclada : Android.Support.V7.Widget.RecyclerView.Adapter
    {
        private string mensaje;

        public RevisionReciclada(string mensaje)
        {
            this.mensaje = mensaje;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.SingleViewMensaje, parent, false);
            // The text view is looked up once per created row and kept on the holder, so binding
            // only sets its text. Binding assumes the holder came from here, since the as-cast
            // would otherwise give null.
            return new MyView(itemView) { txtMensaje = itemView.FindViewById<TextView>(Resource.Id.mensaje) };
        }

        public override void OnBindViewHolder(Android.Support.V7.Widget.RecyclerView.ViewHolder holder, int position)
        {
            MyView myHolder = holder as MyView;
            myHolder.txtMensaje.Text = mensaje;
        }

        public override int ItemCount
        {
            get { return 1; }
        }

        public class MyView : Android.Support.V7.Widget.RecyclerView.ViewHolder
        {
            public TextView txtMensaje { get; set; }

            public MyView(View view) : base(view) { }
        }
    }
}
