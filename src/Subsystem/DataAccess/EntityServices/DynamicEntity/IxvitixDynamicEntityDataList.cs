using System;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices.DynamicEntity
{
    /// <summary>
	/// Class that holds the field values of one row of a JALRATODynamicEntity data list.
	/// </summary>
    public class IxvitixDynamicEntityDataList : IxvitixDynamicEntityDataValues
    {
        #region private constants

        private const long NewVersion = -1;

        #endregion

        #region private members

        private int mRowIndex;
        private long mVersion = NewVersion;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public IxvitixDynamicEntityDataList() : base()
        {
        }

        #region public properties

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        virtual public long Version
        {
            get { return mVersion; }
            set { mVersion = value; }
        }

        /// <summary>
        /// Gets or sets the row index.
        /// </summary>
        /// <value>The row index.</value>
        virtual public int RowIndex
        {
            get { return mRowIndex; }
            set { mRowIndex = value; }
        }

        #endregion
    }
}
