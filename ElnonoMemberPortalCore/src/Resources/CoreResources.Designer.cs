namespace Elnono.MemberPortal.Core.Resources {
    using System;
    using System.Reflection;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class CoreResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CoreResources() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elnono.MemberPortal.Core.Resources.CoreResources", typeof(CoreResources).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinweis auf neue App-Analysen ähnelt.
        /// </summary>
        public static string Dialog_AnalyticsUserInfo_Header {
            get {
                return ResourceManager.GetString("Dialog_AnalyticsUserInfo_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hey! Wir verwenden Google Analytics, um die Nutzungsdaten der App über Tap Tracking zu sammeln. Damit sind Sie voll kontrollierbar und können auf Wunsch in den Einstellungen auch jederzeit widerrufen werden. ähnelt.
        /// </summary>
        public static string Dialog_AnayliticsUserInfo_Message {
            get {
                return ResourceManager.GetString("Dialog_AnayliticsUserInfo_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dein PIN ist nicht sicher genug ähnelt.
        /// </summary>
        public static string Dialog_CreatePin_Label_PinIsNotSecure {
            get {
                return ResourceManager.GetString("Dialog_CreatePin_Label_PinIsNotSecure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Deine PINs stimmen nicht überein ähnelt.
        /// </summary>
        public static string Dialog_CreatePin_Label_PinNotEqual {
            get {
                return ResourceManager.GetString("Dialog_CreatePin_Label_PinNotEqual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die NEIN, BEHALTEN ähnelt.
        /// </summary>
        public static string Dialog_DeletePinConfirmation_Command_No {
            get {
                return ResourceManager.GetString("Dialog_DeletePinConfirmation_Command_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die JA, LÖSCHEN ähnelt.
        /// </summary>
        public static string Dialog_DeletePinConfirmation_Command_Yes {
            get {
                return ResourceManager.GetString("Dialog_DeletePinConfirmation_Command_Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PIN-Login löschen ähnelt.
        /// </summary>
        public static string Dialog_DeletePinConfirmation_Header {
            get {
                return ResourceManager.GetString("Dialog_DeletePinConfirmation_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie den PIN für den Login wirklich löschen? ähnelt.
        /// </summary>
        public static string Dialog_DeletePinConfirmation_Message {
            get {
                return ResourceManager.GetString("Dialog_DeletePinConfirmation_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die PIN-Login löschen ähnelt.
        /// </summary>
        public static string Dialog_DeletePinLoginConfirmation_Header {
            get {
                return ResourceManager.GetString("Dialog_DeletePinLoginConfirmation_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Service ähnelt.
        /// </summary>
        public static string Enum_EventCategory_College {
            get {
                return ResourceManager.GetString("Enum_EventCategory_College", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Extern ähnelt.
        /// </summary>
        public static string Enum_EventCategory_CompanyExternal {
            get {
                return ResourceManager.GetString("Enum_EventCategory_CompanyExternal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Intern ähnelt.
        /// </summary>
        public static string Enum_EventCategory_CompanyInternal {
            get {
                return ResourceManager.GetString("Enum_EventCategory_CompanyInternal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Messe ähnelt.
        /// </summary>
        public static string Enum_EventCategory_Fair {
            get {
                return ResourceManager.GetString("Enum_EventCategory_Fair", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Infoveranstaltung ähnelt.
        /// </summary>
        public static string Enum_EventCategory_Information {
            get {
                return ResourceManager.GetString("Enum_EventCategory_Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Projektbesuche ähnelt.
        /// </summary>
        public static string Enum_EventCategory_Projektbesuche {
            get {
                return ResourceManager.GetString("Enum_EventCategory_Projektbesuche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Alle ähnelt.
        /// </summary>
        public static string Enum_EventCategory_Unknown {
            get {
                return ResourceManager.GetString("Enum_EventCategory_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sterne2 ähnelt.
        /// </summary>
        public static string Enum_Rating_1Stars {
            get {
                return ResourceManager.GetString("Enum_Rating_1Stars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sterne3 ähnelt.
        /// </summary>
        public static string Enum_Rating_2Stars {
            get {
                return ResourceManager.GetString("Enum_Rating_2Stars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sterne4 ähnelt.
        /// </summary>
        public static string Enum_Rating_3Stars {
            get {
                return ResourceManager.GetString("Enum_Rating_3Stars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sterne5 ähnelt.
        /// </summary>
        public static string Enum_Rating_4Stars {
            get {
                return ResourceManager.GetString("Enum_Rating_4Stars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fünf Sterne ähnelt.
        /// </summary>
        public static string Enum_Rating_5Stars {
            get {
                return ResourceManager.GetString("Enum_Rating_5Stars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die (Bitte senden Sie als Anhang einen Screenshot der Fehlermeldung.
        ///
        ///Fehlermeldung: {0} {1}
        ///Datenschutzbestimmung: {2}
        ///CALVATOR-App-Version: {3}
        ///Mitglied: {4}
        ///Firma: {5}
        ///iOS-Version: {6}
        ///Tablettyp: {7}) ähnelt.
        /// </summary>
        public static string Mail_Body {
            get {
                return ResourceManager.GetString("Mail_Body", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge für die Adresse des Impressums.
        /// </summary>
        public static string Url_Imprint {
            get {
                return ResourceManager.GetString("Url_Imprint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge für die Adresse der Datenschutzerklärung.
        /// </summary>
        public static string Url_Privacy {
            get {
                return ResourceManager.GetString("Url_Privacy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Navigation fehlgeschlagen ähnelt.
        /// </summary>
        public static string UserMessage_Browser_Header_NavigationFailed {
            get {
                return ResourceManager.GetString("UserMessage_Browser_Header_NavigationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Laden der Seite ist ein Fehler aufgetreten. Bitte prüfen ähnelt.
        /// </summary>
        public static string UserMessage_Browser_Message_BrowserViewNavigationFailed {
            get {
                return ResourceManager.GetString("UserMessage_Browser_Message_BrowserViewNavigationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Navigation konnte nicht durchgeführt werden. Bitte prüfen Sie Ihre Daten. ähnelt.
        /// </summary>
        public static string UserMessage_CanNotOpenNavigationUrl_Message {
            get {
                return ResourceManager.GetString("UserMessage_CanNotOpenNavigationUrl_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Rufnummer kann leider nicht aufgebaut werden. Bitte prüfen Sie Ihre Daten. ähnelt.
        /// </summary>
        public static string UserMessage_CanNotOpenPhoneNumber_Message {
            get {
                return ResourceManager.GetString("UserMessage_CanNotOpenPhoneNumber_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Browser kann nicht geöffnet werden. Bitte prüfen Sie Ihre Daten. ähnelt.
        /// </summary>
        public static string UserMessage_CanNotOpenWebUrl_Message {
            get {
                return ResourceManager.GetString("UserMessage_CanNotOpenWebUrl_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anmeldung fehlgeschlagen ähnelt.
        /// </summary>
        public static string UserMessage_ErrorAuthenticationFailed_Message {
            get {
                return ResourceManager.GetString("UserMessage_ErrorAuthenticationFailed_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Für die Benutzung dieser Funktion wird eine gültige Netzwerkverbindung benötigt. Bitte prüfen Sie Ihre Einstellungen. ähnelt.
        /// </summary>
        public static string UserMessage_ErrorNoNetworkConnectivity_Message {
            get {
                return ResourceManager.GetString("UserMessage_ErrorNoNetworkConnectivity_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die App konnte keine eigene E-Mail versenden. Bitte versuchen Sie es später noch einmal. ähnelt.
        /// </summary>
        public static string UserMessage_ErrorUnableToOpenChannel_Message {
            get {
                return ResourceManager.GetString("UserMessage_ErrorUnableToOpenChannel_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es gibt aktuelle News im Mitgliederportal. Schauen Sie sich Neues an ... ähnelt.
        /// </summary>
        public static string UserMessage_NotifyNewNews_Message {
            get {
                return ResourceManager.GetString("UserMessage_NotifyNewNews_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Impressum ähnelt.
        /// </summary>
        public static string View_About_Header {
            get {
                return ResourceManager.GetString("View_About_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die App-Version: ähnelt.
        /// </summary>
        public static string View_About_Label_AppVersion {
            get {
                return ResourceManager.GetString("View_About_Label_AppVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge für die E-Mail-Adresse für Feedback.
        /// </summary>
        public static string View_About_Label_FeedbackEmailAdress {
            get {
                return ResourceManager.GetString("View_About_Label_FeedbackEmailAdress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CALVATOR App Feedback ähnelt.
        /// </summary>
        public static string View_About_Label_FeedbackEmailSubject {
            get {
                return ResourceManager.GetString("View_About_Label_FeedbackEmailSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge für die E-Mail-Adresse des Supports.
        /// </summary>
        public static string View_About_Label_SupportEmailAdress {
            get {
                return ResourceManager.GetString("View_About_Label_SupportEmailAdress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CALVATOR App - Fehlermeldung bei Datenübertragung ähnelt.
        /// </summary>
        public static string View_About_Label_SupportEmailSubject {
            get {
                return ResourceManager.GetString("View_About_Label_SupportEmailSubject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Browser ähnelt.
        /// </summary>
        public static string View_Browser_Header {
            get {
                return ResourceManager.GetString("View_Browser_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Veranstaltungsdetails ähnelt.
        /// </summary>
        public static string View_EventDetails_Header {
            get {
                return ResourceManager.GetString("View_EventDetails_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Veranstaltungen ähnelt.
        /// </summary>
        public static string View_Events_Header {
            get {
                return ResourceManager.GetString("View_Events_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurden keine anstehenden Veranstaltungen gefunden ähnelt.
        /// </summary>
        public static string View_Events_Label_EmptyResult {
            get {
                return ResourceManager.GetString("View_Events_Label_EmptyResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es wurden keine anstehenden Veranstaltungen für das gewählte Filter gefunden ähnelt.
        /// </summary>
        public static string View_Events_Label_EmptyResultFiltered {
            get {
                return ResourceManager.GetString("View_Events_Label_EmptyResultFiltered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Login ähnelt.
        /// </summary>
        public static string View_Login_Header {
            get {
                return ResourceManager.GetString("View_Login_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die News ähnelt.
        /// </summary>
        public static string View_News_Header {
            get {
                return ResourceManager.GetString("View_News_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die News ähnelt.
        /// </summary>
        public static string View_NewsDetails_Header {
            get {
                return ResourceManager.GetString("View_NewsDetails_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bewerten ähnelt.
        /// </summary>
        public static string View_Rating_Header {
            get {
                return ResourceManager.GetString("View_Rating_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string View_Settings_Header {
            get {
                return ResourceManager.GetString("View_Settings_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Start ähnelt.
        /// </summary>
        public static string View_Start_Header {
            get {
                return ResourceManager.GetString("View_Start_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Videodetails ähnelt.
        /// </summary>
        public static string View_VideoDetails_Header {
            get {
                return ResourceManager.GetString("View_VideoDetails_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Video konnte nicht geladen werden ähnelt.
        /// </summary>
        public static string View_Videos_CouldNotLoadVideo {
            get {
                return ResourceManager.GetString("View_Videos_CouldNotLoadVideo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Media Center ähnelt.
        /// </summary>
        public static string View_Videos_Header {
            get {
                return ResourceManager.GetString("View_Videos_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leider konnten keine Videos gefunden werden. ähnelt.
        /// </summary>
        public static string View_Videos_Label_ResultIsEmpty {
            get {
                return ResourceManager.GetString("View_Videos_Label_ResultIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mal angesehen ähnelt.
        /// </summary>
        public static string View_Videos_ViewsLabel {
            get {
                return ResourceManager.GetString("View_Videos_ViewsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Who is Who ähnelt.
        /// </summary>
        public static string View_WhoIsWho_Header {
            get {
                return ResourceManager.GetString("View_WhoIsWho_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leider konnten zu Ihrer Suche mit den eingegebenen Kriterien keine Treffer gefunden werden. Bitte prüfen Sie Ihre Suchkriterien ähnelt.
        /// </summary>
        public static string View_WhoIsWho_Label_ResultIsEmpty {
            get {
                return ResourceManager.GetString("View_WhoIsWho_Label_ResultIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte geben Sie einen Suchbegriff ein. ähnelt.
        /// </summary>
        public static string View_WhoIsWho_Label_SearchTermIsInvalid {
            get {
                return ResourceManager.GetString("View_WhoIsWho_Label_SearchTermIsInvalid", resourceCulture);
            }
        }
    }
}
