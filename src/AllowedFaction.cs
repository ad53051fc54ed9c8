/*
 * Holds one faction name and renders it as that name followed by a semicolon, so "abc" becomes
 * "abc;".
 */
using System.Globalization;

namespace ETW_Formations_Extractor
{
    public class AllowedFaction
    {
        public string name;

        public string Name
        {
            get { return name; }
        }

        public AllowedFaction(string faction)
        {
            name = faction;
        }

        public override string ToString()
        {
            return name.ToString(CultureInfo.InvariantCulture) + ";";
        }
    }
}
