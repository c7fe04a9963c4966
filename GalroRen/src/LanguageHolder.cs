/*
 * Holds the text shown on the application's screens as one shared object. Each piece of text is a
 * private string field that starts out empty, and a read-only property with the same name in upper
 * case returns that field unchanged. Callers reach the object only through the static Instance
 * property, which creates it on the first read and returns that same object on every later read.
 * Several properties return a field from another group, so one field can feed labels on more than
 * one screen. After the text fields come two parallel sets of language state, one plain and one
 * prefixed login, each with a file name, an XmlDocument, a current language code and a list.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Collections;

namespace GalroRen
{
	/// <summary>
	/// Summary description for LanguageHolder.
	/// </summary>
	public partial class LanguageHolder
	{
		/// <summary>
		/// Holds the shared object. It is null until the Instance getter first runs. Because it is
		/// static, every caller in the process gets the same text values.
		/// </summary>
		private static LanguageHolder instance = null;

		#region Login

		//------------------------------------------------------Login-----------------------------------------------
		#region DataFiels - Login

		//------------------------------------------------------Login labels, Menu buttons ---------------------------

		//Login page - labelnames
		private string login_Version_Label = ""; //Version: 1.36.x(x)
		/// <summary>
		/// The trailing comment on each login field shows sample wording, not the value. A field
		/// that keeps its initializer makes its property return an empty string, so the control
		/// shows blank text.
		/// </summary>
		private string login_User_Label = ""; //User:
		private string login_Password_Label = ""; //Password:
		private string login_ActiveUser_Label = ""; //ActiveUser:

		//Login page - Button names
		private string login_Logon_Button_Logon = ""; //Login
		/// <summary>
		/// Logon and logoff are two separate strings under the one Login_Logon_Button prefix. This
		/// class holds both and does not decide which one a button shows.
		/// </summary>
		private string login_Logon_Button_Logoff = ""; //Logout

		//Login page - Menubutton names
		private string login_About_MenuItem = "";
		/// <summary>
		/// These menu item fields have no sample wording. Each starts empty like the others, and
		/// the matching properties further down return them as they stand.
		/// </summary>
		private string login_Close_MenuItem = "";
		private string login_ShowPenData_MenuItem = "";
		private string login_Setup_MenuItem = "";
		private string login_IPAddress_MenuItem = "";
		private string login_Language_MenuItem = "";
		private string login_Password_MenuItem = "";
		/// <summary>
		/// The Menu entry is declared apart from the other menu items but is held and returned the
		/// same way.
		/// </summary>
		private string login_Menu_MenuItem = "";

		//-------------------------------------------------------Login info ------------------------------------------

		//Login info label name
		private string login_InfoHeadLine_Label = ""; //Info - Login

		//Login info page - general.
		private string login_Info_Label_UserCheckSentence = ""; //Check of username.
		/// <summary>
		/// The login info sentences are whole messages, one per step or outcome of a login attempt.
		/// Each property returns its sentence alone, so a caller that joins several of them must
		/// supply its own spacing and line breaks.
		/// </summary>
		private string login_Info_Label_UserAcceptSentence = ""; //User accepted.
		private string login_Info_Label_TransferringDataSentence = ""; //Sending login data.
		private string login_Info_Label_TransferCompleteSentence = ""; //Send login done. Receiving files.
		private string login_Info_Label_WrongScenarioSentence = ""; //Received wrong scenario type 
		private string login_Info_Label_UserDeniedSentence = ""; //Could not accept user.
		private string login_Info_Label_NoConnectionSentence = ""; //No connection to ObdeNix.
		private string login_Info_Label_ServerIPSentence = ""; //ServerIP:
		/// <summary>
		/// The sample wording here names a Succeeded flag, but the field is a plain string. No flag
		/// is read or tested in this class.
		/// </summary>
		private string login_Info_Label_ObdeNixSucceededFalseErrorSentence = ""; //ObdeNix Succeeded=false!
		private string login_Info_Label_ObdeNixNotOnlineErrorSentence = ""; //ObdeNix is not online!

		//-------------------------------------------------------Login connection--------------------------------------
		private string login_Connection_Label_StatusSentence = "";
		/// <summary>
		/// The three connection strings are kept apart, so a caller can pair the status text with
		/// either the online text or the offline text.
		/// </summary>
		private string login_Connection_Label_OnlineSentence = "";
		private string login_Connection_Label_OfflineSentence = "";

		#endregion

		#region Accessor - Login

		//------------------------------------------------------Login-----------------------------------------------
		#region Login labels, Menu buttons 

		public string Login_Version_Label		{	get { return login_Version_Label;					}}
		/// <summary>
		/// The accessors have a get and no set, so code outside the class cannot change any text
		/// through them. Every change has to go through the private fields.
		/// </summary>
		public string Login_User_Label			{	get { return login_User_Label;						}}
		public string Login_Password_Label		{	get { return login_Password_Label;					}}
		public string Login_ActiveUser_Label	{	get { return login_ActiveUser_Label;				}}
	
		/// <summary>
		/// Both texts for the one logon button are exposed, and the caller picks between them.
		/// </summary>
		public string Login_Logon_Button_Logon	{	get { return login_Logon_Button_Logon;				}}
		public string Login_Logon_Button_Logoff	{	get { return login_Logon_Button_Logoff;				}}

		/// <summary>
		/// Each menu item property maps to exactly one login field. None of them falls back to
		/// another field when its own is empty.
		/// </summary>
		public string Login_About_MenuItem		{	get { return login_About_MenuItem;					}}
		public string Login_Close_MenuItem		{	get { return login_Close_MenuItem;					}}
		public string Login_ShowPenData_MenuItem{	get { return login_ShowPenData_MenuItem;			}}
		public string Login_Setup_MenuItem		{	get { return login_Setup_MenuItem;					}}
		public string Login_IPAddress_MenuItem	{	get { return login_IPAddress_MenuItem;				}}
		public string Login_Language_MenuItem	{	get { return login_Language_MenuItem;				}}
		public string Login_Password_MenuItem	{	get { return login_Password_MenuItem;				}}

		/// <summary>
		/// This getter returns the Menu entry declared on its own above.
		/// </summary>
		public string Login_Menu_MenuItem		{	get { return login_Menu_MenuItem;					}}

		#endregion

		#region Login info
	
		/// <summary>
		/// The headline for the login info area is kept apart from the info sentences, so the title
		/// and the body text can be set on their own.
		/// </summary>
		public string Login_InfoHeadLine_Label							{	get { return login_InfoHeadLine_Label;					}}
	
		/// <summary>
		/// Each info sentence property is a direct read. Nothing is cached, trimmed or joined, and
		/// every call returns whatever string the field holds at that moment.
		/// </summary>
		public string Login_Info_Label_UserCheckSentence				{	get { return login_Info_Label_UserCheckSentence;		}}
		public string Login_Info_Label_UserAcceptSentence				{	get { return login_Info_Label_UserAcceptSentence;		}}
		public string Login_Info_Label_TransferringDataSentence			{	get { return login_Info_Label_TransferringDataSentence;	}}
		public string Login_Info_Label_TransferCompleteSentence			{	get { return login_Info_Label_TransferCompleteSentence;	}}
		public string Login_Info_Label_WrongScenarioSentence			{	get { return login_Info_Label_WrongScenarioSentence;	}}
		public string Login_Info_Label_UserDeniedSentence				{	get { return login_Info_Label_UserDeniedSentence;		}}
		public string Login_Info_Label_NoConnectionSentence				{	get { return login_Info_Label_NoConnectionSentence;		}}
		public string Login_Info_Label_ServerIPSentence					{	get { return login_Info_Label_ServerIPSentence;			}}
		/// <summary>
		/// The name breaks the column alignment of its neighbours, but it reads its field in the
		/// same way.
		/// </summary>
		public string Login_Info_Label_ObdeNixSucceededFalseErrorSentence{ get { return login_Info_Label_ObdeNixSucceededFalseErrorSentence;}}
		public string Login_Info_Label_ObdeNixNotOnlineErrorSentence	{	get { return login_Info_Label_ObdeNixNotOnlineErrorSentence;}}

		#endregion

		#region Login connection

		/// <summary>
		/// The connection text getters return the three strings kept apart in the fields above.
		/// </summary>
		public string Login_Connection_Label_StatusSentence				{	get { return login_Connection_Label_StatusSentence;		}}
		public string Login_Connection_Label_OnlineSentence				{	get { return login_Connection_Label_OnlineSentence;		}}
		public string Login_Connection_Label_OfflineSentence			{	get { return login_Connection_Label_OfflineSentence;	}}

		#endregion

		#endregion

		#endregion

		#region PenGrid

		//--------------------------------------------------------PenGrid--------------------------------------------
		#region DataFiels

				//-------------------------------------------------PenGrid Menu-------------------------------------------

		//Menu item names 
		private string penGrid_HeadLine = ""; //Pens

		/// <summary>
		/// The PenGrid menu fields follow the same pattern as the login ones. The sample wording in
		/// each trailing comment is for reference only, and the value starts empty.
		/// </summary>
		private string penGrid_Menu_MenuItem = ""; //Menu
		private string penGrid_EditProfiles_MenuItem = ""; //Edit profiles
		private string penGrid_ChooseSection_MenuItem = ""; //Choose section
		private string penGrid_Close_MenuItem = ""; //Close
		private string penGrid_ChooseProfile_MenuItem = ""; //Choose profile
		private string penGrid_SendPenData_MenuItem = ""; //Send pen data
		private string penGrid_Undo_MenuItem = ""; //Undo
		/// <summary>
		/// The vertical and horizontal strings are two captions for one cell button named TurnGrid.
		/// The class stores both and leaves the choice to the caller.
		/// </summary>
		private string penGrid_TurnGrid_CellButton_Vertical = "";
		private string penGrid_TurnGrid_CellButton_Horizontal =  "";
		
		/// <summary>
		/// There are six context menu texts for the grid, one for each entry, from DeadPigs through
		/// FindSow. They match one-to-one the six properties further down.
		/// </summary>
		private string penGrid_Grid_ContextMenu_DeadPigs_MenuItem = "";
		private string penGrid_Grid_ContextMenu_MovePigs_MenuItem = "";
		private string penGrid_Grid_ContextMenu_MoveSow_MenuItem = "";
		private string penGrid_Grid_ContextMenu_AddSow_MenuItem = "";
		private string penGrid_Grid_ContextMenu_DeleteSow_MenuItem = "";
		private string penGrid_Grid_ContextMenu_FindSow_MenuItem = "";
		//------------------------------------------------PenGrid total error--------------------------------------
		private string penGrid_PenError_Label = "";

		#endregion

		#region Accessor

		#region Menu item names

		/// <summary>
		/// The headline property for the pen grid screen has its own field, which is not shared
		/// with any other screen.
		/// </summary>
		public string PenGrid_HeadLine						{	get {	return penGrid_HeadLine;						}}

		/// <summary>
		/// Each menu property returns its own penGrid field. Renaming a field means changing the
		/// getter that reads it on the same line.
		/// </summary>
		public string PenGrid_Menu_MenuItem					{	get {	return penGrid_Menu_MenuItem;					}}
		public string PenGrid_EditProfiles_MenuItem			{	get {	return penGrid_EditProfiles_MenuItem;			}}
		public string PenGrid_ChooseSection_MenuItem		{	get {	return penGrid_ChooseSection_MenuItem;			}}
		public string PenGrid_Close_MenuItem				{	get {	return penGrid_Close_MenuItem;					}}
		public string PenGrid_ChooseProfile_MenuItem		{	get {	return penGrid_ChooseProfile_MenuItem;			}}
		public string PenGrid_SendPenData_MenuItem			{	get {	return penGrid_SendPenData_MenuItem;			}}
		public string PenGrid_Undo_MenuItem					{	get {	return penGrid_Undo_MenuItem;					}}
		/// <summary>
		/// These two getters return the two captions for the turn-grid cell button.
		/// </summary>
		public string PenGrid_TurnGrid_CellButton_Vertical  {	get {	return penGrid_TurnGrid_CellButton_Vertical;	}}
		public string PenGrid_TurnGrid_CellButton_Horizontal{	get {	return penGrid_TurnGrid_CellButton_Horizontal;	}}

		/// <summary>
		/// The six context menu getters are listed in the same order as their fields.
		/// </summary>
		public string PenGrid_Grid_ContextMenu_DeadPigs_MenuItem {	get {	return penGrid_Grid_ContextMenu_DeadPigs_MenuItem;  }}
		public string PenGrid_Grid_ContextMenu_MovePigs_MenuItem {	get {	return penGrid_Grid_ContextMenu_MovePigs_MenuItem;  }}
		public string PenGrid_Grid_ContextMenu_MoveSow_MenuItem	 {	get {	return penGrid_Grid_ContextMenu_MoveSow_MenuItem;	}}
		public string PenGrid_Grid_ContextMenu_AddSow_MenuItem	 {	get {	return penGrid_Grid_ContextMenu_AddSow_MenuItem;	}}
		public string PenGrid_Grid_ContextMenu_DeleteSow_MenuItem{	get {	return penGrid_Grid_ContextMenu_DeleteSow_MenuItem; }}
		public string PenGrid_Grid_ContextMenu_FindSow_MenuItem  {	get {	return penGrid_Grid_ContextMenu_FindSow_MenuItem;	}}

		#endregion

		//------------------------------------------------PenGrid total error--------------------------------------
		public string PenGrid_PenError_Label				{	get {	return penGrid_PenError_Label;					}}
		#endregion

		#endregion

		#region ProfileForm

		//--------------------------------------------------------ProfileForm--------------------------------------------
		#region DataFiels

		//Menu item names 
		private string profileForm_HeadLine = ""; //Profile chosen
		/// <summary>
		/// The profile form keeps a label and a name string in separate fields, so the caller can
		/// put the current profile name after the label text.
		/// </summary>
		private string profileForm_CurrentProfile_Label = ""; //Current profile:
		private string profileForm_ProfileName_Label = ""; //name

		private string profileForm_Close_MenuItem = ""; //Close

		#endregion

		#region Accessor

		/// <summary>
		/// These getters are one-to-one reads of the four profile form fields.
		/// </summary>
		public string ProfileForm_HeadLine					{	get {	return profileForm_HeadLine;					}}
		public string ProfileForm_CurrentProfile_Label		{	get {	return profileForm_CurrentProfile_Label;		}}
		public string ProfileForm_ProfileName_Label			{	get {	return profileForm_ProfileName_Label;			}}
		public string ProfileForm_Close_MenuItem			{	get {	return profileForm_Close_MenuItem;				}}

		#endregion


		#endregion

		#region SectionChoice

		//--------------------------------------------------------SectionChoice--------------------------------------------
		#region DataFiels

		//Menu item names 
		private string sectionChoise_HeadLine = ""; //Section selection	
		/// <summary>
		/// The section choice text covers a headline, a prompt label, a combo box entry and a close
		/// item. The field prefix is spelled sectionChoise, and the public names keep that
		/// spelling.
		/// </summary>
		private string sectionChoise_ChooseSection_Label = ""; //Choose section:
		private string sectionChoise_Section_ComboBox = ""; //section
		private string sectionChoise_Close_MenuItem = ""; //Close

		#endregion

		#region Accessor

		/// <summary>
		/// These getters carry the sectionChoise spelling, so callers must use that exact spelling
		/// to reach them.
		/// </summary>
		public string SectionChoise_HeadLine				{	get {	return sectionChoise_HeadLine;					}}
		public string SectionChoise_ChooseSection_Label		{	get {	return sectionChoise_ChooseSection_Label;		}}
		public string SectionChoise_Section_ComboBox		{	get {	return sectionChoise_Section_ComboBox;			}}
		public string SectionChoise_Close_MenuItem			{	get {	return sectionChoise_Close_MenuItem;			}}

		#endregion

		#endregion

		#region IPAddressSetup

		//--------------------------------------------------------IPAddresSetup--------------------------------------------
		#region DataFiels

		private string iPAddressSetup_HeadLine = ""; //ObdeNix IP-address
		/// <summary>
		/// The IP address setup screen gets a headline, two labels, a button caption and a close
		/// item, and each comes from its own field.
		/// </summary>
		private string iPAddressSetup_CurrentIP_Label = ""; //Current IP:
		private string iPAddressSetup_EnterIP_Label = ""; //Enter IP:
		private string iPAddressSetup_OK_Button = ""; //OK
		private string iPAddressSetup_Close_MenuItem = ""; //Close
		
		//IP-address info sentences
		private string iPAddressSetup_Info_Label_ConnectingSentence = ""; //Connecting to ObdeNix.
		/// <summary>
		/// The info sentences for IP setup, from here on, each cover one outcome of setting the
		/// address, from connecting to a conversion failure. Each one is held whole rather than
		/// built from parts.
		/// </summary>
		private string iPAddressSetup_Info_Label_GotConnectionSentence = ""; //ObdeNix responds - Connection OK.
		private string iPAddressSetup_Info_Label_NoConnectionSentence = ""; //ObdeNix did not respond. IP not set.
		private string iPAddressSetup_Info_Label_NumberMismatchSentence = ""; //Wrong format. All numbers have three digits, even 000.
		private string iPAddressSetup_Info_Label_NumberConversionSentence = ""; //Could not convert to number.

		#endregion

		#region Accessor

		/// <summary>
		/// The IP setup getters return their fields unchanged and validate nothing. Any address
		/// parsing happens outside this class.
		/// </summary>
		public string IPAddressSetup_HeadLine									{	get {	return iPAddressSetup_HeadLine;							}}
		public string IPAddressSetup_CurrentIP_Label							{	get {	return iPAddressSetup_CurrentIP_Label;					}}
		public string IPAddressSetup_EnterIP_Label								{	get {	return iPAddressSetup_EnterIP_Label;						}}
		public string IPAddressSetup_OK_Button									{	get {	return iPAddressSetup_OK_Button;						}}
		public string IPAddressSetup_Close_MenuItem								{	get {	return iPAddressSetup_Close_MenuItem;					}}

		/// <summary>
		/// Each info sentence getter returns one outcome message. The caller decides which outcome
		/// applies and reads only that property.
		/// </summary>
		public string IPAddressSetup_Info_Label_ConnectingSentence				{	get {	return iPAddressSetup_Info_Label_ConnectingSentence;	}}
		public string IPAddressSetup_Info_Label_GotConnectionSentence			{	get {	return iPAddressSetup_Info_Label_GotConnectionSentence;	}}
		public string IPAddressSetup_Info_Label_NoConnectionSentence			{	get {	return iPAddressSetup_Info_Label_NoConnectionSentence;	}}
		public string IPAddressSetup_Info_Label_NumberMismatchSentence			{	get {	return iPAddressSetup_Info_Label_NumberMismatchSentence;}}
		public string IPAddressSetup_Info_Label_NumberConversionSentence		{	get {	return iPAddressSetup_Info_Label_NumberConversionSentence;		}}	

		#endregion

		#endregion

		#region LanguageSetup

		//--------------------------------------------------------LanguageSetup--------------------------------------------
		#region DataFiels

		private string languageSetup_HeadLine = ""; //Language selection
		/// <summary>
		/// There are two choose-language labels, a general one and a login one. They are named to
		/// match the two parallel language states held near the end of the class.
		/// </summary>
		private string languageSetup_ChooseLanguage_Label = ""; //Choose language:
		private string languageSetup_ChooseLoginLanguage_Label = ""; //Choose login language: 

		private string languageSetup_Close_MenuItem = ""; //Close

		/// <summary>
		/// The language setup info sentences, from here on, each stand for one step or result of a
		/// language change. Each is a complete message.
		/// </summary>
		private string languageSetup_Info_Label_NoLanguageSentence = ""; //No languages found.
		private string languageSetup_Info_Label_NoChangeSentence = ""; //No change of language.
		private string languageSetup_Info_Label_WrongScenarioSentence = ""; //Received wrong scenario type.
		private string languageSetup_Info_Label_FindLanguageSentence = ""; //Searching for languages on ObdeNix.
		private string languageSetup_Info_Label_SendingLanguageSentence = ""; //Sending language.
		private string languageSetup_Info_Label_ReceivingLanguageSentence = ""; //Changeing language and loading data.
		private string languageSetup_Info_Label_TransferCompleteSentence = ""; //Transfer complete.

		#endregion

		#region Accessor

		/// <summary>
		/// The language setup getters return their fields as stored, and none of them reads the
		/// language state fields.
		/// </summary>
		public string LanguageSetup_HeadLine												{	get {	return languageSetup_HeadLine;									}}
		public string LanguageSetup_ChooseLanguage_Label									{	get {	return languageSetup_ChooseLanguage_Label;						}}
		public string LanguageSetup_ChooseLoginLanguage_Label								{	get {	return languageSetup_ChooseLoginLanguage_Label;					}}
		public string LanguageSetup_Close_MenuItem											{	get {	return languageSetup_Close_MenuItem;							}}
		/// <summary>
		/// The info sentence getters for language setup follow, in the same order as their fields.
		/// </summary>
		public string LanguageSetup_Info_Label_NoLanguageSentence							{	get {	return languageSetup_Info_Label_NoLanguageSentence;				}}
		public string LanguageSetup_Info_Label_NoChangeSentence								{	get {	return languageSetup_Info_Label_NoChangeSentence;				}}
		public string LanguageSetup_Info_Label_WrongScenarioSentence						{	get {	return languageSetup_Info_Label_WrongScenarioSentence;			}}
		public string LanguageSetup_Info_Label_FindLanguageSentence							{	get {	return languageSetup_Info_Label_FindLanguageSentence;			}}
		public string LanguageSetup_Info_Label_SendingLanguageSentence						{	get {	return languageSetup_Info_Label_SendingLanguageSentence;		}}
		public string LanguageSetup_Info_Label_ReceivingLanguageSentence					{	get {	return languageSetup_Info_Label_ReceivingLanguageSentence;		}}
		public string LanguageSetup_Info_Label_TransferCompleteSentence						{	get {	return languageSetup_Info_Label_TransferCompleteSentence;		}}

		#endregion


		#endregion

		#region About

		//--------------------------------------------------------About--------------------------------------------
		#region DataFiels

		//Menu item names 
		private string about_HeadLine = "";	//ObdeNix PDA
		/// <summary>
		/// The rights label and the warning label are separate fields. The trailing comment on the
		/// warning field runs over two lines, but it describes this one field only.
		/// </summary>
		private string about_Rights_Label = ""; //Copyright notice
		private string about_Warning_Label = ""; //Warning: This software is protected by 
												 //copyright law and international treaty.
		private string about_Close_MenuItem = "";//Back

		#endregion

		#region Accessor

		/// <summary>
		/// The About getters are direct reads of the four About fields.
		/// </summary>
		public string About_HeadLine													{	get {	return about_HeadLine;					}}
		public string About_Rights_Label												{	get {	return about_Rights_Label;				}}
		public string About_Warning_Label												{	get {	return about_Warning_Label;				}}
		public string About_Close_MenuItem												{	get {	return about_Close_MenuItem;			}}

		#endregion

		#endregion

		#region DeadPigForm
		/// <summary>
		/// The dead pig form fields open a new group. Its Pen label is also returned by
		/// MovePigForm_Pen_Label and SowForms_Pen_Label, so changing it changes all three.
		/// </summary>
		private string deadPigForm_HeadLine = ""; //Report dead pigs
		private string deadPigForm_Pen_Label = ""; //Pen:

		private string deadPigForm_DeadPigs_Label = ""; //Pigs to delete
		private string deadPigForm_NumOfPigs_Label = ""; //# of Pigs:
		/// <summary>
		/// This holds the starting text for a text box, not for a label, and it is still a string
		/// like the rest. Any conversion to a number is done by the caller.
		/// </summary>
		private string deadPigForm_NumOfPigs_TextBox = ""; //0
		private string deadPigForm_Weight_Label = ""; //Weight: ----
		private string deadPigForm_RemovePigs_Button = ""; //Remove pigs
		private string deadPigForm_Close_MenuItem = ""; //Close

		/// <summary>
		/// The before-removal and after-removal sentences are held as separate pieces. The getters
		/// return them raw, and no String.Format call or placeholder substitution happens in this
		/// class.
		/// </summary>
		private string deadPigForm_Info_Label_BeforeRemoval_NumOfPigsSentence = ""; //Before removal
		private string deadPigForm_Info_Label_BeforeRemoval_AvgWeightSentence = "";//{1}
		private string deadPigForm_Info_Label_AfterRemoval_NumOfRemovedSentence = "";//{0}
		private string deadPigForm_Info_Label_AfterRemoval_NewNumOfPigsSentence = ""; //New:
		private string deadPigForm_Info_Label_AfterRemoval_NewAvgWeightSentence = ""; //{1}

		#endregion

		#region Accessor

		/// <summary>
		/// The dead pig form getters return their own fields, except for DeadPigForm_PcId_Label
		/// below.
		/// </summary>
		public string DeadPigForm_HeadLine															{	get {	return deadPigForm_HeadLine;									}}
		public string DeadPigForm_Pen_Label															{	get {	return deadPigForm_Pen_Label;									}}
		public string DeadPigForm_DeadPigs_Label													{	get {	return deadPigForm_DeadPigs_Label;								}}
		public string DeadPigForm_NumOfPigs_Label													{	get {	return deadPigForm_NumOfPigs_Label;								}}
		public string DeadPigForm_NumOfPigs_TextBox													{	get {	return deadPigForm_NumOfPigs_TextBox;							}}
		public string DeadPigForm_Weight_Label														{	get {	return deadPigForm_Weight_Label;								}}

		/// <summary>
		/// The remove-pigs button text and the close item are read directly from their fields.
		/// </summary>
		public string DeadPigForm_RemovePigs_Button													{	get {	return deadPigForm_RemovePigs_Button;							}}
		public string DeadPigForm_Close_MenuItem													{	get {	return deadPigForm_Close_MenuItem;								}}

		/// <summary>
		/// These five getters return the before-removal and after-removal sentences exactly as
		/// stored.
		/// </summary>
		public string DeadPigForm_Info_Label_BeforeRemoval_NumOfPigsSentence						{	get {	return deadPigForm_Info_Label_BeforeRemoval_NumOfPigsSentence;	}}
		public string DeadPigForm_Info_Label_BeforeRemoval_AvgWeightSentence						{	get { return deadPigForm_Info_Label_BeforeRemoval_AvgWeightSentence;}}
		public string DeadPigForm_Info_Label_AfterRemoval_NumOfRemovedSentence						{	get {	return deadPigForm_Info_Label_AfterRemoval_NumOfRemovedSentence;}}
		public string DeadPigForm_Info_Label_AfterRemoval_NewNumOfPigsSentence						{	get {	return deadPigForm_Info_Label_AfterRemoval_NewNumOfPigsSentence;}}
		public string DeadPigForm_Info_Label_AfterRemoval_NewAvgWeightSentence						{	get {	return deadPigForm_Info_Label_AfterRemoval_NewAvgWeightSentence;}}
		/// <summary>
		/// This label has no field in the dead pig group. It borrows the grid name of the NodeId
		/// pen property, so it shows the same text as the NodeId column of the grid.
		/// </summary>
		public string DeadPigForm_PcId_Label
		{
			get
			{
				// This is the same field that MovePigForm_NodeId and SowForms_PcId_Label return.
				// Editing pen_Properties_NodeId_GridName changes all three labels together.
				return pen_Properties_NodeId_GridName;
			}
	}

		#endregion


		#region MovePigForm

		//--------------------------------------------------------MovePigForm--------------------------------------------
		#region DataFiels

		//Menu item names 
		private string movePigForm_HeadLine = ""; //Move/service pigs
		/// <summary>
		/// The move pig form text is split into a resource-pen part and a target-pen part, each
		/// with its own label.
		/// </summary>
		private string movePigForm_ResourcePen_Label = ""; //Resource pen:
		private string movePigForm_PigsToBeMoved_Label = ""; //Pigs to be moved

		private string movePigForm_NumOfPigs_Label = ""; //# of pigs:
		private string movePigForm_NumOfPigs_TextBox = ""; //0
		private string movePigForm_Weight_Label = ""; //Weight: ---

		/// <summary>
		/// There are two starting texts for the target pen box, one prompting for a pen ID and one
		/// for when no pen is chosen. The caller picks one, and both live here.
		/// </summary>
		private string movePigForm_TargetPen_Label = ""; //Target pen:
		private string movePigForm_TargetPen_EnterPenId_TextBox = ""; //Enter pen Id
		private string movePigForm_TargetPen_NoPenChosen_TextBox = ""; //No pen
		private string movePigForm_ChoosePen_Button = ""; //Choose pen
		private string movePigForm_MovePigs_Button = ""; //Move pigs
		private string movePigForm_Close_MenuItem = ""; //Back



		/// <summary>
		/// Like the dead pig form, the move form keeps its before-removal and after-removal
		/// messages as separate pieces, with an extra piece for the count of pigs added.
		/// </summary>
		private string movePigForm_Info_Label_BeforeRemoval_ChosenPenSentence = "";//Choosen pen: 
		private string movePigForm_Info_Label_BeforeRemoval_NumOfPigsSentence = ""; //Before removal
		private string movePigForm_Info_Label_BeforeRemoval_AvgWeightSentence = ""; //Befor remov.{1}
		private string movePigForm_Info_Label_AfterRemoval_NumOfRemovedSentence = ""; //});#Ofremoved: {0}
		private string movePigForm_Info_Label_AfterRemoval_NumOfAddedSentence = "";//#Of added{0});
		private string movePigForm_Info_Label_AfterRemoval_NewNumOfPigsSentence = ""; //After removal
		private string movePigForm_Info_Label_AfterRemoval_NewAvgWeightSentence = ""; //After remov.{1});

		#endregion

		#region Accessor

		/// <summary>
		/// The move pig form getters return their own movePigForm fields, except for the Pen label
		/// and NodeId below.
		/// </summary>
		public string MovePigForm_HeadLine							{	get {	return movePigForm_HeadLine;									}}
		public string MovePigForm_ResourcePen_Label					{	get {	return movePigForm_ResourcePen_Label;							}}
		public string MovePigForm_PigsToBeMoved_Label				{	get {	return movePigForm_PigsToBeMoved_Label;							}}
		/// <summary>
		/// This reads deadPigForm_Pen_Label rather than a field of its own, so the move form and
		/// the dead pig form always show the same pen label.
		/// </summary>
		public string MovePigForm_Pen_Label							{	get {	return deadPigForm_Pen_Label;									}}
		public string MovePigForm_NumOfPigs_Label					{	get {	return movePigForm_NumOfPigs_Label;								}}
		public string MovePigForm_NumOfPigs_TextBox					{	get {	return movePigForm_NumOfPigs_TextBox;							}}
		public string MovePigForm_Weight_Label						{	get {	return movePigForm_Weight_Label;								}}

		/// <summary>
		/// The target pen getters expose both starting texts for the target pen box side by side.
		/// </summary>
		public string MovePigForm_TargetPen_Label					{	get {	return movePigForm_TargetPen_Label;								}}
		public string MovePigForm_TargetPen_EnterPenId_TextBox		{	get {	return movePigForm_TargetPen_EnterPenId_TextBox;				}}
		public string MovePigForm_TargetPen_NoPenChosen_TextBox		{	get {	return movePigForm_TargetPen_NoPenChosen_TextBox;				}}
		public string MovePigForm_ChoosePen_Button					{	get {	return movePigForm_ChoosePen_Button;							}}

		/// <summary>
		/// The move button and the close item are read directly from their fields.
		/// </summary>
		public string MovePigForm_MovePigs_Button					{	get {	return movePigForm_MovePigs_Button;								}}
		public string MovePigForm_Close_MenuItem					{	get {	return movePigForm_Close_MenuItem;								}}

		/// <summary>
		/// These seven sentence getters return raw pieces, which the caller formats and joins.
		/// </summary>
		public string MovePigForm_Info_Label_BeforeRemoval_ChosenPenSentence{get{	return movePigForm_Info_Label_BeforeRemoval_ChosenPenSentence;	}}
		public string MovePigForm_Info_Label_BeforeRemoval_NumOfPigsSentence{get{	return movePigForm_Info_Label_BeforeRemoval_NumOfPigsSentence;	}}
		public string MovePigForm_Info_Label_BeforeRemoval_AvgWeightSentence{get{	return movePigForm_Info_Label_BeforeRemoval_AvgWeightSentence;	}}
		public string MovePigForm_Info_Label_AfterRemoval_NumOfRemovedSentence{get{	return movePigForm_Info_Label_AfterRemoval_NumOfRemovedSentence;}}
		public string MovePigForm_Info_Label_AfterRemoval_NumOfAddedSentence{get{	return movePigForm_Info_Label_AfterRemoval_NumOfAddedSentence;	}}
		public string MovePigForm_Info_Label_AfterRemoval_NewNumOfPigsSentence{get{	return movePigForm_Info_Label_AfterRemoval_NewNumOfPigsSentence;}}
		public string MovePigForm_Info_Label_AfterRemoval_NewAvgWeightSentence{get{	return movePigForm_Info_Label_AfterRemoval_NewAvgWeightSentence;}}
		/// <summary>
		/// This returns the grid name of the NodeId pen property, the same text as
		/// DeadPigForm_PcId_Label and SowForms_PcId_Label.
		/// </summary>
		public string MovePigForm_NodeId
		{
			get
			{
				// This is the shared NodeId grid name. This getter has no move-form field of its
				// own.
				return pen_Properties_NodeId_GridName;
			}
		}
		#endregion


		#endregion

		#region SowForms
		
		#region DataFiels

		/// <summary>
		/// There are four headlines, one for each sow action: move, delete, add and find. The sow
		/// forms share every other label, so only the headline tells the action apart.
		/// </summary>
		private string sowForms_HeadLineMove = ""; //Move sow
		private string sowForms_HeadLineDelete = ""; //Delete sow
		private string sowForms_HeadLineAdd = ""; //Add sow
		private string sowForms_HeadLineFind = ""; //Find sow
		
		/// <summary>
		/// These are labels for listing and finding sows, shared across the sow forms.
		/// </summary>
		private string sowForms_ShowSows_Label = ""; //Show sows
		private string sowForms_FindSow_Label = ""; //Find sow:

		/// <summary>
		/// These are the starting texts for the pen ID and sow ID input boxes. Each is a plain
		/// string and can be replaced independently of the other.
		/// </summary>
		private string sowForms_PenId_TextBox = ""; //Enter pen ID.
		private string sowForms_SowId_TextBox = ""; //Sow ID.

		private string sowForms_select_pcid_Combox = ""; //Sow ID.
		
		/// <summary>
		/// This button text and the two in-pen labels go with showing the sows in one pen.
		/// </summary>
		private string sowForms_ShowSows_Button = ""; //Show sows
		private string sowForms_SowsInPen_Label = ""; //Sows in pen:
		private string sowForms_AllSowsInPen_Label = ""; //All the sows in pen 

		/// <summary>
		/// There is one action label for each of move, delete and add. A find label is declared
		/// separately above.
		/// </summary>
		private string sowForms_MoveSow_Label = ""; //Move sow:
		private string sowForms_DeleteSow_Label = ""; //Delete sow:
		private string sowForms_AddSow_Label = ""; //Add sow:


		/// <summary>
		/// There are four action buttons, matching the four headlines at the top of this group.
		/// </summary>
		private string sowForms_MoveSow_Button = ""; //Move sow
		private string sowForms_DeleteSow_Button = ""; //Delete sow
		private string sowForms_AddSow_Button = ""; //Add sow
		private string sowForms_FindSow_Button = ""; //Find sow
		private string sowForms_Close_MenuItem = ""; //Back

		/// <summary>
		/// These six sow error sentences cover pen capacity, failed deletion, table errors and
		/// whether a sow exists. Each is a complete message, and none is built from parts.
		/// </summary>
		private string sowForms_Error_Label_FiftySowsSentence = ""; //NO more than fifty sows is allowed. Delete a sow first.
		private string sowForms_Error_Label_CouldNotDeleteSentence = ""; //Could not locate sow, delete sow.
		private string sowForms_Error_Label_TableErrorSentence = ""; //Table error in response. Colomn is missing:
		private string sowForms_Error_Label_SowExistsSentence = ""; //Sow exists, please choose another sow.
		private string sowForms_Error_Label_SowExistsOnPenSentence = ""; //Sow already exists on this pen.
		private string sowForms_Error_Label_SowDoesNotExistsSentence = ""; //Sow does not exists.

		#endregion

		#region Accessor

		/// <summary>
		/// The four headline getters are listed in the same order as their fields.
		/// </summary>
		public string SowForms_HeadLineMove													{	get {	return sowForms_HeadLineMove;									}}
		public string SowForms_HeadLineDelete												{	get {	return sowForms_HeadLineDelete;									}}
		public string SowForms_HeadLineAdd													{	get {	return sowForms_HeadLineAdd;									}}
		public string SowForms_HeadLineFind													{	get {	return sowForms_HeadLineFind;									}}
		/// <summary>
		/// This reads deadPigForm_Pen_Label and has no sow field of its own. It is the same text as
		/// the dead pig and move forms' Pen label.
		/// </summary>
		public string SowForms_Pen_Label													{	get {	return deadPigForm_Pen_Label;									}}
		/// <summary>
		/// This returns the NodeId pen property's grid name, shared with DeadPigForm_PcId_Label and
		/// MovePigForm_NodeId.
		/// </summary>
		public string SowForms_PcId_Label	
		{
			get
			{
				return pen_Properties_NodeId_GridName;
			}
		}
		/// <summary>
		/// The show and find label getters return their own sowForms fields.
		/// </summary>
		public string SowForms_ShowSows_Label												{	get {	return sowForms_ShowSows_Label;									}}
		public string SowForms_FindSow_Label												{	get {	return sowForms_FindSow_Label;									}}
		
		/// <summary>
		/// These getters return the starting texts for the pen ID and sow ID boxes.
		/// </summary>
		public string SowForms_PenId_TextBox												{	get {	return sowForms_PenId_TextBox;									}}
		public string SowForms_SowId_TextBox												{	get {	return sowForms_SowId_TextBox;									}}

		/// <summary>
		/// The show-sows button and the in-pen labels are read directly from their fields.
		/// </summary>
		public string SowForms_ShowSows_Button												{	get {	return sowForms_ShowSows_Button;								}}
		public string SowForms_SowsInPen_Label												{	get {	return sowForms_SowsInPen_Label;								}}
		public string SowForms_AllSowsInPen_Label											{	get {	return sowForms_AllSowsInPen_Label;								}}

		/// <summary>
		/// The move, delete and add label getters follow, with find exposed separately above.
		/// </summary>
		public string SowForms_MoveSow_Label												{	get {	return sowForms_MoveSow_Label;									}}
		public string SowForms_DeleteSow_Label												{	get {	return sowForms_DeleteSow_Label;								}}
		public string SowForms_AddSow_Label													{	get {	return sowForms_AddSow_Label;									}}

		/// <summary>
		/// The four action button getters are listed in the same order as their fields and the
		/// headlines.
		/// </summary>
		public string SowForms_MoveSow_Button												{	get {	return sowForms_MoveSow_Button;									}}
		public string SowForms_DeleteSow_Button												{	get {	return sowForms_DeleteSow_Button;								}}
		public string SowForms_AddSow_Button												{	get {	return sowForms_AddSow_Button;									}}
		public string SowForms_FindSow_Button												{	get {	return sowForms_FindSow_Button;									}}

		#endregion



		#endregion

		#region SendPenData

		//--------------------------------------------------------SendPenData--------------------------------------------
		#region DataFiels
		
		//Menu item names 
		private string sendPenData_HeadLine = ""; //Transferring pen data
		/// <summary>
		/// The question and warning are separate strings, so a caller can show the warning under
		/// the question in a different style.
		/// </summary>
		private string sendPenData_Question_Label_QuestionSentence = ""; //Are you sure you want to transfer all changes
		private string sendPenData_Question_Label_WarningSentence = ""; //Warning. This will result in a full reset of the Pen on PC.

		/// <summary>
		/// These are two button captions for the confirmation choice, kept as separate strings.
		/// </summary>
		private string sendPenData_OK_Button = ""; //OK
		private string sendPenData_NotOK_Button = ""; //Not OK

		private string sendPenData_InfoHeadLine_Label = ""; //Status - Send pen data
		/// <summary>
		/// The status sentences for sending pen data, from here on, come in groups of three. For
		/// each of pen data, pen log data and sow data there is a sending message, a done message
		/// and a not-sent message, plus shared strings for the wrong scenario, the lack of a
		/// connection and the server IP.
		/// </summary>
		private string sendPenData_Info_Label_TransferringDataPenSentence = ""; //Sending pen data.
		private string sendPenData_Info_Label_TransferCompletePenSentence = ""; //Send pen done.
		private string sendPenData_Info_Label_WrongScenarioSentence = ""; //Received wrong scenario type
		private string sendPenData_Info_Label_DataPenNotSendSentence = ""; //Could not send pen data.
		private string sendPenData_Info_Label_NoConnectionSentence = ""; //No connection to ObdeNix.
		private string sendPenData_Info_Label_ServerIPSentence = ""; //ServerIP:
		private string sendPenData_Info_Label_TransferringDataPenLogSentence = ""; //Sending pen log data.
		private string sendPenData_Info_Label_TransferCompletePenLogSentence = ""; //Send pen log done.
		private string sendPenData_Info_Label_DataPenLogNotSendSentence = ""; //Could not send penlog data.
		private string sendPenData_Info_Label_TransferringDataSowSentence = ""; //Sending sow data.
		private string sendPenData_Info_Label_TransferCompleteSowSentence = ""; //Send sow done.
		private string sendPenData_Info_Label_DataSowNotSendSentence = ""; //Could not send sow data.

		#endregion


		#endregion

		#region ErroForm

		//--------------------------------------------------------ErrorForm--------------------------------------------
		#region DataFiels

		//Menu item names 
		private string errorForm_OK_Button = ""; //OK
		/// <summary>
		/// The error form holds a button caption, a header and two message sentences. The header
		/// and the sentences are kept apart so they can be laid out separately.
		/// </summary>
		private string errorForm_ErrorMessage_Label_ErrorHeader = ""; //Error!!
		private string errorForm_ErrorMessage_Label_ConflictSentence = ""; //The values you entered are in conflict with each other. Values could not be saved!
		private string errorForm_ErrorMessage_Label_NoChangeSentence = ""; //NO CHANGE!!

		#endregion


		#endregion

		#region PasswordSetup

		//--------------------------------------------------------ProfileForm--------------------------------------------
		#region DataFiels

		//Menu item names 
		private string passwordSetup_HeadLine = ""; //Change password
		/// <summary>
		/// The password setup text is a headline, a question, a close item, and a warning that is
		/// split into a header and a sentence.
		/// </summary>
		private string passwordSetup_Question_Label= ""; //Are you sure you want an new assigned password??

		private string passwordSetup_Close_MenuItem = ""; //Back

		/// <summary>
		/// The warning header and the warning sentence are two fields, following the same
		/// header-plus-sentence split as the error form.
		/// </summary>
		private string passwordSetup_Warning_Label_WarningHeader = ""; //Warning!!
		private string passwordSetup_Warning_Label_WarningSentence = ""; //A pop up box appears on a PC as well.

		#endregion


		#endregion

		#region PenRollback

		//--------------------------------------------------------PenRollback--------------------------------------------
		#region DataFiels

		//Menu item names 
		private string penRollback_HeadLine = ""; //Roll back pen data
		/// <summary>
		/// The pen rollback text includes two editing mode labels, one for a single pen and one for
		/// a single sow, besides the question.
		/// </summary>
		private string penRollback_Question_Label = ""; //Are you sure you want to delete the change(s)?
		private string penRollback_SinglePen_Label = ""; //Single pen editing
		private string penRollback_SingleSow_Label = ""; //Single sow editing

		/// <summary>
		/// There are three delete buttons, for all changes, a single pen and a single sow, plus a
		/// close item.
		/// </summary>
		private string penRollback_DeleteAllOK_Button = ""; //Delete all
		private string penRollback_DeleteSingleOK_Button = ""; //Delete single
		private string penRollback_DeleteSingleSowOK_Button = ""; //Delete single sow
		private string penRollback_Close_MenuItem = ""; //Back

		/// <summary>
		/// Despite the shared PenId_TextBox prefix, these six sentences cover both pen and sow
		/// cases: an entry prompt, not found and not modified, one of each per kind.
		/// </summary>
		private string penRollback_PenId_TextBox_EnterPenIdSentence = ""; //Enter pen id
		private string penRollback_PenId_TextBox_EnterSowIdSentence = ""; //Enter sow id
		private string penRollback_PenId_TextBox_NoSuchPenSentence = ""; //No such pen in table.
		private string penRollback_PenId_TextBox_NoSuchSowSentence = ""; //No such sow in table.
		private string penRollback_PenId_TextBox_PenNotModifiedSentence = ""; //Pen was not modified.
		private string penRollback_PenId_TextBox_SowNotModifiedSentence = ""; //Sow was not modified.

		#endregion

		#endregion

		#region UndoPenChanges

		//-------------------------------------------------------UndoPenChanges--------------------------------------------
		#region DataFiels

		//Menu item names 
		private string undoPenChanges_HeadLine = ""; //Pen data transfer 
		/// <summary>
		/// The undo pen changes text is a headline, a question, a block of warning sentences and
		/// two buttons.
		/// </summary>
		private string undoPenChanges_Question_Label = ""; //Are you sure you want to delete the change(s)?

		/// <summary>
		/// The warning is built from a header and several sentences, each naming a kind of data or
		/// a pen role affected. They are separate so that a caller can show only the ones that
		/// apply.
		/// </summary>
		private string undoPenChanges_Warning_Label_WarningHeader = "";//Warning!
		private string undoPenChanges_Warning_Label_AllPensSentence = ""; //This will remove all the pens deleted
		private string undoPenChanges_Warning_Label_AllPenLogsSentence = "";//This will remove all the pen logs
		private string undoPenChanges_Warning_Label_AllSowsSentence = "";//This will remove all the sows for the deleted pens
		private string undoPenChanges_Warning_Label_PrimaryPenSentence = "";//PrimaryPenIDlabel: 
		private string undoPenChanges_Warning_Label_SecondaryPensSentence = ""; //SecondaryPenIDlabel
		private string undoPenChanges_Warning_Label_AffectedSowsSentence = ""; //This will remove all affected sows
		private string undoPenChanges_Warning_Label_AffectedPenLogsSentence = ""; //This will remove all affected logs

		/// <summary>
		/// These are the confirmation and rejection captions for undoing pen changes.
		/// </summary>
		private string undoPenChanges_OK_Button = ""; //OK
		private string undoPenChanges_NotOK_Button = ""; //Not OK

		#endregion


		#endregion

		//--------------------------------------------------------Grid common------------------------------------------
		private string pen_Properties_Id_ProfileName = "";
		/// <summary>
		/// Every pen property has two text slots, one suffixed ProfileName and one suffixed
		/// GridName, so the same property can carry different text in the two places. The pairs
		/// below all follow this layout.
		/// </summary>
		private string pen_Properties_Id_GridName = "";
		private string pen_Properties_Name_ProfileName = "";
		private string pen_Properties_Name_GridName = "";
		private string pen_Properties_Days_ProfileName = "";
		private string pen_Properties_Days_GridName = "";
		private string pen_Properties_Weight_ProfileName = "";
		private string pen_Properties_Weight_GridName = "";
		private string pen_Properties_NoOfSows_ProfileName = "";
		private string pen_Properties_NoOfSows_GridName = "";
		private string pen_Properties_NoOfPigs_ProfileName = "";
		private string pen_Properties_NoOfPigs_GridName = "";
		private string pen_Properties_Mixture_ProfileName = "";
		private string pen_Properties_Mixture_GridName = "";

		/// <summary>
		/// These are the deviation and distribution quantity properties, each again with a
		/// ProfileName and a GridName string.
		/// </summary>
		private string pen_Properties_Deviation_ProfileName = "";
		private string pen_Properties_Deviation_GridName = "";
		private string pen_Properties_DeviationDays_ProfileName = "";
		private string pen_Properties_DeviationDays_GridName = "";
		private string pen_Properties_DeviationPercent_ProfileName = "";
		private string pen_Properties_DeviationPercent_GridName = "";
		private string pen_Properties_DistributionQuantityKg_ProfileName = "";
		private string pen_Properties_DistributionQuantityKg_GridName = "";

		/// <summary>
		/// These are two more property pairs, for the percent of maximum daily quantity and for pen
		/// days.
		/// </summary>
		private string pen_Properties_PercentOfMaxDailyQuantity_ProfileName = "";
		private string pen_Properties_PercentOfMaxDailyQuantity_GridName = "";
		private string pen_Properties_PenDays_ProfileName = "";
		private string pen_Properties_PenDays_GridName = "";

		/// <summary>
		/// These are the summation, fixed quantity, valve status and multiphase mixture pairs, all
		/// in the same two-slot layout.
		/// </summary>
		private string pen_Properties_Summation_ProfileName = "";
		private string pen_Properties_Summation_GridName = "";
		private string pen_Properties_FixedQuantity_ProfileName = "";
		private string pen_Properties_FixedQuantity_GridName = "";
		private string pen_Properties_ValveStatus_ProfileName = "";
		private string pen_Properties_ValveStatus_GridName = "";
		private string pen_Properties_MultiphaseMixture_ProfileName = "";
		private string pen_Properties_MultiphaseMixture_GridName = "";

		/// <summary>
		/// These are the section and curve ID pairs.
		/// </summary>
		private string pen_Properties_SectionId_ProfileName = "";
		private string pen_Properties_SectionId_GridName = "";
		private string pen_Properties_CurveId_ProfileName = "";
		private string pen_Properties_CurveId_GridName = "";

		/// <summary>
		/// This starts the group and node ID pairs. The NodeId grid name below is read by three
		/// form label properties, so its text appears outside the grid as well.
		/// </summary>
		private string pen_Properties_GroupId_ProfileName = "";
		private string pen_Properties_GroupId_GridName = "";
		private string pen_Properties_NodeId_ProfileName = "";
		/// <summary>
		/// This is read by DeadPigForm_PcId_Label, MovePigForm_NodeId and SowForms_PcId_Label. An
		/// empty value here blanks all three labels.
		/// </summary>
		private string pen_Properties_NodeId_GridName = "";

		/// <summary>
		/// This time stamp pair closes the list of pen property text slots.
		/// </summary>
		private string pen_Properties_TimeStamp_ProfileName = "";
		private string pen_Properties_TimeStamp_GridName = "";
		
		


		/// <summary>
		/// The general and login language file names start as empty strings. They are kept apart so
		/// that the login screen language can differ from the rest.
		/// </summary>
		private string languageXmlFile = "";
		private string loginLanguageXmlFile = "";
		/// <summary>
		/// Both XmlDocument objects are created empty when the instance is built, so they are never
		/// null. Until a document is loaded, its DocumentElement is null, and code that reads nodes
		/// from it must expect that.
		/// </summary>
		private XmlDocument languageXmlDocument = new XmlDocument();
		private XmlDocument loginLanguageXmlDocument = new XmlDocument();
		/// <summary>
		/// Both the general and the login language code start as "UK", so a new instance reports
		/// the same language for both until one of them is changed.
		/// </summary>
		private string currentLanguage = "UK";
		private string currentLoginLanguage = "UK";
		/// <summary>
		/// The two language lists are untyped ArrayLists that start empty. Their items come back as
		/// object and must be cast by whoever reads them.
		/// </summary>
		private ArrayList languages = new ArrayList();
		private ArrayList loginLanguages = new ArrayList();

		//---------------------------------------------------------------------------------------------INSTANCE
		private LanguageHolder()
		{
		}

		/// <summary>
		/// Returns the single shared instance, creating it on first use.
		/// </summary>
		public static LanguageHolder Instance
		{
			// The null check runs on every read. Only the first read, which finds the field null,
			// builds the object, and later reads skip straight to the return.
			get
			{
				//Only one instance.
					if(instance == null)
					{
					// The private constructor allows this line alone, inside the class, to create
					// the object, and every text field starts at its empty-string initializer.
					instance = new LanguageHolder();
				
					}

				// After the first read, this returns the same object each time, so text set on it
				// is seen by every caller.
				return instance;
			}
		}
	}
}
