namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity
{
    /// <summary>
    /// Values of dynamic properties, each held as a string in a numbered slot.
    /// </summary>
    public interface IIxvitixDynamicValues
    {
        /// <summary>
        /// Sets the value of the slot as a string.
        /// </summary>
        void SetDataValue(int index, string valueString);

        /// <summary>
        /// Gets the value of the slot as a string.
        /// </summary>
        string GetDataValue(int index);
    }
}
