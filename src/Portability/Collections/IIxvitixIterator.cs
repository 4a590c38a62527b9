namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    /// <summary>
    /// Walks the items of a collection once, in order.
    /// </summary>
    public interface IIxvitixIterator<T>
    {
        bool HasNext();

        T Next();
    }
}
