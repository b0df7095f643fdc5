[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
internal sealed class Resources
{

    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources()
    {
    }

    internal static global::System.Resources.ResourceManager GetResourceManager()
    {
        if (object.ReferenceEquals(resourceMan, null))
        {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Stopwatch.g.Properties.Resources", typeof(Resources).Assembly);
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

    internal static string GetBackup()
    {
        return GetResourceManager().GetString("Backup", resourceCulture);
    }

    internal static System.Drawing.Icon GetFavicon()
    {
        object obj = GetResourceManager().GetObject("favicon", resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }

    internal static System.Drawing.Icon GetStartbtnAlt()
    {
        object obj = GetResourceManager().GetObject("startbtn_alt", resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }

    internal static System.Drawing.Icon GetBankBtn()
    {
        object obj = GetResourceManager().GetObject("BankBtn", resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }

    internal static System.Drawing.Icon GetResetBtn()
    {
        object obj = GetResourceManager().GetObject("ResetBtn", resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }

    internal static System.Drawing.Icon GetSettingsBtn()
    {
        object obj = GetResourceManager().GetObject("SettingsBtn", resourceCulture);
        return ((System.Drawing.Icon)(obj));
    }

    internal static System.Drawing.Bitmap GetFavicon1()
    {
        object obj = GetResourceManager().GetObject("favicon1", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap GetWindowExpanded()
    {
        object obj = GetResourceManager().GetObject("WindowExpanded", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap GetAlwaysOnTop()
    {
        object obj = GetResourceManager().GetObject("AlwaysOnTop", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static System.Drawing.Bitmap GetOnTop()
    {
        object obj = GetResourceManager().GetObject("OnTop", resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
    }

    internal static string GetSetDefErrorMsg()
    {
        return GetResourceManager().GetString("SetDefErrorMsg", resourceCulture);
    }

    internal static string GetBackup1()
    {
        return GetResourceManager().GetString("Backup1", resourceCulture);
    }

    internal static string GetBackup2()
    {
        return GetResourceManager().GetString("Backup2", resourceCulture);
    }

    internal static string GetStrStart()
    {
        return GetResourceManager().GetString("strStart", resourceCulture);
    }

    internal static string GetStrRound()
    {
        return GetResourceManager().GetString("strRound", resourceCulture);
    }

    internal static string GetStrReset()
    {
        return GetResourceManager().GetString("strReset", resourceCulture);
    }
}
