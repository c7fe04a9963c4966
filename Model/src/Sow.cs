using System;

namespace Model
{
	//Sow objektet indeholder en hændelse der har med en bestemt sø at gøre.
	//Det kan være at soen er syg og skal indsættes, opdateres.					
	//Eller at soen er død og og skal slettes, opdateres. 
	public class Sow
	{
		#region Primitives.
		private string id = "";
		private int penId = 0;
		private int nodeId = 0;
		private SOW_EVENT sowEvent = SOW_EVENT.NO_EVENT;
		#endregion


		#region Constructors etc.
		public Sow()
		{
		}

		public Sow(string id, int penId, int nodeId, SOW_EVENT sowEvent)
		{
			this.Id = id;
			this.PenId = penId;
			this.NodeId = nodeId;
			this.SowEvent = sowEvent;
		}
		#endregion


		#region Accessors (set, get).

		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				//Tjek om id'en er for stor.

				if ( value != null && value.Length > 6)
				{
					throw new DataValidatingException("Id longer than 6 characters.");
				}


				//Tjek at id'en eksisterer

				if (  value == "" || value == null)
				{
					throw new DataValidatingException("Id null or emtpy.");
				}


				//Tjek om navnet indeholder illegale karakterer
				if ( value.IndexOfAny(GlobalSettings.IllegalCharacters) >= 0)
				{
					throw new DataValidatingException("Illegal characters in name.");
				}

				id = value;
			}
		}

		public int PenId
		{
			get
			{
				//0-999 (10 bit).
				if ( 0 > penId  || penId > 999)
				{
					throw new DataValidatingException("\nPenId property not between 0 and 999.");
				}

				return penId;
			}
			set
			{
				//0-999 (10 bit).
				if ( 0 > value  || value > 999)
				{
					throw new DataValidatingException("\nPenId set value not between 0 and 999. Value was " + value + ".");
				}

				penId = value;
			}
		}

		public int NodeId
		{
			get
			{
				//0-199 (8 bit).
				if ( 0 > nodeId  || nodeId > 199)
				{
					throw new DataValidatingException("\nNodeId property not between 0 and 199.");
				}
			
				return nodeId;
			}
			set
			{
				//0-199 (8 bit).
				if ( 0 > value  || value > 199)
				{
					throw new DataValidatingException("\nNodeId set value not between 0 and 199. Value was " + value + ".");
				}
			
				nodeId = value;
			}
		}

		public SOW_EVENT SowEvent
		{
			get
			{
				if ( !Enum.IsDefined(typeof(SOW_EVENT), sowEvent))
				{
					throw new DataValidatingException("\nSowEvent property not a valid enum.");
				}

				return sowEvent;
			}
							
			set
			{
				if ( !Enum.IsDefined(typeof(SOW_EVENT), value))
				{
					throw new DataValidatingException("\nSowEvent set value not a valid enum. Value was " + value + ".");
				}

				sowEvent = value;
			}
		}
		#endregion


		#region Utility metoder ToString(), Clone(), ConvertToString().
		//konverter til en streng der vil blive sendt til PenSC
		public string ConvertToString()
		{
			string	tmpResult = "";

			tmpResult = Id + ";";
			tmpResult += PenId.ToString() + ";";
			tmpResult += NodeId.ToString() + ";";
			tmpResult += ((int) SowEvent).ToString();

			return tmpResult;
		}

		
		//Klon et sow objekt.
		public Sow clone()
		{		
			return new Sow(Id, PenId, NodeId, SowEvent);
		}
		#endregion
	}
}
