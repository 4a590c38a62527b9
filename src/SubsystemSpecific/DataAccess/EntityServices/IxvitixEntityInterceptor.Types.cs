using NHibernate.Type;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.EntityServices
{
public sealed partial class IxvitixEntityInterceptor
{
    /// <summary>
    /// True when the type is the custom type of IxvitixCalendarUserType; a custom type is named after its user type class.
    /// </summary>
    private static bool IsUtcTimestampType(object type)
    {
        CustomType customType = type as CustomType;
        return customType != null && customType.Name.Equals(sIxvitixCalendarUserTypeName);
    }
}
}
