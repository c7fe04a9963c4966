/*
 * Rebuilds the language XML file from one semicolon-separated string of UI texts, then hands over
 * to SetLanguageProperties. SetNewLanguage stores the chosen language name in the shared
 * currentLanguage field and splits the string. It then streams a fixed tree of elements, rooted at
 * PDA_Language, to the path held in languageXmlFile, filling each leaf with the next piece of the
 * string in strict order. A piece's position alone decides which element receives it, so whoever
 * builds the string must use the same 205-entry order as the write calls here.
 * SetLanguageProperties runs only after the document is completed, flushed and closed; any
 * exception closes the writer if one was opened and propagates to the caller.
 */
using System;
using System.Text;
using System.Xml;

namespace GalroRen
{
    public partial class LanguageHolder
    {
        // Writes all language text belonging to a chosen language
        // to the Language XML-file.
        public void SetNewLanguage(string languageString, string chosenLanguage)
        {
            // Declared outside the try so the catch block can still reach it and close the file.
            // It stays null if the failure comes before the writer is constructed, for example
            // when languageString is null and Split throws.
            XmlTextWriter xmlWriter = null;
            // The try also covers the call to SetLanguageProperties, so an exception thrown there
            // reaches the catch block and is rethrown like any other.
            try
            {

                // Assigned before anything is parsed or written, so it keeps the new value even if
                // a later step throws. It is also written as the text of the Language element, the
                // only content in the document that does not come from languageString.
                currentLanguage = chosenLanguage;
                // Each piece becomes the text of one leaf element. Split keeps empty pieces, so
                // "a;;b" yields three values and the middle element is written empty. A text can
                // never contain a semicolon, because every semicolon acts as a separator. The code
                // below reads 205 pieces, indices 0 to 204; extra pieces are ignored, and a
                // shorter string throws an IndexOutOfRangeException at the first missing index.
                string[] values = languageString.Split(';');
                // Cursor into values, advanced by one after nearly every read, so the order of the
                // write calls below is the string's format: moving, adding or removing a leaf
                // shifts every later text into the wrong element. Sections start at these indices:
                // PenGrid 0, ProfileForm 17, SectionChoice 21, IPAddressSetup 25, LanguageSetup
                // 35, About 46, DeadPigForm 50, MovePigForm 63, SowForms 82, SendPenData 108,
                // ErrorForm 126, PasswordSetup 130, PenRollback 135, UndoPenChanges 149,
                // Pen_Properties 161.
                int index = 0;
                #region Write new Language.xml

                // Constructing the writer on a path creates the file, truncating any existing one,
                // before any text is taken from values. A failure further down therefore leaves
                // languageXmlFile holding only the part written so far, and nothing restores the
                // earlier contents.
                xmlWriter = new XmlTextWriter(languageXmlFile, Encoding.UTF8);
                // Indentation only adds whitespace between elements; the text inside each leaf is
                // written as given.
                xmlWriter.Formatting = Formatting.Indented;

                // Emits the XML declaration. WriteEndDocument at the end pairs with it.
                xmlWriter.WriteStartDocument();      // Start of the XML document

                // Single root element: every section below is a direct child of it, and its
                // matching WriteEndElement is the last one before WriteEndDocument.
                xmlWriter.WriteStartElement("PDA_Language"); //Start of entire language xml document

                // Holds the chosen language name rather than an entry from values, so index is
                // still 0 after this element.
                xmlWriter.WriteStartElement("Language");
                xmlWriter.WriteString(currentLanguage);
                xmlWriter.WriteEndElement();

                // First section. Its 17 texts occupy values[0] to values[16]: eight direct menu
                // texts, two under TurnGrid_CellButton, six under Grid_ContextMenu, and
                // PenError_Label last.
                xmlWriter.WriteStartElement("PenGrid");

                xmlWriter.WriteStartElement("HeadLine");
                // Reads values[0] and moves index to 1; every later leaf repeats this
                // read-and-advance step. For the string "Head;Menu" only two pieces exist, so
                // HeadLine and Menu_MenuItem are written and the read for EditProfiles_MenuItem at
                // index 2 throws.
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Menu_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("EditProfiles_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("ChooseSection_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Close_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("ChooseProfile_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // SendPenData_MenuItem and Undo_MenuItem below take values[6] and values[7], the
                // last two direct menu texts of PenGrid.
                xmlWriter.WriteStartElement("SendPenData_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Undo_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // Container with no text of its own. It groups Vertical and Horizontal, which take
                // values[8] and values[9].
                xmlWriter.WriteStartElement("TurnGrid_CellButton");

                xmlWriter.WriteStartElement("Vertical");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Horizontal");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // Closes TurnGrid_CellButton. Without this call Grid_ContextMenu would be written
                // inside it instead of directly under PenGrid.
                xmlWriter.WriteEndElement();

                // Container for the six context-menu texts, values[10] (DeadPigs_MenuItem) through
                // values[15] (FindSow_MenuItem).
                xmlWriter.WriteStartElement("Grid_ContextMenu");

                xmlWriter.WriteStartElement("DeadPigs_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("MovePigs_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("MoveSow_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("AddSow_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("DeleteSow_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("FindSow_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // Closes Grid_ContextMenu, so PenError_Label below becomes a direct child of
                // PenGrid.
                xmlWriter.WriteEndElement();

                // values[16], the last text of PenGrid, written after both containers are closed.
                xmlWriter.WriteStartElement("PenError_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // Closes PenGrid. Names such as HeadLine and Close_MenuItem recur in later
                // sections, and only this parent tells them apart.
                xmlWriter.WriteEndElement();

                // Language setup for profileForm
                xmlWriter.WriteStartElement("ProfileForm");

                // ProfileForm takes values[17] to values[20], in the order HeadLine,
                // CurrentProfile_Label, ProfileName_Label, Close_MenuItem.
                xmlWriter.WriteStartElement("HeadLine");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("CurrentProfile_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("ProfileName_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Close_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // Ends ProfileForm. Each section is closed before the next one starts, so all
                // sections are siblings under PDA_Language.
                xmlWriter.WriteEndElement();

                // Language setup for SectionChoice

                xmlWriter.WriteStartElement("SectionChoice");

                // SectionChoice reads values[21] to values[24]; Section_ComboBox receives
                // values[23].
                xmlWriter.WriteStartElement("HeadLine");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("ChooseSection_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Section_ComboBox");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Close_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // Language setup for changing the IP Address

                xmlWriter.WriteStartElement("IPAddressSetup");

                // IPAddressSetup takes ten texts, values[25] to values[34]: five direct children,
                // then five sentences inside Info_Label.
                xmlWriter.WriteStartElement("HeadLine");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("CurrentIP_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("EnterIP_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // OK_Button receives values[28] and Close_MenuItem values[29], just before the
                // Info_Label container opens.
                xmlWriter.WriteStartElement("OK_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Close_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // Info_Label is a container here, not a text. Its five sentences take values[30]
                // (ConnectingSentence) to values[34] (NumberConversionSentence).
                xmlWriter.WriteStartElement("Info_Label");

                xmlWriter.WriteStartElement("ConnectingSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GotConnectionSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NoConnectionSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NumberMismatchSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NumberConversionSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // Closes Info_Label; the next call closes IPAddressSetup itself. Both calls are
                // needed, because each WriteEndElement closes only the innermost open element.
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                //Languae setup for changing language

                xmlWriter.WriteStartElement("LanguageSetup");

                // LanguageSetup reads values[35] to values[45]: four direct texts, then seven
                // sentences in Info_Label.
                xmlWriter.WriteStartElement("HeadLine");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("ChooseLanguage_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("ChooseLoginLanguage_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Close_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();
                
                // Container opened while LanguageSetup is still open. Its first sentence,
                // NoLanguageSentence, is values[39], and TransferCompleteSentence ends it at
                // values[45].
                xmlWriter.WriteStartElement("Info_Label");

                xmlWriter.WriteStartElement("NoLanguageSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NoChangeSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("WrongScenarioSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("FindLanguageSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("SendingLanguageSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("ReceivingLanguageSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("TransferCompleteSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // Closes LanguageSetup; its Info_Label was already closed by the call just before.
                xmlWriter.WriteEndElement();

                // Language setup for display About
                xmlWriter.WriteStartElement("About");

                // About takes values[46] to values[49]. Its Warning_Label at values[48] is a plain
                // text, unlike the Warning_Label containers in later sections.
                xmlWriter.WriteStartElement("HeadLine");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Rights_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Warning_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Close_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();
                #endregion

                // DeadPigForm takes 13 texts, values[50] to values[62]: eight direct children,
                // then Info_Label with two further levels of nesting.
                xmlWriter.WriteStartElement("DeadPigForm");

                xmlWriter.WriteStartElement("HeadLine");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Pen_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("DeadPigs_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NumOfPigs_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // A text box element still receives a text, values[54], the same way a label does.
                xmlWriter.WriteStartElement("NumOfPigs_TextBox");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Weight_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("RemovePigs_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Close_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Info_Label");

                // BeforeRemoval holds values[58] and values[59]. AfterRemoval, opened next, holds
                // values[60] to values[62]. Both sit inside Info_Label.
                xmlWriter.WriteStartElement("BeforeRemoval");

                xmlWriter.WriteStartElement("NumOfPigsSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("AvgWeightSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("AfterRemoval");

                xmlWriter.WriteStartElement("NumOfRemovedSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NewNumOfPigsSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NewAvgWeightSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // These three consecutive closings end AfterRemoval, Info_Label and DeadPigForm,
                // in that order. Dropping one would nest MovePigForm a level too deep.
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // MovePigForm takes 19 texts, values[63] to values[81]. Its NumOfPigs_Label,
                // Weight_Label, BeforeRemoval and AfterRemoval share names with DeadPigForm but
                // hold their own entries.
                xmlWriter.WriteStartElement("MovePigForm");

                xmlWriter.WriteStartElement("HeadLine");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("ResourcePen_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("PigsToBeMoved_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NumOfPigs_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NumOfPigs_TextBox");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Weight_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("TargetPen_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // Container for two prompt texts: EnterPenId is values[70] and NoPenChosen is
                // values[71].
                xmlWriter.WriteStartElement("TargetPen_TextBox");

                xmlWriter.WriteStartElement("EnterPenId");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NoPenChosen");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // ChoosePen_Button, MovePigs_Button and Close_MenuItem take values[72] to
                // values[74] as direct children of MovePigForm, because the container above is
                // already closed.
                xmlWriter.WriteStartElement("ChoosePen_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("MovePigs_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Close_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // Info_Label groups BeforeRemoval (values[75] to values[77]) and AfterRemoval
                // (values[78] to values[81]). BeforeRemoval here starts with ChosenPenSentence and
                // AfterRemoval adds NumOfAddedSentence, so both hold one more text than in
                // DeadPigForm.
                xmlWriter.WriteStartElement("Info_Label");

                xmlWriter.WriteStartElement("BeforeRemoval");

                xmlWriter.WriteStartElement("ChosenPenSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NumOfPigsSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("AvgWeightSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("AfterRemoval");

                xmlWriter.WriteStartElement("NumOfRemovedSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // NumOfAddedSentence is values[79], between the removed and new-count sentences.
                xmlWriter.WriteStartElement("NumOfAddedSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NewNumOfPigsSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NewAvgWeightSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // Closes MovePigForm, after AfterRemoval and Info_Label were closed by the two
                // calls above it.
                xmlWriter.WriteEndElement();

                // Language setup for sow forms
                xmlWriter.WriteStartElement("SowForms");

                // SowForms takes 26 texts, values[82] to values[107]: 20 direct children, then six
                // sentences under Error_Label. Four headlines, values[82] to values[85], are
                // stored side by side in this one section.
                xmlWriter.WriteStartElement("HeadLineMove");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("HeadLineDelete");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("HeadLineAdd");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("HeadLineFind");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("ShowSows_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("FindSow_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // PenId_TextBox here holds a text, values[88], unlike the PenRollback element of
                // the same name, which is a container.
                xmlWriter.WriteStartElement("PenId_TextBox");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("SowId_TextBox");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // Select_Pcid_Combox receives values[90]; the element name is used as written.
                xmlWriter.WriteStartElement("Select_Pcid_Combox");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("ShowSows_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("SowsInPen_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("AllSowsInPen_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("MoveSow_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("DeleteSow_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("AddSow_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("MoveSow_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("DeleteSow_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("AddSow_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("FindSow_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // Close_MenuItem is values[101], the last direct child before Error_Label.
                xmlWriter.WriteStartElement("Close_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // Error_Label container for values[102] (FiftySowsSentence) to values[107]
                // (SowDoesNotExistsSentence).
                xmlWriter.WriteStartElement("Error_Label");

                xmlWriter.WriteStartElement("FiftySowsSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("CouldNotDeleteSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("TableErrorSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("SowExistsSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("SowExistsOnPenSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("SowDoesNotExistsSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // Ends SowForms; Error_Label was closed by the call above.
                xmlWriter.WriteEndElement();

                // Language setup for sending pendata

                xmlWriter.WriteStartElement("SendPenData");

                // SendPenData takes values[108] to values[125]: HeadLine, two sentences in
                // Question_Label, three direct texts, then twelve sentences in Info_Label.
                xmlWriter.WriteStartElement("HeadLine");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // Container closed right after its two sentences, values[109] and values[110], so
                // OK_Button below is a direct child of SendPenData, not of Question_Label.
                xmlWriter.WriteStartElement("Question_Label");

                xmlWriter.WriteStartElement("QuestionSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("WarningSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // OK_Button, NotOK_Button and InfoHeadLine_Label take values[111] to values[113].
                xmlWriter.WriteStartElement("OK_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NotOK_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("InfoHeadLine_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // Info_Label for values[114] to values[125]. Its WrongScenarioSentence and
                // NoConnectionSentence share names with elements in other sections but are
                // separate entries in values.
                xmlWriter.WriteStartElement("Info_Label");

                xmlWriter.WriteStartElement("TransferringDataPenSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("TransferCompletePenSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("WrongScenarioSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("DataPenNotSendSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NoConnectionSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // ServerIPSentence is values[119], the sixth of the twelve sentences.
                xmlWriter.WriteStartElement("ServerIPSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("TransferringDataPenLogSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("TransferCompletePenLogSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("DataPenLogNotSendSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("TransferringDataSowSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("TransferCompleteSowSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("DataSowNotSendSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // Closes SendPenData; Info_Label was closed by the call just above.
                xmlWriter.WriteEndElement();

                // Language setup for error form

                xmlWriter.WriteStartElement("ErrorForm");

                // ErrorForm starts with OK_Button at values[126]; the three sentences in
                // ErrorMessage_Label follow as values[127] to values[129].
                xmlWriter.WriteStartElement("OK_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("ErrorMessage_Label");

                xmlWriter.WriteStartElement("ErrorHeader");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("ConflictSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NoChangeSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // Language setup for password setup

                xmlWriter.WriteStartElement("PasswordSetup");

                // PasswordSetup takes values[130] to values[134]; the last two, WarningHeader and
                // WarningSentence, sit inside Warning_Label.
                xmlWriter.WriteStartElement("HeadLine");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Question_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Close_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Warning_Label");

                xmlWriter.WriteStartElement("WarningHeader");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("WarningSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // Closes PasswordSetup after Warning_Label was closed by the call above.
                xmlWriter.WriteEndElement();

                // Language setup for Rollback
                xmlWriter.WriteStartElement("PenRollback");

                // PenRollback takes 14 texts, values[135] to values[148]: eight direct children,
                // then six sentences grouped under PenId_TextBox.
                xmlWriter.WriteStartElement("HeadLine");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Question_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("SinglePen_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("SingleSow_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // The three button texts DeleteAllOK, DeleteSingleOK and DeleteSingleSowOK are
                // values[139] to values[141].
                xmlWriter.WriteStartElement("DeleteAllOK_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("DeleteSingleOK_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("DeleteSingleSowOK_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Close_MenuItem");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // PenId_TextBox is a container here and spans values[143] (EnterPenIdSentence) to
                // values[148] (SowNotModifiedSentence).
                xmlWriter.WriteStartElement("PenId_TextBox");

                xmlWriter.WriteStartElement("EnterPenIdSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("EnterSowIdSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NoSuchPenSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NoSuchSowSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("PenNotModifiedSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("SowNotModifiedSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // Closes PenRollback after the container above was closed.
                xmlWriter.WriteEndElement();

                // Language setup for pen undo changes

                xmlWriter.WriteStartElement("UndoPenChanges");

                // UndoPenChanges takes values[149] to values[160]. OK_Button and NotOK_Button come
                // after Warning_Label is closed, as values[159] and values[160].
                xmlWriter.WriteStartElement("HeadLine");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Question_Label");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // Warning_Label holds eight sentences, values[151] (WarningHeader) to values[158]
                // (AffectedPenLogsSentence).
                xmlWriter.WriteStartElement("Warning_Label");

                xmlWriter.WriteStartElement("WarningHeader");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("AllPensSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("AllPenLogsSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("AllSowsSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("PrimaryPenSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("SecondaryPensSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("AffectedSowsSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("AffectedPenLogsSentence");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // Written after Warning_Label is closed, so both buttons are direct children of
                // UndoPenChanges.
                xmlWriter.WriteStartElement("OK_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NotOK_Button");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                // Closes UndoPenChanges; only Pen_Properties follows.
                xmlWriter.WriteEndElement();

                // Language setup for Pen/Sow properties
                xmlWriter.WriteStartElement("Pen_Properties");

                // Pen_Properties has 22 child elements, each holding exactly two texts,
                // ProfileName then GridName. Property k, counting from 0, therefore uses
                // values[161 + 2k] and values[162 + 2k]. Example: Id is k = 0 with values[161] and
                // values[162]; Days is k = 2 with values[165] and values[166].
                xmlWriter.WriteStartElement("Id");

                // First read of Pen_Properties, values[161].
                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Name");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Days");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Weight");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NoOfSows");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("NoOfPigs");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // Mixture is k = 6, so its ProfileName and GridName are values[173] and
                // values[174].
                xmlWriter.WriteStartElement("Mixture");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Deviation");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("DeviationDays");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("DeviationPercent");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // DistributionQuantityKg is k = 10, reading values[181] and values[182].
                xmlWriter.WriteStartElement("DistributionQuantityKg");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("PercentOfMaxDailyQuantity");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("PenDays");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("Summation");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("FixedQuantity");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // ValveStatus is k = 15, reading values[191] and values[192].
                xmlWriter.WriteStartElement("ValveStatus");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("MultiphaseMixture");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("SectionId");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("CurveId");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GroupId");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // TimeStamp is k = 20, reading values[201] and values[202].
                xmlWriter.WriteStartElement("TimeStamp");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // NodeId is the 22nd and last property (k = 21), so its texts are values[203] and
                // values[204].
                xmlWriter.WriteStartElement("NodeId");

                xmlWriter.WriteStartElement("ProfileName");
                xmlWriter.WriteString(values[index++]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteStartElement("GridName");
                // Unlike every other read, this one does not advance index. It reads values[204],
                // the last piece the method needs, so a string with 204 or fewer pieces fails here
                // or earlier. Any leaf added after this one must first move index past 204, or it
                // would receive the same text again.
                xmlWriter.WriteString(values[index]);
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndElement();

                // Closes Pen_Properties after NodeId was closed by the call above.
                xmlWriter.WriteEndElement();

                // Closes the PDA_Language root. At this point every element opened above has been
                // closed by an explicit call.
                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndDocument();

                // Pushes buffered output to the file before the writer is closed on the next line.
                xmlWriter.Flush();
                // Closed inside the try, before SetLanguageProperties, so the file is complete and
                // no longer held by this writer when that method runs.
                xmlWriter.Close();
                // Reached only when all 205 texts were written and the file was closed; any
                // exception above skips it.
                SetLanguageProperties();
            }
            catch (Exception)
            {
                // Null when the failure came from Split, for a null languageString, or from the
                // writer's constructor, so Close is attempted only on a writer that exists.
                if (xmlWriter != null)
                {
                    // Releases the file on failure so a later call can open languageXmlFile again;
                    // whatever was written before the exception is not removed.
                    xmlWriter.Close();
                }
                // Rethrows the same exception with its stack trace intact. A string that is too
                // short, for example, reaches the caller as an IndexOutOfRangeException, with
                // currentLanguage already set to chosenLanguage.
                throw;
            }
        }
    }
}
