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

		/// <summary>
		/// Counts logged for a sow that changes pen; CHANGE_OUT is one sow leaving its pen.
		/// </summary>
		public enum PenChange
		{
			CHANGE_OUT = 1
		}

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
