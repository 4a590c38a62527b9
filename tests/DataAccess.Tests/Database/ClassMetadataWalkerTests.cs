/*
 * Walks the NHibernate metadata of OrderLine with the test object itself as visitor. The visitor
 * records each visited path as a pure string, in the order the walk visits them, and the test
 * compares that list.
 */
using System.Collections.Generic;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate.Metadata;
using NHibernate;
using Xunit;

namespace Intuit.Jalrato.Foundations.Tests.Database
{
    public class ClassMetadataWalkerTests : IIxvitixClassMetadataVisitor
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the list starts empty on every run.
        /// </summary>
        private readonly List<string> mPaths = new List<string>();

        void IIxvitixClassMetadataVisitor.Accept(IxvitixClassMetadataPath path)
        {
            mPaths.Add(path.ToPureString());
        }

        // A many-to-one is listed and followed, a collection is listed, a type already on the path is not followed again.
        [Fact]
        public void WalkListsTheAssociationAndCollectionPaths()
        {
            ISessionFactory sessionFactory = OrderDatabase.Factory.SessionFactory;
            new IxvitixClassMetadataWalker(sessionFactory.GetClassMetadata(typeof(OrderLine)))
                .Walk(sessionFactory, this, IxvitixClassMetadataWalker.IxvitixClassMetadataWalkMode.All);
            // Header is a many-to-one and is walked into, giving Customer and Lines; Lines leads
            // back to OrderLine, so nothing lies below it.
            Assert.Equal(new[] { "Header", "Header.Customer", "Header.Lines" }, mPaths);
        }
    }
}
