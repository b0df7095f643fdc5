[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
internal sealed class Resources2
{

    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources2()
    {
    }

    internal static global::System.Resources.ResourceManager GetResourceManager()
    {
        if (object.ReferenceEquals(resourceMan, null))
        {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Stopwatch.g.Properties.Resources", typeof(Resources2).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }

    internal static global::System.Globalization.CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    internal static void SetResourceCulture(global::System.Globalization.CultureInfo value)
    {
        resourceCulture = value;
    }

    internal static string GetText()
    {
        return GetResourceManager().GetString("Backup", resourceCulture);
    }

    internal static System.Drawing.Icon GetIcon1()
    {
        object obj = GetResourceManager().GetObject("favicon", resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }

    internal static System.Drawing.Icon GetIcon2()
    {
        object obj = GetResourceManager().GetObject("startbtn_alt", resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }

    internal static System.Drawing.Icon GetIcon3()
    {
        object obj = GetResourceManager().GetObject("BankBtn", resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }

    internal static System.Drawing.Icon GetIcon4()
    {
        object obj = GetResourceManager().GetObject("ResetBtn", resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }

    internal static System.Drawing.Icon GetIcon5()
    {
        object obj = GetResourceManager().GetObject("SettingsBtn", resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }

    internal static System.Drawing.Bitmap GetBitmap1()
    {
        object obj = GetResourceManager().GetObject("favicon1", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap GetBitmap2()
    {
        object obj = GetResourceManager().GetObject("WindowExpanded", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap GetBitmap3()
    {
        object obj = GetResourceManager().GetObject("AlwaysOnTop", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap GetBitmap4()
    {
        object obj = GetResourceManager().GetObject("OnTop", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static string GetString1()
    {
        return GetResourceManager().GetString("SetDefErrorMsg", resourceCulture);
    }

    internal static string GetString2()
    {
        return GetResourceManager().GetString("Backup1", resourceCulture);
    }

    internal static string GetString3()
    {
        return GetResourceManager().GetString("Backup2", resourceCulture);
    }

    internal static string GetString4()
    {
        return GetResourceManager().GetString("strStart", resourceCulture);
    }

    internal static string GetString5()
    {
        return GetResourceManager().GetString("strRound", resourceCulture);
    }

    internal static string GetString6()
    {
        return GetResourceManager().GetString("strReset", resourceCulture);
    }
}
