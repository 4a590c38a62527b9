/*
 * Saves dynamic entity data through DynamicEntityDatabase and loads it back in a separate,
 * rolled-back session. The tests check that slot values, dependents, associations and list rows
 * survive the round trip, and that the loaded class is the one the factory chose. NewType saves a
 * type before any data is made from it, so each data object refers to a stored type. Each test
 * saves its data in one committed transaction and reads it in another, and the first test asserts
 * that the loaded object is not the saved instance. The last test checks slot bounds on in-memory
 * objects only.
 */
using System.Linq;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices.DynamicEntity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception;
using Xunit;

namespace Intuit.Jalrato.Foundations.Tests.DynamicEntity
{
    public class DynamicEntityDataTests
    {
        /// <summary>
        /// A type of the shape, whose highest property uses slot usedSlots - 1.
        /// </summary>
        private static IxvitixDynamicEntityType NewType(bool dependents, bool associations, bool dataLists, int usedSlots)
        {
            IxvitixDynamicEntityType type = new IxvitixDynamicEntityType("Shape");
            type.HasDependents = dependents;
            type.HasAssociations = associations;
            type.HasDataLists = dataLists;
            // With usedSlots 0 the type gets no property definition at all; otherwise its one
            // property "Top" sits at slot usedSlots - 1, so 21 gives slot 20, and that highest
            // slot is what the size part of the factory's choice depends on.
            if (usedSlots > 0)
            {
                type.DynamicPropertyDefinitions.Add(new IxvitixDynamicPropertyDefinition("Top", typeof(string), usedSlots - 1));
            }
            // Saving here gives the type its Id before CreateInstance runs on it; the first test
            // compares that Id with the loaded data's DynamicEntityTypeId.
            DynamicEntityDatabase.Save(type);
            return type;
        }

        [Fact]
        public void DataIsSavedAndLoadedWithValuesDependentsAssociationsAndListRows()
        {
            // Every relation flag is set and the top slot is MaxDataValues - 1; this shape must
            // land in IxvitixDynamicEntityDataAcl128, the class asserted after loading, so that
            // the last slot can be written.
            IxvitixDynamicEntityType type = NewType(true, true, true, IxvitixDynamicEntityType.MaxDataValues);
            IIxvitixDynamicEntityData data = IxvitixDynamicEntityData.CreateInstance(type);
            data.SetDataValue(0, "first");
            data.SetDataValue(IxvitixDynamicEntityType.MaxDataValues - 1, "last");
            // The dependent's type has only data lists and a top slot of 1, fewer than 6 slots, so
            // it gets the L class, which the loaded dependent is asserted to be.
            IIxvitixDynamicEntityData dependent = IxvitixDynamicEntityData.CreateInstance(NewType(false, false, true, 2));
            dependent.SetDataValue(1, "dependent");
            data.DependentEntityData.Add(dependent);
            // The associated type has dependents and associations but no lists, and uses one slot.
            IIxvitixDynamicEntityData associated = IxvitixDynamicEntityData.CreateInstance(NewType(true, true, false, 1));
            associated.SetDataValue(0, "associated");
            data.AssociatedEntityData.Add(associated);
            IxvitixDynamicEntityDataList row = new IxvitixDynamicEntityDataList();
            // Row index 4 and slot 5 are both nonzero, so a load that dropped either one and fell
            // back to a default would fail the checks.
            row.RowIndex = 4;
            row.SetDataValue(5, "row");
            data.EntityDataLists.Add(row);
            // Save returns the id of the last object, so associated goes first and id belongs to
            // data; the dependent and the row are not saved explicitly and still have to come back
            // with data.
            IxvitixUniqueId id = (IxvitixUniqueId)DynamicEntityDatabase.Save(associated, data);

            DynamicEntityDatabase.Read(session =>
            {
                // The load asks for the base class; the concrete subclass that comes back is
                // checked next.
                IxvitixDynamicEntityData loaded = session.Get<IxvitixDynamicEntityData>(id);
                Assert.NotSame(data, loaded);
                Assert.IsType<IxvitixDynamicEntityDataAcl128>(loaded);
                Assert.Equal(type.Id, loaded.DynamicEntityTypeId);
                Assert.Equal("first", loaded.GetDataValue(0));
                Assert.Equal("last", loaded.GetDataValue(IxvitixDynamicEntityType.MaxDataValues - 1));
                // Slot 1 was never set, so it must read back as null.
                Assert.Null(loaded.GetDataValue(1));
                IIxvitixDynamicEntityData loadedDependent = loaded.DependentEntityData.Single();
                Assert.IsType<IxvitixDynamicEntityDataL>(loadedDependent);
                Assert.Equal("dependent", loadedDependent.GetDataValue(1));
                Assert.Equal("associated", loaded.AssociatedEntityData.Single().GetDataValue(0));
                IxvitixDynamicEntityDataList loadedRow = loaded.EntityDataLists.Single();
                Assert.Equal(4, loadedRow.RowIndex);
                Assert.Equal("row", loadedRow.GetDataValue(5));
            });
        }

        /// <summary>
        /// The factory picks the data class by the type's shape and by the slots its properties use
        /// (fewer than 6, 11, 21); what it picks is saved and loaded back as that class.
        /// </summary>
        [Theory]
        [InlineData(true, true, false, 5, "IxvitixDynamicEntityDataCa")]
        [InlineData(true, true, false, 6, "IxvitixDynamicEntityDataCa10")]
        [InlineData(true, true, false, 20, "IxvitixDynamicEntityDataCa20")]
        [InlineData(true, true, false, 21, "IxvitixDynamicEntityDataAcl128")]
        [InlineData(true, false, true, 0, "IxvitixDynamicEntityDataCl")]
        [InlineData(true, false, true, 10, "IxvitixDynamicEntityDataCl10")]
        [InlineData(true, false, true, 11, "IxvitixDynamicEntityDataCl20")]
        [InlineData(true, false, true, 30, "IxvitixDynamicEntityDataAcl128")]
        [InlineData(false, false, true, 1, "IxvitixDynamicEntityDataL")]
        [InlineData(false, false, true, 8, "IxvitixDynamicEntityDataL10")]
        [InlineData(false, false, true, 15, "IxvitixDynamicEntityDataL20")]
        [InlineData(false, false, true, 64, "IxvitixDynamicEntityDataAcl128")]
        [InlineData(false, true, false, 1, "IxvitixDynamicEntityDataAcl128")]
        public void FactoryPicksTheDataClassByShapeAndSize(bool dependents, bool associations, bool dataLists, int usedSlots, string className)
        {
            // The rows show the thresholds. With dependents and associations, 5 slots give Ca and
            // 6 give Ca10. With dependents and lists, 10 give Cl10 and 11 give Cl20. With lists
            // only, 15 give L20. Past each top size the class is Acl128, and associations without
            // dependents give Acl128 even at 1 slot.
            IIxvitixDynamicEntityData data = IxvitixDynamicEntityData.CreateInstance(NewType(dependents, associations, dataLists, usedSlots));
            Assert.Equal(className, data.GetType().Name);
            // Writes one slot past the top definition, for example slot 5 for a Ca type whose
            // property sits at slot 4, or slot 0 when usedSlots is 0; the test expects every
            // chosen class to hold that slot.
            data.SetDataValue(usedSlots, "value");
            IxvitixUniqueId id = (IxvitixUniqueId)DynamicEntityDatabase.Save(data);

            DynamicEntityDatabase.Read(session =>
            {
                IxvitixDynamicEntityData loaded = session.Get<IxvitixDynamicEntityData>(id);
                // The class name is checked again after loading, so the database round trip must
                // give back the same subclass the factory built.
                Assert.Equal(className, loaded.GetType().Name);
                Assert.Equal("value", loaded.GetDataValue(usedSlots));
            });
        }

        [Fact]
        public void ValuesPastTheSlotsAreRefused()
        {
            // The object is made directly, without a type, so only the class's own slot count
            // limits the index.
            IIxvitixDynamicValues data = new IxvitixDynamicEntityDataAcl128();
            data.SetDataValue(IxvitixDynamicEntityType.MaxDataValues - 1, "last");
            Assert.Equal("last", data.GetDataValue(IxvitixDynamicEntityType.MaxDataValues - 1));
            // The first index past the end, MaxDataValues, must throw exactly
            // IxvitixDynamicEntityDataException, both when written and when read.
            Assert.Throws<IxvitixDynamicEntityDataException>(() => data.SetDataValue(IxvitixDynamicEntityType.MaxDataValues, "x"));
            Assert.Throws<IxvitixDynamicEntityDataException>(() => data.GetDataValue(IxvitixDynamicEntityType.MaxDataValues));

            // Custom specialization data has its own limit, MaxFieldValues, and is checked the
            // same way.
            IIxvitixDynamicValues fields = new IxvitixDynamicCustomSpecializationData();
            fields.SetDataValue(IxvitixDynamicEntityType.MaxFieldValues - 1, "last");
            Assert.Equal("last", fields.GetDataValue(IxvitixDynamicEntityType.MaxFieldValues - 1));
            Assert.Throws<IxvitixDynamicEntityDataException>(() => fields.SetDataValue(IxvitixDynamicEntityType.MaxFieldValues, "x"));
            Assert.Throws<IxvitixDynamicEntityDataException>(() => fields.GetDataValue(IxvitixDynamicEntityType.MaxFieldValues));
        }
    }
}
