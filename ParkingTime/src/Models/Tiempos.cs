/*
 * Declares three sqlite-net table shapes: a settings record keyed by an explicit ID, a monthly
 * aggregate, and a per-record time entry, the last two with auto-increment keys.
 */
using System;

using SQLite;

namespace ParkingTime.Models
{
    public class Configuracion
    {
        /// <summary>
        /// ID is not auto-incremented, so the caller must assign it, and a second insert with the
        /// same ID fails on the key.
        /// </summary>
        [PrimaryKey, Unique]
        public int ID { get; set; }

        public int settings_operaciones_seguidas { get; set; }

        public bool settings_version_pro { get; set; }

        public bool settings_usar_precio { get; set; }

        /// <summary>
        /// Hourly price and free minutes are strings here, while Tiempos stores prices as double,
        /// so they must be parsed before any arithmetic.
        /// </summary>
        public string settings_precio_hora { get; set; }


        public string settings_moneda { get; set; }

        public string settings_email { get; set; }

        public int settings_version_datos { get; set; }

        public string settings_minutos_gratis { get; set; }

    }

    public class Mensual
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public DateTime mensual_fecha { get; set; }

        /// <summary>
        /// Month and year are stored as separate integers beside the full date, so writers must
        /// keep them consistent with mensual_fecha.
        /// </summary>
        public int mensual_fecha_mes { get; set; }
        public int mensual_fecha_año { get; set; }

        public int mensual_registros_total { get; set; } // cantidad de tickets

        public int mensual_total_minutos { get; set; } //minutos totales

        public int mensual_total_h { get; set; } //total horas

        public int mensual_total_m { get; set; } //total minutos

        public double mensual_precio_total { get; set; } //importe total mensual
    }


    public class Tiempos
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public int data_h1 { get; set; }

        public int data_m1 { get; set; }

        public int data_h2 { get; set; }

        public int data_m2 { get; set; }

        public int data_break { get; set; }


        public int data_minutos { get; set; }

        public int data_total_h { get; set; }

        public int data_total_m { get; set; }

        public string data_total { get; set; }

        public string data_entrada { get; set; }

        public string data_salida { get; set; }

        public bool data_ds { get; set; }

        public DateTime data_fecha { get; set; }


        public string data_detalle { get; set; }

        
        public double data_precio_hora { get; set; }

        public double data_precio_total { get; set; }

        public bool data_tiene_comentarios { get; set; }


        /// <summary>
        /// Day, month and year repeat data_fecha as integers; nothing here derives them, so whoever
        /// sets data_fecha must set these too.
        /// </summary>
        public int data_fecha_mes { get; set; }
        public int data_fecha_año { get; set; }
        public int data_fecha_dia { get; set; }

        public string data_matricula { get; set; }

        /// <summary>
        /// Set together by btn_guardar_ClickedCalcular: the day, the entry and exit moments and
        /// the text of the result, currency and kind of operation.
        /// </summary>
        public DateTime Fecha { get; set; }
        /// <summary>
        /// These properties carry no Ignore attribute, so sqlite-net maps them as columns too,
        /// beside the data_ fields.
        /// </summary>
        public DateTime Entrada { get; set; }
        public DateTime Salida { get; set; }
        public string Matricula { get; set; }
        public string Comentario { get; set; }
        public double Importe { get; set; }
        public string DiferenciaMinutos { get; set; }
        public string DiferenciaHora { get; set; }
        public string Moneda { get; set; }
        public string TipoOper { get; set; }
    }

}
