namespace CYLATRO.Wawi.Style.Controls.Markdown
{
    /// <summary>Markdown building blocks for texts shown in the program's markdown-capable message boxes.</summary>
    public static class MarkdownConstants
    {
        /// <summary>A hard line break (two spaces before the new line).</summary>
        public const string NewLine = "  \n";
    }
}
