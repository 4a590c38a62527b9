/*
 * Fills audit properties on entities as they are saved and updated. OnSave and OnUpdate receive
 * the property names, types and state as parallel arrays. They find each audit property by name
 * through FindPropertyIndex, write into the state array, and return true to report that the state
 * changed. The user id comes from the current IxvitixPrincipal and the timestamp from
 * IxvitixTypeConversionUtilities.Now. One shared instance is exposed through Instance, and OnLoad
 * and OnDelete change nothing.
 */
using System;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices.DynamicEntity;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.Util;
using Intuit.Jalrato.Foundations.Portability.Security;
using Intuit.Jalrato.Foundations.Portability.Util;
using NHibernate.Type;
using NHibernate;

using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.EntityServices
{
public sealed partial class IxvitixEntityInterceptor: IxvitixDataAccessEmptyInterceptor
{
    #region instance

    /// <summary>
    /// The single shared instance; the private constructor below prevents any others.
    /// </summary>
    private static readonly IxvitixEntityInterceptor sInterceptor = new IxvitixEntityInterceptor();

    private IxvitixEntityInterceptor()
    {
    }

    /// <summary>
    /// Used only to name the expected type in exception messages when an audit date fails the type
    /// check.
    /// </summary>
    private static readonly Type sDefaultDateType = typeof(CustomType);
    private static readonly string sIxvitixCalendarUserTypeName = typeof(IxvitixCalendarUserType).Name;

    public static IxvitixEntityInterceptor Instance
    {
        get { return sInterceptor; }
    }

    /// <summary>
    /// These must match the mapped property names exactly, since FindPropertyIndex compares
    /// case-sensitively.
    /// </summary>
    private const string CreatorIdPropertyName = "CreatorId";
    private const string CreatedDatePropertyName = "CreatedDate";
    private const string ModifierIdPropertyName = "ModifierId";
    private const string ModifiedDatePropertyName = "ModifiedDate";

    #endregion


    #region ILifecycle Members

    public sealed override bool OnSave(Object obj, Object id, Object[] state, string[] propertyNames, Object[] types)
    {

        bool modified = false;

        // With no current principal the user id stays null, and null is then written to CreatorId
        // and ModifierId.
        IxvitixPrincipal sp = IxvitixPrincipal.Current;

        string userid = null;

        if (sp != null)
        {
            userid = sp.Id;
        }

        // Only entities and dynamic entity data are stamped; any other object passes through with
        // false.
        if (obj is IxvitixEntity || obj is IxvitixDynamicEntityData)
        {
            // Custom specialization data returns before any lookup, so it needs none of the audit
            // properties.
            if (obj is IxvitixDynamicCustomSpecializationData )
            {
                return false;
            }

            IxvitixCalendar cal = IxvitixTypeConversionUtilities.ConvertDateTimeToIxvitixCalendar(IxvitixTypeConversionUtilities.Now);
            

            //CreatedDate
            // if Entity someone saved it so it was a creation event but
            // client code could insert other values for these fields so
            // only overwrite them if they are not set to a value
            bool datemodified = SetCreatedDate(state, propertyNames, types, cal);

            // CreatorId is written only when CreatedDate was null and was filled here, so a
            // creator supplied together with its date is kept.
            if (!modified) {
                if (datemodified) {
                   modified = datemodified;
                   SetCreatorId(state, propertyNames, userid);
                }

            }

            // Unlike CreatedDate, ModifiedDate is overwritten on every save. SetModifiedDate
            // either returns true or throws, so modified is true past this point and ModifierId is
            // always set.
            datemodified = SetModifiedDate(state, propertyNames, types, cal);

            if (!modified) {
                if (datemodified) {
                    modified = datemodified;
                }
            }
            
            if (modified) {
                SetModifierId(state, propertyNames, userid);
            }
            }
        // return true to indicate a modification to the state of the object
        return modified;
    }

    /// <summary>
    /// Returns true only when CreatedDate exists, passes the type check and is null. A missing
    /// property or a failed type check throws CallbackException, which propagates out of the save.
    /// </summary>
    private static bool SetCreatedDate(object[] state, string[] propertyNames, object[] types, IxvitixCalendar value)
    {
        bool modified = false;

        int index = FindPropertyIndex(propertyNames, CreatedDatePropertyName);
        if (index != -1)
        {
            if (IsUtcTimestampType(types[index]) )
            {
                if (state[index] == null)
                {
                    state[index] = value;
                    modified = true;
                }
            }
            else
            {
                throw new CallbackException("Property CreatedDate is not of type " + sDefaultDateType.Name);
            }
        }
        else
        {
            throw new CallbackException("Property CreatedDate not found");
        }

        return modified;
    }

    /// <summary>
    /// Overwrites CreatorId unconditionally; the caller decides when to call it. A missing property
    /// throws.
    /// </summary>
    private static void SetCreatorId(object[] state, string[] propertyNames, string value)
    {
        int index = FindPropertyIndex(propertyNames, CreatorIdPropertyName);
        if (index != -1)
        {
            state[index] = value;
            return;
        }
        throw new CallbackException("Property CreatorId not found");
    }

    private static void SetModifierId(object[] state, string[] propertyNames, string value)
    {
        int index = FindPropertyIndex(propertyNames, ModifierIdPropertyName);
        if (index != -1)
        {
            state[index] = value;
            return;
        }
        throw new CallbackException("Property ModifierId not found");
    }

    public sealed override bool OnUpdate(Object obj, Object id, Object[] currentState,
        Object[] previousState, string[] propertyNames, Object[] types)
    {

        bool modified = false;


        IxvitixPrincipal sp = IxvitixPrincipal.Current;

        string userid = null;

        if (sp != null)
        {
            userid = sp.Id;
        }

        // Only IxvitixEntity is stamped here; dynamic entity data, which OnSave accepts, passes
        // through an update with false.
        if (obj is IxvitixEntity)
        {
            IxvitixCalendar cal = IxvitixTypeConversionUtilities.ConvertDateTimeToIxvitixCalendar(IxvitixTypeConversionUtilities.Now);

            // Only currentState is changed; previousState is left as it was.
            bool datemodified = SetModifiedDate(currentState, propertyNames, types, cal);

            if (!modified)
            {
                if (datemodified)
                {
                    modified = datemodified;
                }

            }
            
            
            // As in OnSave, modified is true whenever SetModifiedDate returns, so ModifierId is
            // refreshed on each update.
            if (modified) {
                SetModifierId(currentState, propertyNames, userid );
            }
        }

        // return true to indicate a modification to the state of the object
        return modified;
    }

    /// <summary>
    /// Always overwrites ModifiedDate and returns true when the property exists and passes the type
    /// check; otherwise it throws CallbackException.
    /// </summary>
    private static bool SetModifiedDate(object[] states, string[] propertyNames, object[] types, IxvitixCalendar value)
    {
        bool modified = false;

        int index = FindPropertyIndex(propertyNames, ModifiedDatePropertyName);
        if (index != -1)
        {
            if (IsUtcTimestampType(types[index]) )
            {
                states[index] = value;
                modified = true;
            }
            else
            {
                throw new CallbackException("Property ModifiedDate is not of type " + sDefaultDateType.Name);
            }
        }
        else
        {
            throw new CallbackException("Property ModifiedDate not found");
        }

        return modified;
    }

    /// <summary>
    /// A linear scan that returns the first exact match, or -1. For the names ["Name",
    /// "CreatedDate", "ModifiedDate"] and "CreatedDate", it returns 1.
    /// </summary>
    private static int FindPropertyIndex(string[] propertyNames, string propertyName)
    {
        int propertyIndex = -1;
        for (int i = 0; i < propertyNames.Length; i++)
        {
            if (propertyNames[i].Equals(propertyName))
            {
                propertyIndex = i;
                break;
            }
        }
        return propertyIndex;
    }

    /// <summary>
    /// Returning false reports the loaded state as unchanged.
    /// </summary>
    public sealed override bool OnLoad(Object obj, Object id, Object[] state, string[] propertyNames, Object[] types)
    {
        return false;
    }

    /// <summary>
    /// Deletion passes through with no audit handling.
    /// </summary>
    public sealed override void OnDelete(Object obj, Object id, Object[] state, string[] propertyNames, Object[] types)
    {
    }
    #endregion
}
}
