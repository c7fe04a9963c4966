/*
 * Keeps one shared list of attribute column entries, each pairing a fixed numeric id with a
 * profile name and a grid name read from LanguageHolder. StartHolder must run before anything else
 * touches the list: it creates the list and fills it with ids 1 to 22, and until then the list is
 * null, so the property, both lookups and the reset would throw when they iterate it. The
 * AttributeColumnList property never hands out or stores the caller's list object; it builds a new
 * list of Clone() results in both directions. Lookups by profile name or id scan such a copy.
 * ResetAttributeColums rewrites the names on the held entries after a language change.
 */
using Model;
using System.Collections;
using System.Collections.Generic;

namespace GalroRen
{
    /// <summary>
    /// Holder class for available attribute columns
    /// </summary>
    public class AttributeColumnHolder
    {
        /// <summary>
        /// Backing field for Instance property
        /// </summary>
        private static AttributeColumnHolder instance;

        /// <summary>
        /// Backing field for AttributeColumnList property
        /// </summary>
        private ArrayList attributeColumnList;

        /// <summary>
        /// Singleton class
        /// </summary>
        private AttributeColumnHolder()
        { }

        /// <summary>
        /// Singleton Instance
        /// </summary>
        public static AttributeColumnHolder Instance
        {
            // The instance is created on the first read and every later read returns that same
            // object; the private constructor leaves this as the only way to obtain one.
            get
            {
                if (instance == null)
                { instance = new AttributeColumnHolder(); }
                return instance;
            }
        }

        /// <summary>
        /// List of available attribute columns
        /// </summary>
        public ArrayList AttributeColumnList
        {
            // Each read builds a new ArrayList from Clone() on every entry, so adding to or
            // removing from the returned list never changes the holder. Every read costs a full
            // copy, and both GetAttributeColumn overloads pay it on each call.
            get { return CloneArray(attributeColumnList); }
            // The holder keeps its own list of clones, so the caller's list stays theirs. Passing
            // null throws in CloneArray, because foreach over a null collection raises
            // NullReferenceException.
            set { attributeColumnList = CloneArray(value); }
        }

        /// <summary>
        /// Method for retreiving an attribute column given the profile name
        /// </summary>
        /// <param name="profileName">Profile name for attribute column to retreive</param>
        public AttributeColumn GetAttributeColumn(string profileName)
        {
            // A miss returns this freshly constructed AttributeColumn with its default values
            // rather than null, so callers get an object either way.
            AttributeColumn retVal = new AttributeColumn();
            // Scanning the property rather than the field means the result comes from the cloned
            // list, not from the list the holder keeps.
            foreach (AttributeColumn ac in AttributeColumnList)
            {
                // String == is an ordinal, case-sensitive comparison. Profile names come from
                // LanguageHolder, so after a language switch ResetAttributeColums must run before
                // lookups by the new names can match.
                if (profileName == ac.ProfileName)
                {
                    retVal = ac;
                    // Stopping at the first hit means the earliest entry wins if two columns share
                    // a profile name.
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Method for retreiving an attribute column given the id
        /// </summary>
        /// <param name="attributeColumnId">Id for attribute column to retreive</param>
        public AttributeColumn GetAttributeColumn(int attributeColumnId)
        {
            // As with the name lookup, a miss returns a new default AttributeColumn; for example,
            // ids 0 or 23 match nothing that CreateAttributeColums adds.
            AttributeColumn retVal = new AttributeColumn();
            foreach (AttributeColumn ac in AttributeColumnList)
            {
                // With the list built by StartHolder, GetAttributeColumn(4) returns the entry
                // carrying the Weight names, and GetAttributeColumn(22) returns the
                // MultiphaseMixture entry.
                if (attributeColumnId == ac.Id)
                {
                    retVal = ac;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Clone an ArrayList
        /// </summary>
        /// <param name="toClone">List to clone</param>
        private ArrayList CloneArray(ArrayList toClone)
        {
            // Element order is kept, so ids stay in the order they were added. The foreach casts
            // each element to AttributeColumn, so an element of any other type throws
            // InvalidCastException.
            ArrayList clonedArray = new ArrayList();
            foreach (AttributeColumn ac in toClone)
            { clonedArray.Add(ac.Clone()); }

            return clonedArray;
        }

        /// <summary>
        /// Create profile attribute columns
        /// </summary>
        private void CreateAttributeColums()
        {
            // Appends to whatever attributeColumnList already holds, so the list must already
            // exist; StartHolder creates it immediately before the call. Each id given here must
            // have a matching case in ResetAttributeColums, or a reset will leave that entry's
            // names stale and report false.
            AttributeColumn ac = new AttributeColumn();

            // Create Id column holder
            ac.Id = 1;
            // Names are read from LanguageHolder at this moment, so they reflect whatever language
            // is active when StartHolder runs.
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_Id_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_Id_GridName;
            // ArrayList stores the reference, which is why a new AttributeColumn is created before
            // each following entry.
            attributeColumnList.Add(ac);

            // Create Name column holder
            ac = new AttributeColumn();
            // Without this new instance, setting Id and the names would overwrite the entry just
            // added, and the list would hold the same object several times.
            ac.Id = 2;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_Name_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_Name_GridName;
            attributeColumnList.Add(ac);

            // Create Days column holder
            ac = new AttributeColumn();
            ac.Id = 3;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_Days_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_Days_GridName;
            attributeColumnList.Add(ac);

            // Create Weight column holder
            ac = new AttributeColumn();
            ac.Id = 4;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_Weight_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_Weight_GridName;
            attributeColumnList.Add(ac);

            // Create NoOfSows column holder
            ac = new AttributeColumn();
            ac.Id = 5;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_NoOfSows_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_NoOfSows_GridName;
            attributeColumnList.Add(ac);

            // Create NoOfPigs column holder
            ac = new AttributeColumn();
            ac.Id = 6;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_NoOfPigs_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_NoOfPigs_GridName;
            attributeColumnList.Add(ac);

            // Create Mixture column holder
            ac = new AttributeColumn();
            ac.Id = 7;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_Mixture_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_Mixture_GridName;
            attributeColumnList.Add(ac);

            // Create Deviation column holder
            ac = new AttributeColumn();
            ac.Id = 8;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_Deviation_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_Deviation_GridName;
            attributeColumnList.Add(ac);

            // Create DeviationDays column holder
            ac = new AttributeColumn();
            ac.Id = 9;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_DeviationDays_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_DeviationDays_GridName;
            attributeColumnList.Add(ac);

            // Create DeviationPercent column holder
            ac = new AttributeColumn();
            ac.Id = 10;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_DeviationPercent_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_DeviationPercent_GridName;
            attributeColumnList.Add(ac);

            // Create DistributionQuantityKg column holder
            ac = new AttributeColumn();
            ac.Id = 11;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_DistributionQuantityKg_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_DistributionQuantityKg_GridName;
            attributeColumnList.Add(ac);

            // Create PercentOfMaxDailyQuantity column holder
            ac = new AttributeColumn();
            ac.Id = 12;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_PercentOfMaxDailyQuantity_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_PercentOfMaxDailyQuantity_GridName;
            attributeColumnList.Add(ac);

            // Create PenDays column holder
            ac = new AttributeColumn();
            ac.Id = 13;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_PenDays_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_PenDays_GridName;
            attributeColumnList.Add(ac);

            // Create Summation column holder
            ac = new AttributeColumn();
            ac.Id = 14;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_Summation_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_Summation_GridName;
            attributeColumnList.Add(ac);

            // Create FixedQuantity column holder
            ac = new AttributeColumn();
            ac.Id = 15;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_FixedQuantity_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_FixedQuantity_GridName;
            attributeColumnList.Add(ac);

            // Create ValveStatus column holder
            ac = new AttributeColumn();
            ac.Id = 16;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_ValveStatus_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_ValveStatus_GridName;
            attributeColumnList.Add(ac);

            // Create SectionId column holder
            ac = new AttributeColumn();
            ac.Id = 17;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_SectionId_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_SectionId_GridName;
            attributeColumnList.Add(ac);

            // Create CurveId column holder
            ac = new AttributeColumn();
            ac.Id = 18;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_CurveId_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_CurveId_GridName;
            attributeColumnList.Add(ac);

            // Create GroupId column holder
            ac = new AttributeColumn();
            ac.Id = 19;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_GroupId_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_GroupId_GridName;
            attributeColumnList.Add(ac);

            // Create NodeId column holder
            ac = new AttributeColumn();
            ac.Id = 20;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_NodeId_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_NodeId_GridName;
            attributeColumnList.Add(ac);

            // Create TimeStamp column holder
            ac = new AttributeColumn();
            ac.Id = 21;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_TimeStamp_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_TimeStamp_GridName;
            attributeColumnList.Add(ac);

            // Create MultiphaseMixture column holder
            ac = new AttributeColumn();
            ac.Id = 22;
            ac.ProfileName = LanguageHolder.Instance.Pen_Properties_MultiphaseMixture_ProfileName;
            ac.GridName = LanguageHolder.Instance.Pen_Properties_MultiphaseMixture_GridName;
            // Id 22 is the highest id created; a new column added after this point needs the next
            // id and a matching case in ResetAttributeColums.
            attributeColumnList.Add(ac);
        }

        /// <summary>
        /// Intiailizes the attributeCOlumn holder
        /// </summary>
        public void StartHolder()
        {
            // A new list replaces the old one, so calling StartHolder again discards anything
            // stored through the setter and rebuilds all 22 entries with the current language
            // strings.
            attributeColumnList = new ArrayList();
            CreateAttributeColums();
        }

        /// <summary>
        /// Resets the languages
        /// </summary>
        /// <returns>True if method executed successfully, else false</returns>
        public bool ResetAttributeColums()
        {
            // Starts true and only becomes false when some entry has an id outside 1 to 22; an
            // empty list therefore returns true.
            bool retVal = true;

            // Iterates the backing field, not the property, so the new names land on the held
            // entries rather than on throwaway clones. Reading the property would update copies
            // and change nothing.
            foreach (AttributeColumn ac in attributeColumnList)
            {
                // Matching on Id rather than on list position means entries stored in any order
                // through the setter are still renamed correctly.
                switch (ac.Id)
                {
                    case 1:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_Id_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_Id_GridName;
                        break;

                    case 2:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_Name_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_Name_GridName;
                        break;

                    case 3:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_Days_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_Days_GridName;
                        break;

                    case 4:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_Weight_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_Weight_GridName;
                        break;

                    case 5:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_NoOfSows_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_NoOfSows_GridName;
                        break;

                    case 6:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_NoOfPigs_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_NoOfPigs_GridName;
                        break;

                    case 7:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_Mixture_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_Mixture_GridName;
                        break;

                    case 8:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_Deviation_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_Deviation_GridName;
                        break;

                    case 9:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_DeviationDays_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_DeviationDays_GridName;
                        break;

                    case 10:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_DeviationPercent_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_DeviationPercent_GridName;
                        break;
                    case 11:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_DistributionQuantityKg_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_DistributionQuantityKg_GridName;
                        break;

                    case 12:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_PercentOfMaxDailyQuantity_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_PercentOfMaxDailyQuantity_GridName;
                        break;

                    case 13:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_PenDays_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_PenDays_GridName;
                        break;

                    case 14:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_Summation_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_Summation_GridName;
                        break;

                    case 15:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_FixedQuantity_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_FixedQuantity_GridName;
                        break;

                    case 16:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_ValveStatus_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_ValveStatus_GridName;
                        break;

                    case 17:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_SectionId_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_SectionId_GridName;
                        break;

                    case 18:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_CurveId_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_CurveId_GridName;
                        break;

                    case 19:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_GroupId_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_GroupId_GridName;
                        break;
                    case 20:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_NodeId_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_NodeId_GridName;
                        break;
                    case 21:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_TimeStamp_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_TimeStamp_GridName;
                        break;
                    case 22:
                        ac.ProfileName = LanguageHolder.Instance.Pen_Properties_MultiphaseMixture_ProfileName;
                        ac.GridName = LanguageHolder.Instance.Pen_Properties_MultiphaseMixture_GridName;
                        break;

                    // An unknown id, for example 23 from a list set through the property, keeps
                    // its old names and turns the result false. The loop keeps going, so every
                    // other entry is still updated.
                    default:
                        retVal = false;
                        break;
                }
            }
            // True means every entry's names were refreshed from LanguageHolder; false means at
            // least one was skipped.
            return retVal;
        }
    }
}
