/*
 * Holds a grid name, a profile name and an integer id, with no checks on any of them. Clone builds
 * a new instance through the three-argument constructor, so the copy is a separate object that
 * starts with the same three values.
 */
namespace Model
{
	//Denne klasse indeholder id og navn på attributerne.
	public class AttributeColumn
	{
		#region Primitives.
		private string gridName = "";
		private string profileName = "";
		private int id = 0;
		#endregion


		#region Constructors etc.
		public AttributeColumn()
		{
		}

		public AttributeColumn( string gridName, string profileName, int id)
		{
			this.GridName = gridName;
			this.ProfileName = profileName;
			this.Id = id;
		}
		#endregion


		#region Accessors (set, get).
		public string GridName
		{
			get
			{
				return gridName;
			}
			set
			{
				gridName = value;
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

		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		#endregion


		#region Utility metoder ToString(), Clone(), ConvertToString().
		//Kopier et AttributeColumn objekt
		public AttributeColumn Clone()
		{
			// Copies through the constructor, so later changes to the copy's properties leave the
			// original untouched.
			return new AttributeColumn(GridName, ProfileName, Id);
		} 
		#endregion

	}
}
