/*
 * Keeps the field values of one custom record in two fixed-size slot arrays sized by
 * IxvitixDynamicEntityType.MaxFieldValues, one of strings and one of longs, along with a unique id, a
 * record type id, a realm id and a version. The public and internal accessors check only that an
 * index is below that size and throw IxvitixDynamicEntityDataException past it. The private helpers
 * and the numbered Value and QueryValue properties reach the arrays directly. Writing a string
 * slot never changes the long slot at the same index. Restoring dynamic values is handed to an
 * object graph visitor and touches none of this state.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices
{
    /// <summary>
    /// Data object for a dynamic entity.
    /// </summary>
    // NOTE: This class is a low-level implementation artifact of Jalrato and is not intended for direct use by clients.
    public class IxvitixDynamicCustomSpecializationData : IIxvitixDynamicValues, IIxvitixEntityDynamicValues
    {
        /// <summary>
        /// The object version used by new dynamic entities. New dynamic entities have not been read or written to the database.
        /// and don't require an Object Version.
        /// </summary>
        private const long NewVersion = -1;

        /// <summary>
        /// Read and written only through the Id property; nothing else in the class uses it.
        /// </summary>
        private IxvitixUniqueId mUniqueId;

        /// <summary>
        /// Read and written only through DynamicEntityTypeId; the slot arrays do not depend on it.
        /// </summary>
        private IxvitixUniqueId mDynamicEntityTypeId;

        /// <summary>
        /// For optimization, DynamicValues stored on each dynamic entity
        /// are maintained using a single DynamicEntity custom
        /// specialization. The value for each dynamic field on
        /// a Dynamic Entity is stored into one field of this same
        /// well-known custom specialization class. We don't want to
        /// have to serialize all of these dynamic values but only
        /// the ones that are relevant to the current entity.
        /// This method restores the one's that are relevant and
        /// sets the others to null.
        /// </summary>
        /// <param name="entity"> </param>
        public virtual void RestoreDynamicValues(IxvitixEntity entity)
        {
            // A new visitor is built on every call, so no visitor state is kept on this object or
            // carried from one call to the next.
            IxvitixObjectGraphVisitor objectGraphVisitor = new IxvitixObjectGraphVisitor("find");
            // Only the entity is passed on; this object's own slot arrays are neither read nor
            // changed here, so what gets restored depends wholly on the visitor.
            objectGraphVisitor.RestoreDynamicFields(entity, 0, true);
        }

        /// <summary>
        /// The body is empty because the field initializers already allocate both slot arrays; a
        /// new instance starts with every string slot null, every long slot 0, and realm and
        /// version at -1.
        /// </summary>
        public IxvitixDynamicCustomSpecializationData()
        {
        }

        /// <summary>
        /// Starts at -1 and changes only through RealmId, which accepts any long without a check.
        /// </summary>
        private long mRealmId = -1;

        /// <summary>
        /// Starts at NewVersion, as a new dynamic entity has not been read or written yet.
        /// </summary>
        private long mVersion = NewVersion;

        /// <summary>
        /// Same length as mDataValues and indexed the same way, yet written separately: only
        /// SetQueryDataValue, SetQueryValue and the QueryValue properties fill it, and no string
        /// setter touches it.
        /// </summary>
        private long[] mQueryValues = new long[IxvitixDynamicEntityType.MaxFieldValues];

        /// <summary>
        /// String slots; index n here is what GetDataValue(n), SetDataValue(n) and the matching
        /// numbered Value property all read or write, so each route sees the others' changes.
        /// </summary>
        private System.String[] mDataValues = new System.String[IxvitixDynamicEntityType.MaxFieldValues];

        #region IIxvitixDynamicValues Members

        /// <summary>
        /// Sets the value of the specified index as a string.
        /// </summary>
        /// <param name="index"> The index of the value to be set </param>
        /// <param name="valueString"> The value that is to be set </param>
        public virtual void SetDataValue(int index, System.String valueString)
        {
            // Only the upper bound is tested: an index equal to or above MaxFieldValues throws
            // IxvitixDynamicEntityDataException, while a negative index passes and the array access
            // throws IndexOutOfRangeException instead.
            if (index < IxvitixDynamicEntityType.MaxFieldValues)
            {
                // A null value is stored as is and overwrites whatever the slot held.
                mDataValues[index] = valueString;
            }
            else
            {
                // Thrown before any slot is touched, so an out-of-range call leaves both arrays
                // unchanged.
                throw new Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception.IxvitixDynamicEntityDataException("Attempt to set inline data value beyond supported size");
            }
        }

        /// <summary>
        /// Gets the value of the specified index as a string.
        /// </summary>
        /// <param name="index"> The index of the value string that is to be retrieved </param>
        /// <returns> The value of the field that the index represents, as a string. </returns>
        public virtual System.String GetDataValue(int index)
        {
            // Same bound rule as SetDataValue; a slot that was never set returns null, since a new
            // string array starts filled with null.
            if (index < IxvitixDynamicEntityType.MaxFieldValues)
            {
                return mDataValues[index];
            }
            else
            {
                throw new Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception.IxvitixDynamicEntityDataException("Attempt to retrieve inline data value beyond supported size");
            }
        }

        /// <summary>
        /// Sets the value of the specified index from an object.
        /// </summary>
        ///
        /// <param name="index"> The index of the value to be set </param>
        /// <param name="data"> The value that is to be set </param>
        internal virtual void SetQueryDataValue(int index, System.Object data)
        {
            // Same upper-bound test as the string setter, with its own message naming query data.
            if (index < IxvitixDynamicEntityType.MaxFieldValues)
            {
                // A null argument leaves the slot unchanged instead of clearing it: after setting
                // 5 and then passing null, the slot still holds 5, and a slot never set stays 0.
                if (data != null)
                {
                    // This is an unboxing cast, so data must be a boxed long; a boxed int such as
                    // 5 throws InvalidCastException even though the number fits in a long.
                    mQueryValues[index] = (long)data;
                }
            }
            else
            {
                // The bound test runs before the null test, so an out-of-range index throws even
                // when data is null.
                throw new Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception.IxvitixDynamicEntityDataException("Attempt to set inline query data value beyond supported size");
            }
        }

        /// <summary>
        /// Sets the value of the specified index from an object id.
        /// </summary>
        ///
        /// <param name="index"> The index of the value to be set </param>
        /// <param name="data"> The value that is to be set </param>
        private void SetQueryValue(int index, long data)
        {
            // Unlike the public and internal setters there is no MaxFieldValues check, so a bad
            // index fails only through the array's own IndexOutOfRangeException; unlike
            // SetQueryDataValue, the value always overwrites, including 0.
            mQueryValues[index] = data;
        }

        /// <summary>
        /// Gets the value of the specified index as an object id.
        /// </summary>
        /// <param name="index"> The index of the value string that is to be retrieved </param>
        /// <returns> The value of the field that the index represents, as a object id. </returns>
        private long GetQueryValue(int index)
        {
            // Returns 0 for a slot never written, because a new long array starts zeroed; nothing
            // here tells an unset slot from a stored 0.
            return mQueryValues[index];
        }

        /// <summary>
        /// Sets the value of the specified index as a string.
        /// </summary>
        ///
        /// <param name="index"> The index of the value to be set </param>
        /// <param name="valueString"> The value that is to be set </param>
        private void SetValue(int index, System.String valueString)
        {
            // No bound check here either; an out-of-range index throws IndexOutOfRangeException
            // rather than the domain exception.
            mDataValues[index] = valueString;
        }

        /// <summary>
        /// Gets the value of the specified index as a string.
        /// </summary>
        /// <param name="index"> The index of the value string that is to be retrieved </param>
        /// <returns> The value of the field that the index represents, as a string. </returns>
        private System.String GetValue(int index)
        {
            // Returns null for a slot never written.
            return mDataValues[index];
        }

        /// <summary>
        /// Gets and sets the value of the dynamic entity type id for this entity.
        /// </summary>
        internal virtual IxvitixUniqueId DynamicEntityTypeId
        {
            // Returns whatever was last assigned; the class never assigns it itself, so a new
            // instance holds the field's default.
            get
            {
                return mDynamicEntityTypeId;
            }

            set
            {
                mDynamicEntityTypeId = value;
            }
        }

        /// <summary>
        /// Gets and sets the value of the unique id for this entity.
        /// </summary>
        internal virtual IxvitixUniqueId Id
        {
            // Like DynamicEntityTypeId, this only hands back the last assigned id; the class never
            // sets it on its own.
            get
            {
                return mUniqueId;
            }

            set
            {
                mUniqueId = value;
            }
        }

        /// <summary>
        /// Gets and sets the value of the realm id.
        /// </summary>
        /// <returns>Realm id value</returns>
        internal virtual long RealmId
        {
            get
            {
                return mRealmId;
            }

            set
            {
                mRealmId = value;
            }
        }

        /// <summary>
        /// Gets and sets the version of which the Custom Specialization data belongs to.
        /// </summary>
        ///
        /// <returns> The version of the containing object. </returns>
        public virtual long Version
        {
            // Gives NewVersion until a version is assigned.
            get
            {
                return mVersion;
            }

            set
            {
                // Stores the value as given; the class places no rule on its range or order.
                mVersion = value;
            }
        }

        #endregion

        /// <summary>
        /// Value0 through Value29 each pass a fixed index equal to their number to GetValue and
        /// SetValue, so they share slots with GetDataValue and SetDataValue but skip the
        /// MaxFieldValues check.
        /// </summary>
        private System.String Value0
        {
            get
            {
                return GetValue(0);
            }

            set
            {
                SetValue(0, value);
            }
        }

        private System.String Value1
        {
            get
            {
                return GetValue(1);
            }

            set
            {
                SetValue(1, value);
            }
        }

        private System.String Value2
        {
            get
            {
                return GetValue(2);
            }

            set
            {
                SetValue(2, value);
            }
        }

        private System.String Value3
        {
            get
            {
                return GetValue(3);
            }

            set
            {
                SetValue(3, value);
            }
        }

        private System.String Value4
        {
            get
            {
                return GetValue(4);
            }

            set
            {
                SetValue(4, value);
            }
        }

        private System.String Value5
        {
            get
            {
                return GetValue(5);
            }

            set
            {
                SetValue(5, value);
            }
        }

        private System.String Value6
        {
            get
            {
                return GetValue(6);
            }

            set
            {
                SetValue(6, value);
            }
        }

        private System.String Value7
        {
            get
            {
                return GetValue(7);
            }

            set
            {
                SetValue(7, value);
            }
        }

        private System.String Value8
        {
            get
            {
                return GetValue(8);
            }

            set
            {
                SetValue(8, value);
            }
        }

        private System.String Value9
        {
            get
            {
                return GetValue(9);
            }

            set
            {
                SetValue(9, value);
            }
        }

        private System.String Value10
        {
            get
            {
                return GetValue(10);
            }

            set
            {
                SetValue(10, value);
            }
        }

        private System.String Value11
        {
            get
            {
                return GetValue(11);
            }

            set
            {
                SetValue(11, value);
            }
        }

        private System.String Value12
        {
            get
            {
                return GetValue(12);
            }

            set
            {
                SetValue(12, value);
            }
        }

        private System.String Value13
        {
            get
            {
                return GetValue(13);
            }

            set
            {
                SetValue(13, value);
            }
        }

        private System.String Value14
        {
            get
            {
                return GetValue(14);
            }

            set
            {
                SetValue(14, value);
            }
        }

        /// <summary>
        /// As with every numbered property, a value written through Value15 is what
        /// GetDataValue(15) returns, and a value set by SetDataValue(15, ...) is what Value15
        /// returns.
        /// </summary>
        private System.String Value15
        {
            get
            {
                return GetValue(15);
            }

            set
            {
                SetValue(15, value);
            }
        }

        private System.String Value16
        {
            get
            {
                return GetValue(16);
            }

            set
            {
                SetValue(16, value);
            }
        }

        private System.String Value17
        {
            get
            {
                return GetValue(17);
            }

            set
            {
                SetValue(17, value);
            }
        }

        private System.String Value18
        {
            get
            {
                return GetValue(18);
            }

            set
            {
                SetValue(18, value);
            }
        }

        private System.String Value19
        {
            get
            {
                return GetValue(19);
            }

            set
            {
                SetValue(19, value);
            }
        }

        private System.String Value20
        {
            get
            {
                return GetValue(20);
            }

            set
            {
                SetValue(20, value);
            }
        }

        private System.String Value21
        {
            get
            {
                return GetValue(21);
            }

            set
            {
                SetValue(21, value);
            }
        }

        private System.String Value22
        {
            get
            {
                return GetValue(22);
            }

            set
            {
                SetValue(22, value);
            }
        }

        private System.String Value23
        {
            get
            {
                return GetValue(23);
            }

            set
            {
                SetValue(23, value);
            }
        }

        private System.String Value24
        {
            get
            {
                return GetValue(24);
            }

            set
            {
                SetValue(24, value);
            }
        }

        private System.String Value25
        {
            get
            {
                return GetValue(25);
            }

            set
            {
                SetValue(25, value);
            }
        }

        private System.String Value26
        {
            get
            {
                return GetValue(26);
            }

            set
            {
                SetValue(26, value);
            }
        }

        private System.String Value27
        {
            get
            {
                return GetValue(27);
            }

            set
            {
                SetValue(27, value);
            }
        }

        private System.String Value28
        {
            get
            {
                return GetValue(28);
            }

            set
            {
                SetValue(28, value);
            }
        }

        /// <summary>
        /// Value29 uses index 29, so these properties work only while MaxFieldValues is at least
        /// 30; below that, reaching them throws IndexOutOfRangeException.
        /// </summary>
        private System.String Value29
        {
            get
            {
                return GetValue(29);
            }

            set
            {
                SetValue(29, value);
            }
        }


        /// <summary>
        /// QueryValue0 through QueryValue29 map to the long slots of the same number; their setter
        /// always writes, so assigning 0 clears a slot, which SetQueryDataValue with null cannot
        /// do.
        /// </summary>
        private long QueryValue0
        {
            get
            {
                return GetQueryValue(0);
            }

            set
            {
                SetQueryValue(0, value);
            }
        }

        private long QueryValue1
        {
            get
            {
                return GetQueryValue(1);
            }

            set
            {
                SetQueryValue(1, value);
            }
        }

        private long QueryValue2
        {
            get
            {
                return GetQueryValue(2);
            }

            set
            {
                SetQueryValue(2, value);
            }
        }

        private long QueryValue3
        {
            get
            {
                return GetQueryValue(3);
            }

            set
            {
                SetQueryValue(3, value);
            }
        }

        private long QueryValue4
        {
            get
            {
                return GetQueryValue(4);
            }

            set
            {
                SetQueryValue(4, value);
            }
        }

        private long QueryValue5
        {
            get
            {
                return GetQueryValue(5);
            }

            set
            {
                SetQueryValue(5, value);
            }
        }

        private long QueryValue6
        {
            get
            {
                return GetQueryValue(6);
            }

            set
            {
                SetQueryValue(6, value);
            }
        }

        private long QueryValue7
        {
            get
            {
                return GetQueryValue(7);
            }

            set
            {
                SetQueryValue(7, value);
            }
        }

        private long QueryValue8
        {
            get
            {
                return GetQueryValue(8);
            }

            set
            {
                SetQueryValue(8, value);
            }
        }

        private long QueryValue9
        {
            get
            {
                return GetQueryValue(9);
            }

            set
            {
                SetQueryValue(9, value);
            }
        }

        private long QueryValue10
        {
            get
            {
                return GetQueryValue(10);
            }

            set
            {
                SetQueryValue(10, value);
            }
        }

        private long QueryValue11
        {
            get
            {
                return GetQueryValue(11);
            }

            set
            {
                SetQueryValue(11, value);
            }
        }

        private long QueryValue12
        {
            get
            {
                return GetQueryValue(12);
            }

            set
            {
                SetQueryValue(12, value);
            }
        }

        private long QueryValue13
        {
            get
            {
                return GetQueryValue(13);
            }

            set
            {
                SetQueryValue(13, value);
            }
        }

        private long QueryValue14
        {
            get
            {
                return GetQueryValue(14);
            }

            set
            {
                SetQueryValue(14, value);
            }
        }

        /// <summary>
        /// QueryValue15 shares slot 15 with SetQueryDataValue(15, ...); apart from the private
        /// GetQueryValue, these properties are the only readers of the long slots in the class.
        /// </summary>
        private long QueryValue15
        {
            get
            {
                return GetQueryValue(15);
            }

            set
            {
                SetQueryValue(15, value);
            }
        }

        private long QueryValue16
        {
            get
            {
                return GetQueryValue(16);
            }

            set
            {
                SetQueryValue(16, value);
            }
        }

        private long QueryValue17
        {
            get
            {
                return GetQueryValue(17);
            }

            set
            {
                SetQueryValue(17, value);
            }
        }

        private long QueryValue18
        {
            get
            {
                return GetQueryValue(18);
            }

            set
            {
                SetQueryValue(18, value);
            }
        }

        private long QueryValue19
        {
            get
            {
                return GetQueryValue(19);
            }

            set
            {
                SetQueryValue(19, value);
            }
        }

        private long QueryValue20
        {
            get
            {
                return GetQueryValue(20);
            }

            set
            {
                SetQueryValue(20, value);
            }
        }

        private long QueryValue21
        {
            get
            {
                return GetQueryValue(21);
            }

            set
            {
                SetQueryValue(21, value);
            }
        }

        private long QueryValue22
        {
            get
            {
                return GetQueryValue(22);
            }

            set
            {
                SetQueryValue(22, value);
            }
        }

        private long QueryValue23
        {
            get
            {
                return GetQueryValue(23);
            }

            set
            {
                SetQueryValue(23, value);
            }
        }

        private long QueryValue24
        {
            get
            {
                return GetQueryValue(24);
            }

            set
            {
                SetQueryValue(24, value);
            }
        }

        private long QueryValue25
        {
            get
            {
                return GetQueryValue(25);
            }

            set
            {
                SetQueryValue(25, value);
            }
        }

        private long QueryValue26
        {
            get
            {
                return GetQueryValue(26);
            }

            set
            {
                SetQueryValue(26, value);
            }
        }

        private long QueryValue27
        {
            get
            {
                return GetQueryValue(27);
            }

            set
            {
                SetQueryValue(27, value);
            }
        }

        private long QueryValue28
        {
            get
            {
                return GetQueryValue(28);
            }

            set
            {
                SetQueryValue(28, value);
            }
        }

        /// <summary>
        /// Like Value29, QueryValue29 needs an array of at least 30 slots, or access throws
        /// IndexOutOfRangeException.
        /// </summary>
        private long QueryValue29
        {
            get
            {
                return GetQueryValue(29);
            }

            set
            {
                // Writes through SetQueryValue with no null case, because a long property cannot
                // receive null.
                SetQueryValue(29, value);
            }
        }
    }
}
