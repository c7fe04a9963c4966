/*
 * Records the outcome for one pen: a sow id, the counts and average weights of dead and moved
 * animals, where they were moved, and a time stamp. Properties check their ranges on both write
 * and read and throw DataValidatingException, except SowId and TimeStamp, which are unchecked
 * text; SowId only has its single quotes stripped. The constructor and clone assign through the
 * properties. ConvertToString turns the record into one semicolon-separated line and swallows any
 * failure.
 */
using System;

namespace Model
{
	//PenLog objektet indeholder information om, hvad der sker med soerne, når en PEN Controller lukkes/slettes.
	//Der er information om hvilke soer der sendes til hvilke PEN Controllere, hvor mange der er sendt til hvor,
	//og hvor mange "døde" der er i en PEN Controller.
	public class PenLog
	{
		#region Primitives.
		/// <summary>
		/// All defaults are zero or empty and fall inside each property's range, so a PenLog from
		/// the parameterless constructor converts without error.
		/// </summary>
		private int penId = 0;
		private string sowId = "";
		private int noOfDead = 0;
		private double avgWeightDead = 0.0;
		private int noOfMoved = 0;
		private double avgWeightMoved = 0.0;
		private int movedToId = 0;
		private int movedToNodeId = 0;
		private int movedFromNodeId = 0;
		private string timeStamp = "";
		#endregion


		#region Constructors etc.
		public PenLog()
		{
		}

		/// <summary>
		/// Assigns through the properties in parameter order, so the first out-of-range argument
		/// throws and no object is returned; a null sowId fails at Replace with
		/// NullReferenceException.
		/// </summary>
		public PenLog(int penId, string sowId, int noOfDead, double avgWeightDead, int noOfMoved, double avgWeightMoved,
			int movedToId, int movedToNodeId, int movedFromNodeId, string timeStamp)
		{
			this.PenId = penId;
			this.SowId = sowId;
			this.NoOfDead = noOfDead;
			this.AvgWeightDead = avgWeightDead;
			this.NoOfMoved = noOfMoved;
			this.AvgWeightMoved = avgWeightMoved;
			this.MovedToId = movedToId;
			this.MovedToNodeId = movedToNodeId;
			this.MovedFromNodeId = movedFromNodeId;
			this.TimeStamp = timeStamp;
		}
		#endregion


		#region Accessors (set, get).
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

		public string SowId
		{
			get
			{
				return sowId;
			}
			set
			{
				//Sows uniek id. (6 karakterer ex. A0DYPF).
				value = value.Replace("'", "");

				// Every single quote has been removed by this point, so "A0'DY" becomes "A0DY";
				// unlike Sow.Id, there is no length, emptiness or illegal-character check.
				sowId = value;
			}
		}

		public int NoOfDead
		{
			get
			{
				//0-99 (7 bit).
				if ( 0 > noOfDead  || noOfDead > 99)
				{
					throw new DataValidatingException("\nNoOfDead property not between 0 and 99.");
				}

				return noOfDead;
			}
			set
			{
				//0-99 (7 bit).
				if ( 0 > value  || value > 99)
				{
					throw new DataValidatingException("\nNoOfDead set value not between 0 and 99. Value was " + value + ".");
				}

				noOfDead = value;
			}
		}

		public double AvgWeightDead
		{
			get
			{
				//0-999,9
				if ( 0.0 > avgWeightDead  || avgWeightDead > 999.9)
				{
					throw new DataValidatingException("\nAvgWeightDead property not between 0 and 999,9.");
				}

				return avgWeightDead;
			}
			// The lower bound is 0.0, not -1 as for Pen's Weight, and out-of-range values throw
			// instead of being clamped.
			set
			{
				//0-999,9
				if ( 0.0 > value  || value > 999.9)
				{
					throw new DataValidatingException("\nAvgWeightDead set value not between 0 and 999,9. Value was " + value + ".");
				}

				avgWeightDead = value;
			}
		}

		public int NoOfMoved
		{
			get
			{
				//-99 - 99. (-1 = afsluttet normalt (ikke flyttet)).
				if ( -99 > noOfMoved  || noOfMoved > 99)
				{
					throw new DataValidatingException("\nNoOfMoved property not between -99 and 99.");
				}
			

				return noOfMoved;
			}
			// This is the only field here that accepts negative values, down to -99; -100 or 100
			// throws.
			set
			{
				//-99 - 99. (-1 = afsluttet normalt (ikke flyttet)).
				if ( -99 > value  || value > 99)
				{
					throw new DataValidatingException("\nNoOfMoved set value not between -99 and 99. Value was " + value + ".");
				}

				noOfMoved = value;
			}
		}

		public double AvgWeightMoved
		{
			get
			{
				//0-999,9.
				if ( 0.0 > avgWeightMoved  || avgWeightMoved > 999.9)
				{
					throw new DataValidatingException("\nAvgWeightMoved property not between 0 and 999,9.");
				}

				return avgWeightMoved;
			}
			set
			{
				//0-999,9.
				if ( 0.0 > value  || value > 999.9)
				{
					throw new DataValidatingException("\nAvgWeightMoved set value not between 0 and 999,9. Value was " + value + ".");
				}

				avgWeightMoved = value;
			}
		}

		public int MovedToId
		{
			get
			{
				//0-999 (10 bit).
				if ( 0 > movedToId  || movedToId > 999)
				{
					throw new DataValidatingException("\nMovedToId property not between 0 and 999.");
				}

				return movedToId;
			}
			set
			{
				//0-999 (10 bit).
				if ( 0 > value  || value > 999)
				{
					throw new DataValidatingException("\nMovedToId set value not between 0 and 999. Value was " + value + ".");
				}

				movedToId = value;
			}
		}

		public int MovedToNodeId
		{
			get
			{
				//0-199 (8 bit).
				if ( 0 > movedToNodeId  || movedToNodeId > 199)
				{
					throw new DataValidatingException("\nMovedToNodeId property not between 0 and 199.");
				}

				return movedToNodeId;
			}
			set
			{
				//0-199 (8 bit).
				if ( 0 > value  || value > 199)
				{
					throw new DataValidatingException("\nMovedToNodeId set value not between 0 and 199. Value was " + value + ".");
				}

				movedToNodeId = value;
			}
		}

		public int MovedFromNodeId
		{
			get
			{
				//0-199 (8 bit). 
				if ( 0 > movedFromNodeId  || movedFromNodeId > 199)
				{
					throw new DataValidatingException("\nMovedFromNodeId property not between 0 and 199.");
				}
			
				return movedFromNodeId;
			}
			set
			{
				//0-199 (8 bit). 
				if ( 0 > value  || value > 199)
				{
					throw new DataValidatingException("\nMovedFromNodeId set value not between 0 and 199. Value was " + value + ".");
				}
			
				movedFromNodeId = value;
			}
		}

		public string TimeStamp
		{
			get
			{
				return timeStamp;
			}
			set
			{
				timeStamp = value;
			}
		}
		#endregion


		#region Utility metoder ToString(), Clone(), ConvertToString().
		//konverter til en streng der vil blive sendt til FarrowingUnitWithCommand
		public string ConvertToString()
		{
			// Produces ten values separated by ';' with no trailing separator, in the order PenId,
			// SowId, NoOfDead, AvgWeightDead, NoOfMoved, AvgWeightMoved, MovedToId, MovedToNodeId,
			// MovedFromNodeId, TimeStamp.
			string	tmpResult = "";

			try
			{
				tmpResult = PenId.ToString() + ";";
				tmpResult += SowId + ";";
				tmpResult += NoOfDead.ToString() + ";";
				// The doubles are formatted with the current culture, so 12.5 may appear as 12,5.
				tmpResult += AvgWeightDead.ToString() + ";";
				tmpResult += NoOfMoved.ToString() + ";";
				tmpResult += AvgWeightMoved.ToString() + ";";
				tmpResult += MovedToId.ToString() + ";";
				tmpResult += MovedToNodeId.ToString() + ";";
				tmpResult += MovedFromNodeId.ToString() + ";";
				// Example: PenId 3, SowId "A0DY", NoOfMoved -1, TimeStamp "t" and zeros elsewhere
				// give "3;A0DY;0;0;-1;0;0;0;0;t".
				tmpResult += TimeStamp;

			}
			catch(Exception)
			{
			}

			// Because the catch discards any exception, a getter failure returns the text built so
			// far instead of throwing. A failure at NoOfMoved, for instance, returns only the
			// first four values, each followed by ';'.
			return tmpResult;
		}



		//Klon et PenLog objekt.
		public PenLog clone()
		{		
			// Rebuilds through the constructor from the getters, so the copy is revalidated; SowId
			// passes through Replace again, which changes nothing because its quotes are already
			// gone.
			return  new PenLog(PenId, SowId, NoOfDead, AvgWeightDead, NoOfMoved, AvgWeightMoved, 
				MovedToId, MovedToNodeId, MovedFromNodeId, TimeStamp);
		}
		#endregion
	}
}
