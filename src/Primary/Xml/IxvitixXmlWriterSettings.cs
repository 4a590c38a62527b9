namespace Intuit.Jalrato.Foundations.Primary.Xml
{
    /// <summary>
    /// How an IxvitixXmlWriter lays out what it writes.
    /// </summary>
    public sealed class IxvitixXmlWriterSettings
    {
        private bool mIndented;

        internal IxvitixXmlWriterSettings()
        {
        }

        /// <summary>
        /// Whether each element starts on a line of its own, indented by its depth.
        /// </summary>
        public bool Indented
        {
            get { return mIndented; }
            set { mIndented = value; }
        }
    }
}
