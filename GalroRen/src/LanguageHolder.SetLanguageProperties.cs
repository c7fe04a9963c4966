/*
 * Loads the user-interface texts of LanguageHolder from the XML file named by languageXmlFile and
 * stores each one in a string field of the class. One forward-only XmlTextReader walks the
 * document once. An outer loop watches for section elements such as PenGrid or SowForms; for each
 * section an inner loop copies the text of that section's known child elements. A section ends at
 * one designated final child, which sets the shared elementDone flag and hands control back to the
 * outer loop; Pen_Properties instead nests one level deeper and reads to the end of the document.
 * Fields whose elements are absent keep the value they had before the call.
 */
using System.Xml;

namespace GalroRen
{
	public partial class LanguageHolder
	{
		/// <summary>
		/// If the file is missing or the XML is malformed, the reader throws from Read and the
		/// exception leaves this method. Fields assigned before the failing node keep their new
		/// texts, and fields after it keep their old ones.
		/// </summary>
		private void SetLanguageProperties()
		{
			// The reader moves strictly forward, so each text has to be captured while the reader
			// is on it. Nothing can go back to an earlier element, which is why the order of
			// elements in the file matters below.
			System.Xml.XmlTextReader languageReader = new XmlTextReader(languageXmlFile);
			// One flag serves every level of nesting. A section's final child sets it, the loop
			// that reads that section checks it after each node to stop, and it is cleared before
			// the next section starts so that section's loop does not stop at its first node.
			bool elementDone=false;
			
			// Runs until Read returns false at the end of the document. Nodes consumed by an inner
			// loop are never seen here, so this loop sees only the nodes that no section loop
			// consumed, such as the root element and the gaps between sections.
			while(languageReader.Read())
			{
				#region //PenGrid          0
				// Text, whitespace, comments and end tags fall through here; only a start tag can
				// name a section.
				if(languageReader.NodeType == XmlNodeType.Element)
				{
					// There is no default case. The root element and any element that is not a
					// section name are passed over, and reading goes on with the next node. That
					// node may be a child of the skipped element, and it is matched here only if
					// it happens to carry a section name.
					switch(languageReader.Name)
					{
						// Example: for
						// <PenGrid><HeadLine>Pens</HeadLine>…<PenError_Label>Err</PenError_Label></PenGrid>,
						// this case is entered on the PenGrid start tag. The inner loop then fills
						// penGrid_HeadLine with "Pens" and so on, and it stops once
						// penGrid_PenError_Label holds "Err".
						case "PenGrid":
							// Reads every node after the PenGrid start tag in document order. The
							// end tags of the children, and the end tag of PenGrid itself, do not
							// stop it; only the flag set by the final child does.
							while(languageReader.Read())
							{
								if(languageReader.NodeType == XmlNodeType.Element)
								{
									// This switch knows only PenGrid's child names, so a HeadLine
									// read here can land only in penGrid_HeadLine. HeadLine
									// elements in other sections are matched by those sections'
									// own switches. Names are matched case-sensitively against the
									// element's qualified name. A child that appears twice
									// overwrites its field, so the later text is kept.
									switch(languageReader.Name)
									{
										case "HeadLine":
											// An element node's Value is empty, so one extra Read
											// steps onto the child text node, whose Value is the
											// element's content. For <HeadLine>Pens</HeadLine>
											// that is "Pens". For an empty element such as
											// <HeadLine/>, the step lands on whatever node follows
											// and stores that node's Value. If that node is the
											// next start tag, it is consumed here and not matched
											// by this switch.
											languageReader.Read();
											penGrid_HeadLine = languageReader.Value; 
											break;
										case "Menu_MenuItem":
											languageReader.Read();
											penGrid_Menu_MenuItem = languageReader.Value;
											break;
										case "EditProfiles_MenuItem":
											languageReader.Read();
											penGrid_EditProfiles_MenuItem = languageReader.Value;
											break;
										case "ChooseSection_MenuItem":
											languageReader.Read();
											penGrid_ChooseSection_MenuItem = languageReader.Value;
											break;
										case "Close_MenuItem":
											languageReader.Read();
											penGrid_Close_MenuItem = languageReader.Value;
											break;
										case "ChooseProfile_MenuItem":
											languageReader.Read();
											penGrid_ChooseProfile_MenuItem = languageReader.Value;
											break;
										case "SendPenData_MenuItem":
											languageReader.Read();
											penGrid_SendPenData_MenuItem = languageReader.Value;
											break;
										case "Undo_MenuItem":
											languageReader.Read();
											penGrid_Undo_MenuItem = languageReader.Value;
											break;
										// The short XML names Vertical and Horizontal fill the
										// TurnGrid cell-button fields, so changing either the XML
										// name or the field name means keeping this mapping in
										// step.
										case "Vertical":
											languageReader.Read();
											penGrid_TurnGrid_CellButton_Vertical = languageReader.Value;
											break;
										case "Horizontal":
											languageReader.Read();
											penGrid_TurnGrid_CellButton_Horizontal = languageReader.Value;
											break;
										// The next six children end in _MenuItem like the menu
										// entries above, but they are stored in the
										// Grid_ContextMenu fields rather than the main menu
										// fields.
										case "DeadPigs_MenuItem":
											languageReader.Read();
											penGrid_Grid_ContextMenu_DeadPigs_MenuItem = languageReader.Value;
											break;
										case "MovePigs_MenuItem":
											languageReader.Read();
											penGrid_Grid_ContextMenu_MovePigs_MenuItem = languageReader.Value;
											break;
										case "MoveSow_MenuItem":
											languageReader.Read();
											penGrid_Grid_ContextMenu_MoveSow_MenuItem = languageReader.Value;
											break;
										case "AddSow_MenuItem":
											languageReader.Read();
											penGrid_Grid_ContextMenu_AddSow_MenuItem = languageReader.Value;
											break;
										case "DeleteSow_MenuItem":
											languageReader.Read();
											penGrid_Grid_ContextMenu_DeleteSow_MenuItem = languageReader.Value;
											break;
										case "FindSow_MenuItem":
											languageReader.Read();
											penGrid_Grid_ContextMenu_FindSow_MenuItem = languageReader.Value;
											break;
										// PenError_Label is the last child this section reads,
										// because setting elementDone ends the inner loop. A
										// PenGrid child placed after it in the file is no longer
										// matched here. It reaches the outer switch, which has no
										// case for it, so its field keeps its earlier value. The
										// other PenGrid children may come in any order as long as
										// they come before PenError_Label.
										case "PenError_Label":
											languageReader.Read();
											penGrid_PenError_Label = languageReader.Value;
											elementDone=true;
											break;
									}
								}
								// Tested after every node, not only after elements. It becomes
								// true only right after the final child's text has been taken, so
								// the loop exits while the reader sits on that text node.
								if(elementDone)
									break;
							}
							// Cleared here because the flag is shared. If it stayed true, the next
							// section's inner loop would stop after its first node and read
							// nothing.
							elementDone=false;
							// Leaves the outer switch. The outer while then resumes with the end
							// tag of PenError_Label, then PenGrid's end tag, and then whatever
							// section follows.
							break;
						#endregion

						// ProfileForm ends at Close_MenuItem. HeadLine, CurrentProfile_Label and
						// ProfileName_Label have to appear before it in the file, in any order
						// among themselves; any of them placed after Close_MenuItem is skipped by
						// the outer switch.
						case "ProfileForm":    // Profile  1
							while(languageReader.Read())
							{
								if(languageReader.NodeType == XmlNodeType.Element)
								{
									switch(languageReader.Name)
									{
										case "HeadLine":
											languageReader.Read();
											profileForm_HeadLine = languageReader.Value; 
											break;
										case "CurrentProfile_Label":
											languageReader.Read();
											profileForm_CurrentProfile_Label = languageReader.Value;
											break;
										case "ProfileName_Label":
											languageReader.Read();
											profileForm_ProfileName_Label = languageReader.Value;
											break;
										case "Close_MenuItem":
											languageReader.Read();
											profileForm_Close_MenuItem = languageReader.Value;
											// Close_MenuItem is the stop signal for this section,
											// unlike IPAddressSetup and LanguageSetup, where
											// Close_MenuItem is an ordinary child.
											elementDone=true;
											break;	
									}
								}
								if(elementDone)
									break;
							}
							// Clears the shared flag before the outer loop looks for the next
							// section.
							elementDone=false;
							break;
						// The texts go to fields spelled sectionChoise_, while the XML element is
						// named SectionChoice. Like ProfileForm, this section stops at
						// Close_MenuItem.
						case "SectionChoice":   // 2
							while(languageReader.Read())
							{
								if(languageReader.NodeType == XmlNodeType.Element)
								{
									switch(languageReader.Name)
									{
										case "HeadLine":
											languageReader.Read();
											sectionChoise_HeadLine = languageReader.Value; 
											break;
										case "ChooseSection_Label":
											languageReader.Read();
											sectionChoise_ChooseSection_Label = languageReader.Value; 
											break;
										case "Section_ComboBox":
											languageReader.Read();
											sectionChoise_Section_ComboBox = languageReader.Value; 
											break;
										// Reading this child ends the section. Children listed
										// after it in the file are passed over.
										case "Close_MenuItem":
											languageReader.Read();
											sectionChoise_Close_MenuItem = languageReader.Value; 
											elementDone=true;
											break;			
									}
								}
								if(elementDone)
									break;
							}
							// Clears the shared flag so the next section's loop runs normally.
							elementDone=false;
							break;
						// Here Close_MenuItem is read like any other child, and
						// NumberConversionSentence ends the section. Which child stops a section
						// therefore differs from section to section, even when child names are
						// shared.
						case "IPAddressSetup": // 3
							while(languageReader.Read())
							{
								if(languageReader.NodeType == XmlNodeType.Element)
								{
									switch(languageReader.Name)
									{
										case "HeadLine":
											languageReader.Read();
											iPAddressSetup_HeadLine = languageReader.Value; 
											break;
										case "CurrentIP_Label":
											languageReader.Read();
											iPAddressSetup_CurrentIP_Label = languageReader.Value; 
											break;
										case "EnterIP_Label":
											languageReader.Read();
											iPAddressSetup_EnterIP_Label = languageReader.Value; 
											break;
										case "OK_Button":
											languageReader.Read();
											iPAddressSetup_OK_Button = languageReader.Value; 
											break;
										case "Close_MenuItem":
											languageReader.Read();
											iPAddressSetup_Close_MenuItem = languageReader.Value; 
											break;
										// The *Sentence children are stored in fields that carry
										// an Info_Label_ infix, for example ConnectingSentence
										// goes to iPAddressSetup_Info_Label_ConnectingSentence.
										case "ConnectingSentence":
											languageReader.Read();
											iPAddressSetup_Info_Label_ConnectingSentence = languageReader.Value; 
											break;
										case "GotConnectionSentence":
											languageReader.Read();
											iPAddressSetup_Info_Label_GotConnectionSentence = languageReader.Value; 
											break;
										case "NoConnectionSentence":
											languageReader.Read();
											iPAddressSetup_Info_Label_NoConnectionSentence = languageReader.Value; 
											break;
										case "NumberMismatchSentence":
											languageReader.Read();
											iPAddressSetup_Info_Label_NumberMismatchSentence = languageReader.Value; 
											break;
										// The last child read for IPAddressSetup. The four other
										// sentences, OK_Button and Close_MenuItem must come before
										// it to be stored.
										case "NumberConversionSentence":
											languageReader.Read();
											iPAddressSetup_Info_Label_NumberConversionSentence = languageReader.Value; 
											elementDone=true;
											break;
									}
								}
								if(elementDone)
									break;
							}
							// Reset before returning to the outer loop.
							elementDone=false;
							break;
						// LanguageSetup reads eleven children and stops at
						// TransferCompleteSentence. Close_MenuItem does not end this section, so
						// it may sit anywhere before the final sentence.
						case "LanguageSetup":  // 4
							while(languageReader.Read())
							{
								if(languageReader.NodeType == XmlNodeType.Element)
								{
									switch(languageReader.Name)
									{
										case "HeadLine":
											languageReader.Read();
											languageSetup_HeadLine = languageReader.Value; 
											break;
										case "ChooseLanguage_Label":
											languageReader.Read();
											languageSetup_ChooseLanguage_Label = languageReader.Value; 
											break;
										case "ChooseLoginLanguage_Label":
											languageReader.Read();
											languageSetup_ChooseLoginLanguage_Label = languageReader.Value; 
											break;
										case "Close_MenuItem":
											languageReader.Read();
											languageSetup_Close_MenuItem = languageReader.Value; 
											break;
										// From here on, the sentence elements fill the Info_Label_
										// fields. NoChangeSentence and WrongScenarioSentence also
										// exist in other sections, but only this switch's fields
										// receive them while LanguageSetup is being read.
										case "NoLanguageSentence":
											languageReader.Read();
											languageSetup_Info_Label_NoLanguageSentence = languageReader.Value; 
											break;
										case "NoChangeSentence":
											languageReader.Read();
											languageSetup_Info_Label_NoChangeSentence = languageReader.Value; 
											break;
										case "WrongScenarioSentence":
											languageReader.Read();
											languageSetup_Info_Label_WrongScenarioSentence = languageReader.Value; 
											break;
										case "FindLanguageSentence":
											languageReader.Read();
											languageSetup_Info_Label_FindLanguageSentence = languageReader.Value; 
											break;
										case "SendingLanguageSentence":
											languageReader.Read();
											languageSetup_Info_Label_SendingLanguageSentence = languageReader.Value; 
											break;
										case "ReceivingLanguageSentence":
											languageReader.Read();
											languageSetup_Info_Label_ReceivingLanguageSentence = languageReader.Value; 
											break;
										// Final child of LanguageSetup. Setting the flag stops the
										// inner loop just after its text is stored.
										case "TransferCompleteSentence":
											languageReader.Read();
											languageSetup_Info_Label_TransferCompleteSentence = languageReader.Value; 
											elementDone=true;
											break;
									}
								}
								if(elementDone)
									break;
							}
							// Reset before the outer loop continues.
							elementDone=false;
							break;
						// About has four children and ends at Close_MenuItem, so HeadLine,
						// Rights_Label and Warning_Label must come earlier in the file.
						case "About":    // 5
							while(languageReader.Read())
							{
								if(languageReader.NodeType == XmlNodeType.Element)
								{
									switch(languageReader.Name)
									{
										case "HeadLine":
											languageReader.Read();
											about_HeadLine = languageReader.Value;
											break;
										case "Rights_Label":
											languageReader.Read();
											about_Rights_Label = languageReader.Value;
											break;
										case "Warning_Label":
											languageReader.Read();
											about_Warning_Label = languageReader.Value;
											break;
										// Stop child for About.
										case "Close_MenuItem":
											languageReader.Read();
											about_Close_MenuItem = languageReader.Value;
											elementDone=true;
											break;
									}
								}
								if(elementDone)
									break;
							}
							// Clears the shared flag for the next section.
							elementDone=false;
							break;
						// DeadPigForm stops at NewAvgWeightSentence. Its sentence elements are
						// split between BeforeRemoval and AfterRemoval fields by name, not by any
						// grouping element in the XML.
						case "DeadPigForm":    // 		6 
							while(languageReader.Read())
							{
								if(languageReader.NodeType == XmlNodeType.Element)
								{
									switch(languageReader.Name)
									{
										case "HeadLine":
											languageReader.Read();
											deadPigForm_HeadLine = languageReader.Value; 
											break;
										case "Pen_Label":
											languageReader.Read();
											deadPigForm_Pen_Label = languageReader.Value; 
											break;
										case "DeadPigs_Label":
											languageReader.Read();
											deadPigForm_DeadPigs_Label = languageReader.Value; 
											break;
										case "NumOfPigs_Label":
											languageReader.Read();
											deadPigForm_NumOfPigs_Label = languageReader.Value; 
											break;
										// NumOfPigs_TextBox is a text like the labels; it is
										// stored as a plain string just as they are.
										case "NumOfPigs_TextBox":
											languageReader.Read();
											deadPigForm_NumOfPigs_TextBox = languageReader.Value; 
											break;
										case "Weight_Label":
											languageReader.Read();
											deadPigForm_Weight_Label = languageReader.Value; 
											break;								
										case "RemovePigs_Button":
											languageReader.Read();
											deadPigForm_RemovePigs_Button = languageReader.Value; 
											break;
										case "Close_MenuItem":
											languageReader.Read();
											deadPigForm_Close_MenuItem = languageReader.Value; 
											break;
										// NumOfPigsSentence and AvgWeightSentence fill the
										// BeforeRemoval fields.
										case "NumOfPigsSentence":
											languageReader.Read();
											deadPigForm_Info_Label_BeforeRemoval_NumOfPigsSentence = languageReader.Value; 
											break;
										case "AvgWeightSentence":
											languageReader.Read();
											deadPigForm_Info_Label_BeforeRemoval_AvgWeightSentence = languageReader.Value; 
											break;
										// NumOfRemovedSentence, NewNumOfPigsSentence and
										// NewAvgWeightSentence fill the AfterRemoval fields.
										case "NumOfRemovedSentence":
											languageReader.Read();
											deadPigForm_Info_Label_AfterRemoval_NumOfRemovedSentence = languageReader.Value; 
											break;
										case "NewNumOfPigsSentence":
											languageReader.Read();
											deadPigForm_Info_Label_AfterRemoval_NewNumOfPigsSentence = languageReader.Value; 
											break;
										// The last child read for DeadPigForm.
										case "NewAvgWeightSentence":
											languageReader.Read();
											deadPigForm_Info_Label_AfterRemoval_NewAvgWeightSentence = languageReader.Value; 
											elementDone=true;
											break;
									}
								}
								if(elementDone)
									break;
							}
							// Reset before the next section.
							elementDone=false;
							break;
						// MovePigForm uses the same stop name, NewAvgWeightSentence, as
						// DeadPigForm. Because each section runs its own switch, the identical XML
						// names here fill the movePigForm_ fields and leave the deadPigForm_ ones
						// untouched.
						case "MovePigForm":    // 7
							while(languageReader.Read())
							{
								if(languageReader.NodeType == XmlNodeType.Element)
								{
									switch(languageReader.Name)
									{
										case "HeadLine":
											languageReader.Read();
											movePigForm_HeadLine = languageReader.Value; 
											break;
										case "ResourcePen_Label":
											languageReader.Read();
											movePigForm_ResourcePen_Label = languageReader.Value; 
											break;
										case "PigsToBeMoved_Label":
											languageReader.Read();
											movePigForm_PigsToBeMoved_Label = languageReader.Value; 
											break;
										case "NumOfPigs_Label":
											languageReader.Read();
											movePigForm_NumOfPigs_Label = languageReader.Value; 
											break;
										case "NumOfPigs_TextBox":
											languageReader.Read();
											movePigForm_NumOfPigs_TextBox = languageReader.Value; 
											break;
										case "Weight_Label":
											languageReader.Read();
											movePigForm_Weight_Label = languageReader.Value; 
											break;								
										case "TargetPen_Label":
											languageReader.Read();
											movePigForm_TargetPen_Label = languageReader.Value; 
											break;
										// EnterPenId and NoPenChosen fill the TargetPen text-box
										// fields, whose names differ from the XML names.
										case "EnterPenId":
											languageReader.Read();
											movePigForm_TargetPen_EnterPenId_TextBox = languageReader.Value; 
											break;
										case "NoPenChosen":
											languageReader.Read();
											movePigForm_TargetPen_NoPenChosen_TextBox = languageReader.Value; 
											break;
										case "ChoosePen_Button":
											languageReader.Read();
											movePigForm_ChoosePen_Button = languageReader.Value; 
											break;
										case "MovePigs_Button":
											languageReader.Read();
											movePigForm_MovePigs_Button = languageReader.Value;
											break;
										case "Close_MenuItem":
											languageReader.Read();
											movePigForm_Close_MenuItem = languageReader.Value;
											break;
										// ChosenPenSentence, NumOfPigsSentence and
										// AvgWeightSentence are the BeforeRemoval texts of this
										// form.
										case "ChosenPenSentence":
											languageReader.Read();
											movePigForm_Info_Label_BeforeRemoval_ChosenPenSentence = languageReader.Value;
											break;
										case "NumOfPigsSentence":
											languageReader.Read();
											movePigForm_Info_Label_BeforeRemoval_NumOfPigsSentence = languageReader.Value;
											break;
										case "AvgWeightSentence":
											languageReader.Read();
											movePigForm_Info_Label_BeforeRemoval_AvgWeightSentence = languageReader.Value;
											break;
										case "NumOfRemovedSentence":
											languageReader.Read();
											movePigForm_Info_Label_AfterRemoval_NumOfRemovedSentence = languageReader.Value; 
											break;
										// NumOfAddedSentence exists only in MovePigForm; it sits
										// among the AfterRemoval texts.
										case "NumOfAddedSentence":
											languageReader.Read();
											movePigForm_Info_Label_AfterRemoval_NumOfAddedSentence = languageReader.Value; 
											break;
										case "NewNumOfPigsSentence":
											languageReader.Read();
											movePigForm_Info_Label_AfterRemoval_NewNumOfPigsSentence = languageReader.Value; 
											break;
										// Final child for MovePigForm. All seventeen children
										// before it in the switch must precede it in the file.
										case "NewAvgWeightSentence":
											languageReader.Read();
											movePigForm_Info_Label_AfterRemoval_NewAvgWeightSentence = languageReader.Value; 
											elementDone=true;
											break;
									}
								}
								if(elementDone)
									break;
							}
							// Reset before the outer loop resumes.
							elementDone=false;
							break;

						// SowForms holds texts for several sow forms: four headlines (move,
						// delete, add, find) followed by shared labels, buttons and error
						// sentences. It ends at SowDoesNotExistsSentence.
						case "SowForms":    // 8
							while(languageReader.Read())
							{
								if(languageReader.NodeType == XmlNodeType.Element)
								{
									switch(languageReader.Name)
									{
										case "HeadLineMove":
											languageReader.Read();
											sowForms_HeadLineMove = languageReader.Value; 
											break;
										case "HeadLineDelete":
											languageReader.Read();
											sowForms_HeadLineDelete = languageReader.Value; 
											break;
										case "HeadLineAdd":
											languageReader.Read();
											sowForms_HeadLineAdd = languageReader.Value; 
											break;
										case "HeadLineFind":
											languageReader.Read();
											sowForms_HeadLineFind = languageReader.Value; 
											break;
										case "ShowSows_Label":
											languageReader.Read();
											sowForms_ShowSows_Label = languageReader.Value; 
											break;
										case "FindSow_Label":
											languageReader.Read();
											sowForms_FindSow_Label = languageReader.Value; 
											break;
										case "PenId_TextBox":
											languageReader.Read();
											sowForms_PenId_TextBox = languageReader.Value; 
											break;
										case "SowId_TextBox":
											languageReader.Read();
											sowForms_SowId_TextBox = languageReader.Value; 
											break;
										// The XML name must be written exactly Select_Pcid_Combox,
										// because matching is case-sensitive. The field it fills
										// is spelled sowForms_select_pcid_Combox.
										case "Select_Pcid_Combox":
											languageReader.Read();
											sowForms_select_pcid_Combox = languageReader.Value; 
											break;
										case "ShowSows_Button":
											languageReader.Read();
											sowForms_ShowSows_Button = languageReader.Value; 
											break;
										case "SowsInPen_Label":
											languageReader.Read();
											sowForms_SowsInPen_Label = languageReader.Value; 
											break;
										case "AllSowsInPen_Label":
											languageReader.Read();
											sowForms_AllSowsInPen_Label = languageReader.Value; 
											break;
										case "MoveSow_Label":                      
											languageReader.Read();
											sowForms_MoveSow_Label = languageReader.Value; 
											break;
										case "DeleteSow_Label":
											languageReader.Read();
											sowForms_DeleteSow_Label = languageReader.Value; 
											break;
										case "AddSow_Label":
											languageReader.Read();
											sowForms_AddSow_Label = languageReader.Value; 
											break;
										case "MoveSow_Button":
											languageReader.Read();
											sowForms_MoveSow_Button = languageReader.Value; 
											break;
										case "DeleteSow_Button":
											languageReader.Read();
											sowForms_DeleteSow_Button = languageReader.Value; 
											break;
										case "AddSow_Button":
											languageReader.Read();
											sowForms_AddSow_Button = languageReader.Value; 
											break;
										case "FindSow_Button":
											languageReader.Read();
											sowForms_FindSow_Button = languageReader.Value; 
											break;
										case "Close_MenuItem":
											languageReader.Read();
											sowForms_Close_MenuItem = languageReader.Value; 
											break;
										// The *Sentence children here go to Error_Label_ fields
										// rather than Info_Label_ fields.
										case "FiftySowsSentence":
											languageReader.Read();
											sowForms_Error_Label_FiftySowsSentence = languageReader.Value; 
											break;
										case "CouldNotDeleteSentence":
											languageReader.Read();
											sowForms_Error_Label_CouldNotDeleteSentence = languageReader.Value; 
											break;
										case "TableErrorSentence":
											languageReader.Read();
											sowForms_Error_Label_TableErrorSentence = languageReader.Value; 
											break;
										case "SowExistsSentence":
											languageReader.Read();
											sowForms_Error_Label_SowExistsSentence = languageReader.Value; 
											break;
										case "SowExistsOnPenSentence":
											languageReader.Read();
											sowForms_Error_Label_SowExistsOnPenSentence = languageReader.Value; 
											break;
										// Last child read for SowForms. Setting the flag ends the
										// section right after this text is stored.
										case "SowDoesNotExistsSentence":
											languageReader.Read();
											sowForms_Error_Label_SowDoesNotExistsSentence = languageReader.Value; 
											elementDone=true;
											break;
									}
								}
								if(elementDone)
									break;
							}
							// Reset of the shared flag.
							elementDone=false;
							break;
						// SendPenData stops at DataSowNotSendSentence. QuestionSentence and
						// WarningSentence fill Question_Label_ fields, and the transfer and error
						// sentences fill Info_Label_ fields.
						case "SendPenData":    // 9
							while(languageReader.Read())
							{
								if(languageReader.NodeType == XmlNodeType.Element)
								{
									switch(languageReader.Name)
									{
										case "HeadLine":
											languageReader.Read();
											sendPenData_HeadLine = languageReader.Value; 
											break;
										case "QuestionSentence":
											languageReader.Read();
											sendPenData_Question_Label_QuestionSentence = languageReader.Value; 
											break;
										case "WarningSentence":
											languageReader.Read();
											sendPenData_Question_Label_WarningSentence = languageReader.Value; 
											break;
										case "OK_Button":
											languageReader.Read();
											sendPenData_OK_Button = languageReader.Value; 
											break;
										case "NotOK_Button":
											languageReader.Read();
											sendPenData_NotOK_Button = languageReader.Value; 
											break;
										case "InfoHeadLine_Label":
											languageReader.Read();
											sendPenData_InfoHeadLine_Label = languageReader.Value; 
											break;
										case "TransferringDataPenSentence":
											languageReader.Read();
											sendPenData_Info_Label_TransferringDataPenSentence = languageReader.Value; 
											break;
										case "TransferCompletePenSentence":
											languageReader.Read();
											sendPenData_Info_Label_TransferCompletePenSentence = languageReader.Value; 
											break;
										// WrongScenarioSentence and NoConnectionSentence share
										// their XML names with other sections. While this section
										// is being read, they fill the sendPenData_ fields.
										case "WrongScenarioSentence":
											languageReader.Read();
											sendPenData_Info_Label_WrongScenarioSentence = languageReader.Value; 
											break;
										case "DataPenNotSendSentence":
											languageReader.Read();
											sendPenData_Info_Label_DataPenNotSendSentence = languageReader.Value; 
											break;
										case "NoConnectionSentence":
											languageReader.Read();
											sendPenData_Info_Label_NoConnectionSentence = languageReader.Value; 
											break;
										case "ServerIPSentence":
											languageReader.Read();
											sendPenData_Info_Label_ServerIPSentence = languageReader.Value; 
											break;
										// Pen, pen-log and sow transfers each have their own
										// transferring, complete and not-sent sentences. The sow
										// group comes last, and its final sentence ends the
										// section.
										case "TransferringDataPenLogSentence":
											languageReader.Read();
											sendPenData_Info_Label_TransferringDataPenLogSentence = languageReader.Value; 
											break;
										case "TransferCompletePenLogSentence":
											languageReader.Read();
											sendPenData_Info_Label_TransferCompletePenLogSentence = languageReader.Value; 
											break;
										case "DataPenLogNotSendSentence":
											languageReader.Read();
											sendPenData_Info_Label_DataPenLogNotSendSentence = languageReader.Value; 
											break;
										case "TransferringDataSowSentence":
											languageReader.Read();
											sendPenData_Info_Label_TransferringDataSowSentence = languageReader.Value; 
											break;
										case "TransferCompleteSowSentence":
											languageReader.Read();
											sendPenData_Info_Label_TransferCompleteSowSentence = languageReader.Value; 
											break;
										// Final child for SendPenData.
										case "DataSowNotSendSentence":
											languageReader.Read();
											sendPenData_Info_Label_DataSowNotSendSentence = languageReader.Value; 
											elementDone=true;
											break;
									}
								}
								if(elementDone)
									break;
							}
							// Reset before returning to the outer loop.
							elementDone=false;
							break;
						// ErrorForm has no HeadLine child. Its three sentences fill
						// ErrorMessage_Label_ fields, and NoChangeSentence ends the section, so
						// OK_Button must come before it.
						case "ErrorForm":    // 10
							while(languageReader.Read())
							{
								if(languageReader.NodeType == XmlNodeType.Element)
								{
									switch(languageReader.Name)
									{
										case "OK_Button":
											languageReader.Read();
											errorForm_OK_Button = languageReader.Value;
											break;
										case "ErrorHeader":
											languageReader.Read();
											errorForm_ErrorMessage_Label_ErrorHeader = languageReader.Value;
											break;
										case "ConflictSentence":
											languageReader.Read();
											errorForm_ErrorMessage_Label_ConflictSentence = languageReader.Value;
											break;
										// Stop child for ErrorForm. The same XML name in
										// LanguageSetup fills a different field.
										case "NoChangeSentence":
											languageReader.Read();
											errorForm_ErrorMessage_Label_NoChangeSentence = languageReader.Value;
											elementDone=true;
											break;
									}
								}
								if(elementDone)
									break;
							}
							// Clears the shared flag.
							elementDone=false;
							break;

						// PasswordSetup ends at WarningSentence. WarningHeader and WarningSentence
						// fill Warning_Label_ fields.
						case "PasswordSetup":    // 11
							while(languageReader.Read())
							{
								if(languageReader.NodeType == XmlNodeType.Element)
								{
									switch(languageReader.Name)
									{
										case "HeadLine":
											languageReader.Read();
											passwordSetup_HeadLine = languageReader.Value;
											break;
										case "Question_Label":
											languageReader.Read();
											passwordSetup_Question_Label = languageReader.Value;
											break;
										case "Close_MenuItem":
											languageReader.Read();
											passwordSetup_Close_MenuItem = languageReader.Value;
											break;
										case "WarningHeader":
											languageReader.Read();
											passwordSetup_Warning_Label_WarningHeader = languageReader.Value;
											break;
										// Last child read for PasswordSetup.
										case "WarningSentence":
											languageReader.Read();
											passwordSetup_Warning_Label_WarningSentence = languageReader.Value;
											elementDone=true;
											break;
									}
								}
								if(elementDone)
									break;
							}
							// Reset for the next section.
							elementDone=false;
							break;

						// PenRollback ends at SowNotModifiedSentence. Its six sentence elements,
						// including the sow ones, all fill fields under the PenId_TextBox prefix.
						case "PenRollback":    // 12
							while(languageReader.Read())
							{
								if(languageReader.NodeType == XmlNodeType.Element)
								{
									switch(languageReader.Name)
									{
										case "HeadLine":
											languageReader.Read();
											penRollback_HeadLine = languageReader.Value; 
											break;
										case "Question_Label":
											languageReader.Read();
											penRollback_Question_Label = languageReader.Value; 
											break;
										case "SinglePen_Label":
											languageReader.Read();
											penRollback_SinglePen_Label = languageReader.Value; 
											break;
										case "SingleSow_Label":
											languageReader.Read();
											penRollback_SingleSow_Label = languageReader.Value; 
											break;
										case "DeleteAllOK_Button":
											languageReader.Read();
											penRollback_DeleteAllOK_Button = languageReader.Value; 
											break;
										case "DeleteSingleOK_Button":
											languageReader.Read();
											penRollback_DeleteSingleOK_Button = languageReader.Value; 
											break;
										case "DeleteSingleSowOK_Button":
											languageReader.Read();
											penRollback_DeleteSingleSowOK_Button = languageReader.Value; 
											break;
										case "Close_MenuItem":
											languageReader.Read();
											penRollback_Close_MenuItem = languageReader.Value;
											break;
										// The Enter, NoSuch and NotModified sentences come in pen
										// and sow pairs. The sow sentence of the NotModified pair
										// is the stop element.
										case "EnterPenIdSentence":
											languageReader.Read();
											penRollback_PenId_TextBox_EnterPenIdSentence = languageReader.Value; 
											break;
										case "EnterSowIdSentence":
											languageReader.Read();
											penRollback_PenId_TextBox_EnterSowIdSentence = languageReader.Value; 
											break;
										case "NoSuchPenSentence":
											languageReader.Read();
											penRollback_PenId_TextBox_NoSuchPenSentence = languageReader.Value; 
											break;
										case "NoSuchSowSentence":
											languageReader.Read();
											penRollback_PenId_TextBox_NoSuchSowSentence = languageReader.Value; 
											break;
										case "PenNotModifiedSentence":
											languageReader.Read();
											penRollback_PenId_TextBox_PenNotModifiedSentence = languageReader.Value; 
											break;
										// Final child for PenRollback.
										case "SowNotModifiedSentence":
											languageReader.Read();
											penRollback_PenId_TextBox_SowNotModifiedSentence = languageReader.Value; 
											elementDone=true;
											break;
									}
								}
								if(elementDone)
									break;
							}
							// Reset before the outer loop continues.
							elementDone=false;
							break;
						// UndoPenChanges ends at NotOK_Button. The header and the eight sentences
						// fill Warning_Label_ fields and must all appear before the two buttons;
						// OK_Button must also come before NotOK_Button.
						case "UndoPenChanges":  // 13
							while(languageReader.Read())
							{
								if(languageReader.NodeType == XmlNodeType.Element)
								{
									switch(languageReader.Name)
									{
										case "HeadLine":
											languageReader.Read();
											undoPenChanges_HeadLine = languageReader.Value; 
											break;
										case "Question_Label":
											languageReader.Read();
											undoPenChanges_Question_Label = languageReader.Value; 
											break;
										case "WarningHeader":
											languageReader.Read();
											undoPenChanges_Warning_Label_WarningHeader = languageReader.Value; 
											break;
										case "AllPensSentence":
											languageReader.Read();
											undoPenChanges_Warning_Label_AllPensSentence = languageReader.Value; 
											break;
										case "AllPenLogsSentence":
											languageReader.Read();
											undoPenChanges_Warning_Label_AllPenLogsSentence = languageReader.Value; 
											break;
										case "AllSowsSentence":
											languageReader.Read();
											undoPenChanges_Warning_Label_AllSowsSentence = languageReader.Value; 
											break;
										case "PrimaryPenSentence":
											languageReader.Read();
											undoPenChanges_Warning_Label_PrimaryPenSentence = languageReader.Value; 
											break;
										case "SecondaryPensSentence":
											languageReader.Read();
											undoPenChanges_Warning_Label_SecondaryPensSentence = languageReader.Value; 
											break;
										case "AffectedSowsSentence":
											languageReader.Read();
											undoPenChanges_Warning_Label_AffectedSowsSentence = languageReader.Value; 
											break;
										case "AffectedPenLogsSentence":
											languageReader.Read();
											undoPenChanges_Warning_Label_AffectedPenLogsSentence = languageReader.Value; 
											break;
										case "OK_Button":
											languageReader.Read();
											undoPenChanges_OK_Button = languageReader.Value; 
											break;
										// Stop child for UndoPenChanges.
										case "NotOK_Button":
											languageReader.Read();
											undoPenChanges_NotOK_Button = languageReader.Value; 
											elementDone=true;
											break;
									}
								}
								if(elementDone)
									break;
							}
							// Reset of the shared flag.
							elementDone=false;
							break;
						// Pen_Properties has three levels: the section, one element per pen column
						// such as Id or Weight, and inside each column a ProfileName and a
						// GridName text. Its loop has no exit except the end of the document, so
						// it has to be the last section. Any section element after it reaches only
						// this switch, which has no case for it.
						case "Pen_Properties":   // 14
							// This loop does not test elementDone. It stops only when Read returns
							// false, after consuming the rest of the document.
							while(languageReader.Read())
							{
								// Cleared on every node. This covers the TimeStamp case, whose
								// loop exits with the flag still set, as well as any column that
								// left it set.
								elementDone=false;
								if(languageReader.NodeType == XmlNodeType.Element)
								{
									// Column elements may appear in any order, and unknown ones
									// are passed over. A repeated column overwrites its two
									// fields.
									switch(languageReader.Name)
									{
										// Example: for
										// <Id><ProfileName>P</ProfileName><GridName>G</GridName></Id>,
										// pen_Properties_Id_ProfileName becomes "P",
										// pen_Properties_Id_GridName becomes "G", and the nested
										// loop stops on G.
										case "Id":
											// Each column must end with GridName, since GridName
											// is what stops this nested loop. If GridName is
											// missing, the loop runs on into the next column: that
											// column's ProfileName overwrites the Id field, and
											// its GridName stops the loop while filling the Id
											// field.
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														// ProfileName has to precede GridName within the
														// column; if it comes after, the outer section
														// switch sees it and ignores it.
														case "ProfileName":
															languageReader.Read();
															pen_Properties_Id_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_Id_GridName = languageReader.Value; 
															// Sets the shared flag, but only for this nested
															// loop. The flag is cleared right after the loop so
															// the section loop carries on with the next column.
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											// Reset so the next column's nested loop does not stop
											// on its first node.
											elementDone=false;
											break;
										// Same ProfileName-then-GridName pattern as Id, filling
										// the Name fields.
										case "Name":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_Name_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_Name_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										// Days column. It is read the same way, and its GridName
										// ends the nested loop.
										case "Days":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_Days_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_Days_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										// Weight column, read with the same two-text pattern.
										case "Weight":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_Weight_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_Weight_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										// NoOfSows and NoOfPigs are read as separate columns, each
										// with its own ProfileName and GridName fields.
										case "NoOfSows":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_NoOfSows_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_NoOfSows_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										case "NoOfPigs":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_NoOfPigs_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_NoOfPigs_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										// Mixture, and MultiphaseMixture further on, are distinct
										// column elements with separate fields.
										case "Mixture":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_Mixture_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_Mixture_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										// Deviation, DeviationDays and DeviationPercent are three
										// separate column elements, matched by exact name.
										case "Deviation":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_Deviation_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_Deviation_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										case "DeviationDays":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_DeviationDays_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_DeviationDays_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										case "DeviationPercent":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_DeviationPercent_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_DeviationPercent_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										// DistributionQuantityKg fills its own ProfileName and
										// GridName pair.
										case "DistributionQuantityKg":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_DistributionQuantityKg_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_DistributionQuantityKg_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										// PercentOfMaxDailyQuantity column, read with the same
										// pattern.
										case "PercentOfMaxDailyQuantity":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_PercentOfMaxDailyQuantity_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_PercentOfMaxDailyQuantity_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										// PenDays column, which is separate from the Days column
										// above.
										case "PenDays":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_PenDays_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_PenDays_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										// Summation column, read with the same two-text pattern.
										case "Summation":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_Summation_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_Summation_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										// FixedQuantity column.
										case "FixedQuantity":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_FixedQuantity_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_FixedQuantity_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										// ValveStatus column.
										case "ValveStatus":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_ValveStatus_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_ValveStatus_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										case "MultiphaseMixture":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_MultiphaseMixture_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_MultiphaseMixture_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										// SectionId, CurveId, GroupId and NodeId each fill their
										// own ProfileName and GridName pair.
										case "SectionId":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_SectionId_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_SectionId_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										case "CurveId":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_CurveId_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_CurveId_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										case "GroupId":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_GroupId_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_GroupId_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										case "NodeId":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_NodeId_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_NodeId_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											elementDone=false;
											break;
										// TimeStamp is read like the other columns. The flag left
										// set by its GridName is cleared when the section loop
										// reaches its next node.
										case "TimeStamp":
											while(languageReader.Read())
											{
												if(languageReader.NodeType == XmlNodeType.Element)
												{
													switch(languageReader.Name)
													{
														case "ProfileName":
															languageReader.Read();
															pen_Properties_TimeStamp_ProfileName = languageReader.Value; 
															break;
														case "GridName":
															languageReader.Read();
															pen_Properties_TimeStamp_GridName = languageReader.Value; 
															elementDone=true;
															break;
													}
												}
												if(elementDone)
													break;
											}
											// Exits only the column switch; the Pen_Properties
											// loop keeps reading.
											break;
									}
								}
							}
							// Reached only after the Pen_Properties loop has hit the end of the
							// document, so the outer loop's next Read returns false and parsing
							// ends.
							break;
					}
				}
			}
			// Releases the reader and its underlying file. This line is reached only when the
			// whole document has been read without an exception.
			languageReader.Close();
		}
	}
}
