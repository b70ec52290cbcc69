using System;

/// <summary>
/// Stand-in for the program's hidden string table: it decodes nothing and returns the id in
/// brackets, so every hidden text shows as "[id]".
/// </summary>
internal static class ResourceStrings {
    public static String GetString(Int32 id) {
        return "[" + id + "]";
    }
}
