/*
 * Exposes read-only localized UI strings and language lists, each property returning a private
 * field of this partial class, and loads the XML files they are read from. StartHolder must run
 * first: it loads both files into XmlDocument fields, reads the active language and last-used
 * login language, and then calls three setup methods in a fixed order. SetNewLoginLanguage depends
 * on the login file path stored by StartHolder. It scans that file with a separate forward-only
 * reader for the matching Language element, hands that reader to ReadLoginLanguage, and then saves
 * the new last-used language back through the loaded document.
 */
using System;
using System.Xml;
using System.Collections;

namespace GalroRen
{
	public partial class LanguageHolder
	{
		#region Variables

		#region Properties
		//SowForms_StringVariables

		public String SowForms_Close_MenuItem
		{
			// Every getter in this region only returns its backing field. Before StartHolder and
			// the setup methods it calls have run, each one returns whatever that field was first
			// initialised with.
			get
			{
				return sowForms_Close_MenuItem;
			}
		}

		/// <summary>
		/// The SowForms error sentences are read-only here, so each one changes only when the
		/// backing field is reassigned inside this class.
		/// </summary>
		public String SowForms_Error_Label_FiftySowsSentence
		{
			get
			{
				return sowForms_Error_Label_FiftySowsSentence;
			}
		}

		public String SowForms_Error_Label_CouldNotDeleteSentence
		{
			get
			{
				return sowForms_Error_Label_CouldNotDeleteSentence;
			}
		}

		public String SowForms_Error_Label_TableErrorSentence
		{
			get
			{
				return sowForms_Error_Label_TableErrorSentence;
			}
		}

		public String SowForms_Error_Label_SowExistsSentence
		{
			get
			{
				return sowForms_Error_Label_SowExistsSentence;
			}
		}

		public String SowForms_Error_Label_SowExistsOnPenSentence
		{
			get
			{
				return sowForms_Error_Label_SowExistsOnPenSentence;
			}
		}

		public String SowForms_Error_Label_SowDoesNotExistsSentence
		{
			get
			{
				return sowForms_Error_Label_SowDoesNotExistsSentence;
			}
		}

		public String SowForms_Select_Pcid_combox
		{
			get
			{
				// The backing field is sowForms_select_pcid_Combox, whose casing differs from the
				// property name, so a search by the property name will not find the field.
				return sowForms_select_pcid_Combox;
			}
		}
		

		//SendPenData_HeadLine

		public String SendPenData_HeadLine
		{
			get
			{
				// The SendPenData group covers the form's headline, its question and warning
				// labels, its two buttons and the info-label sentences below.
				return sendPenData_HeadLine;
			}
		}

		//SendPenData_Question_Label

		public String SendPenData_Question_Label_QuestionSentence
		{
			get
			{
				return sendPenData_Question_Label_QuestionSentence;
			}
		}

		public String SendPenData_Question_Label_WarningSentence
		{
			get
			{

				return sendPenData_Question_Label_WarningSentence;
			}
		}

		//SendPenData_Buttons

		public String SendPenData_OK_Button
		{
			get
			{
				return sendPenData_OK_Button;
			}
		}

		public String SendPenData_NotOK_Button
		{
			get
			{
				return sendPenData_NotOK_Button;
			}
		}

		//SendPenData_Info_Label

		public String SendPenData_InfoHeadLine_Label
		{
			get
			{
				return sendPenData_InfoHeadLine_Label;
			}
		}

		public String SendPenData_Info_Label_TransferringDataPenSentence
		{
			get
			{
				// The info sentences come in pen, pen log and sow forms, each with a transferring,
				// a complete and a not-sent variant.
				return sendPenData_Info_Label_TransferringDataPenSentence;
			}
		}

		public String SendPenData_Info_Label_TransferCompletePenSentence
		{
			get
			{
				return sendPenData_Info_Label_TransferCompletePenSentence;
			}
		}

		public String SendPenData_Info_Label_WrongScenarioSentence
		{
			get
			{
				return sendPenData_Info_Label_WrongScenarioSentence;
			}
		}

		public String SendPenData_Info_Label_DataPenNotSendSentence
		{
			get
			{
				return sendPenData_Info_Label_DataPenNotSendSentence;
			}
		}

		public String SendPenData_Info_Label_NoConnectionSentence
		{
			get
			{
				return sendPenData_Info_Label_NoConnectionSentence;
			}
		}

		public String SendPenData_Info_Label_ServerIPSentence
		{
			get
			{
				return sendPenData_Info_Label_ServerIPSentence;
			}
		}

		public String SendPenData_Info_Label_TransferringDataPenLogSentence
		{
			get
			{
				return sendPenData_Info_Label_TransferringDataPenLogSentence;
			}
		}

		public String SendPenData_Info_Label_TransferCompletePenLogSentence
		{
			get
			{
				return sendPenData_Info_Label_TransferCompletePenLogSentence;
			}
		}

		public String SendPenData_Info_Label_DataPenLogNotSendSentence
		{
			get
			{
				return sendPenData_Info_Label_DataPenLogNotSendSentence;
			}
		}

		public String SendPenData_Info_Label_TransferringDataSowSentence
		{
			get
			{
				return sendPenData_Info_Label_TransferringDataSowSentence;
			}
		}

		public String SendPenData_Info_Label_TransferCompleteSowSentence
		{
			get
			{
				return sendPenData_Info_Label_TransferCompleteSowSentence;
			}
		}

		public String SendPenData_Info_Label_DataSowNotSendSentence
		{
			get
			{
				return sendPenData_Info_Label_DataSowNotSendSentence;
			}
		}

		//ErrorForm

		public String ErrorForm_OK_Button
		{
			get
			{
				// The ErrorForm strings are kept apart from the SowForms error sentences, each
				// under its own backing field.
				return errorForm_OK_Button;
			}
		}

		//ErrorForm_ErrorMessage_label

		public String ErrorForm_ErrorMessage_Label_ErrorHeader
		{
			get
			{
				return errorForm_ErrorMessage_Label_ErrorHeader;
			}
		}
		
		public String ErrorForm_ErrorMessage_Label_ConflictSentence
		{
			get
			{
				return errorForm_ErrorMessage_Label_ConflictSentence;
			}
		}

		public String ErrorForm_ErrorMessage_Label_NoChangeSentence
		{
			get
			{
				return errorForm_ErrorMessage_Label_NoChangeSentence;
			}
		}

		//PasswordSetup

		public String PasswordSetup_HeadLine
		{
			get
			{
				// The PasswordSetup group has a headline, a question label, a close menu item and
				// a warning header with its sentence.
				return passwordSetup_HeadLine;
			}
		}

		public String PasswordSetup_Question_Label
		{
			get
			{
				return passwordSetup_Question_Label;
			}
		}

		public String PasswordSetup_Close_MenuItem
		{
			get
			{
				return passwordSetup_Close_MenuItem;
			}
		}
		//PasswordSetup_Warning_label

		public String PasswordSetup_Warning_Label_WarningHeader
		{
			get
			{
				return passwordSetup_Warning_Label_WarningHeader;
			}
		}

		public String PasswordSetup_Warning_Label_WarningSentence
		{
			get
			{
				return passwordSetup_Warning_Label_WarningSentence;
			}
		}

		//PenRollback

		public String PenRollback_HeadLine
		{
			get
			{
				// The PenRollback strings pair labels and buttons for three modes: delete all,
				// delete a single pen and delete a single sow.
				return penRollback_HeadLine;
			}
		}

		public String PenRollback_Question_Label
		{
			get
			{
				return penRollback_Question_Label;
			}
		}

		public String PenRollback_SinglePen_Label
		{
			get
			{
				return penRollback_SinglePen_Label;
			}
		}

		public String PenRollback_SingleSow_Label
		{
			get
			{
				return penRollback_SingleSow_Label;
			}
		}

		public String PenRollback_DeleteAllOK_Button
		{
			get
			{
				return penRollback_DeleteAllOK_Button;
			}
		}

		public String PenRollback_DeleteSingleOK_Button
		{
			get
			{
				return penRollback_DeleteSingleOK_Button;
			}
		}

		public String PenRollback_DeleteSingleSowOK_Button
		{
			get
			{
				return penRollback_DeleteSingleSowOK_Button;
			}
		}

		public String PenRollback_Close_MenuItem
		{
			get
			{
				return penRollback_Close_MenuItem;
			}
		}

		//PenRollback_PerId_texbox

		public String PenRollback_PenId_TextBox_EnterPenIdSentence
		{
			get
			{
				// The text-box sentences cover a prompt, a not-found message and a not-modified
				// message, each in a pen form and a sow form.
				return penRollback_PenId_TextBox_EnterPenIdSentence;
			}
		}

		public String PenRollback_PenId_TextBox_EnterSowIdSentence
		{
			get
			{
				return penRollback_PenId_TextBox_EnterSowIdSentence;
			}
		}

		public String PenRollback_PenId_TextBox_NoSuchPenSentence
		{
			get
			{
				return penRollback_PenId_TextBox_NoSuchPenSentence;
			}
		}

		public String PenRollback_PenId_TextBox_NoSuchSowSentence
		{
			get
			{
				return penRollback_PenId_TextBox_NoSuchSowSentence;
			}
		}

		public String PenRollback_PenId_TextBox_PenNotModifiedSentence
		{
			get
			{
				return penRollback_PenId_TextBox_PenNotModifiedSentence;
			}
		}

		public String PenRollback_PenId_TextBox_SowNotModifiedSentence
		{
			get
			{
				return penRollback_PenId_TextBox_SowNotModifiedSentence;
			}
		}

		//UndoPenChanges

		public String UndoPenChanges_HeadLine
		{
			get
			{
				// The UndoPenChanges warning sentences cover the all-items case (pens, pen logs,
				// sows) and the targeted case (primary pen, secondary pens, affected sows and pen
				// logs).
				return undoPenChanges_HeadLine;
			}
		}

		public String UndoPenChanges_Question_Label
		{
			get
			{
				return undoPenChanges_Question_Label;
			}
		}

		public String UndoPenChanges_Warning_Label_WarningHeader
		{
			get
			{
				return undoPenChanges_Warning_Label_WarningHeader;
			}
		}
		
		public String UndoPenChanges_Warning_Label_AllPensSentence
		{
			get
			{
				return undoPenChanges_Warning_Label_AllPensSentence;
			}
		}

		public String UndoPenChanges_Warning_Label_AllPenLogsSentence
		{
			get
			{
				return undoPenChanges_Warning_Label_AllPenLogsSentence;
			}
		}

		public String UndoPenChanges_Warning_Label_AllSowsSentence
		{
			get
			{
				return undoPenChanges_Warning_Label_AllSowsSentence;
			}
		}

		public String UndoPenChanges_Warning_Label_PrimaryPenSentence
		{
			get
			{
				return undoPenChanges_Warning_Label_PrimaryPenSentence;
			}
		}

		public String UndoPenChanges_Warning_Label_SecondaryPensSentence
		{
			get
			{
				return undoPenChanges_Warning_Label_SecondaryPensSentence;
			}
		}

		public String UndoPenChanges_Warning_Label_AffectedSowsSentence
		{
			get
			{
				return undoPenChanges_Warning_Label_AffectedSowsSentence;
			}
		}

		public String UndoPenChanges_Warning_Label_AffectedPenLogsSentence
		{
			get
			{
				return undoPenChanges_Warning_Label_AffectedPenLogsSentence;
			}
		}

		public String UndoPenChanges_OK_Button
		{
			get
			{
				return undoPenChanges_OK_Button;
			}
		}

		public String UndoPenChanges_NotOK_Button
		{
			get
			{
				return undoPenChanges_NotOK_Button;
			}
		}
		// Pen_Properties

		public String Pen_Properties_Id_ProfileName
		{
			// Each pen property has two strings, a ProfileName and a GridName, stored in separate
			// fields so the two can hold different text for the same property.
			get
			{
				return pen_Properties_Id_ProfileName;
			}
		}

		public String Pen_Properties_Id_GridName
		{
			get
			{
				return pen_Properties_Id_GridName;
			}
		}


		public String Pen_Properties_Name_ProfileName
		{
			get
			{
				return pen_Properties_Name_ProfileName;
			}
		}

		public String Pen_Properties_Name_GridName
		{
			get
			{
				return pen_Properties_Name_GridName;
			}
		}


		public String Pen_Properties_Days_ProfileName
		{
			get
			{
				return pen_Properties_Days_ProfileName;
			}
		}

		public String Pen_Properties_Days_GridName
		{
			get
			{
				return pen_Properties_Days_GridName;
			}
		}

		
		public String Pen_Properties_Weight_ProfileName
		{
			get
			{
				return pen_Properties_Weight_ProfileName;
			}
		}

		public String Pen_Properties_Weight_GridName
		{
			get
			{
				return pen_Properties_Weight_GridName;
			}
		}


		public String Pen_Properties_NoOfSows_ProfileName
		{
			get
			{
				return pen_Properties_NoOfSows_ProfileName;
			}
		}

		public String Pen_Properties_NoOfSows_GridName
		{
			get
			{
				return pen_Properties_NoOfSows_GridName;
			}
		}


		public String Pen_Properties_NoOfPigs_ProfileName
		{
			get
			{
				return pen_Properties_NoOfPigs_ProfileName;
			}
		}

		public String Pen_Properties_NoOfPigs_GridName
		{
			get
			{
				return pen_Properties_NoOfPigs_GridName;
			}
		}


		public String Pen_Properties_Mixture_ProfileName
		{
			get
			{
				return pen_Properties_Mixture_ProfileName;
			}
		}

		public String Pen_Properties_Mixture_GridName
		{
			get
			{
				return pen_Properties_Mixture_GridName;
			}
		}


		public String Pen_Properties_Deviation_ProfileName
		{
			get
			{
				return pen_Properties_Deviation_ProfileName;
			}
		}

		public String Pen_Properties_Deviation_GridName
		{
			get
			{
				return pen_Properties_Deviation_GridName;
			}
		}


		public String Pen_Properties_DeviationDays_ProfileName
		{
			get
			{
				return pen_Properties_DeviationDays_ProfileName;
			}
		}

		public String Pen_Properties_DeviationDays_GridName
		{
			get
			{
				return pen_Properties_DeviationDays_GridName;
			}
		}


		public String Pen_Properties_DeviationPercent_ProfileName
		{
			get
			{
				return pen_Properties_DeviationPercent_ProfileName;
			}
		}

		public String Pen_Properties_DeviationPercent_GridName
		{
			get
			{
				return pen_Properties_DeviationPercent_GridName;
			}
		}


		public String Pen_Properties_DistributionQuantityKg_ProfileName
		{
			get
			{
				return pen_Properties_DistributionQuantityKg_ProfileName;
			}
		}

		public String Pen_Properties_DistributionQuantityKg_GridName
		{
			get
			{
				return pen_Properties_DistributionQuantityKg_GridName;
			}
		}


		public String Pen_Properties_PercentOfMaxDailyQuantity_ProfileName
		{
			get
			{
				return pen_Properties_PercentOfMaxDailyQuantity_ProfileName;
			}
		}

		public String Pen_Properties_PercentOfMaxDailyQuantity_GridName
		{
			get
			{
				return pen_Properties_PercentOfMaxDailyQuantity_GridName;
			}
		}


		public String Pen_Properties_PenDays_ProfileName
		{
			get
			{
				return pen_Properties_PenDays_ProfileName;
			}
		}

		public String Pen_Properties_PenDays_GridName
		{
			get
			{
				return pen_Properties_PenDays_GridName;
			}
		}


		public String Pen_Properties_Summation_ProfileName
		{
			get
			{
				return pen_Properties_Summation_ProfileName;
			}
		}

		public String Pen_Properties_Summation_GridName
		{
			get
			{
				return pen_Properties_Summation_GridName;
			}
		}

		
		public String Pen_Properties_FixedQuantity_ProfileName
		{
			get
			{
				return pen_Properties_FixedQuantity_ProfileName;
			}
		}

		public String Pen_Properties_FixedQuantity_GridName
		{
			get
			{
				return pen_Properties_FixedQuantity_GridName;
			}
		}


		public String Pen_Properties_ValveStatus_ProfileName
		{
			get
			{
				return pen_Properties_ValveStatus_ProfileName;
			}
		}

		public String Pen_Properties_ValveStatus_GridName
		{
			get
			{
				return pen_Properties_ValveStatus_GridName;
			}
		}


		public String Pen_Properties_MultiphaseMixture_ProfileName
		{
			get
			{
				return pen_Properties_MultiphaseMixture_ProfileName;
			}
		}

		public String Pen_Properties_MultiphaseMixture_GridName
		{
			get
			{
				return pen_Properties_MultiphaseMixture_GridName;
			}
		}


		public String Pen_Properties_SectionId_ProfileName
		{
			get
			{
				return pen_Properties_SectionId_ProfileName;
			}
		}

		public String Pen_Properties_SectionId_GridName
		{
			get
			{
				return pen_Properties_SectionId_GridName;
			}
		}


		public String Pen_Properties_CurveId_ProfileName
		{
			get
			{
				return pen_Properties_CurveId_ProfileName;
			}
		}

		public String Pen_Properties_CurveId_GridName
		{
			get
			{
				return pen_Properties_CurveId_GridName;
			}
		}


		public String Pen_Properties_GroupId_ProfileName
		{
			get
			{
				return pen_Properties_GroupId_ProfileName;
			}
		}

		public String Pen_Properties_GroupId_GridName
		{
			get
			{
				return pen_Properties_GroupId_GridName;
			}
		}


		public String Pen_Properties_NodeId_ProfileName
		{
			get
			{
				return pen_Properties_NodeId_ProfileName;
			}
		}

		public String Pen_Properties_NodeId_GridName
		{
			get
			{
				return pen_Properties_NodeId_GridName;
			}
		}


		public String Pen_Properties_TimeStamp_ProfileName
		{
			get
			{
				return pen_Properties_TimeStamp_ProfileName;
			}
		}

		public String Pen_Properties_TimeStamp_GridName
		{
			get
			{
				return pen_Properties_TimeStamp_GridName;
			}
		}

		//CurrentLanguage

		public String CurrentLanguage
		{
			get
			{
				// Holds the inner text of the first Language element in the language file, as read
				// by StartHolder.
				return currentLanguage;
			}

		}

		public String CurrentLoginLanguage
		{
			get
			{
				// Holds the value read from LastUsedLanguage by StartHolder, or the name most
				// recently passed to SetNewLoginLanguage.
				return currentLoginLanguage;
			}
		}

		public ArrayList Languages
		{
			get
			{
				// Returns the ArrayList itself rather than a copy, so any change a caller makes to
				// the list also changes the holder's list.
				return languages;
			}
		}

		public ArrayList LoginLanguages
		{
			get
			{
				// Returns the same list object on every call, so callers share one list with this
				// class.
				return loginLanguages;
			}
		}
		#endregion
		#endregion

		public void StartHolder(String languageFilePath, String loginLanguageFilePath)
		{
			// The path is kept in a field next to the loaded document.
			languageXmlFile = languageFilePath;
			// With no resolver, the document does not fetch external resources such as DTDs or
			// external entities while it loads. This must be set before Load to take effect.
			languageXmlDocument.XmlResolver = null;
			// Load throws if the file is missing or the XML is malformed. The login fields below
			// are then never set, because the exception stops the method here.
			languageXmlDocument.Load(languageXmlFile);

			// SetNewLoginLanguage both reads and saves through this stored path, so it cannot work
			// until this line has run.
			loginLanguageXmlFile = loginLanguageFilePath;
			loginLanguageXmlDocument.XmlResolver = null;
			loginLanguageXmlDocument.Load(loginLanguageXmlFile);
			
			// Item(0) returns null when the file has no Language element, and reading InnerText
			// from null throws before any properties are set.
			currentLanguage = languageXmlDocument.GetElementsByTagName("Language").Item(0).InnerText;
			// This value is the one SetNewLoginLanguage overwrites and saves, so it carries the
			// login language from one run to the next.
			currentLoginLanguage = loginLanguageXmlDocument.GetElementsByTagName("LastUsedLanguage").Item(0).InnerText;

			// Both documents and both current-language fields are in place before these calls, and
			// they run in this order: language properties, then login properties, then login
			// options.
			SetLanguageProperties();
			SetLoginLanguageProperties();
			SetLoginLanguageOptions();
		}

		public void SetNewLoginLanguage(String newLanguage)
		{
			// The field is assigned before the scan because the comparison below reads it. It
			// stays assigned, and is saved later, even when no element matches.
			currentLoginLanguage = newLanguage;
			
			// Set only on a match, this flag ends the scan after the first matching element.
			Boolean languageShift = false;

			// A new reader opens the file on disk rather than walking the loaded document, so it
			// sees the file's contents as last saved. Saves made earlier by this method are
			// included.
			XmlTextReader tempLoginLanguageReader = new XmlTextReader(loginLanguageXmlFile);
			// As with the documents in StartHolder, the reader is told not to resolve external
			// resources.
			tempLoginLanguageReader.XmlResolver = null;

			// Read walks the whole file forward, one node at a time. Text, whitespace and end tags
			// fall through to the flag check without effect.
			while(tempLoginLanguageReader.Read())
			{
				if(tempLoginLanguageReader.NodeType == XmlNodeType.Element)
				{
					// Only start tags named Language are tested. An element whose name merely
					// contains Language, such as LastUsedLanguage, does not match, because the
					// name must be equal.
					if(tempLoginLanguageReader.Name == "Language")
					{
						// GetAttribute returns null when nationality is absent, so such an element
						// never matches a non-null name. Example: with elements nationality A and
						// then B and a new language of B, the A element is skipped and the B
						// element matches.
						if(tempLoginLanguageReader.GetAttribute("nationality") == currentLoginLanguage)
						{
							// The reader is handed over while it is positioned on the matching
							// element's start tag, and it is the same reader this loop goes on to
							// use.
							ReadLoginLanguage(tempLoginLanguageReader);
							languageShift = true;
						}
					}
				}
				// The flag is checked after each Read, so the loop ends at the first match. If
				// several elements share the same nationality, only the first one is read.
				if(languageShift)
				{
					break;
				}
			}
			// Closing the reader releases its hold on the file so that the Save below can write to
			// the same path.
			tempLoginLanguageReader.Close();
			// This runs whether or not a match was found, so an unmatched name is still written as
			// the last-used language. Item(0) throws here if the element is missing.
			loginLanguageXmlDocument.GetElementsByTagName("LastUsedLanguage").Item(0).InnerText = currentLoginLanguage;
			// Save writes the whole in-memory document over the file, including any other changes
			// made to it since it was loaded.
			loginLanguageXmlDocument.Save(loginLanguageXmlFile);
		}
	}
}
