namespace BelmeTo
{
    /// <summary>
    /// Called for each &lt;#Tag Params&gt; of a template; the handler sets ReplaceText, which takes
    /// the tag's place in the converted HTML.
    /// </summary>
    public delegate void TOnHTMLTagEvent(object Sender, string Tag, string Params, ref string ReplaceText);
}
