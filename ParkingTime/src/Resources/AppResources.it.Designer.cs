namespace ParkingTime.Resources {
    /// <summary>
    ///   Class to look up localized strings in a resource file.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AppResources_it {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources_it() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ParkingTime.Resources.AppResources.it", typeof(AppResources_it).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apr..
        /// </summary>
        internal static string _abril {
            get {
                return ResourceManager.GetString("_abril", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Avvertimento.
        /// </summary>
        internal static string _advertencia {
            get {
                return ResourceManager.GetString("_advertencia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ago..
        /// </summary>
        internal static string _agosto {
            get {
                return ResourceManager.GetString("_agosto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to anno.
        /// </summary>
        internal static string _año {
            get {
                return ResourceManager.GetString("_año", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Annuale.
        /// </summary>
        internal static string _anual {
            get {
                return ResourceManager.GetString("_anual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Applicazione senza annunci pubblicitari.
        /// </summary>
        internal static string _beneficio1 {
            get {
                return ResourceManager.GetString("_beneficio1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ottimizzato per l&apos;usabilità.
        /// </summary>
        internal static string _beneficio2 {
            get {
                return ResourceManager.GetString("_beneficio2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to vantaggi aggiunti.
        /// </summary>
        internal static string _beneficiosPremium {
            get {
                return ResourceManager.GetString("_beneficiosPremium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to fare clic qui per l&apos;ora di parcheggio.
        /// </summary>
        internal static string _btnRegistroMensual0 {
            get {
                return ResourceManager.GetString("_btnRegistroMensual0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ora di parcheggio.
        /// </summary>
        internal static string _btnRegistroMensual1 {
            get {
                return ResourceManager.GetString("_btnRegistroMensual1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ora di parcheggio.
        /// </summary>
        internal static string _btnRegistroMensual2 {
            get {
                return ResourceManager.GetString("_btnRegistroMensual2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calcola il valore.
        /// </summary>
        internal static string _calcular {
            get {
                return ResourceManager.GetString("_calcular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calcolo.
        /// </summary>
        internal static string _calculo {
            get {
                return ResourceManager.GetString("_calculo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Annulla.
        /// </summary>
        internal static string _cancelar {
            get {
                return ResourceManager.GetString("_cancelar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Commento.
        /// </summary>
        internal static string _comentario {
            get {
                return ResourceManager.GetString("_comentario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configurazione.
        /// </summary>
        internal static string _configuracion {
            get {
                return ResourceManager.GetString("_configuracion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dati.
        /// </summary>
        internal static string _datos {
            get {
                return ResourceManager.GetString("_datos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ora di arresto.
        /// </summary>
        internal static string _descanso {
            get {
                return ResourceManager.GetString("_descanso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to giorno.
        /// </summary>
        internal static string _dia {
            get {
                return ResourceManager.GetString("_dia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Giornaliero.
        /// </summary>
        internal static string _diario {
            get {
                return ResourceManager.GetString("_diario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to giorno successivo.
        /// </summary>
        internal static string _diaSiguiente {
            get {
                return ResourceManager.GetString("_diaSiguiente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dic..
        /// </summary>
        internal static string _diciembre {
            get {
                return ResourceManager.GetString("_diciembre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elimina.
        /// </summary>
        internal static string _eliminar {
            get {
                return ResourceManager.GetString("_eliminar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gennaio. 
        ///.
        /// </summary>
        internal static string _enero {
            get {
                return ResourceManager.GetString("_enero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to capito.
        /// </summary>
        internal static string _entendido {
            get {
                return ResourceManager.GetString("_entendido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cominciare.
        /// </summary>
        internal static string _entrada {
            get {
                return ResourceManager.GetString("_entrada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Errore nell&apos;eliminazione.
        /// </summary>
        internal static string _err1 {
            get {
                return ResourceManager.GetString("_err1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Errore nella registrazione Fine.
        /// </summary>
        internal static string _err2 {
            get {
                return ResourceManager.GetString("_err2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Errore in fase di registrazione calcolo.
        /// </summary>
        internal static string _err3 {
            get {
                return ResourceManager.GetString("_err3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Errore in fase di registrazione della posizione.
        /// </summary>
        internal static string _err4 {
            get {
                return ResourceManager.GetString("_err4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Errore.
        /// </summary>
        internal static string _error {
            get {
                return ResourceManager.GetString("_error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to È necessaria una connessione Internet.
        /// </summary>
        internal static string _esNecesarioInternet {
            get {
                return ResourceManager.GetString("_esNecesarioInternet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Feb..
        /// </summary>
        internal static string _febrero {
            get {
                return ResourceManager.GetString("_febrero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data.
        /// </summary>
        internal static string _fecha {
            get {
                return ResourceManager.GetString("_fecha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filtro.
        /// </summary>
        internal static string _filtro {
            get {
                return ResourceManager.GetString("_filtro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Salva.
        /// </summary>
        internal static string _guardar {
            get {
                return ResourceManager.GetString("_guardar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Importo.
        /// </summary>
        internal static string _importe {
            get {
                return ResourceManager.GetString("_importe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report inviato il..
        /// </summary>
        internal static string _informeLanzadoEl {
            get {
                return ResourceManager.GetString("_informeLanzadoEl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to informazioni.
        /// </summary>
        internal static string _informes {
            get {
                return ResourceManager.GetString("_informes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Giu..
        /// </summary>
        internal static string _julio {
            get {
                return ResourceManager.GetString("_julio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Giu..
        /// </summary>
        internal static string _junio {
            get {
                return ResourceManager.GetString("_junio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lancia il report.
        /// </summary>
        internal static string _lanzarInforme {
            get {
                return ResourceManager.GetString("_lanzarInforme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mar..
        /// </summary>
        internal static string _marzo {
            get {
                return ResourceManager.GetString("_marzo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ulteriori informazioni.
        /// </summary>
        internal static string _masInfo {
            get {
                return ResourceManager.GetString("_masInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to email.
        /// </summary>
        internal static string _matricula {
            get {
                return ResourceManager.GetString("_matricula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Magg..
        /// </summary>
        internal static string _mayo {
            get {
                return ResourceManager.GetString("_mayo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Media / Veh..
        /// </summary>
        internal static string _mediaPorVehiculo {
            get {
                return ResourceManager.GetString("_mediaPorVehiculo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Messaggio in parcheggio.
        /// </summary>
        internal static string _men1 {
            get {
                return ResourceManager.GetString("_men1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Messaggio 15 minuti prima della scadenza del parcheggio (solo Premium).
        /// </summary>
        internal static string _men2 {
            get {
                return ResourceManager.GetString("_men2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quando si arriva al tempo di parcheggio, visualizza la notifica.
        /// </summary>
        internal static string _men3 {
            get {
                return ResourceManager.GetString("_men3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Messaggio.
        /// </summary>
        internal static string _mensaje {
            get {
                return ResourceManager.GetString("_mensaje", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mensila.
        /// </summary>
        internal static string _mensual {
            get {
                return ResourceManager.GetString("_mensual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to mes.
        /// </summary>
        internal static string _mes {
            get {
                return ResourceManager.GetString("_mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to minuti.
        /// </summary>
        internal static string _minutos {
            get {
                return ResourceManager.GetString("_minutos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minuti gratuiti.
        /// </summary>
        internal static string _minutosGratis {
            get {
                return ResourceManager.GetString("_minutosGratis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Annulla.
        /// </summary>
        internal static string _msgCancel {
            get {
                return ResourceManager.GetString("_msgCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Condividi l&apos;app.
        /// </summary>
        internal static string _msgCompartirApp {
            get {
                return ResourceManager.GetString("_msgCompartirApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accetto.
        /// </summary>
        internal static string _msgConfirmar {
            get {
                return ResourceManager.GetString("_msgConfirmar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aggiungi un importo all&apos;ora.
        /// </summary>
        internal static string _msgDefinirImportePorHora {
            get {
                return ResourceManager.GetString("_msgDefinirImportePorHora", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Si è verificato un errore di invio. Si desidera informare gli sviluppatori?.
        /// </summary>
        internal static string _msgError1 {
            get {
                return ResourceManager.GetString("_msgError1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to sono interessato.
        /// </summary>
        internal static string _msgEstoyInteresado {
            get {
                return ResourceManager.GetString("_msgEstoyInteresado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Possibilità di aggiungere un importo più un costo orario e visualizzare il costo del container del parcheggio.
        /// </summary>
        internal static string _msgFuncionalidadesTxt1 {
            get {
                return ResourceManager.GetString("_msgFuncionalidadesTxt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ora puoi selezionare / modificare la valuta delle app.
        /// </summary>
        internal static string _msgFuncionalidadesTxt2 {
            get {
                return ResourceManager.GetString("_msgFuncionalidadesTxt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invia una notifica dal creatore dell&apos;applicazione per evitare che dimentichino di parcheggiarsi.
        /// </summary>
        internal static string _msgFuncionalidadesTxt3 {
            get {
                return ResourceManager.GetString("_msgFuncionalidadesTxt3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tutte le funzioni Premium funzionano con un abbonamento mensile / trimestrale e annuale. Attiva tutte le funzioni delle nostre app senza visualizzare annunci.
        /// </summary>
        internal static string _msgFuncionalidadesTxt4 {
            get {
                return ResourceManager.GetString("_msgFuncionalidadesTxt4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calcolatore deflazionato e dettagliato con il tempo di parcheggio.
        /// </summary>
        internal static string _msgFuncionalidadesTxt5 {
            get {
                return ResourceManager.GetString("_msgFuncionalidadesTxt5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Statistiche e grafici sugli ultimi parcheggi effettuati anni.
        /// </summary>
        internal static string _msgFuncionalidadesTxt6 {
            get {
                return ResourceManager.GetString("_msgFuncionalidadesTxt6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Possibilità di notifica uscita dal parcheggio.
        /// </summary>
        internal static string _msgFuncionalidadesTxt7 {
            get {
                return ResourceManager.GetString("_msgFuncionalidadesTxt7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Diventa Premium.
        /// </summary>
        internal static string _msgHaztePro {
            get {
                return ResourceManager.GetString("_msgHaztePro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Più.
        /// </summary>
        internal static string _msgMas {
            get {
                return ResourceManager.GetString("_msgMas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aggiungi l&apos;ora di stop quando escludi l&apos;ora di pranzo, topicos o l&apos;ora di parcheggio.
        /// </summary>
        internal static string _msgMinutosDescanso {
            get {
                return ResourceManager.GetString("_msgMinutosDescanso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mostra l&apos;importo oario nel campo di sottrazione.
        /// </summary>
        internal static string _msgMostraImporteHora {
            get {
                return ResourceManager.GetString("_msgMostraImporteHora", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fatto.
        /// </summary>
        internal static string _msgOk1 {
            get {
                return ResourceManager.GetString("_msgOk1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Per sapere l&apos;audio del contenitore di parcheggio e la notifica che suonerà 15 minuti prima della scadenza, è necessario concedere l&apos;autorizzazione all&apos;audio.
        /// </summary>
        internal static string _msgPermisos1 {
            get {
                return ResourceManager.GetString("_msgPermisos1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Per funzionare correttamente l&apos;app, devi anche attivare i servizi di geolocalizzazione del tuo telefono.
        /// </summary>
        internal static string _msgPermisos2 {
            get {
                return ResourceManager.GetString("_msgPermisos2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Politica sulla riservatezza.
        /// </summary>
        internal static string _msgPoliticaPrivacidad {
            get {
                return ResourceManager.GetString("_msgPoliticaPrivacidad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ripristina l&apos;abbonamento.
        /// </summary>
        internal static string _msgRestaurarSuscripcion {
            get {
                return ResourceManager.GetString("_msgRestaurarSuscripcion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seleziona la valuta dell&apos;app.
        /// </summary>
        internal static string _msgSeleccionaTuMoneda {
            get {
                return ResourceManager.GetString("_msgSeleccionaTuMoneda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Possibilità di aggiungere un importo più un costo orario e visualizzare il costo del container del parcheggio.
        /// </summary>
        internal static string _msgSuscripcionText1 {
            get {
                return ResourceManager.GetString("_msgSuscripcionText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ora puoi selezionare / modificare la valuta delle app.
        /// </summary>
        internal static string _msgSuscripcionText2 {
            get {
                return ResourceManager.GetString("_msgSuscripcionText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invia una notifica dal creatore dell&apos;applicazione per evitare che dimentichino di parcheggiarsi.
        /// </summary>
        internal static string _msgSuscripcionText3 {
            get {
                return ResourceManager.GetString("_msgSuscripcionText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Le funzioni Premium funzionano con un abbonamento mensile. Attiva tutte le funzioni delle nostre app senza visualizzare annunci.
        /// </summary>
        internal static string _msgSuscripcionText4 {
            get {
                return ResourceManager.GetString("_msgSuscripcionText4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calcolatore deflazionato e dettagliato con il tempo di parcheggio.
        /// </summary>
        internal static string _msgSuscripcionText5 {
            get {
                return ResourceManager.GetString("_msgSuscripcionText5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Statistiche e grafici sugli ultimi parcheggi effettuati anni.
        /// </summary>
        internal static string _msgSuscripcionText6 {
            get {
                return ResourceManager.GetString("_msgSuscripcionText6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Termini e condizioni.
        /// </summary>
        internal static string _msgTerminosYUso {
            get {
                return ResourceManager.GetString("_msgTerminosYUso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valuta tempo di parcheggio.
        /// </summary>
        internal static string _msgValoranosApp {
            get {
                return ResourceManager.GetString("_msgValoranosApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WorkTime (versione 2 dell&apos;app) Questi valori devono rimanere a 0 perché non ci sono persone lì, quindi viene visualizzato il pannello peggiore che si adatta (solo materiale)
        ///
        ///64800000 (18 ore) conta questi valori per un periodo più lungo (in minuti) (1440 meno) per rappresentare un pannello più accomodato (solo prove sperimentali).
        ///
        ///-56400000 (-16 horas) il tempo (in minuti) destinato al pannello più adatto è perhors photoprotector.
        /// </summary>
        internal static string _msgWorkTimeConfiguracion {
            get {
                return ResourceManager.GetString("_msgWorkTimeConfiguracion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Non connesso a Internet..
        /// </summary>
        internal static string _needInternetToSubscripcion {
            get {
                return ResourceManager.GetString("_needInternetToSubscripcion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        internal static string _no {
            get {
                return ResourceManager.GetString("_no", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nov..
        /// </summary>
        internal static string _noviembre {
            get {
                return ResourceManager.GetString("_noviembre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oct..
        /// </summary>
        internal static string _octubre {
            get {
                return ResourceManager.GetString("_octubre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ok.
        /// </summary>
        internal static string _ok {
            get {
                return ResourceManager.GetString("_ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prezzo.
        /// </summary>
        internal static string _precio {
            get {
                return ResourceManager.GetString("_precio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Prezzo all&apos;ora.
        /// </summary>
        internal static string _PrecioHora {
            get {
                return ResourceManager.GetString("_PrecioHora", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to / ora.
        /// </summary>
        internal static string _precioXhora {
            get {
                return ResourceManager.GetString("_precioXhora", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to registrazioni.
        /// </summary>
        internal static string _registros {
            get {
                return ResourceManager.GetString("_registros", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Riepilogo.
        /// </summary>
        internal static string _resumen {
            get {
                return ResourceManager.GetString("_resumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finire.
        /// </summary>
        internal static string _salida {
            get {
                return ResourceManager.GetString("_salida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Seleziona un giorno.
        /// </summary>
        internal static string _seleccionaElDia {
            get {
                return ResourceManager.GetString("_seleccionaElDia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set..
        /// </summary>
        internal static string _septiembre {
            get {
                return ResourceManager.GetString("_septiembre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Si.
        /// </summary>
        internal static string _si {
            get {
                return ResourceManager.GetString("_si", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Non sono disponibili dati.
        /// </summary>
        internal static string _SinDatosEnPeriodo {
            get {
                return ResourceManager.GetString("_SinDatosEnPeriodo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Iscriviti e diventa Premium.
        /// </summary>
        internal static string _suscribeteYHaztePremium {
            get {
                return ResourceManager.GetString("_suscribeteYHaztePremium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to abbonamenti.
        /// </summary>
        internal static string _suscripciones {
            get {
                return ResourceManager.GetString("_suscripciones", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Totale.
        /// </summary>
        internal static string _total {
            get {
                return ResourceManager.GetString("_total", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ore totali.
        /// </summary>
        internal static string _totalHoras {
            get {
                return ResourceManager.GetString("_totalHoras", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Importo totale.
        /// </summary>
        internal static string _TotalImporte {
            get {
                return ResourceManager.GetString("_TotalImporte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to record totali.
        /// </summary>
        internal static string _totalRegistros {
            get {
                return ResourceManager.GetString("_totalRegistros", resourceCulture);
            }
        }
    }
}
