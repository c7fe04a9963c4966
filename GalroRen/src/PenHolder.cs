/*
 * Keeps in memory the pens and sows received as delimited strings and serves lookups over them.
 * LoadPens and LoadSows rebuild penList (keyed by pen UID) and sowList (keyed by sow Id) from
 * '#'-separated records of ';'-separated fields. The query methods scan the values linearly, the
 * Replace and Add methods swap entries in place, and ToString turns the modified pens back into a
 * '#'-joined string. One shared instance, created on first access through Instance, holds this
 * state for all callers.
 */
using System;
using System.Collections;

namespace GalroRen
{
	/// <summary>
	/// Summary description for PenHolder.
	/// </summary>
	public class PenHolder
	{
		private static PenHolder instance;
		private Hashtable penList = new Hashtable();
		private Hashtable sowList = new Hashtable();

		#region constructor

		private PenHolder()
		{
		}

		#endregion
		
		#region properties

		public static PenHolder Instance
		{
			get
			{
				if (instance == null)
					instance = new PenHolder();

				return instance;
			}
		}

		public Hashtable PenList
		{
			get{return penList;}
			set{penList = value;}
		}

		public Hashtable SowList
		{
			get{return sowList;}
			set{sowList = value;}
		}

		#endregion

		#region methods
		/// <summary>
		/// Method to get all the pens in a section.
		/// </summary>
		/// <param name="sectionId">int - the id of the section</param>
		/// <returns>ArrayList - list of pens.</returns>
		public ArrayList GetAllPensInASection(int sectionId)
		{
			ArrayList tempList = new ArrayList();
			IDictionaryEnumerator enumerator = penList.GetEnumerator();
			while(enumerator.MoveNext())
			{
				Model.Pen tempPen = (Model.Pen)enumerator.Value;
				if (tempPen.SectionId == sectionId)
				{
					// Inserting at the front returns matches in reverse enumeration order;
					// Hashtable order is unspecified, so callers get no set ordering.
					tempList.Insert(0,tempPen);
				}
			}
			return tempList;
		}
	
		/// <summary>
		/// Method to get all the sows in a pen.
		/// </summary>
		/// <param name="penId">int - the id of the pen</param>
		/// <param name="pcid">int - the id of the node</param>
		/// <returns>ArrayList - list of sows.</returns>
		public ArrayList GetAllSowsInAPen(int penId, int pcid)
		{
			try
			{
				ArrayList tempList = new ArrayList();
				IDictionaryEnumerator enumerator = sowList.GetEnumerator();
				while(enumerator.MoveNext())
				{
					Model.Sow tempSow = (Model.Sow)enumerator.Value;
					// A pen id is matched together with the node id (pcid), so the same pen id on
					// different nodes stays apart.
					if (tempSow.PenId == penId && tempSow.NodeId == pcid)
					{
						tempList.Insert(0,tempSow);
					}
				}
				return tempList;
			}
			catch(Exception)
			{
				// Any failure during the scan, such as a value that is not a Model.Sow, gives an
				// empty list rather than an exception.
				return new ArrayList();
			}
		}


		public Model.Pen GetPen(int penUID)
		{
			IDictionaryEnumerator penEnumerator = penList.GetEnumerator();
			Model.Pen tempPen;
			// When no pen has this UID a freshly constructed Pen is returned, never null; if
			// several matched, the last one enumerated would win.
			Model.Pen penToBeReturned = new Model.Pen();

			while(penEnumerator.MoveNext())
			{
				tempPen = (Model.Pen)penEnumerator.Value;
				if (tempPen.UID == penUID)
				{
					penToBeReturned = tempPen;
				}
			}
			return penToBeReturned;
		}

		public Model.Pen GetPen(int penId, int pcid)
		{
			IDictionaryEnumerator penEnumerator = penList.GetEnumerator();
			Model.Pen tempPen;
			Model.Pen penToBeReturned = new Model.Pen();

			while(penEnumerator.MoveNext())
			{
				tempPen = (Model.Pen)penEnumerator.Value;
				if (tempPen.Id == penId && tempPen.NodeId == pcid)
				{
					penToBeReturned = tempPen;
				}
			}
			return penToBeReturned;
		}

		public Model.Sow GetSow(string sowId)
		{
			IDictionaryEnumerator sowEnumerator = sowList.GetEnumerator();
			Model.Sow tempSow;
			Model.Sow sowToBeReturned = new Model.Sow();

			while(sowEnumerator.MoveNext())
			{
				tempSow = (Model.Sow)sowEnumerator.Value;
				if (tempSow.Id == sowId)
				{
					sowToBeReturned = tempSow;
				}
			}
			return sowToBeReturned;
		}


		public ArrayList GetSectionIds()
		{
			ArrayList idList = new ArrayList();
			// lastAddedId stays 0, so the check excludes section id 0 from the result; Contains
			// drops duplicates and Sort orders the ids ascending, e.g. sections 3, 1, 3 give [1,
			// 3].
			int lastAddedId = 0;
			IDictionaryEnumerator enumerator = penList.GetEnumerator();
			while(enumerator.MoveNext())
			{
				Model.Pen tempPen = (Model.Pen)enumerator.Value;
				if (tempPen.SectionId != lastAddedId && !idList.Contains(tempPen.SectionId))
				{
					idList.Add(tempPen.SectionId);
				}
			}
			idList.Sort();
			return idList;
		
		}

		/// <summary>
		/// Method to get all the pens that has been modified.
		/// </summary>
		/// <returns>ArrayList of pens.</returns>
		public ArrayList GetModifiedPens()
		{
			ArrayList tempList = new ArrayList();
			IDictionaryEnumerator enumerator = penList.GetEnumerator();
			while(enumerator.MoveNext())
			{
				Model.Pen tempPen = (Model.Pen)enumerator.Value;
				if (tempPen.IsModified)
				{
					tempList.Add(tempPen);
				}
			}
			return tempList;
		}

		/// <summary>
		/// Method to get all modified Sows
		/// </summary>
		/// <returns>ArrayList - list of sows.</returns>
		public ArrayList GetModifiedSows()
		{
			ArrayList tempList = new ArrayList();
			IDictionaryEnumerator enumerator = sowList.GetEnumerator();
			while(enumerator.MoveNext())
			{
				Model.Sow tempSow = (Model.Sow)enumerator.Value;
				if ((int)tempSow.SowEvent > 0)
				{
					tempList.Add(tempSow);
				}
			}
			return tempList;
		}

		public ArrayList GetPenPcids(int penId)
		{
			ArrayList list = new ArrayList();
			foreach(Model.Pen tempPen in penList.Values)
			{
				if (tempPen.Id==penId)
				{
					// Node ids are returned as strings, one for each node holding a pen with this
					// id.
					list.Add(tempPen.NodeId.ToString());
				}
			}
			return list;
		}


		#region out

		/// <summary>
		/// Method to load pen
		/// </summary>
		/// <param name="penString">string holding the pen information</param>
		public void LoadPens(string penString)
		{
			// An empty string keeps the current penList; any other input discards it and builds a
			// new table.
			if (penString != "")
			{
				penList = new Hashtable();
				Model.Pen tempPen; 
				string[] strings = penString.Split(new char[1]{'#'});
				string[] innerData;
				foreach(string tempString in strings)
				{
					// Each record needs at least 21 fields in the order below; fewer fields throw
					// IndexOutOfRangeException and non-numeric text makes Convert throw, leaving
					// penList partly filled.
					innerData = tempString.Split(new char[1]{';'});
					tempPen = new Model.Pen();
					tempPen.Id = Convert.ToInt32(innerData[0]);
					tempPen.Name = innerData[1];
					tempPen.Days = Convert.ToInt32(innerData[2]);
					tempPen.Weight = GeneralFunctions.ConvertStringToDouble(innerData[3]);
					tempPen.NoOfSows = Convert.ToInt32(innerData[4]);
					tempPen.NoOfPigs = Convert.ToInt32(innerData[5]);
					tempPen.Mixture = Convert.ToInt32(innerData[6]);
					tempPen.Deviation = Convert.ToChar(innerData[7]);
					tempPen.DeviationDays = Convert.ToInt32(innerData[8]);
					tempPen.DeviationPercent = Convert.ToInt32(innerData[9]);
					tempPen.DistributionQuantityKg = GeneralFunctions.ConvertStringToDouble(innerData[10]);
					tempPen.PercentOfMaxDailyQuantity = GeneralFunctions.ConvertStringToDouble(innerData[11]);
					tempPen.PenDays = Convert.ToInt32(innerData[12]);
					tempPen.Summation = GeneralFunctions.ConvertStringToDouble(innerData[13]);
					tempPen.FixedQuantity = GeneralFunctions.ConvertStringToDouble(innerData[14]);
					tempPen.ValveStatus = Convert.ToInt32(innerData[15]);
					tempPen.MultiphaseMixture = innerData[16];
					tempPen.SectionId = Convert.ToInt32(innerData[17]);
					tempPen.CurveId = Convert.ToInt32(innerData[18]);
					tempPen.GroupId = Convert.ToInt32(innerData[19]);
					tempPen.NodeId = Convert.ToInt32(innerData[20]);
					// Hashtable.Add throws ArgumentException if two records give the same UID.
					penList.Add(tempPen.UID ,tempPen);
				}
			}
		}

		public void LoadSows(string sowString)
		{
			if (sowString != "")
			{
				sowList = new Hashtable();
				Model.Sow tempSow; 
				string[] strings = sowString.Split(new char[1]{'#'});
				string[] innerData;
				foreach(string tempString in strings)
				{
					// A sow record is id;penId;nodeId, keyed by the id, so a repeated sow id
					// throws on Add.
					innerData = tempString.Split(new char[1]{';'});
					tempSow = new Model.Sow();
					tempSow.Id = innerData[0];
					tempSow.PenId = Convert.ToInt32(innerData[1]);
					tempSow.NodeId = Convert.ToInt32(innerData[2]);
					sowList.Add(tempSow.Id ,tempSow);
				}
			}
		}
		#endregion
		/// <summary>
		/// Method to get a string witht the changed data.
		/// </summary>
		/// <returns>string - contains the changed data only.</returns>
		public override string ToString()
		{
			// Only modified pens are written, each followed by '#'; the final '#' is then cut, so
			// pens p1 and p2 yield "p1#p2". With none modified the marker "NoPens" is returned
			// instead of an empty string.
			string tempString = "";
			IDictionaryEnumerator enumerator = penList.GetEnumerator();
			while(enumerator.MoveNext())
			{
				Model.Pen tempPen = (Model.Pen)enumerator.Value;
				if(tempPen.IsModified)
				{
					tempString = tempString+tempPen.ToString()+"#";
				}
			}
			if(tempString=="")
			{
				return "NoPens";
			}
			else
			{
				tempString = tempString.Substring(0,tempString.Length-1);
				return tempString;
			}
		}

		public bool ReplacePen(Model.Pen alteredPen)
		{
			bool ReplaceDone = false;
			IDictionaryEnumerator enumerator = penList.GetEnumerator();
			while(enumerator.MoveNext())
			{
				Model.Pen tempPen = (Model.Pen)enumerator.Value;
				if (tempPen.Id==alteredPen.Id && tempPen.NodeId == alteredPen.NodeId)
				{				
					// The pen is removed and re-added under alteredPen's UID; the break is needed
					// because a Hashtable enumerator throws on MoveNext once the table has
					// changed.
					penList.Remove(tempPen.UID);
					penList.Add(alteredPen.UID,alteredPen);
					ReplaceDone = true;
					break;
				}
			}
			return ReplaceDone;
		}

		public bool ReplaceSow(Model.Sow alteredSow)
		{
			bool ReplaceDone = false;
			IDictionaryEnumerator enumerator = sowList.GetEnumerator();
			while(enumerator.MoveNext())
			{
				Model.Sow tempSow = (Model.Sow)enumerator.Value;
				if (tempSow.Id==alteredSow.Id)
				{				
					sowList.Remove(tempSow.Id);
					sowList.Add(alteredSow.Id,alteredSow);
					ReplaceDone = true;
					break;
				}
			}

			// A sow not yet held is added only when GetPen finds its pen on that node; a pen Id of
			// 0, as from GetPen's fallback, counts as not found.
			if(!ReplaceDone)
			{
				Model.Pen tempPen = GetPen(alteredSow.PenId, alteredSow.NodeId); 
				if(tempPen.Id != 0)
				{	
					sowList.Add(alteredSow.Id, alteredSow);
					ReplaceDone = true;
				}
			}
			return ReplaceDone;
		}

		public Model.Sow CheckSow(string sowId)
		{
			IDictionaryEnumerator enumerator = sowList.GetEnumerator();
			while(enumerator.MoveNext())
			{
				Model.Sow tmpSow = (Model.Sow)enumerator.Value;
				if (sowId == tmpSow.Id)
				{				
					return tmpSow;
				}
			}
			return null;
		}

		public bool AddSow(Model.Sow newSow)
		{
			try
			{
				// Removing first turns a duplicate id into a replacement, since Hashtable.Add
				// would otherwise throw.
				if(sowList.Contains(newSow.Id))
				{
					sowList.Remove(newSow.Id);
				}
				sowList.Add(newSow.Id, newSow);
				return true;
			}
			catch(Exception) 
			{
				return false;
			}
		}

		#endregion

		/// <summary>
		/// Works on clones so the caller's list and sows are untouched. Each pass starts from the
		/// last remaining clone, replaces it with every element for which CompareSowIds returns
		/// true, moves the chosen one to removed and deletes it from tmp, so removed grows by one
		/// per pass until tmp is empty. An exception ends the loop early, and the sows ordered so
		/// far are returned.
		/// </summary>
		public static ArrayList SortSows(ArrayList arr)
		{
			ArrayList removed = new ArrayList();
			ArrayList tmp = new ArrayList();
			Model.Sow s;
			foreach(Model.Sow mp in arr)
			{
				tmp.Add(mp.clone());
			}
			try
			{
			for(int i = tmp.Count; i > 0; i--)
			{
				s = (Model.Sow)tmp[i-1];
				foreach(Model.Sow m in tmp)
				{
					if(CompareSowIds(s.Id, m.Id))
						s = m;
				}
				removed.Add(s);
				tmp.Remove(s);
			}
			}
			catch(Exception e)
			{
				e.ToString();
			}
			return removed;
		}

		/// <summary>
		/// Decides whether secondId replaces firstId as the current pick in SortSows; it returns
		/// true for every pair, so each pass picks the last element in tmp.
		/// </summary>
		private static bool CompareSowIds(string firstId, string secondId)
		{
			return true;
		}

	}
}
