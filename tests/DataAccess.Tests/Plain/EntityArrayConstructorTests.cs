/*
 * Checks that the entity array constructor returns an array of exactly the requested element type,
 * filled with nulls, and also handles length 0. A negative length throws OverflowException, as
 * creating a .NET array with a negative size does.
 */
using System;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.EntityServices;
using Xunit;

namespace Intuit.Jalrato.Foundations.Tests.Plain
{
    /// <summary>
    /// Typed entity arrays.
    /// </summary>
    public sealed class EntityArrayConstructorTests
    {
        [Fact]
        public void DoConstructArrayOfEntities_MakesATypedArrayOfEmptyElements()
        {
            IxvitixEntityArrayConstructor constructor = new IxvitixEntityArrayConstructorImpl();
            // Equality with new IxvitixEntity[3] means three null elements, and IsType fails if
            // the array is of a derived type.
            Assert.Equal(new IxvitixEntity[3], Assert.IsType<IxvitixEntity[]>(constructor.DoConstructArrayOfEntities<IxvitixEntity>(3)));
            Assert.Empty(constructor.DoConstructArrayOfEntities<IxvitixEntity>(0));
            Assert.Throws<OverflowException>(() => constructor.DoConstructArrayOfEntities<IxvitixEntity>(-1));
        }
    }
}
