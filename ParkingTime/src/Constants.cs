/*
 * Holds the SQLite database file name, open flags and location, plus platform-specific
 * identifiers; a static constructor selects the identifier by runtime platform before any member
 * is first used, and DatabasePath builds the full file path on each read.
 */
using System;
using System.IO;

namespace ParkingTime

{
    public static class Constants
    {
        #region iOS
        public const string FacturacionId = "00000000-0000-0000-0000-000000000000";
        #endregion
        #region Android
        public static readonly string EliminarAnunciosSuscrId = "parkingtime.pro";
        #endregion
        public const string DatabaseFilename = "TimeDB.db3";
        public const SQLite.SQLiteOpenFlags Flags =
              // open the database in read/write mode
              SQLite.SQLiteOpenFlags.ReadWrite |
              // create the database if it doesn't exist
              SQLite.SQLiteOpenFlags.Create |
              // enable multi-threaded database access
              SQLite.SQLiteOpenFlags.SharedCache;
        /// <summary>
        /// Runs once before the class is first used; on UWP or any other platform no case assigns,
        /// so the field keeps its initializer value.
        /// </summary>
        static Constants()
        {
            switch (Xamarin.Forms.Device.RuntimePlatform)
            {
                case Xamarin.Forms.Device.iOS:
                    EliminarAnunciosSuscrId = "parkingtime.pro";
                    break;
                case Xamarin.Forms.Device.Android:
                    EliminarAnunciosSuscrId = "parkingtime.pro";
                    break;
                case Xamarin.Forms.Device.UWP:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Recomputed on every get rather than cached; for example, a base folder "/data/files"
        /// yields "/data/files/TimeDB.db3".
        /// </summary>
        public static string DatabasePath
        {
            get
            {
                var basePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                return Path.Combine(basePath, DatabaseFilename);
            }
        }
    }
}
