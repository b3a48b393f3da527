/*
 * Plain holder of one row's entry, exit, break minutes, total text, hourly and total price, and
 * plate text, with no SQLite attributes or key.
 */
using SQLite;

namespace ParkingTime.Models.ParkingTime
{
    public class RegistrosInforme2
    {        
        /// <summary>
        /// Entry and exit are strings here, unlike the DateTime fields in Tiempos.
        /// </summary>
        public string data_entrada { get; set; }

        public string data_salida { get; set; }
        /// <summary>
        /// Break Time / Descanso
        /// </summary>
        public int data_break { get; set; }

        /// <summary>
        /// Calculo
        /// </summary>
        public string data_total { get; set; }

        public double data_precio_hora { get; set; }

        public double data_precio_total { get; set; }

        public string data_matricula { get; set; }
    }
   
}
