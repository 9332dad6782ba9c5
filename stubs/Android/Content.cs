// Stand-in for Mono.Android's Android.Content, Android.Content.PM, Android.OS, Android.Net and
// Android.Graphics: the members that Bririvia calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.OS;

namespace Android.Content
{
    public abstract class Context
    {
        internal abstract Device Dispositivo { get; }

        public void StartActivity(Intent intent) => Dispositivo.Abrir(intent);
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        internal readonly Type componente;
        internal readonly Android.Net.Uri datos;
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(Context packageContext, Type type) { componente = type; }

        /// <summary>
        /// The action is dropped, so Device takes any intent built this way as an address to open
        /// in the browser. Android instead resolves the action to an activity that handles it.
        /// </summary>
        public Intent(string action, Android.Net.Uri uri) { datos = uri; }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        // As between Android activities, the object travels as a Parcel.
        public Intent PutExtra(string name, IParcelable value)
        {
            var parcel = new Parcel(new string[0]);
            value.WriteToParcel(parcel, ParcelableWriteFlags.None);
            extras[name] = Tuple.Create(value.GetType(), parcel.datos.ToArray());
            return this;
        }

        public string GetStringExtra(string name) => extras.GetValueOrDefault(name) as string;

        // A new object, built from the Parcel by the class's [ExportField("CREATOR")] method.
        public Java.Lang.Object GetParcelableExtra(string name)
        {
            if (!(extras.GetValueOrDefault(name) is Tuple<Type, string[]> extra)) return null;
            MethodInfo creador = extra.Item1.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .First(m => m.GetCustomAttribute<Java.Interop.ExportFieldAttribute>()?.Name == "CREATOR");
            return ((IParcelableCreator)creador.Invoke(null, null)).CreateFromParcel(new Parcel(extra.Item2));
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
    }
}

namespace Android.Content.PM
{
    public enum ConfigChanges { Orientation = 128 }

    public enum ScreenOrientation { Portrait = 1 }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    public enum ParcelableWriteFlags { None = 0 }

    public interface IParcelable
    {
        int DescribeContents();
        void WriteToParcel(Parcel dest, ParcelableWriteFlags flags);
    }

    public interface IParcelableCreator
    {
        Java.Lang.Object CreateFromParcel(Parcel source);
        Java.Lang.Object[] NewArray(int size);
    }

    public class Parcel
    {
        internal readonly List<string> datos;
        int leidos;

        internal Parcel(IEnumerable<string> contenido) { datos = new List<string>(contenido); }

        public void WriteString(string val) => datos.Add(val);

        public string ReadString() => datos[leidos++];
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string texto;

        Uri(string texto) { this.texto = texto; }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => texto;
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        Color(int argb) { this.argb = argb; }

        public static Color White => new Color(-1);

        /// <summary>
        /// Alpha is always forced to opaque, even for #AARRGGBB, and color names are not looked up.
        /// Android keeps the given alpha and accepts names.
        /// </summary>
        public static Color ParseColor(string colorString) =>
            new Color(unchecked((int)0xFF000000) | int.Parse(colorString.Substring(1), NumberStyles.HexNumber));
    }
}
