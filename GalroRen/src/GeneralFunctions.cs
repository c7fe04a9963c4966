using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using Model;

namespace GalroRen
{
    public class GeneralFunctions
    {
        /// <summary>
        /// Get or sets if we are connected to the network.
        /// </summary>
        public static bool IsConnected
        {
            get
            {
                return isConnected;
            }
            set
            {
                isConnected = value;
            }
        }//IsConnected

        public static string AppPath
        {
            get
            {
                if (appPath == "")
                {
                    appPath = GetAppPath();
                }
                return appPath;
            }
        }//AppPath

        /// <summary>
        /// Create a timestring for readability.
        /// </summary>
        /// <param name="dt">The datetime object we want to make a timestamp for.</param>
        /// <returns>A string which is our pretty timestamp.</returns>
        public static string CreateTimeStamp(DateTime dt)
        {
            string timestamp = "";
            timestamp = timestamp + dt.Year;
            if (dt.Month < 10)
            {
                timestamp = timestamp + "0" + dt.Month;
            }
            else
            {
                timestamp = timestamp + dt.Month;
            }
            if (dt.Day < 10)
            {
                timestamp = timestamp + "0" + dt.Day + " ";
            }
            else
            {
                timestamp = timestamp + dt.Day + " ";
            }
            if (dt.Hour < 10)
            {
                timestamp = timestamp + "0" + dt.Hour;
            }
            else
            {
                timestamp = timestamp + dt.Hour;
            }
            if (dt.Minute < 10)
            {
                timestamp = timestamp + "0" + dt.Minute;
            }
            else
            {
                timestamp = timestamp + dt.Minute;
            }
            if (dt.Second < 10)
            {
                timestamp = timestamp + "0" + dt.Second;
            }
            else
            {
                timestamp = timestamp + dt.Second;
            }
            return timestamp;
        }//CreateTimeStamp

        /// <summary>
        /// Mathround s a double to specific number of decials.
        /// </summary>
        /// <param name="val">The value we want to round.</param>
        /// <param name="decimals">The number of decimals we want the value to have.</param>
        /// <returns>The rounded double</returns>
        public static double MathRound(double val, int decimals)
        {
            double power = Math.Pow(10, decimals);
            double x = Math.Floor((val * power) + .5);
            return x / power;
        }//MathRound

        public static uint ConvertStringToUInt(string Input)
        {
            uint x;
            x = (uint)Input[0];
            x += (uint)Input[1] << 8; 
            x += (uint)Input[2] << 16;
            x += (uint)Input[3] << 24;

            return x;
        }//ConvertStringToUInt

        public static string ConvertUIntToString(uint Input)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append((char)(Input & 0xFF));
            sb.Append((char)((Input >> (1*8)) & 0xFF));
            sb.Append((char)((Input >> (2*8)) & 0xFF));
            sb.Append((char)((Input >> (3*8)) & 0xFF));

            return sb.ToString();
            
        }//ConvertUIntToString

        /// <summary>
        /// Converts strings to doubles taking Danish and other types of decimal number into account.
        /// </summary>
        /// <param name="toConvert">The double-string we want to convert.</param>
        /// <returns>The converted double.</returns>
        public static double ConvertStringToDouble(string toConvert)
		{
            double returnValue;

            if (!isChecked)//Check to see if current Culture is , or .
            {
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(System.Globalization.CultureInfo.CurrentCulture.Name);
                separator = ci.NumberFormat.NumberDecimalSeparator;
                isChecked = true;
            }

            switch (separator)
            {
                case ",":
                    returnValue = Convert.ToDouble(toConvert.Replace('.',','));
                    break;
                case ".":
                    returnValue = Convert.ToDouble(toConvert.Replace(',', '.'));
                    break;
                default:
                    throw new Exception("Decimal separator was not a , or a . during conversion.");
            }

            return returnValue;
		}//convertStringToDouble

        /// <summary>
        /// Takes in two timeStamps and compares them. The PenLog should
        /// never be older than the pen itself.
        /// </summary>
        /// <param name="penStamp">The timestamp of the pen.</param>
        /// <param name="penLogStamp">The timestamp form the penlog.</param>
        /// <returns></returns>
        public static string CompareTimeStamps(string penStamp, string penLogStamp)
        {
            try
            {
                if (penStamp != "")
                {
                    long penS = Convert.ToInt64(penStamp.Replace(" ", ""));
                    long penLS = Convert.ToInt64(penLogStamp.Replace(" ", ""));
                    if (penS > penLS)
                    {
                        return penStamp;
                    }
                    else
                    {
                        return penLogStamp;
                    }
                }
                else
                {
                    return penLogStamp;
                }
            }
            catch (Exception)
            {
                return "";
            }
        }//CompareTimeStamps

        /// <summary>
        /// Uses selection sort to sort an arraylist of pens by id.
        /// </summary>
        /// <param name="arr">The arraylist we want to sort.</param>
        /// <returns>The sorted arraylist, or the original arraylist if sorting failed.</returns>
        public static ArrayList SortPens(ArrayList arr)
        {
            ArrayList temp = new ArrayList(); //Arraylist where the sorted pens are stored.
            ArrayList clone = new ArrayList(); //Clone of the array that we want to sort. We remove items from this arraylist.
            foreach (Model.Pen pen in arr)
            {
                clone.Add(pen.clone()); //We must clone otherwise we remove items from the original list.
            }

            try
            {
                for (int i = clone.Count; i > 0; i--) //We need to loop until we have sorted all the pens in the list.
                {
                    Model.Pen lowPen = (Model.Pen)clone[i - 1]; //Lowpen is the pen with the lowest id that we've found.
                    foreach (Model.Pen pen in clone)
                    {
                        if (lowPen.Id > pen.Id) //We've found a pen with an even lower id
                        {
                            lowPen = pen; //Assign the pen to lowpen.
                        }
                    }
                    temp.Add(lowPen); //We've found a pen in the list with an id lower than all other pens. Add this pen to the sorted list.
                    clone.Remove(lowPen); //Remove the pen from the list with the items being sorted
                }
            }
            catch (Exception)
            {
                return arr;
            }
            return temp;
        }//SortPens

        private static string GetAppPath()
        {
            string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            if (!directory.EndsWith("\\"))
            {
                directory = directory + "\\";
            }
            return directory;
        }//GetAppPath 

        private static bool isChecked = false; //Have we already checked decimal separator
        private static string separator = ""; //Our decimal separator
        private static bool isConnected = false; //Are we connected to the ntw or not.
        private static string appPath = ""; //The directory our app is in.
    }//GeneralFunctions
}//Namespace
