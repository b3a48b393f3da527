namespace ParkingTime
{
    /// <summary>
    /// Fila del informe mensual con precios: las columnas de ObtenDatosParaInforme1, en el orden de
    /// los títulos que dibuja PopupInforme1.
    /// </summary>
    public class RegistrosInforme1
    {
        public int data_fecha_dia { get; set; }

        public string data_entrada { get; set; }

        public string data_salida { get; set; }

        public int data_break { get; set; }

        public string data_total { get; set; }

        public double data_precio_hora { get; set; }

        public double data_precio_total { get; set; }

        public string data_detalle { get; set; }
    }
}
