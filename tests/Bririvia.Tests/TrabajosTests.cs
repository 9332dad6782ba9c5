using System;
using Android.App;
using Android.Content;
using Bririvia.Droid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bririvia.Tests
{
    // One test a job, through the device, as a user would.
    public class TrabajosTests
    {
        internal static Device Lanzar(Type actividad, string extra = null, string valor = null)
        {
            var device = new Device();
            var intent = new Intent(device, actividad);
            if (extra != null) intent.PutExtra(extra, valor);
            device.StartActivity(intent);
            return device;
        }

        [Fact]
        public void LaunchShowsTheMainScreenAndTheConnectionDialogOnlyWhenAsked()
        {
            Device device = Lanzar(typeof(MainActivity));
            Assert.Contains("== Bririvia (MainActivity) ==", device.Screen());
            Assert.DoesNotContain("dialog:", device.Screen());

            device = Lanzar(typeof(MainActivity), "error", "conexion");
            Assert.Contains("dialog: Mensaje - Ocurrio un error, por favor revise su conexión a internet. [OK]", device.Screen());
            device.Tap("OK");
            Assert.DoesNotContain("dialog:", device.Screen());
        }

        [Fact]
        public void MainScreenLinksOpenTheirAddresses()
        {
            Device device = Lanzar(typeof(MainActivity));
            foreach (string boton in new[] { "ImageButton1", "ImageButton2", "ImageButton6", "ImageButton7", "ImageButton9", "ImageButton10", "ImageButton11" })
                device.Tap(boton);
            Assert.Equal(new[] { "https://www.aerolinea.example", "https://www.aerolinea.example",
                "https://reservas.example/aerolinea/ReservationSearch.do?lang=es", "https://www.aerolinea.example/index.php/es/contacto",
                "http://servicioalcliente.aerolinea.example/seguimientocaso/", "http://www.millas.example/eqmillasw/home.seam",
                "http://www.dutyfree.example/" }, device.Browser);
            Assert.IsType<MainActivity>(device.Top);
        }
    }
}
