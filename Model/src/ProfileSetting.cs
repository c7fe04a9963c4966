/*
 * A [Serializable] holder of a profile id, a name and an untyped ArrayList of attribute columns.
 * Both constructors create an empty list, so AttributeColumns is non-null after construction,
 * though its setter accepts any list, including null.
 */
using System;
using System.Collections;


namespace Model
{
	//Denne klasse indeholder profilindstillinger som kan gemmes og hentes igen.
	//Og som derfor skal kunne serialiseres.
	[Serializable]
	public class ProfileSetting
	{
		#region Primitives.
		private int profileId = 0;
		private string profileName = "";
		/// <summary>
		/// ArrayList holds entries of any type; nothing here restricts them to AttributeColumn.
		/// </summary>
		private ArrayList attributeColumns;
		#endregion


		#region Constructors etc.
		public ProfileSetting()
		{
			AttributeColumns = new ArrayList();
		}

		public ProfileSetting( int id, string name)
		{
			AttributeColumns = new ArrayList();
			ProfileId = id;
			ProfileName = name;
		}


		public ArrayList AttributeColumns
		{
			get
			{
				return attributeColumns;
			}
			set
			{
				attributeColumns = value;
			}
		}
		#endregion


		#region Accessors (set, get).
		public int ProfileId
		{
			get
			{
				return profileId;
			}
			set
			{
				profileId = value;
			}
		}

		public string ProfileName
		{
			get
			{
				return profileName;
			}
			set
			{
				profileName = value;
			}
		}
		#endregion
	}
}
