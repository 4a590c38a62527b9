/*
 * Checks the entity interceptor through the transaction manager and the component's current
 * session. The first test saves an order under one principal, then in a second transaction loads
 * it and changes it under another principal. It finally reads the row in a separate session, to
 * see which stamps the update rewrote and which it kept. The second test shows that a mapping
 * without CreatedDate is refused at save time.
 */
using System;
using Intuit.Jalrato.Foundations.Component.Transaction;
using Intuit.Jalrato.Foundations.Portability.Security;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Util;
using Intuit.Jalrato.Foundations.Primary;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Transaction;
using NHibernate;
using Xunit;

namespace Intuit.Jalrato.Foundations.Tests.Database
{
    public class EntityInterceptorTests
    {
        /// <summary>
        /// Each test instance gets its own component from the factory that all the tests share.
        /// </summary>
        private readonly IIxvitixDataAccessComponent mComponent = OrderDatabase.Factory.CreateDataAccessComponent();

        // Saved under a principal, the order comes back stamped, with its id, money and associations.
        [Fact]
        public void SaveStampsCreatorAndKeepsIdAndMoneyAndUpdateRestampsModifier()
        {
            IxvitixTransactionManager manager = IxvitixTransactionManagerImpl.CreateInstance(mComponent);
            IxvitixMoney total = new IxvitixMoney(new IxvitixDecimalImpl("1234.56"));
            // A fresh GUID as the number keeps this order apart from the rows other tests and
            // earlier runs left in the shared database.
            OrderHeader order = new OrderHeader { Number = Guid.NewGuid().ToString(), Total = total, Customer = new OrderCustomer { Name = "Bo" } };
            order.Lines.Add(new OrderLine { Product = "Pen", Header = order });
            // One second early, to give the range checks below slack around the time the stamps
            // are made.
            DateTime before = DateTime.UtcNow.AddSeconds(-1);

            IxvitixPrincipal.Current = new IxvitixPrincipal("alice", null);
            manager.Begin();
            OrderDatabase.Session(mComponent).Save(order);
            manager.Commit();
            // The id is assigned on save, and its string form is expected to have 32 characters.
            Assert.Equal(32, order.Id.ToString().Length);

            IxvitixPrincipal.Current = new IxvitixPrincipal("bob", null);
            manager.Begin();
            OrderHeader loaded = OrderDatabase.Session(mComponent).Get<OrderHeader>(order.Id);
            Assert.Equal(order.Id, loaded.Id);
            Assert.Equal(total, loaded.Total);
            Assert.Equal("Bo", loaded.Customer.Name);
            // The line carries the creator too, so it was saved and stamped along with the order.
            Assert.Equal("alice", loaded.Lines[0].CreatorId);
            Assert.Equal("alice", loaded.CreatorId);
            Assert.Equal("alice", loaded.ModifierId);
            Assert.InRange(loaded.CreatedDate.UtcDateTime, before, DateTime.UtcNow);
            Assert.InRange(loaded.ModifiedDate.UtcDateTime, before, DateTime.UtcNow);
            // The change is made to an entity the session tracks, so the commit below flushes an
            // update, which should be stamped with the new principal.
            loaded.Number = loaded.Number + "!";
            manager.Commit();

            // A session of its own, outside the manager, sees only what the second commit wrote.
            using (ISession session = OrderDatabase.Factory.SessionFactory.OpenSession())
            {
                OrderHeader updated = session.Get<OrderHeader>(order.Id);
                Assert.Equal("alice", updated.CreatorId);
                Assert.Equal("bob", updated.ModifierId);
                // The update leaves the creation stamp as the first commit wrote it.
                Assert.Equal(loaded.CreatedDate, updated.CreatedDate);
            }
        }

        [Fact]
        public void SaveOfMappingWithoutCreatedDateIsRefused()
        {
            using (ISession session = OrderDatabase.Factory.SessionFactory.OpenSession())
            {
                // The save fails before anything is written, and the message names the missing
                // property.
                CallbackException e = Assert.Throws<CallbackException>(() => session.Save(new OrderNote { Text = "x" }));
                Assert.Equal("Property CreatedDate not found", e.Message);
            }
        }
    }
}
