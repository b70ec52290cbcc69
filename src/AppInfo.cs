using System;
using System.Windows.Forms;

/// <summary>
/// Product, version and company, as the assembly states them.
/// </summary>
internal static class AppInfo {
    public static String GetProductName() {
        return Application.ProductName;
    }

    public static String GetProductVersion() {
        return Application.ProductVersion;
    }

    public static String GetCompanyName() {
        return Application.CompanyName;
    }
}
