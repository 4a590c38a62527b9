/*
 * Holds a fixed array of up to MaxDataValues strings, together with an id of its own, the id of a
 * property definition and a link to an owning dynamic entity data object. Public callers use
 * SetDataValue and GetDataValue, which check the index against MaxDataValues before touching the
 * array. The private Value0 to Value127 properties reach the same array through SetValue and
 * GetValue without that check. The owner is stored twice: the OwnerUnmapped setter keeps both the
 * interface reference and a cast concrete copy, while the internal Owner setter changes only the
 * concrete copy.
 */
using Intuit.Jalrato.Foundations.Component;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Db;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Util;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices.DynamicEntity
{
    /// <summary>
    /// It is abstract, so instances come only from subclasses.
    /// </summary>
    public abstract class IxvitixDynamicEntityDataValues : IIxvitixDynamicValues
    {
        #region Properties

        /// <summary>
        /// A plain get and set with no validation; null is accepted and returned as is.
        /// </summary>
        public virtual IxvitixUniqueId Id
        {
            get
            {
                return mUniqueId;
            }
            set
            {
                mUniqueId = value;
            }
        }

        private IxvitixUniqueId mUniqueId;

        /// <summary>
        /// Backed by mPropertyDefinitionId; the property name and the field name differ but refer
        /// to the same value.
        /// </summary>
        public virtual IxvitixUniqueId DynamicPropertyId
        {
            get
            {
                return mPropertyDefinitionId;
            }
            set
            {
                mPropertyDefinitionId = value;
            }
        }

        private IxvitixUniqueId mPropertyDefinitionId;

        /// <summary>
        /// The getter returns whatever was last passed to this setter, even if Owner has been
        /// changed since.
        /// </summary>
        public virtual IIxvitixDynamicEntityData OwnerUnmapped
        {
            get
            {
                return mEstablishedOwner;
            }
            set
            {
                // Null passes the cast and clears both fields; any other IIxvitixDynamicEntityData
                // implementation makes this cast throw InvalidCastException.
                mOwner = (IxvitixDynamicEntityData)value;
                mEstablishedOwner = value;
            }
        }

        /// <summary>
        /// Setting this updates only mOwner, so afterwards OwnerUnmapped can still return the
        /// earlier owner.
        /// </summary>
        internal virtual IxvitixDynamicEntityData Owner
        {
            get
            {
                return mOwner;
            }
            set
            {
                mOwner = value;
            }
        }
        /// <summary>
        /// The concrete owner, written by both owner setters.
        /// </summary>
        private IxvitixDynamicEntityData mOwner;
        /// <summary>
        /// The interface-typed owner, written only by the OwnerUnmapped setter.
        /// </summary>
        private IIxvitixDynamicEntityData mEstablishedOwner;

        #endregion //Properties

        #region Building

        /// <summary>
        /// Ids and owners start as null; the value array is already allocated by its field
        /// initializer, with every slot null.
        /// </summary>
        public IxvitixDynamicEntityDataValues()
        {
        }

        #endregion //Building

        #region Operations

        /// <summary>
        /// Only the upper bound is checked: an index equal to MaxDataValues or above raises
        /// IxvitixDynamicEntityDataException, while a negative index reaches the array and raises
        /// IndexOutOfRangeException instead.
        /// </summary>
        public virtual void SetDataValue( int index, string valueString )
        {
            if( index < IxvitixDynamicEntityType.MaxDataValues )
            {
                mDataValues[ index ] = valueString;
                return;
            }

            throw new IxvitixDynamicEntityDataException
                ( "Attempt to set inline data value beyond supported size" );
        }

        /// <summary>
        /// It returns null for any slot in range that has never been set; the bounds behave as in
        /// SetDataValue.
        /// </summary>
        public virtual string GetDataValue( int index )
        {
            if( index < IxvitixDynamicEntityType.MaxDataValues )
            {
                return mDataValues[ index ];
            }

            throw new IxvitixDynamicEntityDataException
                ( "Attempt to retrieve inline data value beyond supported size" );
        }

        #endregion //Operations

        #region Attributes

        /// <summary>
        /// The unchecked counterpart of SetDataValue, used by every ValueN setter.
        /// </summary>
        private void SetValue( int index, string valueString )
        {
            mDataValues[ index ] = valueString;
            return;
        }

        /// <summary>
        /// The unchecked counterpart of GetDataValue, used by every ValueN getter.
        /// </summary>
        private string GetValue( int index )
        {
            return mDataValues[ index ];
        }

        /// <summary>
        /// Its length is fixed at MaxDataValues when the object is created, so this length is the
        /// real bound for every index used in this class.
        /// </summary>
        private string[] mDataValues = new string[ IxvitixDynamicEntityType.MaxDataValues ];

        /// <summary>
        /// Slot 0, the first element of mDataValues, shared with GetDataValue(0) and
        /// SetDataValue(0, ...).
        /// </summary>
        private string Value0
        {
            get
            {
                return GetValue( 0 );
            }
            set
            {
                SetValue( 0, value );
            }
        }

        /// <summary>
        /// Slot 1; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value1
        {
            get
            {
                return GetValue( 1 );
            }
            set
            {
                SetValue( 1, value );
            }
        }

        /// <summary>
        /// Slot 2; it stays null until something is stored at index 2.
        /// </summary>
        private string Value2
        {
            get
            {
                return GetValue( 2 );
            }
            set
            {
                SetValue( 2, value );
            }
        }

        /// <summary>
        /// Slot 3, the same storage that GetDataValue(3) returns.
        /// </summary>
        private string Value3
        {
            get
            {
                return GetValue( 3 );
            }
            set
            {
                SetValue( 3, value );
            }
        }

        /// <summary>
        /// Slot 4; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value4
        {
            get
            {
                return GetValue( 4 );
            }
            set
            {
                SetValue( 4, value );
            }
        }

        /// <summary>
        /// Slot 5; it stays null until something is stored at index 5.
        /// </summary>
        private string Value5
        {
            get
            {
                return GetValue( 5 );
            }
            set
            {
                SetValue( 5, value );
            }
        }

        /// <summary>
        /// Slot 6, the same storage that SetDataValue(6, ...) writes.
        /// </summary>
        private string Value6
        {
            get
            {
                return GetValue( 6 );
            }
            set
            {
                SetValue( 6, value );
            }
        }

        /// <summary>
        /// Slot 7; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value7
        {
            get
            {
                return GetValue( 7 );
            }
            set
            {
                SetValue( 7, value );
            }
        }

        /// <summary>
        /// Slot 8; it stays null until something is stored at index 8.
        /// </summary>
        private string Value8
        {
            get
            {
                return GetValue( 8 );
            }
            set
            {
                SetValue( 8, value );
            }
        }

        /// <summary>
        /// Slot 9, the same storage that GetDataValue(9) returns.
        /// </summary>
        private string Value9
        {
            get
            {
                return GetValue( 9 );
            }
            set
            {
                SetValue( 9, value );
            }
        }

        /// <summary>
        /// Slot 10; the number in the name equals the array index.
        /// </summary>
        private string Value10
        {
            get
            {
                return GetValue( 10 );
            }
            set
            {
                SetValue( 10, value );
            }
        }

        /// <summary>
        /// Slot 11; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value11
        {
            get
            {
                return GetValue( 11 );
            }
            set
            {
                SetValue( 11, value );
            }
        }

        /// <summary>
        /// Slot 12; it stays null until something is stored at index 12.
        /// </summary>
        private string Value12
        {
            get
            {
                return GetValue( 12 );
            }
            set
            {
                SetValue( 12, value );
            }
        }

        /// <summary>
        /// Slot 13, the same storage that SetDataValue(13, ...) writes.
        /// </summary>
        private string Value13
        {
            get
            {
                return GetValue( 13 );
            }
            set
            {
                SetValue( 13, value );
            }
        }

        /// <summary>
        /// Slot 14; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value14
        {
            get
            {
                return GetValue( 14 );
            }
            set
            {
                SetValue( 14, value );
            }
        }

        /// <summary>
        /// Slot 15; it stays null until something is stored at index 15.
        /// </summary>
        private string Value15
        {
            get
            {
                return GetValue( 15 );
            }
            set
            {
                SetValue( 15, value );
            }
        }

        /// <summary>
        /// Slot 16, the same storage that GetDataValue(16) returns.
        /// </summary>
        private string Value16
        {
            get
            {
                return GetValue( 16 );
            }
            set
            {
                SetValue( 16, value );
            }
        }

        /// <summary>
        /// Slot 17; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value17
        {
            get
            {
                return GetValue( 17 );
            }
            set
            {
                SetValue( 17, value );
            }
        }

        /// <summary>
        /// Slot 18; it stays null until something is stored at index 18.
        /// </summary>
        private string Value18
        {
            get
            {
                return GetValue( 18 );
            }
            set
            {
                SetValue( 18, value );
            }
        }

        /// <summary>
        /// Slot 19, the same storage that SetDataValue(19, ...) writes.
        /// </summary>
        private string Value19
        {
            get
            {
                return GetValue( 19 );
            }
            set
            {
                SetValue( 19, value );
            }
        }

        /// <summary>
        /// Slot 20; the number in the name equals the array index.
        /// </summary>
        private string Value20
        {
            get
            {
                return GetValue( 20 );
            }
            set
            {
                SetValue( 20, value );
            }
        }

        /// <summary>
        /// Slot 21; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value21
        {
            get
            {
                return GetValue( 21 );
            }
            set
            {
                SetValue( 21, value );
            }
        }

        /// <summary>
        /// Slot 22; it stays null until something is stored at index 22.
        /// </summary>
        private string Value22
        {
            get
            {
                return GetValue( 22 );
            }
            set
            {
                SetValue( 22, value );
            }
        }

        /// <summary>
        /// Slot 23, the same storage that GetDataValue(23) returns.
        /// </summary>
        private string Value23
        {
            get
            {
                return GetValue( 23 );
            }
            set
            {
                SetValue( 23, value );
            }
        }

        /// <summary>
        /// Slot 24; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value24
        {
            get
            {
                return GetValue( 24 );
            }
            set
            {
                SetValue( 24, value );
            }
        }

        /// <summary>
        /// Slot 25; it stays null until something is stored at index 25.
        /// </summary>
        private string Value25
        {
            get
            {
                return GetValue( 25 );
            }
            set
            {
                SetValue( 25, value );
            }
        }

        /// <summary>
        /// Slot 26, the same storage that SetDataValue(26, ...) writes.
        /// </summary>
        private string Value26
        {
            get
            {
                return GetValue( 26 );
            }
            set
            {
                SetValue( 26, value );
            }
        }

        /// <summary>
        /// Slot 27; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value27
        {
            get
            {
                return GetValue( 27 );
            }
            set
            {
                SetValue( 27, value );
            }
        }

        /// <summary>
        /// Slot 28; it stays null until something is stored at index 28.
        /// </summary>
        private string Value28
        {
            get
            {
                return GetValue( 28 );
            }
            set
            {
                SetValue( 28, value );
            }
        }

        /// <summary>
        /// Slot 29, the same storage that GetDataValue(29) returns.
        /// </summary>
        private string Value29
        {
            get
            {
                return GetValue( 29 );
            }
            set
            {
                SetValue( 29, value );
            }
        }

        /// <summary>
        /// Slot 30; the number in the name equals the array index.
        /// </summary>
        private string Value30
        {
            get
            {
                return GetValue( 30 );
            }
            set
            {
                SetValue( 30, value );
            }
        }

        /// <summary>
        /// Slot 31; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value31
        {
            get
            {
                return GetValue( 31 );
            }
            set
            {
                SetValue( 31, value );
            }
        }

        /// <summary>
        /// Slot 32; it stays null until something is stored at index 32.
        /// </summary>
        private string Value32
        {
            get
            {
                return GetValue( 32 );
            }
            set
            {
                SetValue( 32, value );
            }
        }

        /// <summary>
        /// Slot 33, the same storage that SetDataValue(33, ...) writes.
        /// </summary>
        private string Value33
        {
            get
            {
                return GetValue( 33 );
            }
            set
            {
                SetValue( 33, value );
            }
        }

        /// <summary>
        /// Slot 34; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value34
        {
            get
            {
                return GetValue( 34 );
            }
            set
            {
                SetValue( 34, value );
            }
        }

        /// <summary>
        /// Slot 35; it stays null until something is stored at index 35.
        /// </summary>
        private string Value35
        {
            get
            {
                return GetValue( 35 );
            }
            set
            {
                SetValue( 35, value );
            }
        }

        /// <summary>
        /// Slot 36, the same storage that GetDataValue(36) returns.
        /// </summary>
        private string Value36
        {
            get
            {
                return GetValue( 36 );
            }
            set
            {
                SetValue( 36, value );
            }
        }

        /// <summary>
        /// Slot 37; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value37
        {
            get
            {
                return GetValue( 37 );
            }
            set
            {
                SetValue( 37, value );
            }
        }

        /// <summary>
        /// Slot 38; it stays null until something is stored at index 38.
        /// </summary>
        private string Value38
        {
            get
            {
                return GetValue( 38 );
            }
            set
            {
                SetValue( 38, value );
            }
        }

        /// <summary>
        /// Slot 39, the same storage that SetDataValue(39, ...) writes.
        /// </summary>
        private string Value39
        {
            get
            {
                return GetValue( 39 );
            }
            set
            {
                SetValue( 39, value );
            }
        }

        /// <summary>
        /// Slot 40; the number in the name equals the array index.
        /// </summary>
        private string Value40
        {
            get
            {
                return GetValue( 40 );
            }
            set
            {
                SetValue( 40, value );
            }
        }

        /// <summary>
        /// Slot 41; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value41
        {
            get
            {
                return GetValue( 41 );
            }
            set
            {
                SetValue( 41, value );
            }
        }

        /// <summary>
        /// Slot 42; it stays null until something is stored at index 42.
        /// </summary>
        private string Value42
        {
            get
            {
                return GetValue( 42 );
            }
            set
            {
                SetValue( 42, value );
            }
        }

        /// <summary>
        /// Slot 43, the same storage that GetDataValue(43) returns.
        /// </summary>
        private string Value43
        {
            get
            {
                return GetValue( 43 );
            }
            set
            {
                SetValue( 43, value );
            }
        }

        /// <summary>
        /// Slot 44; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value44
        {
            get
            {
                return GetValue( 44 );
            }
            set
            {
                SetValue( 44, value );
            }
        }

        /// <summary>
        /// Slot 45; it stays null until something is stored at index 45.
        /// </summary>
        private string Value45
        {
            get
            {
                return GetValue( 45 );
            }
            set
            {
                SetValue( 45, value );
            }
        }

        /// <summary>
        /// Slot 46, the same storage that SetDataValue(46, ...) writes.
        /// </summary>
        private string Value46
        {
            get
            {
                return GetValue( 46 );
            }
            set
            {
                SetValue( 46, value );
            }
        }

        /// <summary>
        /// Slot 47; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value47
        {
            get
            {
                return GetValue( 47 );
            }
            set
            {
                SetValue( 47, value );
            }
        }

        /// <summary>
        /// Slot 48; it stays null until something is stored at index 48.
        /// </summary>
        private string Value48
        {
            get
            {
                return GetValue( 48 );
            }
            set
            {
                SetValue( 48, value );
            }
        }

        /// <summary>
        /// Slot 49, the same storage that GetDataValue(49) returns.
        /// </summary>
        private string Value49
        {
            get
            {
                return GetValue( 49 );
            }
            set
            {
                SetValue( 49, value );
            }
        }

        /// <summary>
        /// Slot 50; the number in the name equals the array index.
        /// </summary>
        private string Value50
        {
            get
            {
                return GetValue( 50 );
            }
            set
            {
                SetValue( 50, value );
            }
        }

        /// <summary>
        /// Slot 51; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value51
        {
            get
            {
                return GetValue( 51 );
            }
            set
            {
                SetValue( 51, value );
            }
        }

        /// <summary>
        /// Slot 52; it stays null until something is stored at index 52.
        /// </summary>
        private string Value52
        {
            get
            {
                return GetValue( 52 );
            }
            set
            {
                SetValue( 52, value );
            }
        }

        /// <summary>
        /// Slot 53, the same storage that SetDataValue(53, ...) writes.
        /// </summary>
        private string Value53
        {
            get
            {
                return GetValue( 53 );
            }
            set
            {
                SetValue( 53, value );
            }
        }

        /// <summary>
        /// Slot 54; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value54
        {
            get
            {
                return GetValue( 54 );
            }
            set
            {
                SetValue( 54, value );
            }
        }

        /// <summary>
        /// Slot 55; it stays null until something is stored at index 55.
        /// </summary>
        private string Value55
        {
            get
            {
                return GetValue( 55 );
            }
            set
            {
                SetValue( 55, value );
            }
        }

        /// <summary>
        /// Slot 56, the same storage that GetDataValue(56) returns.
        /// </summary>
        private string Value56
        {
            get
            {
                return GetValue( 56 );
            }
            set
            {
                SetValue( 56, value );
            }
        }

        /// <summary>
        /// Slot 57; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value57
        {
            get
            {
                return GetValue( 57 );
            }
            set
            {
                SetValue( 57, value );
            }
        }

        /// <summary>
        /// Slot 58; it stays null until something is stored at index 58.
        /// </summary>
        private string Value58
        {
            get
            {
                return GetValue( 58 );
            }
            set
            {
                SetValue( 58, value );
            }
        }

        /// <summary>
        /// Slot 59, the same storage that SetDataValue(59, ...) writes.
        /// </summary>
        private string Value59
        {
            get
            {
                return GetValue( 59 );
            }
            set
            {
                SetValue( 59, value );
            }
        }

        /// <summary>
        /// Slot 60; the number in the name equals the array index.
        /// </summary>
        private string Value60
        {
            get
            {
                return GetValue( 60 );
            }
            set
            {
                SetValue( 60, value );
            }
        }

        /// <summary>
        /// Slot 61; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value61
        {
            get
            {
                return GetValue( 61 );
            }
            set
            {
                SetValue( 61, value );
            }
        }

        /// <summary>
        /// Slot 62; it stays null until something is stored at index 62.
        /// </summary>
        private string Value62
        {
            get
            {
                return GetValue( 62 );
            }
            set
            {
                SetValue( 62, value );
            }
        }

        /// <summary>
        /// Slot 63, the same storage that GetDataValue(63) returns.
        /// </summary>
        private string Value63
        {
            get
            {
                return GetValue( 63 );
            }
            set
            {
                SetValue( 63, value );
            }
        }

        /// <summary>
        /// Slot 64; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value64
        {
            get
            {
                return GetValue( 64 );
            }
            set
            {
                SetValue( 64, value );
            }
        }

        /// <summary>
        /// Slot 65; it stays null until something is stored at index 65.
        /// </summary>
        private string Value65
        {
            get
            {
                return GetValue( 65 );
            }
            set
            {
                SetValue( 65, value );
            }
        }

        /// <summary>
        /// Slot 66, the same storage that SetDataValue(66, ...) writes.
        /// </summary>
        private string Value66
        {
            get
            {
                return GetValue( 66 );
            }
            set
            {
                SetValue( 66, value );
            }
        }

        /// <summary>
        /// Slot 67; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value67
        {
            get
            {
                return GetValue( 67 );
            }
            set
            {
                SetValue( 67, value );
            }
        }

        /// <summary>
        /// Slot 68; it stays null until something is stored at index 68.
        /// </summary>
        private string Value68
        {
            get
            {
                return GetValue( 68 );
            }
            set
            {
                SetValue( 68, value );
            }
        }

        /// <summary>
        /// Slot 69, the same storage that GetDataValue(69) returns.
        /// </summary>
        private string Value69
        {
            get
            {
                return GetValue( 69 );
            }
            set
            {
                SetValue( 69, value );
            }
        }

        /// <summary>
        /// Slot 70; the number in the name equals the array index.
        /// </summary>
        private string Value70
        {
            get
            {
                return GetValue( 70 );
            }
            set
            {
                SetValue( 70, value );
            }
        }

        /// <summary>
        /// Slot 71; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value71
        {
            get
            {
                return GetValue( 71 );
            }
            set
            {
                SetValue( 71, value );
            }
        }

        /// <summary>
        /// Slot 72; it stays null until something is stored at index 72.
        /// </summary>
        private string Value72
        {
            get
            {
                return GetValue( 72 );
            }
            set
            {
                SetValue( 72, value );
            }
        }

        /// <summary>
        /// Slot 73, the same storage that SetDataValue(73, ...) writes.
        /// </summary>
        private string Value73
        {
            get
            {
                return GetValue( 73 );
            }
            set
            {
                SetValue( 73, value );
            }
        }

        /// <summary>
        /// Slot 74; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value74
        {
            get
            {
                return GetValue( 74 );
            }
            set
            {
                SetValue( 74, value );
            }
        }

        /// <summary>
        /// Slot 75; it stays null until something is stored at index 75.
        /// </summary>
        private string Value75
        {
            get
            {
                return GetValue( 75 );
            }
            set
            {
                SetValue( 75, value );
            }
        }

        /// <summary>
        /// Slot 76, the same storage that GetDataValue(76) returns.
        /// </summary>
        private string Value76
        {
            get
            {
                return GetValue( 76 );
            }
            set
            {
                SetValue( 76, value );
            }
        }

        /// <summary>
        /// Slot 77; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value77
        {
            get
            {
                return GetValue( 77 );
            }
            set
            {
                SetValue( 77, value );
            }
        }

        /// <summary>
        /// Slot 78; it stays null until something is stored at index 78.
        /// </summary>
        private string Value78
        {
            get
            {
                return GetValue( 78 );
            }
            set
            {
                SetValue( 78, value );
            }
        }

        /// <summary>
        /// Slot 79, the same storage that SetDataValue(79, ...) writes.
        /// </summary>
        private string Value79
        {
            get
            {
                return GetValue( 79 );
            }
            set
            {
                SetValue( 79, value );
            }
        }

        /// <summary>
        /// Slot 80; the number in the name equals the array index.
        /// </summary>
        private string Value80
        {
            get
            {
                return GetValue( 80 );
            }
            set
            {
                SetValue( 80, value );
            }
        }

        /// <summary>
        /// Slot 81; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value81
        {
            get
            {
                return GetValue( 81 );
            }
            set
            {
                SetValue( 81, value );
            }
        }

        /// <summary>
        /// Slot 82; it stays null until something is stored at index 82.
        /// </summary>
        private string Value82
        {
            get
            {
                return GetValue( 82 );
            }
            set
            {
                SetValue( 82, value );
            }
        }

        /// <summary>
        /// Slot 83, the same storage that GetDataValue(83) returns.
        /// </summary>
        private string Value83
        {
            get
            {
                return GetValue( 83 );
            }
            set
            {
                SetValue( 83, value );
            }
        }

        /// <summary>
        /// Slot 84; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value84
        {
            get
            {
                return GetValue( 84 );
            }
            set
            {
                SetValue( 84, value );
            }
        }

        /// <summary>
        /// Slot 85; it stays null until something is stored at index 85.
        /// </summary>
        private string Value85
        {
            get
            {
                return GetValue( 85 );
            }
            set
            {
                SetValue( 85, value );
            }
        }

        /// <summary>
        /// Slot 86, the same storage that SetDataValue(86, ...) writes.
        /// </summary>
        private string Value86
        {
            get
            {
                return GetValue( 86 );
            }
            set
            {
                SetValue( 86, value );
            }
        }

        /// <summary>
        /// Slot 87; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value87
        {
            get
            {
                return GetValue( 87 );
            }
            set
            {
                SetValue( 87, value );
            }
        }

        /// <summary>
        /// Slot 88; it stays null until something is stored at index 88.
        /// </summary>
        private string Value88
        {
            get
            {
                return GetValue( 88 );
            }
            set
            {
                SetValue( 88, value );
            }
        }

        /// <summary>
        /// Slot 89, the same storage that GetDataValue(89) returns.
        /// </summary>
        private string Value89
        {
            get
            {
                return GetValue( 89 );
            }
            set
            {
                SetValue( 89, value );
            }
        }

        /// <summary>
        /// Slot 90; the number in the name equals the array index.
        /// </summary>
        private string Value90
        {
            get
            {
                return GetValue( 90 );
            }
            set
            {
                SetValue( 90, value );
            }
        }

        /// <summary>
        /// Slot 91; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value91
        {
            get
            {
                return GetValue( 91 );
            }
            set
            {
                SetValue( 91, value );
            }
        }

        /// <summary>
        /// Slot 92; it stays null until something is stored at index 92.
        /// </summary>
        private string Value92
        {
            get
            {
                return GetValue( 92 );
            }
            set
            {
                SetValue( 92, value );
            }
        }

        /// <summary>
        /// Slot 93, the same storage that SetDataValue(93, ...) writes.
        /// </summary>
        private string Value93
        {
            get
            {
                return GetValue( 93 );
            }
            set
            {
                SetValue( 93, value );
            }
        }

        /// <summary>
        /// Slot 94; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value94
        {
            get
            {
                return GetValue( 94 );
            }
            set
            {
                SetValue( 94, value );
            }
        }

        /// <summary>
        /// Slot 95; it stays null until something is stored at index 95.
        /// </summary>
        private string Value95
        {
            get
            {
                return GetValue( 95 );
            }
            set
            {
                SetValue( 95, value );
            }
        }

        /// <summary>
        /// Slot 96, the same storage that GetDataValue(96) returns.
        /// </summary>
        private string Value96
        {
            get
            {
                return GetValue( 96 );
            }
            set
            {
                SetValue( 96, value );
            }
        }

        /// <summary>
        /// Slot 97; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value97
        {
            get
            {
                return GetValue( 97 );
            }
            set
            {
                SetValue( 97, value );
            }
        }

        /// <summary>
        /// Slot 98; it stays null until something is stored at index 98.
        /// </summary>
        private string Value98
        {
            get
            {
                return GetValue( 98 );
            }
            set
            {
                SetValue( 98, value );
            }
        }

        /// <summary>
        /// Slot 99, the same storage that SetDataValue(99, ...) writes.
        /// </summary>
        private string Value99
        {
            get
            {
                return GetValue( 99 );
            }
            set
            {
                SetValue( 99, value );
            }
        }

        /// <summary>
        /// Slot 100; the number in the name equals the array index.
        /// </summary>
        private string Value100
        {
            get
            {
                return GetValue( 100 );
            }
            set
            {
                SetValue( 100, value );
            }
        }

        /// <summary>
        /// Slot 101; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value101
        {
            get
            {
                return GetValue( 101 );
            }
            set
            {
                SetValue( 101, value );
            }
        }

        /// <summary>
        /// Slot 102; it stays null until something is stored at index 102.
        /// </summary>
        private string Value102
        {
            get
            {
                return GetValue( 102 );
            }
            set
            {
                SetValue( 102, value );
            }
        }

        /// <summary>
        /// Slot 103, the same storage that GetDataValue(103) returns.
        /// </summary>
        private string Value103
        {
            get
            {
                return GetValue( 103 );
            }
            set
            {
                SetValue( 103, value );
            }
        }

        /// <summary>
        /// Slot 104; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value104
        {
            get
            {
                return GetValue( 104 );
            }
            set
            {
                SetValue( 104, value );
            }
        }

        /// <summary>
        /// Slot 105; it stays null until something is stored at index 105.
        /// </summary>
        private string Value105
        {
            get
            {
                return GetValue( 105 );
            }
            set
            {
                SetValue( 105, value );
            }
        }

        /// <summary>
        /// Slot 106, the same storage that SetDataValue(106, ...) writes.
        /// </summary>
        private string Value106
        {
            get
            {
                return GetValue( 106 );
            }
            set
            {
                SetValue( 106, value );
            }
        }

        /// <summary>
        /// Slot 107; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value107
        {
            get
            {
                return GetValue( 107 );
            }
            set
            {
                SetValue( 107, value );
            }
        }

        /// <summary>
        /// Slot 108; it stays null until something is stored at index 108.
        /// </summary>
        private string Value108
        {
            get
            {
                return GetValue( 108 );
            }
            set
            {
                SetValue( 108, value );
            }
        }

        /// <summary>
        /// Slot 109, the same storage that GetDataValue(109) returns.
        /// </summary>
        private string Value109
        {
            get
            {
                return GetValue( 109 );
            }
            set
            {
                SetValue( 109, value );
            }
        }

        /// <summary>
        /// Slot 110; the number in the name equals the array index.
        /// </summary>
        private string Value110
        {
            get
            {
                return GetValue( 110 );
            }
            set
            {
                SetValue( 110, value );
            }
        }

        /// <summary>
        /// Slot 111; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value111
        {
            get
            {
                return GetValue( 111 );
            }
            set
            {
                SetValue( 111, value );
            }
        }

        /// <summary>
        /// Slot 112; it stays null until something is stored at index 112.
        /// </summary>
        private string Value112
        {
            get
            {
                return GetValue( 112 );
            }
            set
            {
                SetValue( 112, value );
            }
        }

        /// <summary>
        /// Slot 113, the same storage that SetDataValue(113, ...) writes.
        /// </summary>
        private string Value113
        {
            get
            {
                return GetValue( 113 );
            }
            set
            {
                SetValue( 113, value );
            }
        }

        /// <summary>
        /// Slot 114; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value114
        {
            get
            {
                return GetValue( 114 );
            }
            set
            {
                SetValue( 114, value );
            }
        }

        /// <summary>
        /// Slot 115; it stays null until something is stored at index 115.
        /// </summary>
        private string Value115
        {
            get
            {
                return GetValue( 115 );
            }
            set
            {
                SetValue( 115, value );
            }
        }

        /// <summary>
        /// Slot 116, the same storage that GetDataValue(116) returns.
        /// </summary>
        private string Value116
        {
            get
            {
                return GetValue( 116 );
            }
            set
            {
                SetValue( 116, value );
            }
        }

        /// <summary>
        /// Slot 117; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value117
        {
            get
            {
                return GetValue( 117 );
            }
            set
            {
                SetValue( 117, value );
            }
        }

        /// <summary>
        /// Slot 118; it stays null until something is stored at index 118.
        /// </summary>
        private string Value118
        {
            get
            {
                return GetValue( 118 );
            }
            set
            {
                SetValue( 118, value );
            }
        }

        /// <summary>
        /// Slot 119, the same storage that SetDataValue(119, ...) writes.
        /// </summary>
        private string Value119
        {
            get
            {
                return GetValue( 119 );
            }
            set
            {
                SetValue( 119, value );
            }
        }

        /// <summary>
        /// Slot 120; the number in the name equals the array index.
        /// </summary>
        private string Value120
        {
            get
            {
                return GetValue( 120 );
            }
            set
            {
                SetValue( 120, value );
            }
        }

        /// <summary>
        /// Slot 121; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value121
        {
            get
            {
                return GetValue( 121 );
            }
            set
            {
                SetValue( 121, value );
            }
        }

        /// <summary>
        /// Slot 122; it stays null until something is stored at index 122.
        /// </summary>
        private string Value122
        {
            get
            {
                return GetValue( 122 );
            }
            set
            {
                SetValue( 122, value );
            }
        }

        /// <summary>
        /// Slot 123, the same storage that GetDataValue(123) returns.
        /// </summary>
        private string Value123
        {
            get
            {
                return GetValue( 123 );
            }
            set
            {
                SetValue( 123, value );
            }
        }

        /// <summary>
        /// Slot 124; reads and writes skip the MaxDataValues check.
        /// </summary>
        private string Value124
        {
            get
            {
                return GetValue( 124 );
            }
            set
            {
                SetValue( 124, value );
            }
        }

        /// <summary>
        /// Slot 125; it stays null until something is stored at index 125.
        /// </summary>
        private string Value125
        {
            get
            {
                return GetValue( 125 );
            }
            set
            {
                SetValue( 125, value );
            }
        }

        /// <summary>
        /// Slot 126, the same storage that SetDataValue(126, ...) writes.
        /// </summary>
        private string Value126
        {
            get
            {
                return GetValue( 126 );
            }
            set
            {
                SetValue( 126, value );
            }
        }

        /// <summary>
        /// Slot 127, the highest-numbered property; access throws IndexOutOfRangeException if the
        /// array holds fewer than 128 entries.
        /// </summary>
        private string Value127
        {
            get
            {
                return GetValue( 127 );
            }
            set
            {
                SetValue( 127, value );
            }
        }

        #endregion Attributes
    }
}
