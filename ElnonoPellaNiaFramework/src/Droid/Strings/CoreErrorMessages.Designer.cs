namespace Elnono.PellaNia.Framework.Droid.Strings {
    /// <summary>
    ///   Une classe de ressource fortement typée une classe de ressource fortement typée pour la recherche des chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CoreErrorMessages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CoreErrorMessages() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elnono.PellaNia.Framework.Droid.Strings.CoreErrorMessages", typeof(CoreErrorMessages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        ///   Recherche une chaîne localisée semblable à La requête est interdite.
        /// </summary>
        internal static string Authentication_ForbiddenRequest {
            get {
                return ResourceManager.GetString("Authentication_ForbiddenRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Droits d&apos;accès insuffisants.
        /// </summary>
        internal static string Authentication_InsufficientRights {
            get {
                return ResourceManager.GetString("Authentication_InsufficientRights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;identifiant et/ou le mot de passe sont manquants.
        /// </summary>
        internal static string Authentication_MissingCredentials {
            get {
                return ResourceManager.GetString("Authentication_MissingCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nom d&apos;utilisateur et/ou le mot de passe du proxy sont manquants.
        /// </summary>
        internal static string Authentication_MissingProxyCredentials {
            get {
                return ResourceManager.GetString("Authentication_MissingProxyCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur d&apos;authentification s&apos;est produite.
        /// </summary>
        internal static string Authentication_Unknown {
            get {
                return ResourceManager.GetString("Authentication_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Certificat non trouvé.
        /// </summary>
        internal static string Certificate_NotFound {
            get {
                return ResourceManager.GetString("Certificate_NotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échec de l&apos;enregistrement du certificat client.
        /// </summary>
        internal static string Certificate_UnableToImport {
            get {
                return ResourceManager.GetString("Certificate_UnableToImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Certificat invalide.
        /// </summary>
        internal static string Certificate_Unknown {
            get {
                return ResourceManager.GetString("Certificate_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La ressource demandée est en conflict avec le service.
        /// </summary>
        internal static string Communication_Conflict {
            get {
                return ResourceManager.GetString("Communication_Conflict", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune connexion disponible.
        ///Veuillez vérifier que le service est correctement configuré....
        /// </summary>
        internal static string Communication_NoConnectionAvailable {
            get {
                return ResourceManager.GetString("Communication_NoConnectionAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Service non disponible.
        ///Veuillez patienter et réessayer dans quelques instants ....
        /// </summary>
        internal static string Communication_ServiceNotAvailable {
            get {
                return ResourceManager.GetString("Communication_ServiceNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Temps de réponse du service dépassé.
        ///Merci de rééssayer dans quelques instants....
        /// </summary>
        internal static string Communication_Timeout {
            get {
                return ResourceManager.GetString("Communication_Timeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le service a renvoyé une donnée inconnue.
        /// </summary>
        internal static string Communication_UnexpectedAnswerFromService {
            get {
                return ResourceManager.GetString("Communication_UnexpectedAnswerFromService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur inconnue est survenue lors de l&apos;accès au service.
        /// </summary>
        internal static string Communication_Unknown {
            get {
                return ResourceManager.GetString("Communication_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les informations de connexion ne sont pas valident....
        /// </summary>
        internal static string Configuration_CredentialsNotValid {
            get {
                return ResourceManager.GetString("Configuration_CredentialsNotValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre profil par défaut n&apos;est pas valide.
        ///Un nouveau profil doit être créé....
        /// </summary>
        internal static string Configuration_DefaultCredentialsNotValid {
            get {
                return ResourceManager.GetString("Configuration_DefaultCredentialsNotValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échec du proxy lors de l&apos;accès au service.
        ///Merci de vérifier la configuration de votre profil....
        /// </summary>
        internal static string Configuration_InvalidProxy {
            get {
                return ResourceManager.GetString("Configuration_InvalidProxy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;URL du service ne peut être atteint...
        /// </summary>
        internal static string Configuration_InvalidServiceUrl {
            get {
                return ResourceManager.GetString("Configuration_InvalidServiceUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur inconnue est survenue en mettant en place la configuration.
        /// </summary>
        internal static string Configuration_Unknown {
            get {
                return ResourceManager.GetString("Configuration_Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette donnée n&apos;est plus accessible....
        /// </summary>
        internal static string Data_DataIsExpired {
            get {
                return ResourceManager.GetString("Data_DataIsExpired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette donnée n&apos;existe pas dans notre service....
        /// </summary>
        internal static string Data_DataNotFound {
            get {
                return ResourceManager.GetString("Data_DataNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Oui.
        /// </summary>
        internal static string Domain_Yes {
            get {
                return ResourceManager.GetString("Domain_Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;achat a échoué!.
        /// </summary>
        internal static string Purchase_Common {
            get {
                return ResourceManager.GetString("Purchase_Common", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le produit n&apos;a pas pu être retrouvé!.
        /// </summary>
        internal static string Purchase_ProductNotFound {
            get {
                return ResourceManager.GetString("Purchase_ProductNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur inconnue.
        /// </summary>
        internal static string UnknownError {
            get {
                return ResourceManager.GetString("UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Champs requis.
        /// </summary>
        internal static string Validation_IsRequired {
            get {
                return ResourceManager.GetString("Validation_IsRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Champs trop long.
        /// </summary>
        internal static string Validation_TooLong {
            get {
                return ResourceManager.GetString("Validation_TooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Champs trop court.
        /// </summary>
        internal static string Validation_TooShort {
            get {
                return ResourceManager.GetString("Validation_TooShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Champs non valide.
        /// </summary>
        internal static string Validation_Unknown {
            get {
                return ResourceManager.GetString("Validation_Unknown", resourceCulture);
            }
        }
    }
}
