/*
 * Produces identifiers by taking the string form of NHibernate's UUIDHexGenerator output and
 * wrapping it with IxvitixUniqueId.CreateInstance. One shared UUID generator serves every call,
 * and Hibernate failures are rethrown as IxvitixDatabaseException.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception;
using NHibernate;
using NHibernate.Engine;
using NHibernate.Id;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate {
	public class IxvitixUniqueIdGenerator : IIdentifierGenerator {
        private static readonly IIdentifierGenerator UuidGenerator = new UUIDHexGenerator();

		public object Generate(ISessionImplementor session, Object obj) {
			try {
				return IxvitixUniqueId.CreateInstance(UuidGenerator.Generate(session, obj).ToString());
			} catch (HibernateException e) {
				throw new IxvitixDatabaseException("Problem generating unique id: ", e);
			}
		}
	}
}
