namespace ParkingTime.Resources {
    /// <summary>
    ///   Class to look up localized strings in a resource file.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AppResources_hu {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources_hu() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ParkingTime.Resources.AppResources.hu", typeof(AppResources_hu).Assembly);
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
        ///   Looks up a localized string similar to Ápr..
        /// </summary>
        internal static string _abril {
            get {
                return ResourceManager.GetString("_abril", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Figyelmeztetés.
        /// </summary>
        internal static string _advertencia {
            get {
                return ResourceManager.GetString("_advertencia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aug..
        /// </summary>
        internal static string _agosto {
            get {
                return ResourceManager.GetString("_agosto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to év.
        /// </summary>
        internal static string _año {
            get {
                return ResourceManager.GetString("_año", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Éves.
        /// </summary>
        internal static string _anual {
            get {
                return ResourceManager.GetString("_anual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Az alkalmazás hirdetésmentes.
        /// </summary>
        internal static string _beneficio1 {
            get {
                return ResourceManager.GetString("_beneficio1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zökkenőmentességre optimalizálva.
        /// </summary>
        internal static string _beneficio2 {
            get {
                return ResourceManager.GetString("_beneficio2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Haladó előnyök.
        /// </summary>
        internal static string _beneficiosPremium {
            get {
                return ResourceManager.GetString("_beneficiosPremium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to kattintson ide a parkolási időtartamhoz.
        /// </summary>
        internal static string _btnRegistroMensual0 {
            get {
                return ResourceManager.GetString("_btnRegistroMensual0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Idő a parkolásra.
        /// </summary>
        internal static string _btnRegistroMensual1 {
            get {
                return ResourceManager.GetString("_btnRegistroMensual1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Idő a parkolásra.
        /// </summary>
        internal static string _btnRegistroMensual2 {
            get {
                return ResourceManager.GetString("_btnRegistroMensual2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Érték számítása.
        /// </summary>
        internal static string _calcular {
            get {
                return ResourceManager.GetString("_calcular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Számítás.
        /// </summary>
        internal static string _calculo {
            get {
                return ResourceManager.GetString("_calculo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mégsem.
        /// </summary>
        internal static string _cancelar {
            get {
                return ResourceManager.GetString("_cancelar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Megjegyzés.
        /// </summary>
        internal static string _comentario {
            get {
                return ResourceManager.GetString("_comentario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Konfiguráció.
        /// </summary>
        internal static string _configuracion {
            get {
                return ResourceManager.GetString("_configuracion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adatok.
        /// </summary>
        internal static string _datos {
            get {
                return ResourceManager.GetString("_datos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leállítási idő.
        /// </summary>
        internal static string _descanso {
            get {
                return ResourceManager.GetString("_descanso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nap.
        /// </summary>
        internal static string _dia {
            get {
                return ResourceManager.GetString("_dia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Napi.
        /// </summary>
        internal static string _diario {
            get {
                return ResourceManager.GetString("_diario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Köv. nap.
        /// </summary>
        internal static string _diaSiguiente {
            get {
                return ResourceManager.GetString("_diaSiguiente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dec..
        /// </summary>
        internal static string _diciembre {
            get {
                return ResourceManager.GetString("_diciembre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Törlés.
        /// </summary>
        internal static string _eliminar {
            get {
                return ResourceManager.GetString("_eliminar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Jan..
        /// </summary>
        internal static string _enero {
            get {
                return ResourceManager.GetString("_enero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Megértettem.
        /// </summary>
        internal static string _entendido {
            get {
                return ResourceManager.GetString("_entendido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Belépés.
        /// </summary>
        internal static string _entrada {
            get {
                return ResourceManager.GetString("_entrada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Törlési hiba.
        /// </summary>
        internal static string _err1 {
            get {
                return ResourceManager.GetString("_err1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hiba a kilépésnél.
        /// </summary>
        internal static string _err2 {
            get {
                return ResourceManager.GetString("_err2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hiba a számítás mentésekor.
        /// </summary>
        internal static string _err3 {
            get {
                return ResourceManager.GetString("_err3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hiba a helyszín mentésekor.
        /// </summary>
        internal static string _err4 {
            get {
                return ResourceManager.GetString("_err4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hiba.
        /// </summary>
        internal static string _error {
            get {
                return ResourceManager.GetString("_error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internetkapcsolat szükséges.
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
        ///   Looks up a localized string similar to Dátum.
        /// </summary>
        internal static string _fecha {
            get {
                return ResourceManager.GetString("_fecha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Szűrő.
        /// </summary>
        internal static string _filtro {
            get {
                return ResourceManager.GetString("_filtro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Menteni.
        /// </summary>
        internal static string _guardar {
            get {
                return ResourceManager.GetString("_guardar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Költség.
        /// </summary>
        internal static string _importe {
            get {
                return ResourceManager.GetString("_importe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Jelentés indítva..
        /// </summary>
        internal static string _informeLanzadoEl {
            get {
                return ResourceManager.GetString("_informeLanzadoEl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Jelentések.
        /// </summary>
        internal static string _informes {
            get {
                return ResourceManager.GetString("_informes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Júl..
        /// </summary>
        internal static string _julio {
            get {
                return ResourceManager.GetString("_julio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Jún..
        /// </summary>
        internal static string _junio {
            get {
                return ResourceManager.GetString("_junio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Jelentés indítása.
        /// </summary>
        internal static string _lanzarInforme {
            get {
                return ResourceManager.GetString("_lanzarInforme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Márc..
        /// </summary>
        internal static string _marzo {
            get {
                return ResourceManager.GetString("_marzo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to További információ.
        /// </summary>
        internal static string _masInfo {
            get {
                return ResourceManager.GetString("_masInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to rendszám.
        /// </summary>
        internal static string _matricula {
            get {
                return ResourceManager.GetString("_matricula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Máj..
        /// </summary>
        internal static string _mayo {
            get {
                return ResourceManager.GetString("_mayo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Átlag / Jármű.
        /// </summary>
        internal static string _mediaPorVehiculo {
            get {
                return ResourceManager.GetString("_mediaPorVehiculo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parkolási üzenet.
        /// </summary>
        internal static string _men1 {
            get {
                return ResourceManager.GetString("_men1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A parkolás lejárta előtt 15 perccel üzenet (Csak prémium).
        /// </summary>
        internal static string _men2 {
            get {
                return ResourceManager.GetString("_men2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A parkolási idő kezdetekor jelenjen meg az értesítés.
        /// </summary>
        internal static string _men3 {
            get {
                return ResourceManager.GetString("_men3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Üzenet.
        /// </summary>
        internal static string _mensaje {
            get {
                return ResourceManager.GetString("_mensaje", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Havi.
        /// </summary>
        internal static string _mensual {
            get {
                return ResourceManager.GetString("_mensual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hónap.
        /// </summary>
        internal static string _mes {
            get {
                return ResourceManager.GetString("_mes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Perc.
        /// </summary>
        internal static string _minutos {
            get {
                return ResourceManager.GetString("_minutos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ingyenes perc.
        /// </summary>
        internal static string _minutosGratis {
            get {
                return ResourceManager.GetString("_minutosGratis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mégsem.
        /// </summary>
        internal static string _msgCancel {
            get {
                return ResourceManager.GetString("_msgCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alkalmazás megosztása.
        /// </summary>
        internal static string _msgCompartirApp {
            get {
                return ResourceManager.GetString("_msgCompartirApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elfogadom.
        /// </summary>
        internal static string _msgConfirmar {
            get {
                return ResourceManager.GetString("_msgConfirmar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Az Óránkénti érték meghatározásához szükséges összeg lépések.
        /// </summary>
        internal static string _msgDefinirImportePorHora {
            get {
                return ResourceManager.GetString("_msgDefinirImportePorHora", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valami üzenetküldési hiba történt.
        ///Értesítené a fejlesztőket?.
        /// </summary>
        internal static string _msgError1 {
            get {
                return ResourceManager.GetString("_msgError1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Érdekel.
        /// </summary>
        internal static string _msgEstoyInteresado {
            get {
                return ResourceManager.GetString("_msgEstoyInteresado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Óránkénti érték (összeg) hozzáadásának lehetősége és a
        ///parkolóedény költségének megjelenítése.
        /// </summary>
        internal static string _msgFuncionalidadesTxt1 {
            get {
                return ResourceManager.GetString("_msgFuncionalidadesTxt1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mostantól válassza ki / változtassa meg az alkalmazás pénznemét.
        /// </summary>
        internal static string _msgFuncionalidadesTxt2 {
            get {
                return ResourceManager.GetString("_msgFuncionalidadesTxt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Küldött az alkalmazás készítője értesítés. Ez megakadályozza, hogy elfelejtsük a parkolást.
        /// </summary>
        internal static string _msgFuncionalidadesTxt3 {
            get {
                return ResourceManager.GetString("_msgFuncionalidadesTxt3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Premium funkciók mind havi / negyedéves és éves előfizetéssel működnek. engedélyezze alkalmazásunk minden funkcióját anélkül, hogy hirdetéseket látna.
        /// </summary>
        internal static string _msgFuncionalidadesTxt4 {
            get {
                return ResourceManager.GetString("_msgFuncionalidadesTxt4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Csökkenő részletes kalkulátor és parkolás idejével.
        /// </summary>
        internal static string _msgFuncionalidadesTxt5 {
            get {
                return ResourceManager.GetString("_msgFuncionalidadesTxt5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Statisztikák és grafikonok az elmúlt évek parkolásairól.
        /// </summary>
        internal static string _msgFuncionalidadesTxt6 {
            get {
                return ResourceManager.GetString("_msgFuncionalidadesTxt6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lehetőség kilépési értesítés a parkolásról.
        /// </summary>
        internal static string _msgFuncionalidadesTxt7 {
            get {
                return ResourceManager.GetString("_msgFuncionalidadesTxt7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Légy prémium.
        /// </summary>
        internal static string _msgHaztePro {
            get {
                return ResourceManager.GetString("_msgHaztePro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Olvass tovább.
        /// </summary>
        internal static string _msgMas {
            get {
                return ResourceManager.GetString("_msgMas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Az ebédidő, topikus vagy parkolási idő leállításakor állítsa az időt.
        /// </summary>
        internal static string _msgMinutosDescanso {
            get {
                return ResourceManager.GetString("_msgMinutosDescanso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Jelenítse meg az órabérét a kivonási mezőben.
        /// </summary>
        internal static string _msgMostraImporteHora {
            get {
                return ResourceManager.GetString("_msgMostraImporteHora", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Elvégezve.
        /// </summary>
        internal static string _msgOk1 {
            get {
                return ResourceManager.GetString("_msgOk1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ahhoz, hogy megjelenjenek a parkolóedény audiója és figyelmeztetés, amely 15 perccel a lejárta előtt ad hangot, engedélyt kell adni a hangokhoz.
        /// </summary>
        internal static string _msgPermisos1 {
            get {
                return ResourceManager.GetString("_msgPermisos1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Az alkalmazás megfelelő működéséhez telefonja helymeghatározási szolgáltatásait is engedélyeznie kell.
        /// </summary>
        internal static string _msgPermisos2 {
            get {
                return ResourceManager.GetString("_msgPermisos2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Adatvédelmi irányelvek.
        /// </summary>
        internal static string _msgPoliticaPrivacidad {
            get {
                return ResourceManager.GetString("_msgPoliticaPrivacidad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Feliratkozás visszaállítása.
        /// </summary>
        internal static string _msgRestaurarSuscripcion {
            get {
                return ResourceManager.GetString("_msgRestaurarSuscripcion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Válassza ki az alkalmazás pénznemét.
        /// </summary>
        internal static string _msgSeleccionaTuMoneda {
            get {
                return ResourceManager.GetString("_msgSeleccionaTuMoneda", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Óránkénti érték (összeg) hozzáadásának lehetősége és a
        ///parkolóedény költségének megjelenítése.
        /// </summary>
        internal static string _msgSuscripcionText1 {
            get {
                return ResourceManager.GetString("_msgSuscripcionText1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mostantól válassza ki / változtassa meg az alkalmazás pénznemét.
        /// </summary>
        internal static string _msgSuscripcionText2 {
            get {
                return ResourceManager.GetString("_msgSuscripcionText2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Küldött az alkalmazás készítője értesítés. Ez megakadályozza, hogy elfelejtsük a parkolást.
        /// </summary>
        internal static string _msgSuscripcionText3 {
            get {
                return ResourceManager.GetString("_msgSuscripcionText3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A Premium funkciók havi előfizetéssel működnek. engedélyezze alkalmazásunk minden funkcióját anélkül, hogy hirdetéseket látna.
        /// </summary>
        internal static string _msgSuscripcionText4 {
            get {
                return ResourceManager.GetString("_msgSuscripcionText4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Csökkenő részletes kalkulátor és parkolás idejével.
        /// </summary>
        internal static string _msgSuscripcionText5 {
            get {
                return ResourceManager.GetString("_msgSuscripcionText5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Statisztikák és grafikonok az elmúlt évek parkolásairól.
        /// </summary>
        internal static string _msgSuscripcionText6 {
            get {
                return ResourceManager.GetString("_msgSuscripcionText6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Felhasználási feltételek.
        /// </summary>
        internal static string _msgTerminosYUso {
            get {
                return ResourceManager.GetString("_msgTerminosYUso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Értékelje a Parking Time.
        /// </summary>
        internal static string _msgValoranosApp {
            get {
                return ResourceManager.GetString("_msgValoranosApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WorkTime (az alkalmazás 2 -es verziója) Ezeknek az értékeknek fent kell maradniuk 0 ember van bent, így nem jelenik meg alkalmazkodóbb panel (csak materiál)
        ///
        ///64800000 (18 óra) Hosszabb ideig (percben) számolja ezeket az értékeket (1440 minus), hogy alkalmazkodóbb panel jelenjen meg (csak kísérleti próba).
        ///
        ///-56400000 (-16 óra) alkalmazkodó panel számára szánt idő (percben) a naptejszűrő számára.
        /// </summary>
        internal static string _msgWorkTimeConfiguracion {
            get {
                return ResourceManager.GetString("_msgWorkTimeConfiguracion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nincs internetkapcsolat..
        /// </summary>
        internal static string _needInternetToSubscripcion {
            get {
                return ResourceManager.GetString("_needInternetToSubscripcion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nem.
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
        ///   Looks up a localized string similar to Okt..
        /// </summary>
        internal static string _octubre {
            get {
                return ResourceManager.GetString("_octubre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oké.
        /// </summary>
        internal static string _ok {
            get {
                return ResourceManager.GetString("_ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ár.
        /// </summary>
        internal static string _precio {
            get {
                return ResourceManager.GetString("_precio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Óránkénti ár.
        /// </summary>
        internal static string _PrecioHora {
            get {
                return ResourceManager.GetString("_PrecioHora", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to /Óra.
        /// </summary>
        internal static string _precioXhora {
            get {
                return ResourceManager.GetString("_precioXhora", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Felvételek.
        /// </summary>
        internal static string _registros {
            get {
                return ResourceManager.GetString("_registros", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Összefoglaló.
        /// </summary>
        internal static string _resumen {
            get {
                return ResourceManager.GetString("_resumen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kijárat.
        /// </summary>
        internal static string _salida {
            get {
                return ResourceManager.GetString("_salida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Válassz egy napot.
        /// </summary>
        internal static string _seleccionaElDia {
            get {
                return ResourceManager.GetString("_seleccionaElDia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Szep..
        /// </summary>
        internal static string _septiembre {
            get {
                return ResourceManager.GetString("_septiembre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Igen.
        /// </summary>
        internal static string _si {
            get {
                return ResourceManager.GetString("_si", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nem áll rendelkezésre idő..
        /// </summary>
        internal static string _SinDatosEnPeriodo {
            get {
                return ResourceManager.GetString("_SinDatosEnPeriodo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Iratkozz fel és légy prémium.
        /// </summary>
        internal static string _suscribeteYHaztePremium {
            get {
                return ResourceManager.GetString("_suscribeteYHaztePremium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to előfizetések.
        /// </summary>
        internal static string _suscripcions {
            get {
                return ResourceManager.GetString("_suscripcions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Teljes.
        /// </summary>
        internal static string _total {
            get {
                return ResourceManager.GetString("_total", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Összes óra.
        /// </summary>
        internal static string _totalHoras {
            get {
                return ResourceManager.GetString("_totalHoras", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Teljes mennyiség.
        /// </summary>
        internal static string _TotalImporte {
            get {
                return ResourceManager.GetString("_TotalImporte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Összes felvétel.
        /// </summary>
        internal static string _totalRegistros {
            get {
                return ResourceManager.GetString("_totalRegistros", resourceCulture);
            }
        }
    }
}
