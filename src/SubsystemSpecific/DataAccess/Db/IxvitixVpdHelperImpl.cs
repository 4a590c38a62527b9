using System;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Db;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using Intuit.Jalrato.Foundations.Primary.Config;
using Intuit.Jalrato.Foundations.Primary.Logging;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;



namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.Db
{
	/// <summary>
    /// This feature is not supported!.
	/// </summary>
    public class IxvitixVpdHelperImpl : IIxvitixVpdHelper
	{
		private bool mIsOracle = false;
        private bool mIsVPDEnabled = false;

        private IxvitixVpdHelperImpl()
        {
            // Is this datasource an Oracle database?
            mIsOracle = IsDatasourceOracle();

            if (mIsOracle)
            {
                // If this feature will need to be supported again in the future,
                //change the return of the oracle vpd helper to return true
                //This is a read only method so will require that the feature is tested and initialized.
                // Are VPDs enabled in this Oracle datasource?
                mIsVPDEnabled = IsOracleVPDCapable();       
            }

        }//end constructor

       
        /// <summary>
        /// Method to determine if this application is using
        /// an Oracle datasource.
        /// </summary>
        /// <returns>true if the datasource is an Oracle datasource, false otherwise.</returns>
        private bool IsDatasourceOracle()
        {
            bool isOracle = false;

            IxvitixDatabaseType databaseType = 
                IxvitixDatabaseType.ParseTypeFromString(IxvitixDataAccessProperties.Instance.Dialect);

            if (databaseType.Equals(IxvitixDatabaseType.Oracle))
            {
                isOracle = true;
            }

            return isOracle;
        }//end method IsDatasourceOracle

      
        /// <summary>
        /// Method to determine if this datasource is Oracle and is VPD capable.
        /// </summary>
        /// <returns>true if Oracle VPD is Enabled, false otherwise</returns>
        private bool IsOracleVPDCapable()
        {
            return false;
        }//end method IsOracleVPDCapable

        /// <summary>
        /// * @deprecated This feature is not supported!.
        /// <see cref="IIxvitixVpdHelper.IsOracle" />
        /// </summary>
        /// <returns></returns>
        public virtual bool IsOracle()
        {
            return mIsOracle;
        }

        /// <summary>
        /// * @deprecated This feature is not supported!.
        ///  <see cref="IIxvitixVpdHelper.IsVpdEnabled" />
        /// </summary>
        /// <returns></returns>
        public virtual bool IsVpdEnabled()
        {
            return mIsVPDEnabled;
        }

        /// <summary>
        /// Return an instance of this class.
        /// </summary>
        public static IIxvitixVpdHelper Instance
        {
            get
            {
                return new IxvitixVpdHelperImpl();
            }
        }
    }
}
