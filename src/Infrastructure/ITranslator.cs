/*
 * Translation contract that maps a text key to its display string.
 */
namespace ValleRel.Infrastructure
{
    public interface ITranslator
    {
        string Translate(string key);
    }
}
