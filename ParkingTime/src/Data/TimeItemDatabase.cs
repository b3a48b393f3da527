/*
 * Stores parking time records (Tiempos), one settings row (Configuracion, ID 1), per-month totals
 * (Mensual) and three report tables, all through one static SQLite connection shared by every
 * instance. The constructor creates the tables. Settings methods write a column of row 1 and copy
 * the value into static App fields. Each report method empties its table, copies matching Tiempos
 * rows into it with INSERT…SELECT, then reads it back. Mensual rows are keyed by month and year
 * and are adjusted in place as records are added or removed, and several methods block on .Result
 * or .Wait() instead of awaiting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SQLite;
using ParkingTime.Models;
using Xamarin.Forms;
using System.Globalization;
using ParkingTime.Models.ParkingTime;
using ParkingTime.Resources;

namespace ParkingTime.Data
{
    public class TimeItemDatabase
    {
        /// <summary>
        /// Shared by all six initializers; any of them sets it after creating its table, and each
        /// skips its work while it is true.
        /// </summary>
        static bool initialized = false;
        public TimeItemDatabase()
        {
            // All six start together and the constructor waits for them, so every table exists
            // before the first call made right after construction.
            Task.WaitAll(
            InitializeAsync(),
            setting_InitializeAsync(),
            mensual_InitializeAsync(),
            RegistrosInforme1_InitializeAsync(),
            RegistrosInforme0_InitializeAsync(),
            RegistrosInforme2_InitializeAsync());
        }



        /// <summary>
        /// Static, so the connection is opened on first use of Database and then reused by every
        /// TimeItemDatabase; the default Lazy mode runs this factory only once even when threads
        /// race.
        /// </summary>
        static readonly Lazy<SQLiteAsyncConnection> lazyInitializer = new Lazy<SQLiteAsyncConnection>(() =>
        {
            return new SQLiteAsyncConnection(Constants.DatabasePath, Constants.Flags);
            
        });

        static SQLiteAsyncConnection Database => lazyInitializer.Value;

        async Task InitializeAsync()
        {
            if (!initialized)
            {
                // TableMappings holds the types this connection has already mapped; matching is by
                // short type name, so an already mapped Tiempos skips the create call.
                if (!Database.TableMappings.Any(m => m.MappedType.Name == typeof(Tiempos).Name))
                {
                    await Database.CreateTablesAsync(CreateFlags.None, typeof(Tiempos)).ConfigureAwait(false);
                    initialized = true;
                }

               
            }
        }
        /// <summary>
        /// Same pattern as InitializeAsync, applied to Configuracion.
        /// </summary>
        async Task setting_InitializeAsync()
        {
            if (!initialized)
            {
                if (!Database.TableMappings.Any(m => m.MappedType.Name == typeof(Configuracion).Name))
                {
                    await Database.CreateTablesAsync(CreateFlags.None, typeof(Configuracion)).ConfigureAwait(false);
                    initialized = true;
                }
            }

        }
        async Task RegistrosInforme0_InitializeAsync()
        {
            if (!initialized)
            {
                if (!Database.TableMappings.Any(m => m.MappedType.Name == typeof(RegistrosInforme0).Name))
                {
                    await Database.CreateTablesAsync(CreateFlags.None, typeof(RegistrosInforme0)).ConfigureAwait(false);
                    initialized = true;
                }
            }

        }
        async Task RegistrosInforme1_InitializeAsync()
        {
            if (!initialized)
            {
                if (!Database.TableMappings.Any(m => m.MappedType.Name == typeof(RegistrosInforme1).Name))
                {
                    await Database.CreateTablesAsync(CreateFlags.None, typeof(RegistrosInforme1)).ConfigureAwait(false);
                    initialized = true;
                }
            }

        }
        async Task RegistrosInforme2_InitializeAsync()
        {
            if (!initialized)
            {
                if (!Database.TableMappings.Any(m => m.MappedType.Name == typeof(RegistrosInforme2).Name))
                {
                    await Database.CreateTablesAsync(CreateFlags.None, typeof(RegistrosInforme2)).ConfigureAwait(false);
                    initialized = true;
                }
            }

        }
        async Task mensual_InitializeAsync()
        {
            if (!initialized)
            {
                if (!Database.TableMappings.Any(m => m.MappedType.Name == typeof(Mensual).Name))
                {
                    await Database.CreateTablesAsync(CreateFlags.None, typeof(Mensual)).ConfigureAwait(false);
                    initialized = true;
                }
            }
        }


        //Obtener settings de la BD o establecer settings
        public void VerificarSiHaySettings()
        {
            // 1 Si no hay entrada en BD crea ahora
            if (Database.Table<Configuracion>().CountAsync(i => i.ID == 1).Result == 0)
            {
                // Only ID is given, so every other column starts at its table default, and the App
                // settings fields are left with whatever values they already hold.
                Database.QueryAsync<Configuracion>("INSERT INTO [Configuracion] (ID) VALUES (1)").Wait();
            }
            //2 Si hay datos en BD usa esos datos para mostrar en APP
            else
            {
                // The count above found row 1, so FirstOrDefault is not null here; each query
                // selects one column, and only that property of the mapped Configuracion is
                // filled.
                App._operacionesSeguidas = Database.QueryAsync<Configuracion>("SELECT [settings_operaciones_seguidas] FROM [Configuracion] WHERE [ID] =1").Result.FirstOrDefault().settings_operaciones_seguidas;
                App._settings_precio_hora = Database.QueryAsync<Configuracion>("SELECT [settings_precio_hora] FROM [Configuracion] WHERE [ID] =1").Result.FirstOrDefault().settings_precio_hora;
                App._settings_usar_precio = Database.QueryAsync<Configuracion>("SELECT [settings_usar_precio] FROM [Configuracion] WHERE [ID] =1").Result.FirstOrDefault().settings_usar_precio;
                App._settings_usuario_pro = Database.QueryAsync<Configuracion>("SELECT [settings_version_pro] FROM [Configuracion] WHERE [ID] =1").Result.FirstOrDefault().settings_version_pro;
                App._settings_moneda = Database.QueryAsync<Configuracion>("SELECT [settings_moneda] FROM [Configuracion] WHERE [ID] =1").Result.FirstOrDefault().settings_moneda; 
                App._settings_minutos_gratis = Database.QueryAsync<Configuracion>("SELECT [settings_minutos_gratis] FROM [Configuracion] WHERE [ID] =1").Result.FirstOrDefault().settings_minutos_gratis;
            }


            // Runs in both branches, so App._HayMarcajes is refreshed on every call.
            VerificarQueExistenRegistrosTiempos();
        }
        /// <summary>
        /// Completes with null when row 1 does not exist.
        /// </summary>
        public Task<Configuracion> GetConfig()
        {
            return Database.Table<Configuracion>().Where(i => i.ID == 1).FirstOrDefaultAsync();
        }


        public void LeerPrecioHora()
        {
            // Needs row 1; without it FirstOrDefault returns null and the property access throws.
            App._settings_precio_hora = Database.QueryAsync<Configuracion>("SELECT [settings_precio_hora] FROM [Configuracion] WHERE [ID] =1").Result.FirstOrDefault().settings_precio_hora;
        }
        public void UpdateOperaciones(int operaciones)
        {
            // The returned task is not awaited, so this returns before the write finishes; unlike
            // the other setters it leaves App._operacionesSeguidas unchanged.
            Database.QueryAsync<Configuracion>("UPDATE [Configuracion] SET [settings_operaciones_seguidas]= (?) WHERE [ID] = 1", operaciones);
        }
        public void UsuarioPro(bool EsPro)
        {
            Database.QueryAsync<Configuracion>("UPDATE [Configuracion] SET [settings_version_pro]= (?) WHERE [ID] = 1", EsPro);
            // The in-memory flag is set at once, without waiting for the UPDATE.
            App._settings_usuario_pro = EsPro;
        }
        public void UsarPrecio(bool usarPrecio)
        {
            Database.QueryAsync<Configuracion>("UPDATE [Configuracion] SET [settings_usar_precio]= (?) WHERE [ID] = 1", usarPrecio);
            App._settings_usar_precio = usarPrecio;
        }
        /// <summary>
        /// async void, so callers cannot await it; App._settings_precio_hora changes only after the
        /// UPDATE completes, and the price is stored as the given string.
        /// </summary>
        public async void GuardarPrecioPorDefecto(string PrecioDefecto)
        {
            await Database.QueryAsync<Configuracion>("UPDATE [Configuracion] SET [settings_precio_hora]= (?) WHERE [ID] = 1", PrecioDefecto);
            App._settings_precio_hora = PrecioDefecto;
        }
        public async void GuardarMinutosGratis(string Minutos)
        {
            // As in GuardarPrecioPorDefecto, the App field follows the awaited write and the value
            // stays a string.
            await Database.QueryAsync<Configuracion>("UPDATE [Configuracion] SET [settings_minutos_gratis]= (?) WHERE [ID] = 1", Minutos);
            App._settings_minutos_gratis = Minutos;
        }
        public void GuardarMoneda(string Moneda)
        {
            Database.QueryAsync<Configuracion>("UPDATE [Configuracion] SET [settings_moneda]= (?) WHERE [ID] = 1", Moneda);
            App._settings_moneda = Moneda;
        }
        public void ResetOperaciones()
        {
            Database.QueryAsync<Configuracion>("UPDATE [Configuracion] SET [settings_operaciones_seguidas]= 0 WHERE [ID] = 1");
            // Resets both the stored column and the in-memory counter to 0 without waiting for the
            // write.
            App._operacionesSeguidas = 0;
        }

        public Task<int> setting_SaveItemAsync(Configuracion item)
        {
            // ID 0 marks a row not yet stored, so it is inserted; any other ID updates the row
            // with that primary key.
            if (item.ID != 0)
            {
                return Database.UpdateAsync(item);
            }
            else
            {
                return Database.InsertAsync(item);
            }
        }
        public void UpdateActivarPrecioHora()
        {
            // Counts any Configuracion row with the flag set, not just ID 1.
            if (Database.Table<Configuracion>().CountAsync(i => i.settings_usar_precio == true).Result >= 1)
            {
                App._settings_usar_precio = true;
            }
            else
            {
                App._settings_usar_precio = false;
            }
        }

        //obtener todos los datos


        public Task<List<Tiempos>> GetItemsAsync()
        {
            return Database.Table<Tiempos>().ToListAsync();
        }
        public Task<List<Tiempos>> GetItemsAsyncOrderDate()
        {
            // Newest first by data_fecha.
            return Database.QueryAsync<Tiempos>("SELECT * FROM [Tiempos] ORDER BY [data_fecha] DESC");
        }

        public Task<List<Tiempos>> GetItemsAsyncFilter(int mes, int año)
        {
            // Oldest first within the given month and year.
            return Database.QueryAsync<Tiempos>("SELECT * FROM [Tiempos] WHERE [data_fecha_mes] = ?  AND [data_fecha_año] = ? ORDER BY [data_fecha] ASC", mes, año);
        }
        public void EliminarDiasA0()
        {
            // Overwrites data_fecha_dia with data_fecha on every Tiempos row; the task is not
            // awaited.
            Database.QueryAsync<RegistrosInforme0>("UPDATE [Tiempos] SET [data_fecha_dia] = [data_fecha]");
        }

        /// <summary>
        /// Order matters: clearing first means the read at the end returns only the requested
        /// month, and every call shares and replaces the same table contents.
        /// </summary>
        public async Task<List<RegistrosInforme0>> ObtenDatosParaInforme0(int mes, int año)
        {
            await Database.DeleteAllAsync<RegistrosInforme0>();

            await Database.QueryAsync<RegistrosInforme0>("INSERT INTO [RegistrosInforme0] ([data_fecha_dia],[data_entrada],[data_salida],[data_break],[data_total],[data_detalle])"+
            "SELECT [data_fecha_dia],[data_entrada],[data_salida],[data_break],[data_total],[data_detalle] FROM [Tiempos] WHERE [data_fecha_mes] = ? AND [data_fecha_año] = ?", mes, año);
            return await Database.QueryAsync<RegistrosInforme0>("SELECT * FROM [RegistrosInforme0]");
        }


        /// <summary>
        /// Same clear, copy and read steps as ObtenDatosParaInforme0, also carrying the hourly and
        /// total price columns.
        /// </summary>
        public async Task<List<RegistrosInforme1>> ObtenDatosParaInforme1(int mes, int año)
        {
            await Database.DeleteAllAsync<RegistrosInforme1>();

            await Database.QueryAsync<RegistrosInforme1> ("INSERT INTO [RegistrosInforme1] ([data_fecha_dia],[data_entrada],[data_salida],[data_break],[data_total],[data_detalle],[data_precio_hora],[data_precio_total])"+
           "SELECT [data_fecha_dia],[data_entrada],[data_salida],[data_break],[data_total],[data_detalle],[data_precio_hora],[data_precio_total] FROM [Tiempos] WHERE [data_fecha_mes] = ? AND [data_fecha_año] = ?", mes, año);
            return await Database.QueryAsync<RegistrosInforme1>("SELECT * FROM [RegistrosInforme1]");
        }
        /// <summary>
        /// Matches data_fecha exactly, so only rows whose stored value equals fecha, time part
        /// included, are copied.
        /// </summary>
        public async Task<List<RegistrosInforme2>> ObtenDatosParaInforme2(DateTime fecha)
        {
            await Database.DeleteAllAsync<RegistrosInforme2>();

            await Database.QueryAsync<RegistrosInforme2>("INSERT INTO [RegistrosInforme2] ([data_entrada],[data_salida],[data_break],[data_total],[data_matricula],[data_precio_hora],[data_precio_total])" +
                "SELECT [data_entrada],[data_salida],[data_break],[data_total],[data_matricula],[data_precio_hora],[data_precio_total] FROM [Tiempos] WHERE [data_fecha] = ?", fecha);
            return await Database.QueryAsync<RegistrosInforme2>("SELECT * FROM [RegistrosInforme2]");
        }
        /// <summary>
        /// Reads whatever the last ObtenDatosParaInforme2 left in the table; for totals 2.5 and
        /// 3.5, suma is 6 and media is 3.
        /// </summary>
        public async Task SumaRegistrosInforme2()
        {
            List<RegistrosInforme2> Registros2 = await Database.Table<RegistrosInforme2>().ToListAsync();
            var suma = Registros2.Sum(i => i.data_precio_total);
            var media = Registros2.Average(i => i.data_precio_total);
            App._totalImporteInforme2 = suma;
            App._MediaImporteInforme2 = media;
        }

        public Task<List<Mensual>> GetItemsResumenMensual()
        {
            // Newest first by mensual_fecha.
            return Database.QueryAsync<Mensual>("SELECT *  FROM [Mensual] ORDER BY [mensual_fecha] DESC");
        }


        public Task<List<Tiempos>> GetItemsAsyncFilterYear(int año)
        {
            return Database.QueryAsync<Tiempos>("SELECT * FROM [Tiempos] WHERE [data_fecha_año] = ? ORDER BY [data_fecha] DESC", año);
        }


        /// <summary>
        /// Blocks on the query; only the first matching row is used.
        /// </summary>
        public void ObtenerTotalesDeUnMes(int mes, int año)
        {
            var Lista = Database.QueryAsync<Mensual>("SELECT * FROM [Mensual] WHERE [mensual_fecha_mes] = ? AND [mensual_fecha_año] = ?", mes, año).Result;
            // A month with no Mensual row (stays added without one) gives totals of 0.
            App._PDF_registrosTotalMes = Lista.FirstOrDefault()?.mensual_registros_total ?? 0;
            App._PDF_importeTotalMes = Lista.FirstOrDefault()?.mensual_precio_total ?? 0;
        }

        public Task<List<Mensual>> GetMensualFilterYear(int año)
        {
            // Newest first within the year.
            return Database.QueryAsync<Mensual>("SELECT * FROM [Mensual] WHERE [mensual_fecha_año] = ? ORDER BY [mensual_fecha] DESC", año);
        }


        public Task<List<Tiempos>> GetItemsNotDoneAsync()
        {
            // Done = 0 selects rows whose Done value is stored as false.
            return Database.QueryAsync<Tiempos>("SELECT * FROM [Tiempos] WHERE [Done] = 0");
        }

        public Task<Tiempos> GetItemAsync(int id)
        {
            // Completes with null when no row has that ID.
            return Database.Table<Tiempos>().Where(i => i.ID == id).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Same insert-or-update rule on ID as setting_SaveItemAsync.
        /// </summary>
        public Task<int> SaveItemAsync(Tiempos item)
        {
            if (item.ID != 0)
            {
                return Database.UpdateAsync(item);
            }
            else
            {
                return Database.InsertAsync(item);
            }
        }

        //Base de datos Mensual
        //Verificar si ya existe una fila con mes y año actual
        public async Task CountMensualAsync(int mes, int año)
        {
            // Loads the whole Mensual table and filters in memory; Convert.ToInt16 throws
            // OverflowException above 32767 matches.
            int Contar = Convert.ToInt16((await Database.Table<Mensual>().ToListAsync()).Where(i => i.mensual_fecha_mes == mes && i.mensual_fecha_año == año).ToList().Count);
            // Any match means a row for this month exists, so App._primerRegistroDelMes becomes
            // false.
            if (Contar >= 1)
            {
                App._primerRegistroDelMes = false;
            }
            else
            {
                App._primerRegistroDelMes = true;
            }

        }
        public void actualizarMensual(int mes, int año, double precioTotal, int totalMinutos)
        {
            int uno = 1;
            // Adds one record, the price and the minutes to the month's row, and rewrites mes and
            // año with the same values. The ? arguments follow the order mes, año, uno,
            // precioTotal, totalMinutos, mes, año, while totalMinutos is also written into the
            // text. Hours and minutes come from the old total plus totalMinutos with integer
            // division: 50 stored plus 20 gives 70, so h = 1 and m = 70 − 60 = 10. The task is not
            // awaited.
            Database.ExecuteScalarAsync<Mensual>("UPDATE [Mensual] SET [mensual_fecha_mes]= ?  ,[mensual_fecha_año]= ? ," +
            "[mensual_registros_total]= [mensual_registros_total] + ?," +
            "[mensual_total_h] = ([mensual_total_minutos] + " + totalMinutos.ToString() + ") /60 " +
            " ,[mensual_total_m] = ([mensual_total_minutos] + " + totalMinutos.ToString() + ") - (([mensual_total_minutos] + " + totalMinutos.ToString() + ") /60) * 60," +
            " [mensual_precio_total]= [mensual_precio_total] + ?, [mensual_total_minutos] = [mensual_total_minutos] + ? WHERE [mensual_fecha_mes] = ? AND [mensual_fecha_año] = ?",
            mes, año, uno, precioTotal, totalMinutos, mes, año);
        }
        public async Task actualizarMensualBorra(int mes, int año, int totalMinutos)
        {
            int uno = 1;
            // The price total is recomputed from every Tiempos row of the month rather than
            // reduced, so it reflects the table at the moment this runs.
            var registrosDelMesYYear = await Database.Table<Tiempos>().Where(i => i.data_fecha_mes == mes && i.data_fecha_año == año).ToListAsync();
            var suma = registrosDelMesYYear.Sum(i => i.data_precio_total);
            // Removes one record and totalMinutos: 70 stored minus 20 gives 50, so h = 0 and m =
            // 50.
            await Database.QueryAsync<Mensual>("UPDATE [Mensual] SET [mensual_registros_total]= [mensual_registros_total] - " + uno.ToString() +
            ", [mensual_precio_total]= ?, [mensual_total_h] = ([mensual_total_minutos] - " + totalMinutos.ToString() + ") / 60 " +
            ", [mensual_total_m] = ([mensual_total_minutos] - " + totalMinutos.ToString() + ") - (([mensual_total_minutos] - " + totalMinutos.ToString() + ") /60) * 60," +
            " [mensual_total_minutos] = [mensual_total_minutos] - ? WHERE [mensual_fecha_mes] = ? AND [mensual_fecha_año] = ?", suma, totalMinutos, mes, año);
        }



        public void MensualEliminarMesesVacios()
        {
            // Drops months whose record count has reached 0; not awaited.
            Database.ExecuteScalarAsync<Mensual>("DELETE FROM [Mensual] WHERE [mensual_registros_total] = 0");
        }
        public void BorrarBD()
        {
            // Neither delete is awaited; Configuracion and the report tables are kept.
            Database.ExecuteAsync("DELETE FROM [Tiempos]");
            Database.ExecuteAsync("DELETE FROM [Mensual]");
        }

        public Task<int> SaveMensual(Mensual item)
        {
            if (item.ID != 0)
            {
                return Database.UpdateAsync(item);
            }
            else
            {
                return Database.InsertAsync(item);
            }
        }

        /// <summary>
        /// Deletes by the item's primary key.
        /// </summary>
        public Task<int> DeleteItemAsync(Tiempos item)
        {
            return Database.DeleteAsync(item);
        }



        //Comprobar si la base de datos tiene más de 0 registros
        public void VerificarQueExistenRegistrosTiempos()
        {
            // Blocks on the count; any row at all sets App._HayMarcajes to true.
            if (Database.Table<Tiempos>().CountAsync().Result == 0)
            {
                App._HayMarcajes = false;
            }
            else
            {
                App._HayMarcajes = true;
            }
        }

        /// <summary>
        /// Non-blocking form of the same count.
        /// </summary>
        public Task<int> GetTotalTiempos()
        {
            return Database.Table<Tiempos>().CountAsync();
        }
    }
}
