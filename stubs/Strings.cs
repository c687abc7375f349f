// Stand-in for the hidden string table that App.Interop and ImageAdjuster read through
// Strings.Get(id). Its values are hidden and stay hidden: this holds no table and decodes nothing.
// Every id answers a placeholder that shows the id and nothing else, "id|id", whose one '|' keeps
// it usable where the forms set it as a file dialog filter; it is also a non-null list item, font
// name and resource key (an unknown key answers null).
internal static class Strings
{
    internal static string Get(int id)
    {
        return id + "|" + id;
    }
}
