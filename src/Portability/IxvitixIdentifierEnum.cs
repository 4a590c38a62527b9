namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Base of the enumeration classes whose values carry a numeric identifier and a name.
    /// </summary>
    public abstract class IxvitixIdentifierEnum
    {
        private readonly int mId;
        private readonly string mName;

        protected IxvitixIdentifierEnum(int id, string name)
        {
            mId = id;
            mName = name;
        }

        public int Id
        {
            get { return mId; }
        }

        public override string ToString()
        {
            return mName;
        }
    }
}
