/*
 * Checks IxvitixEntityPermissionHelper against IxvitixPrincipal.Current, a static setting that the
 * tests share. Dispose resets it to null after each test, so the test without a principal starts
 * from null. An entity of a class type is allowed an action only if the principal holds the role
 * made of the class's full name, a dash and the action name. An entity of a dynamic type passes
 * without any role. The refusal exception names the action and either the class's full name or the
 * dynamic type's name.
 */
using System;
using Intuit.Jalrato.Foundations.Portability.Security;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices.Authorization;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.EntityServices;
using NHibernate;
using Xunit;

namespace Intuit.Jalrato.Foundations.Tests.Plain
{
    /// <summary>
    /// Whether the current principal may act on an entity, and the wording of a refusal.
    /// </summary>
    public sealed class EntityPermissionTests : IDisposable
    {
        /// <summary>
        /// A bare class entity whose full name forms the role string.
        /// </summary>
        public class Widget : IxvitixEntity
        {
        }

        public void Dispose()
        {
            IxvitixPrincipal.Current = null;
        }

        [Fact]
        public void HasPermission_GrantsOnlyTheActionsOfTheCurrentPrincipal()
        {
            // The "-Update" role allows Update only; Delete on the same entity is refused.
            IxvitixPrincipal.Current = new IxvitixPrincipal("clerk", new[] { typeof(Widget).FullName + "-Update" });
            Assert.True(IxvitixEntityPermissionHelper.HasPermission(new Widget(), IxvitixEntityActionType.Update));
            Assert.False(IxvitixEntityPermissionHelper.HasPermission(new Widget(), IxvitixEntityActionType.Delete));
        }

        [Fact]
        public void HasPermission_RefusesWithoutPrincipal_ButLetsDynamicEntitiesPass()
        {
            Assert.False(IxvitixEntityPermissionHelper.HasPermission(new Widget(), IxvitixEntityActionType.Read));
            // An entity of a dynamic type passes even with no principal set.
            Assert.True(IxvitixEntityPermissionHelper.HasPermission(new IxvitixEntity(new IxvitixDynamicEntityType("Note")), IxvitixEntityActionType.Delete));
            Assert.Throws<ArgumentNullException>(() => IxvitixEntityPermissionHelper.HasPermission(null, IxvitixEntityActionType.Read));
        }

        [Fact]
        public void NoPermissionException_NamesTheActionAndTheAuthorizationBasis()
        {
            // The refusal is an NHibernate CallbackException, and its message uses the class's
            // full name.
            CallbackException e = new IxvitixNoPermissionException(new Widget(), IxvitixEntityActionType.Create);
            Assert.Equal("Not authorized to Create Entity of type '" + typeof(Widget).FullName + "'", e.Message);
            e = new IxvitixNoPermissionException(new IxvitixEntity(new IxvitixDynamicEntityType("Note")), IxvitixEntityActionType.Delete);
            // For a dynamic entity the message uses the dynamic type's name.
            Assert.Equal("Not authorized to Delete Entity of type 'Note'", e.Message);
        }
    }
}
