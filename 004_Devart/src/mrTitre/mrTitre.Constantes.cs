namespace mrTitre
{
    /// <summary>The HTML tags around the body of a title written in HTML.</summary>
    internal static class acy
    {
        public const string body = "<body>";
        public const string SlashBody = "</body>";
    }
}
