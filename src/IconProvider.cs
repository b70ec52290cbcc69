using System.Drawing;

/// <summary>
/// Stand-in for the program's hidden icon: returns the system's application icon.
/// </summary>
internal static class IconProvider {
    public static Icon GetIcon() {
        return SystemIcons.Application;
    }
}
