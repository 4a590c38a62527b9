/*
 * Checks custom (dynamic) properties of CustomWidget, which are kept in numbered slots of the
 * entity's dynamic values. The slot values are saved and loaded with the entity only while
 * IxvitixEntityInfo's metadata-initialized flag is on. RestoreDynamicValues writes the slots again
 * from the properties, clearing slots the type does not define, for every entity reachable from
 * the one it is given. The flag is shared static state, so each test that sets it resets it in
 * finally; the second test needs it off when it starts.
 */
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices;
using Xunit;

namespace Intuit.Jalrato.Foundations.Tests.DynamicEntity
{
    public class CustomFieldTests
    {
        /// <summary>
        /// Slots 2 and 4 get definitions in the static constructor; slot 9 gets none.
        /// </summary>
        private const int ColourSlot = 2;
        private const int SizeSlot = 4;
        private const int UnusedSlot = 9;

        /// <summary>
        /// A static constructor runs once per process, so the two definitions are added once,
        /// although xUnit makes a new instance for each test.
        /// </summary>
        static CustomFieldTests()
        {
            IxvitixEntityType type = IxvitixEntityType.GetInstance(typeof(CustomWidget));
            type.DynamicPropertyDefinitions.Add(new IxvitixDynamicPropertyDefinition("CustomColour", typeof(string), ColourSlot));
            type.DynamicPropertyDefinitions.Add(new IxvitixDynamicPropertyDefinition("CustomSize", typeof(int), SizeSlot));
        }

        private static CustomWidget NewWidget(string colour)
        {
            CustomWidget widget = new CustomWidget();
            widget.Name = "widget";
            widget.SetProperty("CustomColour", colour);
            // Stored as an int; after a restore the slot holds its string form, "7".
            widget.SetProperty("CustomSize", 7);
            return widget;
        }

        [Fact]
        public void CustomValuesAreSavedAndLoadedWithTheEntityAndUnusedSlotsAreCleared()
        {
            IxvitixEntityInfo.SetMetadataInitialized(true);
            try
            {
                CustomWidget widget = NewWidget("teal");
                // a value left in a slot that the type does not use, as another type would leave it
                widget.DynamicValues.SetDataValue(UnusedSlot, "stale");
                IxvitixUniqueId id = (IxvitixUniqueId)DynamicEntityDatabase.Save(widget);

                DynamicEntityDatabase.Read(session =>
                {
                    CustomWidget loaded = session.Get<CustomWidget>(id);
                    // A different instance, so the values checked below came from the database.
                    Assert.NotSame(widget, loaded);
                    Assert.Equal("teal", loaded.GetProperty("CustomColour"));
                    Assert.Equal(7, loaded.GetProperty("CustomSize"));
                    IxvitixDynamicCustomSpecializationData values = EntityHelper.RetrieveCustomSpecializationData(loaded);
                    // The unused slot still holds "stale" after the load, so the slots were saved
                    // and loaded as they stood, undefined ones included.
                    Assert.Equal("stale", values.GetDataValue(UnusedSlot));

                    // Restoring writes each defined slot from its property and clears slot 9:
                    // "teal" goes to slot 2 and the int 7 to slot 4 as "7".
                    values.RestoreDynamicValues(loaded);
                    Assert.Null(values.GetDataValue(UnusedSlot));
                    Assert.Equal("teal", values.GetDataValue(ColourSlot));
                    Assert.Equal("7", values.GetDataValue(SizeSlot));
                });
            }
            finally
            {
                IxvitixEntityInfo.SetMetadataInitialized(false);
            }
        }

        [Fact]
        public void CustomValuesAreNeitherWrittenNorReadBeforeTheMetadataIsInitialized()
        {
            // Saved while the flag is off, so no custom values are written; it loads with null
            // DynamicValues even once the flag is on.
            IxvitixUniqueId unwritten = (IxvitixUniqueId)DynamicEntityDatabase.Save(NewWidget("red"));
            IxvitixEntityInfo.SetMetadataInitialized(true);
            IxvitixUniqueId written;
            try
            {
                written = (IxvitixUniqueId)DynamicEntityDatabase.Save(NewWidget("blue"));
                DynamicEntityDatabase.Read(session =>
                {
                    Assert.Null(session.Get<CustomWidget>(unwritten).DynamicValues);
                    Assert.Equal("blue", session.Get<CustomWidget>(written).GetProperty("CustomColour"));
                });
            }
            finally
            {
                IxvitixEntityInfo.SetMetadataInitialized(false);
            }
            // With the flag off again, even the row saved with values loads with null
            // DynamicValues, so reading is switched off too.
            DynamicEntityDatabase.Read(session => Assert.Null(session.Get<CustomWidget>(written).DynamicValues));
        }

        [Fact]
        public void RestoringReachesTheEntitiesOfTheGraphOnce()
        {
            // Two widgets that refer to each other through Part, forming a cycle.
            CustomWidget widget = NewWidget("teal");
            CustomWidget part = NewWidget("grey");
            widget.Part = part;
            part.Part = widget;
            widget.DynamicValues.SetDataValue(UnusedSlot, "stale");
            part.DynamicValues.SetDataValue(UnusedSlot, "stale");

            // Called only for widget, yet part's slot is cleared too. The walk ends although part
            // leads back to widget.
            EntityHelper.RetrieveCustomSpecializationData(widget).RestoreDynamicValues(widget);

            Assert.Null(part.DynamicValues.GetDataValue(UnusedSlot));
            Assert.Null(widget.DynamicValues.GetDataValue(UnusedSlot));
            // part's own defined values survive the restore.
            Assert.Equal("grey", part.GetProperty("CustomColour"));
        }
    }
}
