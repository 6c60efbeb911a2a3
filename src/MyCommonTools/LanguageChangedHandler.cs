namespace MyCommonTools
{
    /// <summary>
    /// Call back function when the language is changed
    /// </summary>
    public delegate bool LanguageChangedHandler();
}
