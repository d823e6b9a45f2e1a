/// <summary>
/// Stand-in for the obfuscator's hidden-string table (StringResources.jq / GetString): the table is
/// not in the tree and is not decoded; every id answers as a missing entry does (null).
/// </summary>
internal static class StringResources
{
    internal static string jq(int id)
    {
        return GetString(id);
    }

    internal static string GetString(int id)
    {
        return null;
    }
}
