/*
 * Runs a stored procedure over an ADO.NET connection inside an NHibernate transaction. When result
 * types are given, it reads the returned rows into a list of object arrays. CallProcedure builds
 * the command, adds an optional cursor output parameter through createResultParameter, converts
 * each input with setParameter, prepares and enlists the command, and then either executes it
 * without results or reads each row through getParameter. Position 0 of resultTypes and
 * resultNames describes the returned parameter, and the later positions describe the row columns.
 * setParameter and getParameter convert between the framework's money, decimal, unique id and
 * calendar types and plain database values.
 */
using System;
using System.Data;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Util;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.Primary;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Db;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.Util;
using NHibernate;

using DbParameter = System.Data.IDbDataParameter;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices
{
    public sealed class IxvitixProcedureExecutorImpl : IIxvitixSqlExecutor
    {
        /// <summary>
        /// It returns null when resultTypes is null or the reader is null; otherwise it returns one
        /// object array per row read.
        /// </summary>
        public IxvitixList<Object[]> CallProcedure(
            IDbConnection connection,
            ITransaction transaction,
            string procedureName,
            object[] parameters,
            string[] parameterNames,
            Type[] resultTypes,
            string[] resultNames
            )
        {
            // Get the parameter counts and set up defaults
            //
            IxvitixParamValidator.CheckIsNotNull( connection, "Connection" );
            // Only the connection and the procedure name are validated; transaction,
            // parameterNames and resultNames are used unchecked.
            IxvitixParamValidator.CheckIsNotNullOrBlankString( procedureName, "ProcedureName" );

            // A null parameters array is treated as zero inputs.
            int inputParameterCount = ( parameters == null ? 0 : parameters.Length );
            // A non-null resultTypes is the only signal that rows are expected, even if it is
            // empty.
            bool procedureReturnsValue = ( resultTypes != null );
            // Entry 0 describes the returned parameter, so rows are one narrower; for example,
            // three result types give two columns, read with resultNames[1] and resultNames[2].
            int resultCount = procedureReturnsValue ? resultTypes.Length - 1 : 0;

            // Set up the procedure call
            //
            IDbCommand command = connection.CreateCommand();
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = procedureName;

            if ( procedureReturnsValue )
            {
                // resultNames must be non-null with at least one entry whenever resultTypes is
                // non-null.
                createResultParameter( command, resultNames[ 0 ] );
            }

            // look and declare local vars.
            //
            if ( 0 < inputParameterCount )
            {
                // parameterNames[index] is read for every input, so it needs at least as many
                // entries as parameters.
                for ( int index = 0; index < parameters.Length; index++ )
                {
                    DbParameter newHolder = command.CreateParameter();
                    newHolder.Direction = ParameterDirection.Input;
                    setParameter( newHolder, parameters[ index ] );

                    // The prefix depends on the configured database type, so MySql names become
                    // "?name" and other names stay bare.
                    newHolder.ParameterName = getParameterPrefix() + parameterNames[ index ];

                    command.Parameters.Add( newHolder );
                }
            }

            // Prepare runs before Enlist, so the command is prepared before the transaction is
            // attached.
            command.Prepare();
            // This call has no null guard, so a null transaction throws here, after the command
            // has been built.
            transaction.Enlist( command );

            // Get the result and,
            // if we have one, convert result to proper return type.
            //
            IDataReader reader = null;
            if ( !procedureReturnsValue )
            {
                // With no expected results the procedure still runs, and the caller always gets
                // null.
                command.ExecuteNonQuery();
                return null;
            }

            reader = command.ExecuteReader();
            if ( reader == null )
            {
                return null;
            }

            // The list starts empty, so a procedure that returns no rows yields an empty list
            // rather than null.
            IxvitixList<Object[]> returnValue = IxvitixFactory.Instance.CreateArrayList<Object[]>();

            try
            {
                while ( reader.Read() )
                {
                    object[] row = new object[ resultCount ];

                    // The loop starts at result index 1 for both types and names, which matches
                    // the one-narrower row width.
                    for ( int index = 0; index < resultCount; index++ )
                    {
                        row[ index ] = getParameter( reader, resultTypes[ index + 1 ], resultNames[ index + 1 ] );
                    }

                    returnValue.Add( row );
                }
            }
            finally
            {
                // The reader is closed whether the loop finishes or a conversion throws.
                reader.Close();
            }

            return returnValue;
        }

        private string getParameterPrefix()
        {
            // Reference comparison is enough because IxvitixDatabaseType has only its static
            // singleton instances.
            if ( IxvitixDatabaseType.MySql == IxvitixDataAccessProperties.Instance.DatabaseType )
            {
                return "?";
            }

            return "";
        }

        // This only supports Oracle right now
        private void createResultParameter( IDbCommand command, string name )
        {
            // A parameter is always created, but it is added to the command only in the Oracle
            // branch; for any other provider no result parameter is attached.
            DbParameter inoutParameter = command.CreateParameter();

            // If Oracle, have to setup as a special parameter here.
            //
            if( inoutParameter.GetType() == typeof( System.Data.OracleClient.OracleParameter ) )
            {
                // Cursor type with Output direction lets the procedure hand back a result set
                // through this named parameter.
                System.Data.OracleClient.OracleParameter parameter = (System.Data.OracleClient.OracleParameter)inoutParameter;
                parameter.OracleType = System.Data.OracleClient.OracleType.Cursor;
                parameter.Direction = ParameterDirection.Output;
                parameter.ParameterName = name;
                command.Parameters.Add( parameter );
            }
        }

        private object getParameter( IDataReader result, Type type, string name )
        {
            // Columns are located by name, so GetOrdinal throws if the name is absent from the
            // result set.
            int index = result.GetOrdinal( name );
            // A database null becomes a C# null before any typed getter runs, which would
            // otherwise throw on it.
            if ( result.IsDBNull( index ) )
            {
                return null;
            }

            if ( typeof( string ) == type )
            {
                return result.GetString( index );
            }

            if ( typeof( long ) == type )
            {
                return result.GetInt64( index );
            }

            if ( typeof( bool ) == type )
            {
                return result.GetBoolean( index );
            }

            if ( typeof( double ) == type )
            {
                return result.GetDouble( index );
            }

            if ( typeof( int ) == type )
            {
                return result.GetInt32( index );
            }

            // Trailing zeros after a decimal point are trimmed, but at least one fractional digit
            // is kept: "12.500" becomes "12.5", "3.000" becomes "3." and then "3.0", and "100" has
            // no dot, so it is left untouched.
            if ( typeof( IxvitixDecimal ).IsAssignableFrom( type ) )
            {
                object valueParsed = result.GetValue( index );
                string valueStr = valueParsed.ToString();

                if ( valueStr.Contains( "." ) )
                {
                    char[] trimChars = new char[] { '0' };
                    valueStr = valueStr.TrimEnd( trimChars );
                    if ( valueStr.EndsWith( "." ) )
                    {
                        valueStr = valueStr + "0";
                    }
                }

                IxvitixDecimalImpl valueDecimal = new IxvitixDecimalImpl( valueStr );
                return valueDecimal;
            }

            if ( typeof( IxvitixUniqueId ).IsAssignableFrom( type ) )
            {
                // The column must be readable as a string, which is then converted to a unique id.
                return IxvitixTypeConversionUtilities.ConvertStringToUniqueId( result.GetString( index ) );
            }

            if ( typeof( IxvitixMoney ).IsAssignableFrom( type ) )
            {
                // The column is read as a CLR decimal, wrapped as IxvitixDecimalImpl, and then
                // wrapped again as money.
                IxvitixDecimalImpl decimalInnerValue = new IxvitixDecimalImpl( result.GetDecimal( index ) );
                IxvitixMoney moneyValue = new IxvitixMoney( decimalInnerValue );
                return moneyValue;
            }

            if ( typeof( IxvitixCalendar ).IsAssignableFrom( type ) )
            {
                return IxvitixTypeConversionUtilities.ConvertDateTimeToIxvitixCalendar( result.GetDateTime( index ) );
            }

            // Any type not listed above gets the provider's raw value with no conversion.
            return result.GetValue( index );
        }

        /// <summary>
        /// It converts one input value for the provider by runtime type and writes it to the
        /// parameter's Value.
        /// </summary>
        private void setParameter( DbParameter parameterHolder, object parameter )
        {
            if ( null == parameter )
            {
                // DBNull.Value is how ADO.NET expects a null parameter value to be sent.
                parameterHolder.Value = DBNull.Value;
                return;
            }

            // Money is tested before the general decimal branch and is unwrapped to a CLR decimal.
            if ( typeof( IxvitixMoney ).IsAssignableFrom( parameter.GetType() ) )
            {
                IxvitixMoney moneyValue = (IxvitixMoney)parameter;

                // We map this to decimal, since ixvitixMoney is really a bigDecimal.
                // Treat it same as a decimal for handling purposes.
                //
                IxvitixDecimalImpl decimalInnerValue = ( IxvitixDecimalImpl )moneyValue.ToImpl();
                // IsNumber gates the conversion; a value that fails it throws
                // IxvitixDatabaseException instead of being sent.
                if ( decimalInnerValue.IsNumber() )
                {
                    decimal decimalValue = decimalInnerValue.ToSpecific();
                    parameterHolder.Value = decimalValue;
                }
                else
                {
                    throw new IxvitixDatabaseException( "The value being set is not a valid Money(13.2) range" );
                }
                return;
            }

            if ( typeof( IxvitixDecimal ).IsAssignableFrom( parameter.GetType() ) )
            {
                // This cast throws InvalidCastException for any IxvitixDecimal implementation
                // other than IxvitixDecimalImpl.
                IxvitixDecimalImpl decimalValue = (IxvitixDecimalImpl)parameter;
                if ( decimalValue.IsNumber() )
                {
                    decimal setDecimalValue = decimalValue.ToSpecific();
                    parameterHolder.Value = setDecimalValue;
                }
                else
                {
                    throw new IxvitixDatabaseException( "The value being set is not a valid decimal within range (13,8)" );
                }
                return;
            }

            if ( typeof( IxvitixUniqueId ).IsAssignableFrom( parameter.GetType() ) )
            {
                // Unique ids are sent in string form, which getParameter reverses with
                // ConvertStringToUniqueId.
                parameterHolder.Value = IxvitixTypeConversionUtilities.ConvertUniqueIdToString( (IxvitixUniqueId)parameter );
                return;
            }

            if ( typeof( IxvitixCalendar ).IsAssignableFrom( parameter.GetType() ) )
            {
                // Calendars are sent as DateTime, the form that getParameter reads back with
                // GetDateTime.
                parameterHolder.Value = IxvitixTypeConversionUtilities.ConvertIxvitixCalendarToDateTime( (IxvitixCalendar)parameter );
                return;
            }

            // Any other type is passed through unchanged for the provider to handle.
            parameterHolder.Value = parameter;
        }
    }
}
