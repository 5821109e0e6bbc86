namespace PhoneManagerNortel
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;
    
    
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    internal class EmbeddedResource
    {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        internal EmbeddedResource()
        {
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("PhoneManagerNortel.EmbeddedResource", typeof(EmbeddedResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        internal static string ID_CMD_CONFIGURA_TAPI_DE
        {
            get
            {
                return ResourceManager.GetString("ID_CMD_CONFIGURA_TAPI_DE", resourceCulture);
            }
        }
        
        internal static string ID_CMD_CONFIGURA_TAPI_EN
     {
            get
            {
                return ResourceManager.GetString("ID_CMD_CONFIGURA_TAPI_EN", resourceCulture);
            }
        }
        
        internal static string ID_CMD_CONFIGURA_TAPI_ES
     {
            get
            {
                return ResourceManager.GetString("ID_CMD_CONFIGURA_TAPI_ES", resourceCulture);
            }
        }
        
        internal static string ID_CMD_CONFIGURA_TAPI_FR
     {
            get
            {
                return ResourceManager.GetString("ID_CMD_CONFIGURA_TAPI_FR", resourceCulture);
            }
        }
        
        internal static string ID_CMD_CONFIGURA_TAPI_IT
     {
            get
            {
                return ResourceManager.GetString("ID_CMD_CONFIGURA_TAPI_IT", resourceCulture);
            }
        }
        
        internal static string ID_LBL_DISPOSITIVO_TAPI_DE
     {
            get
            {
                return ResourceManager.GetString("ID_LBL_DISPOSITIVO_TAPI_DE", resourceCulture);
            }
        }
        
        internal static string ID_LBL_DISPOSITIVO_TAPI_EN
     {
            get
            {
                return ResourceManager.GetString("ID_LBL_DISPOSITIVO_TAPI_EN", resourceCulture);
            }
        }
        
        internal static string ID_LBL_DISPOSITIVO_TAPI_ES
     {
            get
            {
                return ResourceManager.GetString("ID_LBL_DISPOSITIVO_TAPI_ES", resourceCulture);
            }
        }
        
        internal static string ID_LBL_DISPOSITIVO_TAPI_FR
     {
            get
            {
                return ResourceManager.GetString("ID_LBL_DISPOSITIVO_TAPI_FR", resourceCulture);
            }
        }
        
        internal static string ID_LBL_DISPOSITIVO_TAPI_IT
     {
            get
            {
                return ResourceManager.GetString("ID_LBL_DISPOSITIVO_TAPI_IT", resourceCulture);
            }
        }
        
        internal static string IDS_DESCRIZIONE_PLUGIN_DE
     {
            get
            {
                return ResourceManager.GetString("IDS_DESCRIZIONE_PLUGIN_DE", resourceCulture);
            }
        }
        
        internal static string IDS_DESCRIZIONE_PLUGIN_EN
     {
            get
            {
                return ResourceManager.GetString("IDS_DESCRIZIONE_PLUGIN_EN", resourceCulture);
            }
        }
        
        internal static string IDS_DESCRIZIONE_PLUGIN_ES
     {
            get
            {
                return ResourceManager.GetString("IDS_DESCRIZIONE_PLUGIN_ES", resourceCulture);
            }
        }
        
        internal static string IDS_DESCRIZIONE_PLUGIN_FR
     {
            get
            {
                return ResourceManager.GetString("IDS_DESCRIZIONE_PLUGIN_FR", resourceCulture);
            }
        }
        
        internal static string IDS_DESCRIZIONE_PLUGIN_IT
     {
            get
            {
                return ResourceManager.GetString("IDS_DESCRIZIONE_PLUGIN_IT", resourceCulture);
            }
        }
        
        internal static string IDS_MESSAGGIO_NORTEL_NON_PRESENTE_DE
     {
            get
            {
                return ResourceManager.GetString("IDS_MESSAGGIO_NORTEL_NON_PRESENTE_DE", resourceCulture);
            }
        }
        
        internal static string IDS_MESSAGGIO_NORTEL_NON_PRESENTE_EN
     {
            get
            {
                return ResourceManager.GetString("IDS_MESSAGGIO_NORTEL_NON_PRESENTE_EN", resourceCulture);
            }
        }
        
        internal static string IDS_MESSAGGIO_NORTEL_NON_PRESENTE_ES
     {
            get
            {
                return ResourceManager.GetString("IDS_MESSAGGIO_NORTEL_NON_PRESENTE_ES", resourceCulture);
            }
        }
        
        internal static string IDS_MESSAGGIO_NORTEL_NON_PRESENTE_FR
     {
            get
            {
                return ResourceManager.GetString("IDS_MESSAGGIO_NORTEL_NON_PRESENTE_FR", resourceCulture);
            }
        }
        
        internal static string IDS_MESSAGGIO_NORTEL_NON_PRESENTE_IT
     {
            get
            {
                return ResourceManager.GetString("IDS_MESSAGGIO_NORTEL_NON_PRESENTE_IT", resourceCulture);
            }
        }
        
        internal static string IDS_TIT_MESSAGGIO_DE
     {
            get
            {
                return ResourceManager.GetString("IDS_TIT_MESSAGGIO_DE", resourceCulture);
            }
        }
        
        internal static string IDS_TIT_MESSAGGIO_EN
     {
            get
            {
                return ResourceManager.GetString("IDS_TIT_MESSAGGIO_EN", resourceCulture);
            }
        }
        
        internal static string IDS_TIT_MESSAGGIO_ES
     {
            get
            {
                return ResourceManager.GetString("IDS_TIT_MESSAGGIO_ES", resourceCulture);
            }
        }
        
        internal static string IDS_TIT_MESSAGGIO_FR
     {
            get
            {
                return ResourceManager.GetString("IDS_TIT_MESSAGGIO_FR", resourceCulture);
            }
        }
        
        internal static string IDS_TIT_MESSAGGIO_IT
     {
            get
            {
                return ResourceManager.GetString("IDS_TIT_MESSAGGIO_IT", resourceCulture);
            }
        }
    }
}
