/*
 * Sets up the app's launch screen. On creation it inflates the main layout and shows a
 * connection-error dialog when the starting intent carries an "error" extra equal to "conexion".
 * It then attaches a click handler to each image button. Most handlers open a web page in whatever
 * app handles the view action, and two start other activities of this app. All the work happens
 * inside OnCreate, and the class keeps no fields.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Xml.Serialization;
using Bririvia;

namespace Bririvia.Droid
{
    /// <summary>
    /// Portrait is fixed and orientation changes are declared as handled here, so the activity is
    /// not recreated on rotation and OnCreate does not run again with the same intent.
    /// </summary>
    [Activity(Label = "Bririvia", MainLauncher = true, ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // This must come before SetContentView, because Android rejects window feature
            // requests once content has been added.
            RequestWindowFeature(WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.Main);
            try
            {
                // This is null when the launching intent has no "error" extra, as on a normal
                // launch, so the dialog is skipped.
                string error = Intent.GetStringExtra("error");
                if (error != null) { if (error == "conexion") { 
                    // The OK handler only writes to the console; pressing a dialog button
                    // dismisses the dialog by default.
                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                    AlertDialog alert = builder.Create();
                    alert.SetTitle("Mensaje");
                    alert.SetMessage("Ocurrio un error, por favor revise su conexión a internet.");
                    alert.SetButton("OK", (s, e) =>{
                            Console.WriteLine("funciono");
                    });
                    alert.Show();
                }} }
                catch (Exception e)
                { }
            // Each lookup needs the id to exist in the Main layout; otherwise FindViewById returns
            // null and the Click subscription throws.
            ImageButton ib1;
            ib1 = FindViewById<ImageButton>(Resource.Id.ImageButton1);
            ib1.Click += delegate
                {
                    // An ActionView intent with a web URI hands the page to the browser, and
                    // StartActivity throws ActivityNotFoundException if no installed app can
                    // handle it.
                    var uri = Android.Net.Uri.Parse("https://www.aerolinea.example");
                    var intents = new Intent(Intent.ActionView, uri);
                    StartActivity(intents);
                };
            ImageButton ib2;
            ib2 = FindViewById<ImageButton>(Resource.Id.ImageButton2);
            ib2.Click += delegate
            {
                var uri = Android.Net.Uri.Parse("https://www.aerolinea.example");
                var intents = new Intent(Intent.ActionView, uri);
                StartActivity(intents);
            };
            ImageButton ib3;
            ib3 = FindViewById<ImageButton>(Resource.Id.ImageButton3);
            ib3.Click += delegate
            {
                // This starts another activity of this app on top of the current one, so Back
                // returns to this screen.
                Intent intent = new Intent(this, typeof(ActividadSeleccionarRutas));
                StartActivity(intent);
            };
            ImageButton ib5;
            ib5 = FindViewById<ImageButton>(Resource.Id.ImageButton5);
            ib5.Click += delegate
            {
                // This follows the same in-app pattern as the previous button, with a different
                // target activity.
                Intent intent = new Intent(this, typeof(SeleccionOpcion));
                StartActivity(intent);
            };
            ImageButton ib6;
            ib6 = FindViewById<ImageButton>(Resource.Id.ImageButton6);
            ib6.Click += delegate
            {
                var uri = Android.Net.Uri.Parse("https://reservas.example/aerolinea/ReservationSearch.do?lang=es");
                var intents = new Intent(Intent.ActionView, uri);
                StartActivity(intents);
            };
            ImageButton ib7;
            ib7 = FindViewById<ImageButton>(Resource.Id.ImageButton7);
            ib7.Click += delegate
            {
                var uri = Android.Net.Uri.Parse("https://www.aerolinea.example/index.php/es/contacto");
                var intents = new Intent(Intent.ActionView, uri);
                StartActivity(intents);
            };
            ImageButton ib9;
            ib9 = FindViewById<ImageButton>(Resource.Id.ImageButton9);
            ib9.Click += delegate
            {
                var uri = Android.Net.Uri.Parse("http://servicioalcliente.aerolinea.example/seguimientocaso/");
                var intents = new Intent(Intent.ActionView, uri);
                StartActivity(intents);
            };
            ImageButton ib10;
            ib10 = FindViewById<ImageButton>(Resource.Id.ImageButton10);
            ib10.Click += delegate
            {
                var uri = Android.Net.Uri.Parse("http://www.millas.example/eqmillasw/home.seam");
                var intents = new Intent(Intent.ActionView, uri);
                StartActivity(intents);
            };
            ImageButton ib11;
            ib11 = FindViewById<ImageButton>(Resource.Id.ImageButton11);
            // This repeats the view-intent pattern used by the other web buttons.
            ib11.Click += delegate
            {
                var uri = Android.Net.Uri.Parse("http://www.dutyfree.example/");
                var intents = new Intent(Intent.ActionView, uri);
                StartActivity(intents);
            };
        }

    }
}
