namespace Jaldavik.HexEditorTools.Resources {
    /// <summary>
    ///   Třída zdroje se žádoucím přetypováním apod. vyžádána třídou StronglyTypedResourceBuilder
    ///   pro nástroj System.Resource.Tools.
    ///   Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a znovu spusťte program ResGen
    ///   bez uvedené volby /str nebo znovu sestavte projekt VS.
    ///</summary>
    // Tato třída byla vygenerována třídou StronglyTypedResourceBuilder.
    // pomocí takového nástroje, jako je ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a spusŕte ResGen
    // opět s parametrem /str nebo znovu zkompilujte projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Vrací instanci ResourceManager ukládanou v mezipaměti, kterou tato třída používá.
        ///</summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Jaldavik.HexEditorTools.Resources.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Umožňuje u všech prostředků, kterým se provádí vyhledání, nastavit vlastnost
        ///   CurrentUICulture aktuálního vlákna.
        ///</summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string FileUntitled {
            get {
                return ResourceManager.GetString("FileUntitled", resourceCulture);
            }
        }
        
        internal static string FilterSave {
            get {
                return ResourceManager.GetString("FilterSave", resourceCulture);
            }
        }
        
        internal static string InfoSearchItemNotFound {
            get {
                return ResourceManager.GetString("InfoSearchItemNotFound", resourceCulture);
            }
        }
        
        internal static string QuestTruncate {
            get {
                return ResourceManager.GetString("QuestTruncate", resourceCulture);
            }
        }
        
        internal static string TooltipUntitled {
            get {
                return ResourceManager.GetString("TooltipUntitled", resourceCulture);
            }
        }
    }
}
