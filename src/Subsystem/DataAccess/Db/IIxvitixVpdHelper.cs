namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Db
{
    /// <summary>
    /// Tells whether the data source is Oracle and has virtual private databases enabled.
    /// </summary>
    public interface IIxvitixVpdHelper
    {
        bool IsOracle();

        bool IsVpdEnabled();
    }
}
