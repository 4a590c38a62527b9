/*
 * Immutable pair of a property name and its NHibernate type, naming one step on a metadata path.
 * Equality and the hash code use only the type's Name, so points for different properties with the
 * same type are equal. ToString renders "[name, typeName]".
 */
using System;
using NHibernate.Type;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate.Metadata
{
	public sealed class IxvitixClassMetadataPoint
	{
		private string mName;
		private IType mType;
		
		public IxvitixClassMetadataPoint(string name, IType type)
		{
			mName = name;
			mType = type;
		}

		public string Name
		{
			get
			{
				return mName;
			}
		}

		public IType Type
		{
			get
			{
				return mType;
			}
		}

		public override bool Equals(object o)
		{
			if(o == null || (o.GetType() != this.GetType()))
			{
				return false;
			}

			if(o == this)
			{
				return true;
			}

			IxvitixClassMetadataPoint point = (IxvitixClassMetadataPoint) o;

			return Type.Name.Equals(point.Type.Name);			
		}

		public override int GetHashCode()
		{
			return Type.Name.GetHashCode();
		}

		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append("[");
			builder.Append(Name);
			builder.Append(", ");
			builder.Append(Type.Name);
			builder.Append("]");

			return builder.ToString();
		}
	}
}
