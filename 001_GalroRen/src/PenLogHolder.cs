using System.Collections;

namespace GalroRen
{
	/// <summary>
	/// Summary description for PenLogHolder.
	/// </summary>
	public class PenLogHolder
	{
		private static PenLogHolder instance;
		private ArrayList penLogList = new ArrayList();

		#region constructor

		private PenLogHolder()
		{
		}

		#endregion
		
		#region properties

		/// <summary>
		/// Lazily created shared instance; creation is not locked.
		/// </summary>
		public static PenLogHolder Instance
		{
			get
			{
				if (instance == null)
					instance = new PenLogHolder();

				return instance;
			}
		}

		public ArrayList PenLogList
		{
			get{return penLogList;}
			set{penLogList = value;}
		}

		#endregion
	}
}
