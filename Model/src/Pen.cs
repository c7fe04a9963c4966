/*
 * Models one pen as a set of range-checked feeding and stock values that can be written out as one
 * semicolon-separated line. Every value passes through its property. Most setters throw
 * DataValidatingException when a value is out of range, while Days and Weight clamp it instead,
 * and most getters repeat the range check on read. The full constructor and clone both go through
 * these setters, so a copy is validated exactly like fresh input. UID combines NodeId and Id into
 * one number, and ConvertToString writes a fixed subset of fourteen fields in a set order.
 */
using System;

namespace Model
{
	//Denne klasse indeholder ID, navn, percentOfMaxDailyQuantity og feedCurveId. 
	public class Pen
	{
		#region Primitives.
		/// <summary>
		/// Each default below is zero, empty or '!', and each lies inside its property's accepted
		/// range, so a Pen from the parameterless constructor can be read and converted without
		/// throwing.
		/// </summary>
		private int id = 0;
		private string name = "";

		private int days = 0;
		private double weight = 0.0;
		private int noOfSows = 0;
		private int noOfPigs =  0;
		private int mixture = 0;
		private char deviation = '!';
		private int deviationDays = 0;
		private int deviationPercent = 0;
		private double distributionQuantityKg = 0.0;
		private double percentOfMaxDailyQuantity = 0.0;
		private int penDays = 0;
		private double summation = 0.0;
		private double fixedQuantity = 0.0;
		private int valveStatus = 0;
		/// <summary>
		/// MultiphaseMixture and TimeStamp are free text with no checks, and ConvertToString writes
		/// neither of them.
		/// </summary>
		private string multiphaseMixture = "";
		private int sectionId = 0;
		private int curveId = 0;
		private int groupId = 0;
		private string timeStamp = "";
		private int nodeId = 0;
		/// <summary>
		/// Only the constructor and clone carry this flag along; no property setter in this class
		/// changes it.
		/// </summary>
		private bool isModified = false;
		#endregion



		#region Constructors etc.
		public Pen()
		{
		}
		
		/// <summary>
		/// Assigns each argument through its property in order, so the first invalid argument
		/// aborts construction with that property's DataValidatingException. Days and Weight never
		/// throw here because their setters clamp, and a null name throws NullReferenceException
		/// from IndexOfAny.
		/// </summary>
		public Pen(int id, string name, int days, double weight, int noOfSows, int noOfPigs, int mixture, char deviation, 
			int deviationDays, int deviationPercent, double distributionQuantityKg, 
			double percentOfMaxDailyQuantity, int penDays, double summation, double fixedQuantity, int valveStatus,
			string multiphaseMixture, int sectionId, int curveId, int groupId, string timeStamp, int nodeId, bool isModified)
		{
			this.Id = id;
			this.Name = name;
			this.Days = days;
			this.Weight = weight;
			this.NoOfSows = noOfSows;
			this.NoOfPigs = noOfPigs;
			this.Mixture = mixture;
			this.Deviation = deviation;
			
			this.DeviationDays = deviationDays;
			this.DeviationPercent = deviationPercent;
			this.DistributionQuantityKg = distributionQuantityKg;
			this.PercentOfMaxDailyQuantity = percentOfMaxDailyQuantity;
			this.PenDays = penDays;
			this.Summation = summation;
			this.FixedQuantity = fixedQuantity; 
			this.ValveStatus = valveStatus;
			this.MultiphaseMixture = multiphaseMixture;
			this.SectionId = sectionId;
			this.CurveId= curveId;
			this.GroupId = groupId;
			this.TimeStamp = timeStamp;
			this.NodeId = nodeId;
			this.IsModified = isModified;
		}
		#endregion


		#region Accessors (set, get).
		/// <summary>
		/// Reads the raw fields, skipping the Id and NodeId checks, and packs them as 1000 * nodeId
		/// + id; because id stays within 0-999, each node gets its own block of a thousand numbers.
		/// Example: nodeId 12 and id 45 give 12045, and the largest valid result is 199 * 1000 +
		/// 999 = 199999.
		/// </summary>
		public int UID
		{
			get
			{
				return 1000 * nodeId + id;
			}
		}

		public int Id
		{
			get
			{
				//0-999 (10 bit).
				if ( 0 > id  || id > 999)
				{
					// The getter repeats the setter's range check, so a bad value also fails on
					// read, with a message that does not include the value.
					throw new DataValidatingException("\nId property not between 0 and 999.");
				}

				return id;
			}
			set
			{
				//0-999 (10 bit).
				if ( 0 > value  || value > 999)
				{
					// Rejects rather than clamps: setting -3 throws with "Value was -3." appended,
					// and the previous id stays in place because the throw comes before the
					// assignment.
					throw new DataValidatingException("\nId set value not between 0 and 999. Value was " + value + ".");
				}

				id = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			// A null value makes IndexOfAny throw NullReferenceException rather than
			// DataValidatingException. Because ';' is among the rejected characters, a name set
			// here cannot add an extra field to ConvertToString's semicolon-separated output.
			set
			{
				//Tjek om navnet indeholder illegale karakterer

				if ( value.IndexOfAny(GlobalSettings.IllegalCharacters) >= 0)
				{
					throw new DataValidatingException("Illegal characters in name.");
				}


				name = value;
			}
		}

		public int Days
		{
			get
			{
				//-1 - 999. (-1 = not used).
				if ( -1 > days  || days > 999)
				{
					throw new DataValidatingException("\nDays property not between -1 and 999.");
				}

				return days;
			}
			// Clamps instead of throwing: -5 is stored as -1, 1500 as 999 and 42 unchanged, so the
			// getter's check always passes for values set here.
			set
			{
				//-1 - 999. (-1 = not used).
				if ( value < -1)
				{
					days = -1;
				}
				else if ( value > 999)
				{
					days = 999;
				}
				else
				{
					days = value;
				}
			}
		}

		public double Weight
		{
			get
			{
				//-1 - 999,9. (-1 = not used)
				if ( -1.0 > weight  || weight > 999.9)
				{
					throw new DataValidatingException("\nWeight property not between -1 and 999,9.");
				}

				return weight;
			}
			// Clamps like Days: -2.5 becomes -1.0 and 1234.5 becomes 999.9, so an out-of-range
			// weight is replaced without being reported.
			set
			{
				//-1 - 999,9. (-1 = not used)
				if ( value < -1.0)
				{
					weight = -1.0;
				}
				else if ( value > 999.9)
				{
					weight = 999.9;
				}
				else
				{
					weight = value;
				}
			}
		}

		public int NoOfSows
		{
			get
			{
				//-1 - 49. (-1 = not used)
				if ( -1 > noOfSows  || noOfSows > 49)
				{	
					throw new DataValidatingException("\nNoOfSows property not between -1 and 49.");
				}

				return noOfSows;
			}		
			// Throws instead of clamping: 50 is rejected here even though NoOfPigs accepts up to
			// 999.
			set
			{
				//-1 - 49. (-1 = not used)
				if ( -1 > value  || value > 49)
				{
					throw new DataValidatingException("\nNoOfSows set value not between -1 and 49. Value was " + value + ".");
				}

				noOfSows = value;
			}
		}

		public int NoOfPigs
		{
			get
			{
				//-1 - 999. (-1 = not used)
				if ( -1 > noOfPigs  || noOfPigs > 999)
				{					
					throw new DataValidatingException("\nNoOfPigs property not between -1 and 999.");
				}

				return noOfPigs;
			}
			set
			{
				//-1 - 999. (-1 = not used)
				if ( -1 > value  || value > 999)
				{
					throw new DataValidatingException("\nNoOfPigs set value not between -1 and 999. Value was " + value + ".");
				}

				noOfPigs = value;
			}
		}

		public int Mixture
		{
			get
			{
				//-1 - 50 (6 bit). (-1 = not used)
				if ( -1 > mixture || mixture > 50)
				{
					throw new DataValidatingException("\nMixture property not between -1 and 50.");
				}

				return mixture;
			}
			set
			{
				//-1 - 50 (6 bit). (-1 = not used)
				if ( -1 > value  || value > 50)
				{
					throw new DataValidatingException("\nMixture set value not between -1 and 50. Value was " + value + ".");
				}

				mixture = value;
			}
		}

		/// <summary>
		/// Any character other than '!', '+' or '-' fails the three inequalities and throws,
		/// including a space or '\0'; the field default '!' passes.
		/// </summary>
		public char Deviation
		{
			get
			{
				//'!' HHA, '+' HHHA, '-' HHHHA.
				if ( deviation != '!' && deviation != '+' && deviation != '-')
				{
					throw new DataValidatingException("\nDeviation property not a '!','+' or a '-'.");
				}

				return deviation;
			}
			set
			{
				//'!' HHA, '+' HHHA, '-' HHHHA.
				if ( value != '!' && value != '+' && value != '-')
				{
					throw new DataValidatingException("\nDeviation set value not a '!','+' or a '-'. Value was " + value + ".");
				}
				deviation = value;
			}
		}

		public int DeviationDays
		{
			get
			{
				//-1 - 9. (-1 = HHA)
				if ( -1 > deviationDays  || deviationDays > 9)
				{				
					throw new DataValidatingException("\nDeviationDays property not between -1 and 9.");
				}

				return deviationDays;
			}
			set
			{
				//-1 - 9. (-1 = HHA)
				if ( -1 > value  || value > 9)
				{					
					throw new DataValidatingException("\nDeviationDays set value not between -1 and 9. Value was " + value + ".");
				}
				deviationDays = value;
			}
		}

		public int DeviationPercent
		{
			get
			{
				//-1 - 99. (-1 = HHA)
				if ( -1 > deviationPercent  || deviationPercent > 99)
				{
					throw new DataValidatingException("\nDeviationPercent property not between -1 and 99.");
				}

				return deviationPercent;
			}
			set
			{
				//-1 - 99. (-1 = HHA)
				if ( -1 > value  || value > 99)
				{			
					throw new DataValidatingException("\nDeviationPercent set value not between -1 and 99. Value was " + value + ".");
				}
				deviationPercent = value;
			}
		}
		
		/// <summary>
		/// This value is stored and checked but not written by ConvertToString, and neither are
		/// Mixture, PercentOfMaxDailyQuantity, PenDays, Summation or SectionId.
		/// </summary>
		public double DistributionQuantityKg
		{
			get
			{
				//-1 - 9999,9. (-1 = not used)
				if ( -1.0 > distributionQuantityKg  || distributionQuantityKg > 9999.9)
				{
					throw new DataValidatingException("\nDistributionQuantityKg property not between -1 and 9999,9.");
				}

				return distributionQuantityKg;			
			}
			set
			{
				//-1 - 9999,9. (-1 = not used)
				if ( -1.0 > value  || value > 9999.9)
				{
					throw new DataValidatingException("\nDistributionQuantityKg set value not between -1 and 9999,9. Value was " + value + ".");
				}
				distributionQuantityKg = value;
			}

		}

		public double PercentOfMaxDailyQuantity
		{
			get
			{
				//-1 - 999,9. (-1 = not used)
				if ( -1.0 > percentOfMaxDailyQuantity  || percentOfMaxDailyQuantity > 999.9)
				{
					throw new DataValidatingException("\nPercentOfMaxDailyQuantity property not between -1 and 999,9.");
				}
				return percentOfMaxDailyQuantity;
			}
			set
			{
				//-1 - 999,9. (-1 = not used)
				if ( -1.0 > value  || value > 999.9)
				{
					throw new DataValidatingException("\nPercentOfMaxDailyQuantity set value not between -1 and 999,9. Value was " + value + ".");
				}
				percentOfMaxDailyQuantity = value;
			}
		}

		public int PenDays
		{
			get
			{
				//max 999
				if ( -1 > penDays  || penDays > 999)
				{
					throw new DataValidatingException("\nPenDays property not between -1 and 999.");
				}
				return penDays;
			}
			set
			{
				//max 999
				if ( -1 > value  || value > 999)
				{
					throw new DataValidatingException("\nPenDays set value not between -1 and 999. Value was " + value + ".");
				}
				penDays = value;
			}
		}

		public double Summation
		{
			get
			{
				// Max 99999,9
				if ( -1.0 > summation || summation > 99999.9)
				{
					throw new DataValidatingException("\nSummation property not between -1 and 99999,9.");
				}
				return summation;
			}
			set
			{
				// Max 99999,9
				if ( -1.0 > value || value > 99999.9)
				{
					throw new DataValidatingException("\nSummation set value not between -1 and 99999,9. Value was " + value + ".");
				}
				summation = value;
			}
		
		}

		/// <summary>
		/// The upper bound 999.99 is checked on the double as given and nothing is rounded, so
		/// 12.345 is stored unchanged.
		/// </summary>
		public double FixedQuantity
		{
			get
			{
				// Max 999,99
				if ( -1.0 > fixedQuantity || fixedQuantity > 999.99)
				{
					throw new DataValidatingException("\nFixedQuantity property not between -1 and 999,99.");
				}
				return fixedQuantity;
			}
			set
			{
				// Max 999,99
				if ( -1.0 > value || value > 999.99)
				{
					throw new DataValidatingException("\nFixedQuantity set value not between -1 and 999,99. Value was " + value + ".");
				}
				fixedQuantity = value;
			}
		}

		public int ValveStatus
		{
			get
			{
				//0-9
				if ( 0 > valveStatus  || valveStatus > 9)
				{
					throw new DataValidatingException("\nValveStatus property not between 0 and 9.");
				}

				return valveStatus;
			}
			set
			{
				//0-9
				if ( 0 > value  || value > 9)
				{
					throw new DataValidatingException("\nValveStatus set value not between 0 and 9. Value was " + value + ".");
				}

				valveStatus = value;
			}
		}

		public string MultiphaseMixture
		{
			get
			{
				return multiphaseMixture;
			}
			set
			{
				multiphaseMixture = value;
			}
		}

		public int SectionId
		{
			get
			{
				//0-99 (7 bit).
				if ( 0 > sectionId  || sectionId > 99)
				{
					throw new DataValidatingException("\nSectionId property not between 0 and 99.");
				}

				return sectionId;
			}
			set
			{
				//0-99 (7 bit).
				if ( 0 > value  || value > 99)
				{
					throw new DataValidatingException("\nSectionId set value not between 0 and 99. Value was " + value + ".");
				}

				sectionId = value;
			}
		}

		public int CurveId
		{
			get
			{
				//0-40 (Feed Curve Id).
				if ( 0 > curveId  || curveId > 40)
				{
					throw new DataValidatingException("\nCurveId property not between 0 and 40.");
				}

				return curveId;
			}
			set
			{
				//0-40 (Feed Curve Id).
				if ( 0 > value  || value > 40)
				{
					throw new DataValidatingException("\nCurveId set value not between 0 and 40. Value was " + value + ".");
				}

				curveId = value;
			}
		}

		public int GroupId
		{
			get
			{
				//0-999 (10 bit).
				if ( 0 > groupId  || groupId > 999)
				{
					throw new DataValidatingException("\nGroupId property not between 0 and 999.");
				}

				return groupId;
			}
			set
			{
				//0-999 (10 bit).
				if ( 0 > value  || value > 999)
				{
					throw new DataValidatingException("\nGroupId set value not between 0 and 999. Value was " + value + ".");
				}

				groupId = value;
			}
		}

		/// <summary>
		/// NodeId is the multiplier in UID, so any accepted value keeps UID below 200000.
		/// </summary>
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

		public bool IsModified
		{
			get
			{
				return isModified;
			}
			set
			{
				isModified = value;
			}
		}
		#endregion


		#region Utility metoder ToString(), Clone(), ConvertToString().
		
		//konverter til en streng der vil blive sendt til PenSC
		public string ConvertToString()
		{
			// Builds fourteen values separated by ';' with no trailing separator, in the order Id,
			// Name, Days, Weight, NoOfSows, NoOfPigs, Deviation, DeviationDays, DeviationPercent,
			// FixedQuantity, ValveStatus, CurveId, GroupId, NodeId. Each value is read through its
			// getter, so a range failure throws DataValidatingException to the caller; nothing is
			// caught here.
			String	tmpResult = "";

			tmpResult = Id.ToString() + ";";
			tmpResult += Name + ";";
			tmpResult += Days.ToString() + ";";
			// double.ToString() follows the current culture, so the decimal separator may be a
			// comma, giving 12,5 rather than 12.5, while the semicolons still keep the fields
			// apart.
			tmpResult += Weight.ToString() + ";";
			tmpResult += NoOfSows.ToString() + ";";
			tmpResult += NoOfPigs.ToString() + ";";
			// Deviation is a char, so it is appended as the character itself, giving "+;" rather
			// than a numeric code.
			tmpResult += Deviation + ";";
			tmpResult += DeviationDays.ToString() + ";";
			tmpResult += DeviationPercent.ToString() + ";";
			tmpResult += FixedQuantity.ToString() + ";";
			tmpResult += ValveStatus.ToString() + ";";
			tmpResult += CurveId.ToString() + ";";
			tmpResult += GroupId.ToString() + ";";
			// Example: Id 45, Name "P1", Days 10, Weight 80.5, NodeId 12, Deviation '!' and zeros
			// elsewhere give "45;P1;10;80.5;0;0;!;0;0;0;0;0;0;12" under a culture that uses '.'.
			tmpResult += NodeId.ToString();

			return tmpResult;
		}


		//Klon et pen objekt.
		public Pen clone()
		{		
			// Reads every value through its getter and rebuilds through the full constructor, so
			// the copy is revalidated. Changing the copy afterwards, including its IsModified
			// flag, leaves this Pen as it was.
			return new Pen(Id, Name, Days, Weight, NoOfSows, NoOfPigs, Mixture, Deviation,
							  DeviationDays, DeviationPercent, DistributionQuantityKg, PercentOfMaxDailyQuantity, 
							  PenDays, Summation, FixedQuantity, ValveStatus, MultiphaseMixture, SectionId, CurveId, 
							  GroupId, TimeStamp, NodeId, IsModified);
		}
		#endregion
	}
}
