/*
 * Loads the login screen's texts for the last used language. SetLoginLanguageProperties takes the
 * language code from the LastUsedLanguage element of loginLanguageXmlDocument. It then streams
 * loginLanguageXmlFile until it meets the Language element whose nationality attribute equals that
 * code, and hands the same reader to ReadLoginLanguage. That method keeps reading from that
 * position and copies the text of each known child element into the matching login_ field. It
 * stops at OffLineSentence, after which the caller closes the reader.
 */
using System.Xml;

namespace GalroRen
{
	/// <summary>
	/// Summary description for LanguageHolder.
	/// </summary>
	public partial class LanguageHolder
	{
		private void SetLoginLanguageProperties()
		{
			// Set once a matching Language block has been read, so the outer scan ends there
			// instead of walking the rest of the file.
			bool found = false;
			XmlTextReader xmlReader = new XmlTextReader(this.loginLanguageXmlFile);	
			// With no resolver, the reader does not fetch external resources such as a referenced
			// DTD.
			xmlReader.XmlResolver = null;
			// Only the first LastUsedLanguage element counts; if the document has none, Item(0)
			// gives null and reading InnerText throws.
			this.currentLoginLanguage = this.loginLanguageXmlDocument.GetElementsByTagName("LastUsedLanguage").Item(0).InnerText;
			while (xmlReader.Read())
			{
				if(xmlReader.NodeType == XmlNodeType.Element)
				{
					// Only DK, UK and D are handled, each matching a Language element whose
					// nationality equals the code; for any other code no block is read and the
					// login_ fields keep their earlier values.
					switch (currentLoginLanguage)
					{
						case "DK":
						{
							if (xmlReader.Name=="Language" && xmlReader.GetAttribute("nationality")=="DK")
							{
								this.ReadLoginLanguage(xmlReader);
								found = true;
							}
							break;
						}
						case "UK":
						{
							if (xmlReader.Name=="Language" && xmlReader.GetAttribute("nationality")=="UK")
							{
								this.ReadLoginLanguage(xmlReader);
								found = true;
							}
							break;
						}
						case "D":
						{
							if (xmlReader.Name=="Language" && xmlReader.GetAttribute("nationality")=="D")
							{
								this.ReadLoginLanguage(xmlReader);
								found = true;
							}
							break;
						}
					}
					if (found)
						break;
				}
			}
			xmlReader.Close();								
		}

		/// <summary>
		/// Runs on the reader positioned at the chosen Language element and advances it in place.
		/// Each recognised element is followed by one Read() so the reader sits on the element's
		/// text node, whose Value is stored. Names not listed are passed over, and fields whose
		/// elements are absent keep their earlier values.
		/// </summary>
		private void ReadLoginLanguage(XmlTextReader reader)
		{
			bool found = false;
			while (reader.Read())
			{
				if(reader.NodeType == XmlNodeType.Element)
				{
					string xmlNodeName = reader.Name;
					switch(xmlNodeName)
					{
						case "User_Label" :
						{
							reader.Read();	
							this.login_User_Label = reader.Value;
							break;
						}
						case "Password_Label" :
						{
							reader.Read();	
							this.login_Password_Label = reader.Value;
							break;
						}
						case "ActiveUser_Label" :
						{
							reader.Read();	
							this.login_ActiveUser_Label = reader.Value;
							break;
						}
						case "LogOn" :
						{
							reader.Read();	
							this.login_Logon_Button_Logon = reader.Value;
							break;
						}
						case "LogOff" :
						{
							reader.Read();	
							this.login_Logon_Button_Logoff = reader.Value;
							break;
						}
						case "About_MenuItem" :
						{
							reader.Read();	
							this.login_About_MenuItem = reader.Value;
							break;
						}
						case "Close_MenuItem" :
						{
							reader.Read();	
							this.login_Close_MenuItem = reader.Value;
							break;
						}
						case "ShowPenData_MenuItem" :
						{
							reader.Read();	
							this.login_ShowPenData_MenuItem = reader.Value;
							break;
						}
						case "Setup_MenuItem" :
						{
							reader.Read();	
							this.login_Setup_MenuItem = reader.Value;
							break;
						}
						case "IPAddress_MenuItem" :
						{
							reader.Read();	
							this.login_IPAddress_MenuItem = reader.Value;
							break;
						}
						case "Language_MenuItem" :
						{
							reader.Read();	
							this.login_Language_MenuItem = reader.Value;
							break;
						}
						case "Password_MenuItem" :
						{
							reader.Read();	
							this.login_Password_MenuItem = reader.Value;
							break;
						}
						case "Menu_MenuItem" :
						{
							reader.Read();	
							this.login_Menu_MenuItem = reader.Value;
							break;
						}
						case "InfoHeadLine_Label" :
						{
							reader.Read();	
							this.login_InfoHeadLine_Label = reader.Value;
							break;
						}
						case "UserCheckSentence" :
						{
							reader.Read();	
							this.login_Info_Label_UserCheckSentence = reader.Value;
							break;
						}
						case "UserAcceptSentence" :
						{
							reader.Read();	
							this.login_Info_Label_UserAcceptSentence = reader.Value;
							break;
						}
						case "TransferringDataSentence" :
						{
							reader.Read();	
							this.login_Info_Label_TransferringDataSentence = reader.Value;
							break;
						}
						case "TransferCompleteSentence" :
						{
							reader.Read();	
							this.login_Info_Label_TransferCompleteSentence = reader.Value;
							break;
						}
						case "WrongScenarioSentence" :
						{
							reader.Read();	
							this.login_Info_Label_WrongScenarioSentence = reader.Value;
							break;
						}
						case "UserDeniedSentence" :
						{
							reader.Read();	
							this.login_Info_Label_UserDeniedSentence = reader.Value;
							break;
						}
						case "NoConnectionSentence" :
						{
							reader.Read();	
							this.login_Info_Label_NoConnectionSentence = reader.Value;
							break;
						}
						case "ServerIPSentence" :
						{
							reader.Read();	
							this.login_Info_Label_ServerIPSentence = reader.Value;
							break;
						}
						case "ObdeNixSucceededFalseErrorSentence" :
						{
							reader.Read();	
							this.login_Info_Label_ObdeNixSucceededFalseErrorSentence = reader.Value;
							break;
						}
						case "ObdeNixNotOnlineErrorSentence" :
						{
							reader.Read();	
							this.login_Info_Label_ObdeNixNotOnlineErrorSentence = reader.Value;
							break;
						}
						case "StatusSentence" :
						{
							reader.Read();	
							this.login_Connection_Label_StatusSentence = reader.Value;
							break;
						}
						case "OnlineSentence" :
						{
							reader.Read();	
							this.login_Connection_Label_OnlineSentence = reader.Value;
							break;
						}
						case "OffLineSentence" :
						{
							// OffLineSentence ends the read, so it must be the last of these
							// elements in the block: any element after it is not read, and if the
							// block lacks it, reading runs on into the following Language blocks
							// and their texts overwrite these.
							reader.Read();	
							this.login_Connection_Label_OfflineSentence = reader.Value;
							found = true;
							break;
						}
					}
					if (found)
						break;
				}
			}
		}
	}
}
