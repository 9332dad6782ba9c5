// Stand-in for Mono.Android's Android.Views and Android.Resource: the members that Bririvia calls,
// with layouts inflated from the app's own Resources/layout files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Widget;

namespace Android.Views
{
    public class View
    {
        internal int Id;
        internal int fondo;

        public Context Context { get; internal set; }

        public event EventHandler Click;

        internal void Clic() => Click?.Invoke(this, EventArgs.Empty);

        public void SetBackgroundResource(int resid) => fondo = resid;

        public T FindViewById<T>(int id) where T : View => Vistas().FirstOrDefault(v => v.Id == id) as T;

        // This view and all below it, depth first.
        internal virtual IEnumerable<View> Vistas() => new[] { this };

        // The layout pass: true when it changed something.
        internal virtual bool Disponer() => false;
    }

    public class ViewGroup : View
    {
        internal readonly List<View> hijos = new List<View>();

        internal override IEnumerable<View> Vistas() => base.Vistas().Concat(hijos.SelectMany(h => h.Vistas()));

        internal override bool Disponer()
        {
            bool cambio = false;
            foreach (View hijo in hijos.ToList()) cambio |= hijo.Disponer();
            return cambio;
        }
    }

    public class LayoutInflater
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        readonly Context contexto;

        LayoutInflater(Context context) { contexto = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        // Reads Resources/layout/NAME.axml beside the app's assembly, NAME being the field of the
        // app's Resource.Layout that holds this value.
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            string carpeta = Path.GetDirectoryName(contexto.GetType().Assembly.Location);
            View vista = Crear(XElement.Load(Path.Combine(carpeta, "Resources", "layout", Recursos.Nombre(contexto, "Layout", resource) + ".axml")));
            if (attachToRoot) root.hijos.Add(vista);
            return vista;
        }

        View Crear(XElement elemento)
        {
            string clase = elemento.Name.LocalName.Split('.').Last();
            // An element whose class has no View type here becomes a plain ViewGroup. Android
            // throws an InflateException for an unknown class.
            Type tipo = typeof(View).Assembly.GetTypes().FirstOrDefault(t => t.Name == clase && typeof(View).IsAssignableFrom(t)) ?? typeof(ViewGroup);
            View vista = (View)Activator.CreateInstance(tipo);
            vista.Context = contexto;
            string id = (string)elemento.Attribute(android + "id");
            if (id != null) vista.Id = Recursos.Valor(contexto, "Id", id.Substring(id.IndexOf('/') + 1));
            // The text attribute is used as written, so a @string reference stays literal. Android
            // resolves it to the string resource.
            if (vista is TextView texto) texto.Text = (string)elemento.Attribute(android + "text") ?? "";
            foreach (XElement hijo in elemento.Elements()) ((ViewGroup)vista).hijos.Add(Crear(hijo));
            return vista;
        }
    }

    // The app's Resource class (Resource.Layout, .Id, .Drawable), read by name and by value.
    static class Recursos
    {
        static FieldInfo[] Campos(object app, string clase) => app.GetType().Assembly.GetTypes()
            .First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null).GetNestedType(clase).GetFields();

        internal static string Nombre(object app, string clase, int valor) =>
            Campos(app, clase).FirstOrDefault(c => (int)c.GetValue(null) == valor)?.Name;

        internal static int Valor(object app, string clase, string nombre) =>
            (int)(Campos(app, clase).FirstOrDefault(c => c.Name == nombre) ?? throw new KeyNotFoundException("No hay " + clase + " " + nombre)).GetValue(null);
    }

    public enum WindowFeatures { NoTitle = 1 }

    public interface IMenu
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        IMenuItem SetIcon(int iconRes);
    }

    class Menu : IMenu
    {
        internal readonly List<MenuItem> items = new List<MenuItem>();

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem { ItemId = itemId, titulo = title };
            items.Add(item);
            return item;
        }
    }

    class MenuItem : IMenuItem
    {
        internal string titulo;

        public int ItemId { get; set; }

        public IMenuItem SetIcon(int iconRes) => this;
    }
}

namespace Android
{
    public class Resource
    {
        public class Layout
        {
            public const int SimpleSpinnerItem = 0x01090008;
        }

        public class Drawable
        {
            public const int IcDialogEmail = 0x01080001;
            public const int IcDialogInfo = 0x01080002;
            public const int IcDialogMap = 0x01080003;
            public const int IcInputAdd = 0x01080004;
            public const int IcMenuAgenda = 0x01080005;
            public const int IcMenuCamera = 0x01080006;
            public const int IcMenuCompass = 0x01080007;
            public const int IcMenuCompose = 0x01080008;
            public const int IcMenuEdit = 0x01080009;
            public const int IcMenuManage = 0x0108000a;
            public const int IcMenuMapmode = 0x0108000b;
            public const int IcMenuSend = 0x0108000c;
            public const int IcMenuShare = 0x0108000d;
        }
    }
}
