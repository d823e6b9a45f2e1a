using System.Collections.Generic;
using System.Text;

namespace Devart.Dac
{
    public partial class TSQLInfo
    {
        /// <summary>
        /// Splits a qualified name at the dots outside quotes: the last part is the table, the one
        /// before it the schema, the one before that the catalog. Each part is unquoted.
        /// </summary>
        public virtual void SplitObjectName(string Name, ref TExtTableInfo Info)
        {
            List<string> Parts = new List<string>();
            StringBuilder Part = new StringBuilder();
            char Quote = '\0';
            foreach (char c in Name ?? "")
            {
                if (Quote != '\0')
                {
                    if (c == Quote || (Quote == LeftQuote() && c == RightQuote()))
                        Quote = '\0';
                }
                else if (c == LeftQuote() || c == '"' || c == '`')
                    Quote = c;
                else if (c == '.')
                {
                    Parts.Add(UnQuote(Part.ToString()));
                    Part.Length = 0;
                    continue;
                }
                Part.Append(c);
            }
            Parts.Add(UnQuote(Part.ToString()));
            Info.Table = Parts[Parts.Count - 1];
            Info.Schema = Parts.Count > 1 ? Parts[Parts.Count - 2] : "";
            Info.Catalog = Parts.Count > 2 ? Parts[Parts.Count - 3] : "";
        }
    }
}
