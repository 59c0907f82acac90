using System.Resources;

namespace ValleRel.Infrastructure
{
    /// <summary>
    /// Reads the text of a key from the program's string resource, Properties/Strings.resx.
    /// </summary>
    public class Translator : ITranslator
    {
        static readonly ResourceManager Strings = new ResourceManager("ValleRel.Properties.Strings", typeof(Translator).Assembly);

        public string Translate(string key)
        {
            return Strings.GetString(key);
        }
    }
}
