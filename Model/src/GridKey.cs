/*
 * Wraps an integer uid as a key whose text form keeps only the last three decimal digits.
 */
namespace Model
{
	public class GridKey
	{		
		#region statics
		#region Primitives.
		private int uid = 0;
		#endregion
		#endregion
		
		
		#region Constructors etc.
		public GridKey( int uid)
		{
			this.UID = uid;
		}
		#endregion


		#region Accessors (set, get).
		public int UID
		{
			get
			{
				return uid;
			}
			set
			{
				uid = value;
			}
		}
		#endregion


		#region Utility metoder ToString(), Clone(), ConvertToString().
		public override string ToString()
		{
			// Example: uid 12045, which is how Pen.UID packs nodeId 12 and id 45, prints as "45".
			return "" + uid % 1000;
		}
		#endregion
	}
}
