namespace ParkingTime
{
    /// <summary>
    /// Fila del informe mensual: las columnas del INSERT ... SELECT de ObtenDatosParaInforme0, en el
    /// orden de los títulos que dibuja PopupInforme0.
    /// </summary>
    public class RegistrosInforme0
    {
        public int data_fecha_dia { get; set; }

        public string data_entrada { get; set; }

        public string data_salida { get; set; }

        public int data_break { get; set; }

        public string data_total { get; set; }

        public string data_detalle { get; set; }
    }
}
