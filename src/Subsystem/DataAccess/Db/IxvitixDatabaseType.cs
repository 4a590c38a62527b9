/*
 * Defines a closed set of supported database kinds (Oracle, MySql, SqlAnywhere) as shared
 * singleton instances, and maps free-form configuration text to one of them. The constructor is
 * private, so these three static fields are the only instances, and callers can compare them by
 * reference. ParseOptionalTypeFromString does the matching and returns null when nothing matches.
 * ParseTypeFromString wraps it and turns that null into an IxvitixUnsupportedDatabaseException.
 */
using System;
using Intuit.Jalrato.Foundations.Component;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Db
{
    /// <summary>
    /// This is what our configuration file supports.
    /// </summary>
    public sealed class IxvitixDatabaseType
    {
        /// <summary>
        /// When this is added, need to register it with the ConfigurationHelper.
        /// </summary>
        public static readonly IxvitixDatabaseType Oracle = new IxvitixDatabaseType( "Oracle" );
        /// <summary>
        /// A second singleton; the text "mysql" anywhere in the parsed string maps to it.
        /// </summary>
        public static readonly IxvitixDatabaseType MySql = new IxvitixDatabaseType( "MySql" );
        /// <summary>
        /// Matched by the substring "anywhere" alone, so "SQL Anywhere" and "anywhere" both resolve
        /// here.
        /// </summary>
        public static readonly IxvitixDatabaseType SqlAnywhere = new IxvitixDatabaseType( "SqlAnywhere" );

        /// <summary>
        /// Holds the name given at construction; it is never changed afterwards.
        /// </summary>
        public string DatabaseTypeName
        {
            get
            {
                return mDatabaseTypeName;
            }
        }

        private string mDatabaseTypeName;

        // Construction is controlled from within this class
        //
        private IxvitixDatabaseType( string databaseTypeName )
        {
            // Rejects null or blank names, so every instance carries a usable name.
            IxvitixParamValidator.CheckIsNotNullOrBlankString( databaseTypeName, "databaseTypeName",
                                                0, 0,
                                                IxvitixArchitectureModuleEnum.DataAccess.Id
                                               );

            mDatabaseTypeName = databaseTypeName;
            return;
        }

        /// <summary>
        /// Private and never called here; it leaves the name null.
        /// </summary>
        private IxvitixDatabaseType()
        {
        }

        /// <summary>
        /// Strict form: it gives a valid type or throws, and never returns null.
        /// </summary>
        public static IxvitixDatabaseType ParseTypeFromString( string stringToParse
                                             )
        {
            IxvitixParamValidator.CheckIsNotNull( stringToParse, "stringToParse",
                                                0, 0,
                                                IxvitixArchitectureModuleEnum.DataAccess.Id
                                               );

            // A null result means no known keyword was found, which is reported as an unsupported
            // database.
            IxvitixDatabaseType returnValue = ParseOptionalTypeFromString( stringToParse );
            if( null == returnValue )
            {
                throw new IxvitixUnsupportedDatabaseException( stringToParse );
            }

            return returnValue;
        }

        /// <summary>
        /// Lenient form: it returns null for unrecognised text instead of throwing.
        /// </summary>
        public static IxvitixDatabaseType ParseOptionalTypeFromString( string stringToParse
                                                  )
        {
            IxvitixParamValidator.CheckIsNotNull( stringToParse, "stringToParse",
                                                0, 0,
                                                IxvitixArchitectureModuleEnum.DataAccess.Id
                                               );

            // Trimming and lower-casing make the checks case-insensitive; for example "  ORACLE
            // 10g " becomes "oracle 10g" and matches Oracle.
            string cleanString = stringToParse.Trim().ToLower();
            // This is substring matching tested in order, so text that holds both "oracle" and
            // "mysql" resolves to Oracle.
            if ( cleanString.Contains( "oracle" ) )
            {
                return Oracle;
            }
            else if ( cleanString.Contains( "mysql" ) )
            {
                return MySql;
            }
            else if ( cleanString.Contains( "anywhere" ) )
            {
                return SqlAnywhere;
            }

            // An empty or whitespace-only string also ends here, since it contains no keyword.
            return null;
        }
    }
}
