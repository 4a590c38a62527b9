/*
 * Checks that both Hibernate authenticators give a data-context factory that can save and load an
 * entity, and that the simple desktop authenticator writes its settings into the NHibernate
 * configuration under NHibernate's own property names. The theory saves a customer in one session
 * and reads it back in a second, so the creator it checks comes from the stored row. Both tests
 * set shared static state, the current principal and the connection URL, before they act. The
 * configuration test overwrites the shared connection URL with a value that reaches no real
 * server.
 */
using Intuit.Jalrato.Foundations.Portability.Security;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Authentication;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate;
using NHibernate;
using Xunit;

namespace Intuit.Jalrato.Foundations.Tests.Database
{
    public class AuthenticatorTests
    {
        // Each authenticator builds a factory that reaches MariaDB with the interceptor in charge.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AuthenticatedFactorySavesAndLoadsThroughTheInterceptor(bool simpleDesktop)
        {
            IxvitixDataContextFactoryImpl factory = simpleDesktop
                ? OrderDatabase.Authenticate(new IxvitixSimpleDesktopAuthenticator())
                : OrderDatabase.Authenticate(new IxvitixSingleDatabaseUserAuthenticator());
            // Set before the save, because the creator id checked below is expected to be taken
            // from this principal's name.
            IxvitixPrincipal.Current = new IxvitixPrincipal("auth", null);
            OrderCustomer customer = new OrderCustomer { Name = "Ada" };
            using (ISession session = factory.SessionFactory.OpenSession())
            using (ITransaction transaction = session.BeginTransaction())
            {
                session.Save(customer);
                transaction.Commit();
            }
            // A second session has an empty first-level cache, so Get reads the row from the
            // database rather than handing back the saved object.
            using (ISession session = factory.SessionFactory.OpenSession())
            {
                OrderCustomer loaded = session.Get<OrderCustomer>(customer.Id);
                Assert.Equal("Ada", loaded.Name);
                Assert.Equal("auth", loaded.CreatorId);
            }
        }

        [Fact]
        public void SimpleDesktopSetsTheSettingsUnderNHibernatesNames()
        {
            // Set before Configuration is read, because the test expects that configuration to
            // carry this exact value as its connection string.
            IxvitixDatabaseConnectionInfo.ConnectionUrl = "server=example";
            NHibernate.Cfg.Configuration configuration = IxvitixSimpleDesktopAuthenticator.Configuration;
            Assert.Equal("server=example", configuration.GetProperty(NHibernate.Cfg.Environment.ConnectionString));
            Assert.Equal("NHibernate.Dialect.MySQL5Dialect", configuration.GetProperty(NHibernate.Cfg.Environment.Dialect));
            Assert.Equal("NHibernate.Driver.MySqlDataDriver", configuration.GetProperty(NHibernate.Cfg.Environment.ConnectionDriver));
            Assert.Equal("false", configuration.GetProperty(NHibernate.Cfg.Environment.ShowSql));
            // Assert.Same: the configuration holds the shared interceptor instance itself, not a
            // copy of it.
            Assert.Same(IxvitixDataAccessHibernateInterceptor.Instance, configuration.Interceptor);
        }
    }
}
