using System;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Collections;
using System.Collections.Generic;

namespace GalroRen
{
	/// <summary>
	/// This class takes care of sending and recieving data to/from the server.
	/// </summary>
    public class Connecter 
    {
        //Cryptionkey string.
        private const string cryptKey = "<CRYPT_KEY>";

        //Instance variable of Connectors.
        private static Connecter instance;

        //The tcpClient that established the connection.
        private TcpClient tcpClient;

        //The tcpClients networkstream.
        private NetworkStream stream;

        //Our stream writer.
        private BinaryWriter writer;

        //Our stream reader.
        private BinaryReader reader;

        //Our Encrypter.
        private Encrypter crypt;

		/// <summary>
		/// Default constructor. Initializes the encrypter.
		/// </summary>
        private Connecter()
        {
            crypt = new Encrypter();
        }

		/// <summary>
		/// The getter for this class's instance.
		/// </summary>
        public static Connecter Instance
		{
			get
			{
				if(instance == null)
				{
					instance = new Connecter();
				}
				return instance;
			}
		}

		/// <summary>
		/// Retrieves data from the server.
		/// </summary>
		/// <param name="loginForm">The login form that started the connection.</param>
		/// <param name="userName">The user name.</param>
		/// <param name="password">The password.</param>
		/// <returns>Returns true if connection is successful</returns>
        public bool GetServerData(Login loginForm, string userName, string password)
		{
			try
			{
				loginForm.InfoLabelVisibility(true); 

				//Establish web connection.
                tcpClient = new TcpClient();
                IPAddress ipa = IPAddress.Parse(XmlHolder.Instance.ServerIPAddress);
				tcpClient.Connect(ipa, XmlHolder.Instance.ServerPort);
				stream = tcpClient.GetStream();
				writer = new BinaryWriter(stream);
				reader = new BinaryReader(stream);

                loginForm.DisplayMessage(LanguageHolder.Instance.Login_Info_Label_UserCheckSentence, true);

				//Tell the server we are requesting data
				writer.Write("StartPDA");

				//Check for proper reply
				string msg = reader.ReadString();
				if(msg!="StartPDA_OK")
				{
                    CloseConnection();
                    loginForm.DisplayMessage(LanguageHolder.Instance.Login_Info_Label_WrongScenarioSentence, true);
                    return false;
				}

				//Let server know were ready
				writer.Write("Ready");

                //See if the server returns an error
                msg = reader.ReadString();
                if (msg == "ObdeNix_SucceedFalse_Error")
                {
                    CloseConnection();
                    loginForm.DisplayMessage(LanguageHolder.Instance.Login_Info_Label_ObdeNixSucceededFalseErrorSentence, true);
                    System.Threading.Thread.Sleep(2000);
                    return false;
                }
                else if (msg == "ObdeNix_NotOnLine_Error")
                {
                    CloseConnection();
                    loginForm.DisplayMessage(LanguageHolder.Instance.Login_Info_Label_ObdeNixNotOnlineErrorSentence, true);
                    System.Threading.Thread.Sleep(2000);
                    return false;
                }

                msg = crypt.Decrypt(msg,cryptKey);

                //Save the user data.
                UserDataHolder.Instance.SaveUserData(msg);

                //Check if the user is authorized to retreive data from the system
                //and try to connect
                if (!UserDataHolder.Instance.CheckUserData(userName,password, loginForm.PasswordVerificationIsOn))
				{
                    CloseConnection();
                    loginForm.DisplayMessage(LanguageHolder.Instance.Login_Info_Label_UserDeniedSentence, true);
                    System.Threading.Thread.Sleep(2000);
                    return false;
				}

                //Verify user acceptance.
                writer.Write("Ready");

                loginForm.DisplayMessage(LanguageHolder.Instance.Login_Info_Label_UserAcceptSentence, true);

				loginForm.DisplayMessage(LanguageHolder.Instance.Login_Info_Label_TransferringDataSentence, false);

				//Retrieve pen data and send confirmation
				msg = reader.ReadString();
				PenHolder.Instance.LoadPens(msg);
				writer.Write("ReceivedOK");
				XmlHolder.Instance.SaveAllPens(PenHolder.Instance.PenList);

				//Retrieve sow data and send confirmation
				msg = reader.ReadString();
				PenHolder.Instance.LoadSows(msg);
				writer.Write("ReceivedOK");
				XmlHolder.Instance.SaveAllSows(PenHolder.Instance.SowList);

				CloseConnection();

                loginForm.DisplayMessage(LanguageHolder.Instance.Login_Info_Label_UserAcceptSentence, true);
				loginForm.DisplayMessage(LanguageHolder.Instance.Login_Info_Label_TransferCompleteSentence, false);

				return true;
            }//try 
			catch(Exception e)
			{
				System.Console.WriteLine(e.Message);
				CloseConnection();
                loginForm.DisplayMessage(LanguageHolder.Instance.Login_Info_Label_NoConnectionSentence, true);
                System.Threading.Thread.Sleep(2000);
                return false;
			}
        }//GetServerData

		/// <summary>
		/// Checks if an IP address is valid by trying to connect.
		/// </summary>
		/// <param name="address">The IP address.</param>
		/// <returns>Returns true if connection was possible.</returns>
        public bool CheckIPAddress(string address)
        {
            try 
            {
                //Establish web connection.
                tcpClient = new TcpClient();
                IPAddress ipa = IPAddress.Parse(address);
                tcpClient.Connect(ipa, XmlHolder.Instance.ServerPort);
                stream = tcpClient.GetStream();
                writer = new BinaryWriter(stream);
                reader = new BinaryReader(stream);

                //Tell the server we want to check the address
                writer.Write("CheckIPAddress");

                //Check for proper reply
                string msg = reader.ReadString();
                if (msg != "CheckIPAddress_OK")
                {
                    CloseConnection();
                    return false;
                }

                CloseConnection();
                return true;
            }//try 
            catch (Exception)
            {
                CloseConnection();
                return false;
            }
        }//CheckIpAddress

		/// <summary>
		/// Establishes connection with the server and transmits data over the network.
		/// </summary>
		/// <param name="sendPenDataForm">The sendPenDataForm that started the connection.</param>
		/// <returns>Returns true if transmission was successful.</returns>
		public bool SendPenData(SendPenData sendPenDataForm)
		{
			int count = 0;
			ArrayList toReturn = new ArrayList();
            try
			{
				//Establish web connection.
                tcpClient = new TcpClient();
                IPAddress ipa = IPAddress.Parse(XmlHolder.Instance.ServerIPAddress);
				tcpClient.Connect(ipa,XmlHolder.Instance.ServerPort);
				stream = tcpClient.GetStream();
				writer = new BinaryWriter(stream);
				reader = new BinaryReader(stream);

				sendPenDataForm.DisplayMessage(LanguageHolder.Instance.SendPenData_Info_Label_TransferringDataPenSentence,false);

				//Tell the server we're sending pen-data
				writer.Write("UpdatePens");

				//Check for proper reply
				string msg = reader.ReadString();
				if(msg!="UpdatePens_OK")
				{
					CloseConnection();
                    sendPenDataForm.DisplayMessage(LanguageHolder.Instance.SendPenData_Info_Label_WrongScenarioSentence, true);
					return false;
				}

				//Send pen-data
				bool returnValue = true;
				ArrayList modifiedPens = PenHolder.Instance.GetModifiedPens();
				if(modifiedPens.Count>0)
					{
						//Send every pen...
						foreach(Model.Pen pen in modifiedPens)
						{
							writer.Write(pen.ConvertToString());
							msg = reader.ReadString();
							if(msg!="ReceivedOK")
							{
								count++;
								returnValue = false;
							}
							else
							{
								toReturn.Add(pen);
							}
						}

						//Send EndOfPens
						writer.Write("EndOfPens");
						msg = reader.ReadString();
						if(msg!="ReceivedOK")
						{
							returnValue = false;
						}

						CloseConnection();

						Hashtable allPens = XmlHolder.Instance.LoadAllPens();
						foreach(Model.Pen pen in toReturn)
						{
							pen.IsModified = false;
							allPens[pen.UID] = pen;
						}
						XmlHolder.Instance.SaveAllPens(allPens);

						if(count>0)
						{
                            sendPenDataForm.DisplayMessage("\n" + LanguageHolder.Instance.SendPenData_Info_Label_DataPenNotSendSentence + ": " + count, true);
							System.Threading.Thread.Sleep(1000);
						}
						else
						{
							sendPenDataForm.DisplayMessage(LanguageHolder.Instance.SendPenData_Info_Label_TransferCompletePenSentence, false);
						}
					}
					else //We had no pens to send...
					{
						writer.Write("NoPens");
					CloseConnection();

						sendPenDataForm.DisplayMessage(LanguageHolder.Instance.SendPenData_Info_Label_TransferCompletePenSentence, false);
					}

				return returnValue;
			}//try
			catch(Exception)
			{
                sendPenDataForm.DisplayMessage(LanguageHolder.Instance.SendPenData_Info_Label_NoConnectionSentence, true);
				CloseConnection();

				Hashtable allPens = XmlHolder.Instance.LoadAllPens();
				foreach(Model.Pen pen in toReturn)
				{
					pen.IsModified = false;
					allPens[pen.UID] = pen;
				}
				XmlHolder.Instance.SaveAllPens(allPens);
			}
			return false;
		}//sendPenData

		/// <summary>
		/// Establishes connection with the server and transmits data over the network.
		/// </summary>
		/// <param name="sendPenDataForm">The sendPenDataForm that started the connection.</param>
		/// <returns>Returns true if transmission was successful.</returns>
		public bool SendPenLogData(SendPenData sendPenDataForm)
		{
			ArrayList returnValue = new ArrayList();
            ArrayList sendOK = new ArrayList();
			try
			{
				//Establish web connection.
                tcpClient = new TcpClient();
                IPAddress ipa = IPAddress.Parse(XmlHolder.Instance.ServerIPAddress);
				tcpClient.Connect(ipa,XmlHolder.Instance.ServerPort);
				stream = tcpClient.GetStream();
				writer = new BinaryWriter(stream);
				reader = new BinaryReader(stream);

				sendPenDataForm.DisplayMessage(LanguageHolder.Instance.SendPenData_Info_Label_TransferringDataPenLogSentence, false);

				//Tell the server we're sending penlog-data
				writer.Write("UpdatePenLogs");

				//Check for proper reply
				string msg = reader.ReadString();
				if(msg!="UpdatePenLogs_OK")
				{
                    sendPenDataForm.DisplayMessage(LanguageHolder.Instance.SendPenData_Info_Label_WrongScenarioSentence, true);
					CloseConnection();
					return false;
				}

				//Send penlog-data
				bool allWentWell = true;
				ArrayList penLogs = PenLogHolder.Instance.PenLogList;

                if (penLogs.Count > 0)
                {
                    //Send pen logs
                    foreach (Model.PenLog penLog in penLogs)
                    {
                        writer.Write(penLog.ConvertToString());
					    msg = reader.ReadString();

					    if(msg!="ReceivedOK")
					    {
						    returnValue.Add(penLog);
						    allWentWell = false;
					    }
                        else  //The data was sent ok.
                        {
                            sendOK.Add(penLog);
                        }
				    }

					//Send endOfPenLog
					writer.Write("EndOfPenLogs");
					msg = reader.ReadString();
                    CloseConnection();
                        
					if(msg!="ReceivedOK")
					{
						allWentWell = false;
					}
					

					if(returnValue.Count>0)
					{
						PenLogHolder.Instance.PenLogList = returnValue;
                        sendPenDataForm.DisplayMessage("\n" + LanguageHolder.Instance.SendPenData_Info_Label_DataPenLogNotSendSentence + ": " + returnValue.Count, true);
					}
					else
					{
						PenLogHolder.Instance.PenLogList = new ArrayList();
						sendPenDataForm.DisplayMessage(LanguageHolder.Instance.SendPenData_Info_Label_TransferCompletePenLogSentence, false);
					}
				}

				else //We had no penLogs to send...
				{
					writer.Write("NoPenLogs");
					CloseConnection();

					sendPenDataForm.DisplayMessage(LanguageHolder.Instance.SendPenData_Info_Label_TransferCompletePenLogSentence, false);
				}


				return allWentWell;
			}//try
			catch(Exception)
			{
                sendPenDataForm.DisplayMessage(LanguageHolder.Instance.SendPenData_Info_Label_NoConnectionSentence, true);
                CloseConnection();

                foreach (Model.PenLog penLog in sendOK)
                {
                    PenLogHolder.Instance.PenLogList.Remove(penLog);
                }

                return false;
            }
		}//sendPenLogData

		/// <summary>
		/// Establishes connection with the server and transmits data over the network.
		/// </summary>
		/// <param name="sendPenDataForm">The sendPenDataForm that started the connection.</param>
		/// <returns>Returns true if transmission was successful.</returns>
		public bool SendSowData(SendPenData sendPenDataForm)
		{
			int count = 0;
			ArrayList toReturn = new ArrayList();
            try
			{
				//Establish web connection.
                tcpClient = new TcpClient();
                IPAddress ipa = IPAddress.Parse(XmlHolder.Instance.ServerIPAddress);
				tcpClient.Connect(ipa,XmlHolder.Instance.ServerPort);
				stream = tcpClient.GetStream();
				writer = new BinaryWriter(stream);
				reader = new BinaryReader(stream);

				sendPenDataForm.DisplayMessage(LanguageHolder.Instance.SendPenData_Info_Label_TransferringDataSowSentence,false);

				//Tell the server we're sending sow-data
				writer.Write("UpdateSows");

				//Check for proper reply
				string msg = reader.ReadString();
				if(msg!="UpdateSows_OK")
				{
                    sendPenDataForm.DisplayMessage(LanguageHolder.Instance.SendPenData_Info_Label_WrongScenarioSentence,true);
					CloseConnection();
					return false;
				}

				//Send sow-data
				bool returnValue = true;
				ArrayList modifiedSows = PenHolder.Instance.GetModifiedSows();
				if(modifiedSows.Count>0)
				{
					//Send every sow...
					foreach(Model.Sow sow in modifiedSows)
					{
						writer.Write(sow.ConvertToString());
						msg = reader.ReadString();
						if(msg!="ReceivedOK")
						{
							count++;
							returnValue = false;
						}
						else
						{
							toReturn.Add(sow);
						}
					}

					//Send EndOfSows
					writer.Write("EndOfSows");
					msg = reader.ReadString();
					CloseConnection();

					if(msg!="ReceivedOK")
					{
						returnValue = false;
					}

					//If sow.SowEvent was DELETED, we need to remove it from our list.
                    Hashtable allSows = XmlHolder.Instance.LoadAllSows(); //allSows contains all sows that we didn't just get from the server.
					foreach(Model.Sow sow in toReturn)
					{
						if(sow.SowEvent == Model.SOW_EVENT.DELETE)
						{
							PenHolder.Instance.SowList.Remove(sow.Id);
							allSows.Remove(sow.Id);
						}
						else
						{
							sow.SowEvent = Model.SOW_EVENT.NO_EVENT;
							allSows[sow.Id] = sow;
						}
					}
                    XmlHolder.Instance.SaveAllSows(allSows);

					if(count>0)
					{
                        sendPenDataForm.DisplayMessage("\n" + LanguageHolder.Instance.SendPenData_Info_Label_DataSowNotSendSentence + ": " + count, true);
						System.Threading.Thread.Sleep(1000);
					}
					else
					{
						sendPenDataForm.DisplayMessage(LanguageHolder.Instance.SendPenData_Info_Label_TransferCompleteSowSentence,false);
					}
				}
				else //We had no sows to send...
				{
					writer.Write("NoSows");
					CloseConnection();

					sendPenDataForm.DisplayMessage(LanguageHolder.Instance.SendPenData_Info_Label_TransferCompleteSowSentence, false);
				}

				return returnValue;
			}//try
			catch(Exception)
			{
                sendPenDataForm.DisplayMessage(LanguageHolder.Instance.SendPenData_Info_Label_NoConnectionSentence, true);
                CloseConnection();

                //If sow.SowEvent was DELETED, we need to remove it from our list.
                Hashtable allSows = XmlHolder.Instance.LoadAllSows(); //allSows contains all sows that we didn't just get from the server.
                foreach (Model.Sow sow in toReturn)
                {
                    if (sow.SowEvent == Model.SOW_EVENT.DELETE)
                    {
                        PenHolder.Instance.SowList.Remove(sow.Id);
                        allSows.Remove(sow.Id);
                    }
                    else
                    {
                        sow.SowEvent = Model.SOW_EVENT.NO_EVENT;
                        allSows[sow.Id] = sow;
                    }
                }
                XmlHolder.Instance.SaveAllSows(allSows);
			}
			return false;
		}//sendSowData

		/// <summary>
		/// Retrieves a chosen language from the webserver.
		/// </summary>
		/// <param name="languageSetup">The languageSetup that started the connection.</param>
		/// <param name="chosenLanguage">The desired language.</param>
		/// <returns>Returns true if connection was successfull.</returns>
		public bool GetLanguage(LanguageSetup languageSetup, string chosenLanguage)
		{
			try
			{
				//Establish connection.
                tcpClient = new TcpClient();
                IPAddress ipa = IPAddress.Parse(XmlHolder.Instance.ServerIPAddress);
				tcpClient.Connect(ipa,XmlHolder.Instance.ServerPort);
				stream = tcpClient.GetStream();
				writer = new BinaryWriter(stream);
				reader = new BinaryReader(stream);

				//Send 'We wish to set language to chosenlanguage'
				writer.Write("GetLanguage");

				//Check for proper reply
				string msg = reader.ReadString();
				if(msg!="GetLanguage_OK")
				{
                    CloseConnection();
                    languageSetup.DisplayMessage(LanguageHolder.Instance.LanguageSetup_Info_Label_WrongScenarioSentence, true);
					return false;
				}

                languageSetup.DisplayMessage(LanguageHolder.Instance.LanguageSetup_Info_Label_SendingLanguageSentence, false);

				//Send chosenLanguage code.
				writer.Write(chosenLanguage);

				msg = reader.ReadString();
				if(msg!="Code_OK")
				{
                    CloseConnection();
                    languageSetup.DisplayMessage(LanguageHolder.Instance.LanguageSetup_Info_Label_FindLanguageSentence, true);
					return false;
				}

				writer.Write("Ready");
                languageSetup.DisplayMessage(LanguageHolder.Instance.LanguageSetup_Info_Label_ReceivingLanguageSentence, false);
				msg = reader.ReadString();

                string completeSentence = LanguageHolder.Instance.LanguageSetup_Info_Label_TransferCompleteSentence;

				LanguageHolder.Instance.SetNewLanguage(msg,chosenLanguage);
				AttributeColumnHolder.Instance.ResetAttributeColums();

				writer.Write("ReceivedOK");
			
				CloseConnection();

                languageSetup.DisplayMessage(completeSentence, false);
				return true;
			}
			catch(Exception)
			{
				CloseConnection();
				return false;
			}
		}//GetLanguage

		/// <summary>
		/// This method secretly updates language without notifying the user.
		/// Called from Login.cs.
		/// </summary>
		/// <returns>Returns true if connection was successfull.</returns>
		public bool GetLanguage(string chosenLanguage)
		{
			try
			{
				//Establish connection.
                tcpClient = new TcpClient();
                IPAddress ipa = IPAddress.Parse(XmlHolder.Instance.ServerIPAddress);
				tcpClient.Connect(ipa,XmlHolder.Instance.ServerPort);
				stream = tcpClient.GetStream();
				writer = new BinaryWriter(stream);
				reader = new BinaryReader(stream);

				//Send 'We wish to set language to chosenlanguage'
				writer.Write("GetLanguage");

				//Check for proper reply
				string msg = reader.ReadString();
				if(msg!="GetLanguage_OK")
				{				
					CloseConnection();
					return false;
				}

				writer.Write(chosenLanguage);

				msg = reader.ReadString();
				if(msg!="Code_OK")
				{				
					CloseConnection();
					return false;
				}

				writer.Write("Ready");
				msg = reader.ReadString();

				LanguageHolder.Instance.SetNewLanguage(msg,chosenLanguage);
				AttributeColumnHolder.Instance.ResetAttributeColums();

				writer.Write("ReceivedOK");
			
				CloseConnection();
				return true;
			}
			catch(Exception)
			{
				CloseConnection();
				return false;
			}
		}//GetLanguage

		/// <summary>
		/// Gets all possible languages from the webserver.
		/// </summary>
		/// <param name="languageSetup">The languageSetup that started the connection.</param>
		/// <returns>Returns true if connection was successfull.</returns>
		public bool GetAllLanguages(LanguageSetup languageSetup)
		{
			try
			{
				//Establish connection.
                tcpClient = new TcpClient();
                IPAddress ipa = IPAddress.Parse(XmlHolder.Instance.ServerIPAddress);
				tcpClient.Connect(ipa,XmlHolder.Instance.ServerPort);
				stream = tcpClient.GetStream();
				writer = new BinaryWriter(stream);
				reader = new BinaryReader(stream);

				languageSetup.DisplayMessage("Requesting possible languages...",true);

				//Send 'We need all possible languages'
				writer.Write("GetAllLanguages");

				//Check for proper reply
				string msg = reader.ReadString();
				if(msg!="GetAllLanguages_OK")
				{
					CloseConnection();
					languageSetup.DisplayMessage("The server returned wrong scenario!", true);
					return false;
				}

				writer.Write("Ready");
				languageSetup.DisplayMessage("Transferring possible languages...", false);
				msg = reader.ReadString();

				LanguageHolder.Instance.SetLanguageOptions(msg);
				writer.Write("ReceivedOK");
			
				CloseConnection();

				languageSetup.DisplayMessage("Possible languages transfer complete.",false);
				return true;
			}
            catch (Exception)
			{
				CloseConnection();
                languageSetup.DisplayMessage("No connection to the server!", true);
                languageSetup.DisplayMessage("Server IP address : " + XmlHolder.Instance.ServerIPAddress, false);
				return false;
			}
		}//GetAllLanguages

		/// <summary>
		/// Closes and disposes of reader, writer, the stream and tcpClient.
		/// </summary>
		private void CloseConnection()
		{
			try
			{
				// Before the first connection only tcpClient is set.
				if (reader != null)
					reader.Close();
				if (writer != null)
					writer.Close();
				if (stream != null)
					stream.Close();
				tcpClient.Close();
			}
			catch(Exception)
			{
            }
		}//CloseConnection
    }//Connecter
}//Namespace
