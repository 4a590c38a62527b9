/*
 * Records an ordered chain of property points reached from a root class's metadata, which the
 * walker extends as it descends through associations. The copy constructor builds a new list
 * holding the same point objects, so adding to a copy leaves the source path unchanged.
 * StartingPoint and EndingPoint return null on an empty path. Lookups rely on point equality,
 * which compares type names only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NHibernate.Metadata;
using NHibernate.Type;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate.Metadata
{
	public class IxvitixClassMetadataPath
	{
		private IList<IxvitixClassMetadataPoint> mPoints;
		private IClassMetadata mMetadata;

		public IxvitixClassMetadataPath(IClassMetadata metadata)
		{
			mPoints = new List<IxvitixClassMetadataPoint>();
			mMetadata = metadata;
		}

		/// <summary>
		/// The list is new, but the points and the metadata are shared with the source path.
		/// </summary>
		public IxvitixClassMetadataPath(IxvitixClassMetadataPath path)
		{
			
			mPoints = new List<IxvitixClassMetadataPoint>();
			mMetadata = path.mMetadata;

			foreach(IxvitixClassMetadataPoint pathPoint in path.mPoints)
			{
				mPoints.Add(pathPoint);
			}
		}

		public void AddPoint(IxvitixClassMetadataPoint point)
		{
			mPoints.Add(point);
		}

		public void RemovePoint(IxvitixClassMetadataPoint point)
		{
			// Removal uses the point's Equals, so the first point with the same type name is
			// removed even if its property name differs.
			mPoints.Remove(point);
		}

		public IxvitixClassMetadataPoint StartingPoint()
		{
			if(mPoints.Count <= 0)
			{
				return null;
			}

			return mPoints[0];
		}

		public IxvitixClassMetadataPoint EndingPoint()
		{
			if(mPoints.Count <= 0)
			{
				return null;
			}

			return mPoints[mPoints.Count - 1];
		}

		public long Size()
		{
			return mPoints.Count;
		}

		public IClassMetadata GetClassMetadata()
		{
			return mMetadata;
		}

		public IEnumerator Iterator()
		{
			return mPoints.GetEnumerator();
		}

		/// <summary>
		/// Because points compare by type name, a point for a different property of the same type
		/// also counts as present.
		/// </summary>
		public bool HasPoint(IxvitixClassMetadataPoint point)
		{
			foreach(IxvitixClassMetadataPoint pathPoint in mPoints)
			{
				if(pathPoint.Equals(point))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Matching is by IType.Name, which is how the walker detects that an association type is
		/// already on the path.
		/// </summary>
		public bool HasType(IType type)
		{

			foreach(IxvitixClassMetadataPoint pathPoint in mPoints)
			{
				if(pathPoint.Type.Name.Equals(type.Name))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Joins point names with dots. For example, points Orders then Lines give "Orders.Lines",
		/// and an empty path gives "".
		/// </summary>
		public string ToPureString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			
			if(mPoints.Count > 0)
			{
				builder.Append(mPoints[0].Name);
			}

			for(int i = 1; i < mPoints.Count; i++)
			{
				builder.Append(".");
				builder.Append(mPoints[i].Name);
			}


			return builder.ToString();
		}



		/// <summary>
		/// Prefixes the root's mapped POCO class full name, for example "Ns.Customer:
		/// Orders.Lines". The walker searches this text, so the class name is part of what it
		/// matches.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			builder.Append(mMetadata.GetMappedClass(NHibernate.EntityMode.Poco).FullName);
			builder.Append(": ");

			return builder.Append(ToPureString()).ToString();
		}


		/// <summary>
		/// Puts each point name on its own line, separated by commas, and ends with a newline.
		/// </summary>
		public string ToComplexString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			builder.Append("IxvitixClassMetadataPoint (");
			builder.Append(mMetadata.GetMappedClass(NHibernate.EntityMode.Poco).FullName);
			builder.Append("):\n");
			
			if(mPoints.Count > 0)
			{
				builder.Append(mPoints[0].Name);
			}

			for(int i = 1; i < mPoints.Count; i++)
			{
				builder.Append(",\n");
				builder.Append(mPoints[i].Name);
			}

			builder.Append("\n");

			return builder.ToString();
		}
	}
}
