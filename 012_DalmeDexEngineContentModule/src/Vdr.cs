/*
 * A plain room record implementing IVDR, built empty, from a name and id, or from a database row
 * with ROOM_NAME, ROOM_ID and ROOT_CAPABILITIES. Equality and hashing use Id alone, so rooms with
 * the same Id and different names count as equal.
 */
using WELSAVO.Interfaces;
using System;
using System.Collections.Generic;

namespace DalmeDex.Engine.ContentModule
{
	class VDR : IVDR, IEquatable<IVDR>
	{
		#region IVDR Members

		private bool m_Shared;

		public override string ToString()
		{
			return string.Format("Name = {0}, ID = {1}", Name, Id);
		}

		public string Name { get; set; }

		public int Id { get; set; }

		public string ExplicitRoom { get; set; }

		public RoomAccessLevel AccessLevel { get; set; }

		public string product { get; set; }

		public bool PersonalWorkspaceFlag { get; set; }

		/// <summary>
		/// Implemented explicitly, so Shared is only reachable through an IVDR reference, not
		/// through a VDR variable.
		/// </summary>
		bool IVDR.Shared
		{
			get { return m_Shared; }
			set { m_Shared = value; }
		}

		public CreatorInfo Creator { get; set; }

		public ISyncPolicy WSSyncPolicy
		{
			get { throw new NotImplementedException(); }
		}

		public IOrganizationPolicies OrganizationPolicy
		{
			get { throw new NotImplementedException(); }
		}

		public IExternalRepositoryIdentifier ExternalIdentifier
		{
			get { throw new NotImplementedException(); }
		}

		public string externalRepositoryCloudStatus
		{
			get { throw new NotImplementedException(); }
		}

		public List<RoomCapabilities> Capabilities { get; set; }

		public string Hyperlink { get; set; }

		public IPolicies WorkspacesPolicies
		{
			get { throw new NotImplementedException(); }
		}

		#endregion

		public VDR()
		{
		}

		public VDR(System.Data.DataRow roomRow)
		{
			Name = roomRow["ROOM_NAME"] as string;
			// The cell is unboxed as long before narrowing, since a boxed long cannot be cast
			// straight to int.
			Id = (int)(long)roomRow["ROOM_ID"];
			Capabilities = RoomCapabilitiesEx.Parse(roomRow["ROOT_CAPABILITIES"] as string);
		}

		public VDR(string name, int id)
		{
			Name = name;
			Id = id;
		}
		#region IEquatable<IVDR> Members

		public bool Equals(IVDR other)
		{
			if (other == null)
			{
				return false;
			}

			if (object.ReferenceEquals(this, other))
			{
				return true;
			}

			return Id.Equals(other.Id);
		}

		#endregion

		public override bool Equals(object obj)
		{
			// Any object that is not an IVDR becomes null here and so compares unequal.
			return Equals(obj as IVDR);
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
	}
}
