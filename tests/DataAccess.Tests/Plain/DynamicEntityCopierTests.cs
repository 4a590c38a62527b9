/*
 * Copies property values between dynamic entities that IxvitixDynamicEntityCopier.CreateEntity
 * builds in memory, with no database involved. The target definition decides the result: the value
 * is converted to its type, decimals are rounded to its scale, and strings are cut to its length,
 * where length 0 leaves them whole. The tests also cover a null value, a slot past the data's
 * capacity, text that is not a number, and CreateEntity given an entity type that is not dynamic.
 */
using System;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Util;
using Intuit.Jalrato.Foundations.Primary;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception;
using Xunit;

namespace Intuit.Jalrato.Foundations.Tests.Plain
{
    /// <summary>
    /// A property copied between dynamic entities, converted and fitted to the target's limits.
    /// </summary>
    public sealed class DynamicEntityCopierTests
    {
        private readonly IxvitixDynamicEntityCopier mCopier = new IxvitixDynamicEntityCopier();

        /// <summary>
        /// Builds a definition with scale and length set; the tests pass 0 where a limit does not
        /// apply.
        /// </summary>
        private static IxvitixDynamicPropertyDefinition Definition(string name, Type type, int slot, int scale, int length)
        {
            IxvitixDynamicPropertyDefinition definition = new IxvitixDynamicPropertyDefinition(name, type, slot);
            definition.Scale = scale;
            definition.Length = length;
            return definition;
        }

        /// <summary>
        /// Builds a type that is never saved; the copier works on it in memory only.
        /// </summary>
        private static IxvitixDynamicEntityType EntityType(string name, params IxvitixDynamicPropertyDefinition[] definitions)
        {
            IxvitixDynamicEntityType entityType = new IxvitixDynamicEntityType(name);
            foreach (IxvitixDynamicPropertyDefinition definition in definitions)
            {
                entityType.DynamicPropertyDefinitions.Add(definition);
            }
            return entityType;
        }

        [Fact]
        public void CopyProperty_ConvertsRescalesAndTrimsIntoACreatedEntity()
        {
            // Both types use the same names but different types, slots and limits; Price moves
            // from slot 1 to slot 4 and Tax from slot 3 to slot 1, so the copy must follow the
            // name lookup, not the slot.
            IxvitixDynamicEntityType quote = EntityType("Quote", Definition("Qty", typeof(string), 0, 0, 0),
                Definition("Price", typeof(IxvitixDecimal), 1, 3, 0), Definition("Title", typeof(string), 2, 0, 0),
                Definition("Tax", typeof(IxvitixItemizableDecimal), 3, 3, 0));
            IxvitixDynamicEntityType order = EntityType("Order", Definition("Qty", typeof(int), 0, 0, 0),
                Definition("Price", typeof(IxvitixDecimal), 4, 2, 0), Definition("Title", typeof(string), 2, 0, 5),
                Definition("Tax", typeof(IxvitixItemizableDecimal), 1, 1, 0));
            IxvitixEntity from = mCopier.CreateEntity(quote);
            from.SetProperty("Qty", "42");
            from.SetProperty("Price", new IxvitixDecimalImpl(12.345m));
            from.SetProperty("Title", "ABCDEFG");
            from.SetProperty("Tax", new IxvitixItemizableDecimal(new IxvitixDecimalImpl(1.25m)));

            IxvitixEntity to = mCopier.CreateEntity(order);
            // The created entity carries the dynamic type itself as its definition.
            Assert.Same(order, to.EntityInfo.Definition);
            foreach (IxvitixDynamicPropertyDefinition fromDefinition in quote.DynamicPropertyDefinitions)
            {
                // Each source value is copied to the target definition with the same LookupName;
                // the last argument is false here, and the second test passes true for a copy onto
                // the same definition.
                mCopier.CopyProperty(from, fromDefinition, from.GetProperty(fromDefinition.LookupName), to,
                    order.GetDynamicPropertyDefinition(fromDefinition.LookupName), false);
            }

            // Worked through: "42" becomes int 42; 12.345 at scale 2 gives 12.35; "ABCDEFG" cut to
            // length 5 gives "ABCDE"; itemizable 1.25 at scale 1 gives 1.3. Both decimal cases
            // round a half up, not to even, which would have given 1.2.
            Assert.Equal(42, to.GetProperty("Qty"));
            Assert.Equal("12.35", to.GetProperty("Price").ToString());
            Assert.Equal("ABCDE", to.GetProperty("Title"));
            Assert.Equal("1.3", ((IxvitixItemizableDecimal)to.GetProperty("Tax")).Value.ToString());
        }

        [Fact]
        public void CopyProperty_TrimsIdenticalCopies_KeepsUnlimitedStrings_AndCopiesNull()
        {
            IxvitixDynamicPropertyDefinition code = Definition("Code", typeof(string), 0, 0, 3);
            IxvitixDynamicPropertyDefinition note = Definition("Note", typeof(string), 1, 0, 0);
            IxvitixEntity entity = mCopier.CreateEntity(EntityType("Memo", code, note));

            // The source and target are the same definition and true is passed, but the length of
            // 3 still applies, so "ABCDEFG" becomes "ABC".
            mCopier.CopyProperty(entity, code, "ABCDEFG", entity, code, true);
            Assert.Equal("ABC", entity.GetProperty("Code"));
            // Note has length 0, so the full string is kept even though its source definition is
            // Code, which has length 3.
            mCopier.CopyProperty(entity, code, "ABCDEFG", entity, note, false);
            Assert.Equal("ABCDEFG", entity.GetProperty("Note"));
            // A null value is written as null and clears the "ABC" stored before.
            mCopier.CopyProperty(entity, note, null, entity, code, false);
            Assert.Null(entity.GetProperty("Code"));
        }

        [Fact]
        public void CopyProperty_PastTheLastSlot_IsRefusedByTheDynamicValues()
        {
            // A definition may name a slot past the end; creating the entity succeeds, and the
            // limit applies only when a value is written or read.
            IxvitixDynamicPropertyDefinition last = Definition("Last", typeof(string), IxvitixDynamicEntityType.MaxDataValues - 1, 0, 0);
            IxvitixDynamicPropertyDefinition beyond = Definition("Beyond", typeof(string), IxvitixDynamicEntityType.MaxDataValues, 0, 0);
            IxvitixEntity entity = mCopier.CreateEntity(EntityType("Wide", last, beyond));

            mCopier.CopyProperty(entity, last, "x", entity, last, false);
            Assert.Equal("x", entity.GetProperty("Last"));
            // Writing or reading slot MaxDataValues through the entity throws the same dynamic
            // data exception as the data classes do.
            Assert.Throws<IxvitixDynamicEntityDataException>(() => mCopier.CopyProperty(entity, last, "x", entity, beyond, false));
            Assert.Throws<IxvitixDynamicEntityDataException>(() => entity.GetProperty("Beyond"));
        }

        [Fact]
        public void CopyProperty_RefusesTextThatIsNoNumber_AndCreateEntityAClassType()
        {
            IxvitixDynamicPropertyDefinition text = Definition("Text", typeof(string), 0, 0, 0);
            IxvitixDynamicPropertyDefinition count = Definition("Count", typeof(int), 1, 0, 0);
            IxvitixEntity entity = mCopier.CreateEntity(EntityType("Tally", text, count));

            // Converting "many" to int throws a plain FormatException, not a wrapped one.
            Assert.Throws<FormatException>(() => mCopier.CopyProperty(entity, text, "many", entity, count, false));
            // An entity type made from an ordinary class rather than a dynamic type is refused
            // with InvalidCastException.
            Assert.Throws<InvalidCastException>(() => mCopier.CreateEntity(IxvitixEntityType.GetInstance(typeof(IxvitixEntity))));
        }
    }
}
