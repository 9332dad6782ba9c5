// Stand-in for Mono.Android's Android.Widget and the support library's v7 RecyclerView, Toolbar
// and AppCompatActivity: the members that Bririvia calls.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        public string Text { get; set; } = "";

        /// <summary>
        /// Does nothing, so the color is lost; Android changes the text color.
        /// </summary>
        public void SetTextColor(Color color) { }
    }

    public class EditText : TextView
    {
    }

    public class Button : TextView
    {
    }

    public class ImageButton : View
    {
    }

    public class LinearLayout : ViewGroup
    {
    }

    public class AdapterView : ViewGroup
    {
        public class ItemSelectedEventArgs : EventArgs
        {
            public int Position { get; internal set; }
        }
    }

    public interface ISpinnerAdapter
    {
        int Count { get; }
        object GetItem(int position);
    }

    public class ArrayAdapter<T> : Java.Lang.Object, ISpinnerAdapter
    {
        readonly IList<T> objetos;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) { objetos = objects; }

        public int Count => objetos.Count;

        public object GetItem(int position) => objetos[position];
    }

    public class Spinner : AdapterView
    {
        ISpinnerAdapter adaptador;
        internal int seleccion = -1;
        bool pendiente;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        // A new adapter selects its first item, to be reported in the next layout pass.
        public ISpinnerAdapter Adapter
        {
            get => adaptador;
            set
            {
                adaptador = value;
                seleccion = value.Count > 0 ? 0 : -1;
                pendiente = seleccion >= 0;
            }
        }

        public object SelectedItem => seleccion < 0 ? null : adaptador.GetItem(seleccion);

        public object GetItemAtPosition(int position) => adaptador.GetItem(position);

        internal void Seleccionar(int posicion)
        {
            if (posicion == seleccion) return;
            seleccion = posicion;
            pendiente = true;
        }

        internal override bool Disponer()
        {
            if (!pendiente) return false;
            pendiente = false;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs { Position = seleccion });
            return true;
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class RecyclerView : ViewGroup
    {
        Adapter adaptador;
        bool sucio;

        /// <summary>
        /// Ignored, and rows are laid out anyway. Android's RecyclerView lays out nothing until a
        /// layout manager is set.
        /// </summary>
        public void SetLayoutManager(LayoutManager layout) { }

        public void SetAdapter(Adapter adapter)
        {
            adaptador = adapter;
            sucio = true;
        }

        public int GetChildAdapterPosition(View child) => hijos.IndexOf(child);

        // A new adapter gets one row per position, created and bound, as the children.
        internal override bool Disponer()
        {
            if (!sucio) return base.Disponer();
            sucio = false;
            hijos.Clear();
            for (int posicion = 0; posicion < adaptador.ItemCount; posicion++)
            {
                ViewHolder fila = adaptador.OnCreateViewHolder(this, 0);
                adaptador.OnBindViewHolder(fila, posicion);
                hijos.Add(fila.ItemView);
            }
            return true;
        }

        public abstract class Adapter : Java.Lang.Object
        {
            public abstract int ItemCount { get; }
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }

            public View ItemView { get; }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context) { }
    }

    public class Toolbar : ViewGroup
    {
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.App.Activity
    {
        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar) { }
    }
}
