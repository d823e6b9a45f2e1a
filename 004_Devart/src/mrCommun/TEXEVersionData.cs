namespace mrCommun
{
    /// <summary>The version information of an executable file (GetEXEVersionData); no caller reads its fields.</summary>
    public struct TEXEVersionData
    {
    }
}
