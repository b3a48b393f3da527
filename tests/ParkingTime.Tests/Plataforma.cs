using System;
using System.IO;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ParkingTime.Tests
{
    /// <summary>
    /// Every test of this run shares one new data folder (the database and the PDF files) and the
    /// Android platform that Forms.Init sets up.
    /// </summary>
    static class Plataforma
    {
        static Plataforma()
        {
            var carpeta = Path.Combine(Path.GetTempPath(), "parkingtime-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", carpeta);
            Xamarin.Forms.Forms.Init(new Android.App.Activity(), null);
        }

        public static void Iniciar() { }

        /// <summary>Waits for a write that the program starts and does not wait for.</summary>
        public static void Esperar(Func<bool> condicion)
        {
            var limite = DateTime.UtcNow.AddSeconds(10);
            while (!condicion())
            {
                Assert.True(DateTime.UtcNow < limite, "the expected change never happened");
                Thread.Sleep(20);
            }
        }
    }
}
