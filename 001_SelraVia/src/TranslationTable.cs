public sealed partial class Translator
{
    private sealed partial class TranslationTable
    {
        /// <summary>
        /// Returns the translation of a lower-cased key, or the key itself when the table has none.
        /// </summary>
        public string GetText(string key)
        {
            string text;
            return this.TryGetValue(key, out text) ? text : key;
        }
    }
}
