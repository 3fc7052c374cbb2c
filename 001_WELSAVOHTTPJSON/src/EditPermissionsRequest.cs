/*
 * Converts IEditPermissionsParams into a request body. Each permitted entity becomes a
 * PermittedEntityJson holding its address and type. The permission set becomes a
 * PermissionSetJson, and the document guids and folder paths are copied into new lists.
 */
using System.Collections.Generic;
using WELSAVO.Interfaces;


namespace WELSAVO.HTTP.JSON
{
	public class EditPermissionsRequest : BaseJsonMessage
	{
		public List<PermittedEntityJson> permittedEntities	{ get; set; }
		public PermissionSetJson permissionSet { get; set; }
		public bool editAllEntities;

		public List<string> documentGuids { get; set; }
		public List<string> folderPaths { get; set; }


		public EditPermissionsRequest(IEditPermissionsParams editParams)
			:base()
		{
			permittedEntities = new List<PermittedEntityJson> ();

			foreach (var permitedEntity in editParams.PermittedEntities)
			{
				permittedEntities.Add(new PermittedEntityJson(
					permitedEntity.Address, permitedEntity.EntityType));
			}

			permissionSet = new PermissionSetJson (editParams.PermissionSet);
			editAllEntities = editParams.EditAllEntities;

			// Null guid or path collections become empty lists, so both properties are non-null
			// after construction and later changes to the caller's collections do not show here.
			if (editParams.DocumentGuids != null)
			{
				documentGuids = new List<string> (editParams.DocumentGuids);
			}
			else
			{
				documentGuids = new List<string>();
			}

			if (editParams.FolderPaths != null)
			{
				folderPaths = new List<string> (editParams.FolderPaths);
			}
			else
			{
				folderPaths = new List<string>();
			}
		}
	}
}
