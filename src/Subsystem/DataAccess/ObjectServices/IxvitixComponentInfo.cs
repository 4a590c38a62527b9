namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices
{
    /// <summary>
    /// A component whose mappings are added to the data access configuration: the path of its assembly file.
    /// </summary>
    public class IxvitixComponentInfo
    {
        private string mPathname;

        public IxvitixComponentInfo()
        {
        }

        public IxvitixComponentInfo(string pathname)
        {
            mPathname = pathname;
        }

        /// <summary>
        /// The path of the component's assembly file.
        /// </summary>
        public string Pathname
        {
            get { return mPathname; }
            set { mPathname = value; }
        }

        public override string ToString()
        {
            return mPathname;
        }
    }
}
