namespace Intuit.Jalrato.Foundations.Component.Access
{
    /// <summary>
    /// A permission, known by its name.
    /// </summary>
    public class IxvitixPermission
    {
        private readonly string mName;

        public IxvitixPermission(string name)
        {
            mName = name;
        }

        public string Name
        {
            get { return mName; }
        }
    }
}
