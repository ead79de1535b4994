namespace ClipBoardViewer {
    /// <summary>
    /// What an extension is given and gives back: the selected entries in Values, the text to
    /// paste in Out, and IsPasteCancel to paste nothing.
    /// </summary>
    public class ExtensionArgs {
        public string[ ] Values { get; set; }
        public string Out { get; set; }
        public string Version { get; set; }
        public bool IsPasteCancel { get; set; }
    }
}
