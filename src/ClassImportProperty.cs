namespace Comp
{
    /// <summary>
    /// Name must equal the header text in the file; Required marks a required column; SN is the
    /// column number from 1 that CheckReady sets, with 0 meaning absent.
    /// </summary>
    public class ClassImportProperty
    {
        public string Text { get; set; }
        public string Name { get; set; }
        public bool Required { get; set; }
        public int SN { get; set; }

        public ClassImportProperty()
        {
        }

        public ClassImportProperty(string newText, string newName, bool newRequired)
        {
            Text = newText;
            Name = newName;
            Required = newRequired;
        }
    }
}
