/*
 * Saves a dynamic entity type with two property definitions, then loads it in a separate
 * rolled-back session. It checks that the type's flags and each definition's actual type, scale,
 * length and slot come back unchanged.
 */
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;
using Xunit;

namespace Intuit.Jalrato.Foundations.Tests.DynamicEntity
{
    public class DynamicEntityTypeTests
    {
        [Fact]
        public void TypeIsSavedAndLoadedWithItsPropertyDefinitions()
        {
            IxvitixDynamicEntityType type = new IxvitixDynamicEntityType("Gadget");
            type.HasDependents = true;
            type.HasDataLists = true;
            // Slots 0 and 3 leave a gap, so each definition's slot has to be stored with it rather
            // than taken from its position in the list.
            IxvitixDynamicPropertyDefinition price = new IxvitixDynamicPropertyDefinition("Price", typeof(IxvitixDecimal), 0);
            price.Scale = 2;
            IxvitixDynamicPropertyDefinition label = new IxvitixDynamicPropertyDefinition("Label", typeof(string), 3);
            label.Length = 40;
            type.DynamicPropertyDefinitions.Add(price);
            type.DynamicPropertyDefinitions.Add(label);
            IxvitixUniqueId id = (IxvitixUniqueId)DynamicEntityDatabase.Save(type);

            DynamicEntityDatabase.Read(session =>
            {
                IxvitixDynamicEntityType loaded = session.Get<IxvitixDynamicEntityType>(id);
                Assert.NotSame(type, loaded);
                Assert.Equal("Gadget", loaded.TypeName());
                // HasAssociations was never set, so it has to load as false.
                Assert.True(loaded.HasDependents && loaded.HasDataLists && !loaded.HasAssociations);
                // Size counts definitions, not slots: it is 2 even though slot 3 is used.
                Assert.Equal(2, loaded.DynamicPropertyDefinitions.Size);
                // Definitions are found by their property name after loading.
                IxvitixDynamicPropertyDefinition loadedPrice = loaded.GetDynamicPropertyDefinition("Price");
                Assert.Equal(typeof(IxvitixDecimal), loadedPrice.ActualType);
                Assert.Equal(2, loadedPrice.Scale);
                Assert.Equal(0, loadedPrice.SlotIndex);
                IxvitixDynamicPropertyDefinition loadedLabel = loaded.GetDynamicPropertyDefinition("Label");
                Assert.Equal(typeof(string), loadedLabel.ActualType);
                Assert.Equal(40, loadedLabel.Length);
                Assert.Equal(3, loadedLabel.SlotIndex);
            });
        }
    }
}
