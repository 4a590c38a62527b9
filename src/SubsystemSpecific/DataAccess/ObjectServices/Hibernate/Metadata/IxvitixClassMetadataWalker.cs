/*
 * Walks a persistent class's mapped properties depth first and hands the visitor a fresh path for
 * every collection property and every association it follows. Collections are reported but not
 * descended into. For an association, the walker reports it and then recurses into the associated
 * class's metadata with the extended path. An association is skipped when its type name is already
 * on the path or its returned class has the root's simple name, which prevents endless cycles.
 */
using System;
using Intuit.Jalrato.Foundations.Primary.Logging;
using NHibernate;
using NHibernate.Metadata;
using NHibernate.Type;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate.Metadata
{
	public class IxvitixClassMetadataWalker
	{

		private static readonly IxvitixLogger Logger = IxvitixLogManager.GetLogger(typeof (IxvitixClassMetadataWalker));

		public enum IxvitixClassMetadataWalkMode
		{
			All,
			AllAssociations,
			CollectionOnly,
			SingleEndedOnly
		};

		private IClassMetadata mPersistentClass;

		public IxvitixClassMetadataWalker(IClassMetadata persistentClass)
		{
			this.mPersistentClass = persistentClass;
		}

		/// <summary>
		/// Starts from an empty path rooted at the walker's class. The mode is passed down through
		/// every recursive call.
		/// </summary>
		public void Walk(ISessionFactory sessionFactory, IIxvitixClassMetadataVisitor visitor, IxvitixClassMetadataWalker.IxvitixClassMetadataWalkMode mode)
		{
			Walk(sessionFactory, new IxvitixClassMetadataPath(mPersistentClass), mPersistentClass, visitor, mode);
		}

		private void Walk(ISessionFactory sessionFactory, IxvitixClassMetadataPath path, IClassMetadata metadata, IIxvitixClassMetadataVisitor visitor, IxvitixClassMetadataWalker.IxvitixClassMetadataWalkMode mode)
		{
			string[] propNames = metadata.PropertyNames;

			IType[] propTypes = metadata.PropertyTypes;

			// The check runs on ToString, which includes the root class's full name. A root whose
			// name contains this text therefore walks nothing, and any path through such a
			// property stops there.
			if (path.ToString().Contains("IxvitixDynamicEntityData"))
			{
				return;
			}

			for (int i = 0; i < propTypes.Length; i++)
			{ 
				if(propTypes[i].IsCollectionType)
				{
					IxvitixClassMetadataPath subPath = new IxvitixClassMetadataPath(path);

					IxvitixClassMetadataPoint point = new IxvitixClassMetadataPoint(propNames[i], propTypes[i]);

					//Append new point to the path (the path is copied)
					subPath.AddPoint(point);

					visitor.Accept(subPath);
				}
				else if(propTypes[i].IsAssociationType)
				{

					// For example, with root Customer, a path through Customer.Orders then
					// Order.Customer is cut because the returned class name equals Customer, and a
					// second step of an already-seen type name is also cut.
					if(path.HasType(propTypes[i]) == false && mPersistentClass.GetMappedClass(EntityMode.Poco).Name != propTypes[i].ReturnedClass.Name)
					{
						IxvitixClassMetadataPath subPath = new IxvitixClassMetadataPath(path);

						IxvitixClassMetadataPoint point = new IxvitixClassMetadataPoint(propNames[i], propTypes[i]);

						//Append new point to the path (the path is copied)
						subPath.AddPoint(point);

						visitor.Accept(subPath);

						// Metadata is looked up for the associated class, and the recursion
						// receives its own copy of the path so the path given to the visitor is
						// not extended afterwards.
						IClassMetadata classMetadata = sessionFactory.GetClassMetadata(propTypes[i].ReturnedClass);


						//recurse on the associd type
						Walk(sessionFactory, new IxvitixClassMetadataPath(subPath), classMetadata, visitor, mode);
					}
				}
			}
		}
	}
}
