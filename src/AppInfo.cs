using System;
using System.Windows.Forms;

/// <summary>
/// Product, version and company, as the assembly states them.
/// </summary>
internal static class AppInfo {
    public static String ih() {
        return Application.ProductName;
    }

    public static String jy() {
        return Application.ProductVersion;
    }

    public static String ka() {
        return Application.CompanyName;
    }
}
