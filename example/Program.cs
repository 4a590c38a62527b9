/*
 * Runs one round trip through data access: it takes the connection from App.config, authenticates
 * to get a data context factory, and builds a component and a transaction manager on it. It then
 * saves an order in one transaction, loads it by its id in a second, and prints it.
 */
#region Using

using System;
using System.Configuration;
using Intuit.Jalrato.Foundations.Component.Transaction;
using Intuit.Jalrato.Foundations.Portability.Security;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Util;
using Intuit.Jalrato.Foundations.Primary;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Authentication;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Transaction;
using NHibernate;

#endregion

namespace Intuit.Jalrato.Foundations.Example
{
    /// <summary>
    /// Authenticates with the settings files beside the program and the connection string "Ixvitix" of its
    /// App.config, saves one order inside the transaction manager, loads it again and prints it.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // A missing "Ixvitix" entry makes ConnectionStrings return null, so this line throws
            // before authenticating.
            IxvitixDatabaseConnectionInfo.ConnectionUrl = ConfigurationManager.ConnectionStrings["Ixvitix"].ConnectionString;
            IIxvitixDataContextFactory factory = new IxvitixSimpleDesktopAuthenticator().Authenticate(
                IxvitixDataAccessProperties.Instance.Configuration);
            IIxvitixDataAccessComponent component = factory.CreateDataAccessComponent();
            IxvitixTransactionManager manager = IxvitixTransactionManagerImpl.CreateInstance(component);
            // Current is thread-static, so this principal holds only for the thread running Main;
            // it has no permissions, since null is passed.
            IxvitixPrincipal.Current = new IxvitixPrincipal("example", null);

            ExampleOrder order = new ExampleOrder();
            order.Number = "A-" + DateTime.UtcNow.Ticks;
            order.Total = new IxvitixMoney(new IxvitixDecimalImpl("99.95"));
            // Save and Get each run between Begin and Commit, inside their own transaction.
            manager.Begin();
            SessionOf(component).Save(order);
            manager.Commit();

            manager.Begin();
            ExampleOrder loaded = SessionOf(component).Get<ExampleOrder>(order.Id);
            manager.Commit();

            Console.WriteLine("Saved and loaded order " + loaded.Id + ": number " + loaded.Number + ", total " + loaded.Total);
            Console.WriteLine("Created by " + loaded.CreatorId + " at " + loaded.CreatedDate + ", modified by "
                + loaded.ModifierId + " at " + loaded.ModifiedDate);
        }

        private static ISession SessionOf(IIxvitixDataAccessComponent component)
        {
            // Throws InvalidCastException when the current context is not an
            // IxvitixDataContextImpl; the session is looked up again on every call.
            return ((IxvitixDataContextImpl)component.CurrentContext).Session;
        }
    }
}
