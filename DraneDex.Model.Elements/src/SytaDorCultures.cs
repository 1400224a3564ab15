namespace DraneDex.Model.Elements
{
    /// <summary>
    /// Languages the catalogue holds texts for; tags are two-letter ISO names, as the model
    /// compares them with CultureInfo.TwoLetterISOLanguageName.
    /// </summary>
    public static class SytaDorCultures
    {
        public static readonly string[] LanguageTags = { "en", "ru" };
    }
}
