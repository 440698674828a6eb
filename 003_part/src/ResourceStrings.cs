using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

[GeneratedCode( "System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0" )]
[DebuggerNonUserCode]
internal sealed class ResourceStrings
{
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal ResourceStrings() {
    }

    internal static ResourceManager GetResourceManager() {
        if ( Object.ReferenceEquals( resourceMan, null ) ) {
            ResourceManager temp = new ResourceManager( StringTable.GetString( 1872877615 ), typeof( ResourceStrings ).Assembly );
            resourceMan = temp;
        }
        return resourceMan;
    }

    internal static CultureInfo GetCulture() {
        return resourceCulture;
    }

    internal static void SetCulture( CultureInfo culture ) {
        resourceCulture = culture;
    }

    internal static String GetExpiredHeading() {
        return GetResourceManager().GetString( StringTable.GetString( 1872878540 ), resourceCulture );
    }

    internal static String GetExpiredDetail() {
        return GetResourceManager().GetString( StringTable.GetString( 1872878566 ), resourceCulture );
    }

    internal static String GetTrialHeading() {
        return GetResourceManager().GetString( StringTable.GetString( 1872878584 ), resourceCulture );
    }

    internal static String GetTrialDetailFormat() {
        return GetResourceManager().GetString( StringTable.GetString( 1872878482 ), resourceCulture );
    }
}
