// Stand-in for Mono.Android's Android.App (activities, dialogs, [Activity]) and for the phone
// itself: Device runs activities the way Android does and takes a user's actions.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.Content;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Theme { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity : Context
    {
        internal Device dispositivo;
        internal View contenido;
        internal readonly Menu menu = new Menu();

        internal override Device Dispositivo => dispositivo;

        public Intent Intent { get; set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        public void SetContentView(int layoutResID) => contenido = LayoutInflater.From(this).Inflate(layoutResID, null, false);

        public T FindViewById<T>(int id) where T : View => contenido?.FindViewById<T>(id);

        public void RunOnUiThread(Action action) => dispositivo.EnHiloPropio(action);

        /// <summary>
        /// Always returns true and changes nothing, unlike Android, which applies the feature to
        /// the window and throws once content has been added.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId) => true;

        public virtual bool OnCreateOptionsMenu(IMenu menu) => false;

        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        /// <summary>
        /// Only OnCreate, with a null bundle, and the options-menu callback run here. Android also
        /// goes on to call OnStart and OnResume.
        /// </summary>
        internal void Crear()
        {
            OnCreate(null);
            OnCreateOptionsMenu(menu);
        }
    }

    public class AlertDialog
    {
        internal readonly Context contexto;
        internal string titulo, mensaje;
        internal readonly Dictionary<string, EventHandler<DialogClickEventArgs>> botones = new Dictionary<string, EventHandler<DialogClickEventArgs>>();

        internal AlertDialog(Context context) { contexto = context; }

        public void SetTitle(string title) => titulo = title;

        public void SetMessage(string message) => mensaje = message;

        /// <summary>
        /// Each distinct text becomes its own button, so several calls add several buttons.
        /// Android's SetButton(text, listener) always sets the positive button, so a second call
        /// replaces the first.
        /// </summary>
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => botones[text] = handler;

        public void Show() => contexto.Dispositivo.dialogos.Add(this);

        public void Dismiss() => contexto.Dispositivo.dialogos.Remove(this);

        public class Builder
        {
            readonly Context contexto;

            public Builder(Context context) { contexto = context; }

            public AlertDialog Create() => new AlertDialog(contexto);
        }
    }

    public class ProgressDialog : AlertDialog
    {
        ProgressDialog(Context context) : base(context) { }

        /// <summary>
        /// The indeterminate flag is ignored here. Android uses it to choose between a spinning
        /// display and a progress bar.
        /// </summary>
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            var dialogo = new ProgressDialog(context);
            dialogo.SetTitle(title);
            dialogo.SetMessage(message);
            dialogo.Show();
            return dialogo;
        }
    }

    /// <summary>
    /// The phone: starts activities from intents, runs the app's code on its own thread (the one
    /// that created it), lays out the screen after each action, and takes a user's actions. An
    /// exception out of the app's code is thrown to the caller, as Android stops the app. A view
    /// or item that the user names and the screen lacks gives KeyNotFoundException.
    /// </summary>
    public class Device : Context
    {
        readonly int hilo = Environment.CurrentManagedThreadId;
        readonly BlockingCollection<Action> cola = new BlockingCollection<Action>();
        readonly List<Activity> actividades = new List<Activity>();
        internal readonly List<AlertDialog> dialogos = new List<AlertDialog>();
        int acciones;

        internal override Device Dispositivo => this;

        public Activity Top => actividades.LastOrDefault();

        /// <summary>The addresses opened in the browser, in order.</summary>
        public List<string> Browser { get; } = new List<string>();

        // From another thread, as Android does, the activity starts on the device's thread.
        internal void Abrir(Intent intent) => EnHiloPropio(() => Accion(() =>
        {
            if (intent.componente == null)
            {
                Browser.Add(intent.datos.ToString());
                return;
            }
            var actividad = (Activity)Activator.CreateInstance(intent.componente);
            actividad.dispositivo = this;
            actividad.Intent = intent;
            actividades.Add(actividad);
            actividad.Crear();
        }));

        internal void EnHiloPropio(Action accion)
        {
            if (Environment.CurrentManagedThreadId == hilo) accion();
            else cola.Add(accion);
        }

        // Runs an action of the device's thread; after the outermost one, a layout pass, then the
        // queued actions until no progress dialog shows (one minute at most: the app does not answer).
        void Accion(Action accion)
        {
            acciones++;
            try { accion(); }
            finally { acciones--; }
            if (acciones > 0) return;
            DateTime limite = DateTime.Now.AddMinutes(1);
            while (true)
            {
                while (Top?.contenido?.Disponer() == true) { }
                bool cargando = dialogos.OfType<ProgressDialog>().Any();
                int espera = cargando ? Math.Max(0, (int)(limite - DateTime.Now).TotalMilliseconds) : 0;
                if (!cola.TryTake(out Action siguiente, espera)) return;
                acciones++;
                try { siguiente(); }
                finally { acciones--; }
            }
        }

        View Vista(string id, int n) =>
            Top?.contenido?.Vistas().Where(v => v.Id != 0 && v.Id == Recursos.Valor(Top, "Id", id)).ElementAtOrDefault(n - 1)
            ?? throw new KeyNotFoundException("No hay " + id + " " + n);

        /// <summary>Taps a shown dialog's button by its text, or the n-th view with that id, rows included.</summary>
        public void Tap(string id, int n = 1)
        {
            AlertDialog dialogo = dialogos.LastOrDefault(d => d.contexto == Top && d.botones.ContainsKey(id));
            if (dialogo == null)
            {
                View vista = Vista(id, n);
                Accion(vista.Clic);
                return;
            }
            Accion(() =>
            {
                dialogo.Dismiss();
                dialogo.botones[id](dialogo, new DialogClickEventArgs());
            });
        }

        public void Type(string id, string text)
        {
            TextView vista = Vista(id, 1) as TextView ?? throw new KeyNotFoundException(id + " no recibe texto");
            Accion(() => vista.Text = text);
        }

        public void Pick(string id, int position)
        {
            Spinner spinner = Vista(id, 1) as Spinner ?? throw new KeyNotFoundException(id + " no es una lista");
            if (position < 0 || position >= (spinner.Adapter?.Count ?? 0)) throw new KeyNotFoundException(id + " no tiene la posición " + position);
            Accion(() => spinner.Seleccionar(position));
        }

        public void Menu(int itemId)
        {
            IMenuItem item = Top.menu.items.FirstOrDefault(i => i.ItemId == itemId) ?? throw new KeyNotFoundException("No hay opción " + itemId);
            Accion(() => Top.OnOptionsItemSelected(item));
        }

        /// <summary>The screen as text: label, views, dialogs, options menu, browser.</summary>
        public string Screen()
        {
            var texto = new StringBuilder();
            texto.AppendLine("== " + Top.GetType().GetCustomAttribute<ActivityAttribute>()?.Label + " (" + Top.GetType().Name + ") ==");
            if (Top.contenido != null) Escribir(texto, Top.contenido, "");
            foreach (AlertDialog dialogo in dialogos.Where(d => d.contexto == Top))
                texto.AppendLine("dialog: " + dialogo.titulo + " - " + dialogo.mensaje + string.Concat(dialogo.botones.Keys.Select(b => " [" + b + "]")));
            if (Top.menu.items.Any())
                texto.AppendLine("menu: " + string.Join(" | ", Top.menu.items.Select(i => i.ItemId + " " + i.titulo)));
            foreach (string direccion in Browser) texto.AppendLine("browser: " + direccion);
            return texto.ToString();
        }

        void Escribir(StringBuilder texto, View vista, string sangria)
        {
            string linea = Describir(vista);
            if (linea != "") texto.AppendLine(sangria + linea);
            if (vista is RecyclerView lista)
                foreach (View fila in lista.hijos)
                    texto.AppendLine(sangria + "  - " + string.Join("  ", fila.Vistas().Select(Describir).Where(d => d != "")));
            else if (vista is ViewGroup grupo)
                foreach (View hijo in grupo.hijos) Escribir(texto, hijo, sangria + "  ");
        }

        string Describir(View vista)
        {
            var partes = new List<string>();
            if (vista is TextView textView) partes.Add("\"" + textView.Text + "\"");
            if (vista is Spinner spinner && spinner.Adapter != null)
                partes.Add(string.Join(" | ", Enumerable.Range(0, spinner.Adapter.Count)
                    .Select(i => i == spinner.seleccion ? "[" + spinner.Adapter.GetItem(i) + "]" : "" + spinner.Adapter.GetItem(i))));
            if (vista.fondo != 0) partes.Add("{" + Recursos.Nombre(Top, "Drawable", vista.fondo) + "}");
            string nombre = vista.Id != 0 ? Recursos.Nombre(Top, "Id", vista.Id) : "";
            return partes.Count == 0 ? nombre : (nombre == "" ? "" : nombre + ": ") + string.Join(" ", partes);
        }
    }
}
