// Stand-in for the farm's feeding-system server, which holds the users, pens and sows and commands
// the pen controllers; that server is not rebuilt. This plain TCP server answers the handheld's
// commands (Connecter's protocol: one command a connection, BinaryWriter/BinaryReader strings)
// from plain text files in its data folder, and writes back what it is sent.
// Usage: mono FeedingServer.exe [port] [data folder]   (defaults: 8765, the data folder beside it)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace FeedingServer
{
	public class Program
	{
		private static string dataFolder;
		// Connections are served side by side (a client may leave one open); the data files are
		// read and written one at a time.
		private static readonly object dataLock = new object();

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? Convert.ToInt32(args[0]) : 8765;
			dataFolder = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("Feeding-system server stand-in on 127.0.0.1:" + port + ", data in " + dataFolder);
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}

		private static void Serve(TcpClient client)
		{
			try
			{
				client.ReceiveTimeout = 30000;
				NetworkStream stream = client.GetStream();
				BinaryReader reader = new BinaryReader(stream);
				BinaryWriter writer = new BinaryWriter(stream);
				string command = reader.ReadString();
				Console.WriteLine("Command: " + command);
				switch (command)
				{
					case "StartPDA": StartPDA(reader, writer); break;
					case "CheckIPAddress": writer.Write("CheckIPAddress_OK"); break;
					case "UpdatePens": Receive(reader, writer, "UpdatePens_OK", "NoPens", "EndOfPens", UpdatePen); break;
					case "UpdatePenLogs": Receive(reader, writer, "UpdatePenLogs_OK", "NoPenLogs", "EndOfPenLogs",
						record => File.AppendAllText(DataFile("penlogs.txt"), record + Environment.NewLine)); break;
					case "UpdateSows": Receive(reader, writer, "UpdateSows_OK", "NoSows", "EndOfSows", UpdateSow); break;
					case "GetAllLanguages": GetAllLanguages(reader, writer); break;
					case "GetLanguage": GetLanguage(reader, writer); break;
					default: writer.Write("UnknownCommand"); break;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("Connection ended: " + e.Message);
			}
			finally
			{
				client.Close();
			}
		}

		private static void StartPDA(BinaryReader reader, BinaryWriter writer)
		{
			writer.Write("StartPDA_OK");
			reader.ReadString();
			string users, pens, sows;
			try
			{
				lock (dataLock)
				{
					users = Read("users.txt");
					pens = Read("pens.txt");
					sows = Read("sows.txt");
				}
			}
			catch (IOException)
			{
				writer.Write("ObdeNix_SucceedFalse_Error");
				return;
			}
			// The users go encrypted under the handheld's own key string.
			string key = (string)typeof(GalroRen.Connecter).GetField("cryptKey", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			writer.Write(new GalroRen.Encrypter().EncryptString(users, key));
			reader.ReadString();
			writer.Write(pens);
			reader.ReadString();
			writer.Write(sows);
			reader.ReadString();
		}

		/// <summary>
		/// Answers the command, then takes records until the end marker (or the no-data marker),
		/// applying and acknowledging each.
		/// </summary>
		private static void Receive(BinaryReader reader, BinaryWriter writer, string ok, string noData, string end, Action<string> apply)
		{
			writer.Write(ok);
			string record = reader.ReadString();
			while (record != noData && record != end)
			{
				Console.WriteLine("Record: " + record);
				lock (dataLock)
					apply(record);
				writer.Write("ReceivedOK");
				record = reader.ReadString();
			}
			if (record == end)
				writer.Write("ReceivedOK");
		}

		// Pen.ConvertToString's 14 fields and where they stand among the 21 of the pens file.
		private static readonly int[] penFields = { 0, 1, 2, 3, 4, 5, 7, 8, 9, 14, 15, 18, 19, 20 };

		private static void UpdatePen(string record)
		{
			string[] sent = record.Split(';');
			List<string[]> pens = Records("pens.txt");
			string[] pen = pens.First(p => p[0] == sent[0] && p[20] == sent[13]);
			for (int i = 0; i < penFields.Length; i++)
				pen[penFields[i]] = sent[i];
			Write("pens.txt", pens);
		}

		private static void UpdateSow(string record)
		{
			string[] sent = record.Split(';');
			List<string[]> sows = Records("sows.txt");
			sows.RemoveAll(s => s[0] == sent[0]);
			// SOW_EVENT: 1 INSERT and 2 UPDATE put the sow in that pen, 3 DELETE removes it.
			if (sent[3] == "1" || sent[3] == "2")
				sows.Add(new[] { sent[0], sent[1], sent[2] });
			Write("sows.txt", sows);
		}

		private static void GetAllLanguages(BinaryReader reader, BinaryWriter writer)
		{
			writer.Write("GetAllLanguages_OK");
			reader.ReadString();
			writer.Write(string.Join(";", Languages()));
			reader.ReadString();
		}

		private static void GetLanguage(BinaryReader reader, BinaryWriter writer)
		{
			writer.Write("GetLanguage_OK");
			string code = reader.ReadString();
			Console.WriteLine("Language: " + code);
			if (!Languages().Contains(code))
			{
				writer.Write("Code_Unknown");
				return;
			}
			writer.Write("Code_OK");
			reader.ReadString();
			writer.Write(Read(Path.Combine("languages", code + ".txt")));
			reader.ReadString();
		}

		/// <summary>
		/// Each language's texts are in a file named by its code (languages/UK.txt).
		/// </summary>
		private static IEnumerable<string> Languages()
		{
			return Directory.GetFiles(DataFile("languages"), "*.txt").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n);
		}

		private static string DataFile(string name)
		{
			return Path.Combine(dataFolder, name);
		}

		private static string Read(string name)
		{
			return File.ReadAllText(DataFile(name)).Trim();
		}

		private static List<string[]> Records(string name)
		{
			return Read(name).Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Split(';')).ToList();
		}

		private static void Write(string name, List<string[]> records)
		{
			File.WriteAllText(DataFile(name), string.Join("#", records.Select(r => string.Join(";", r))));
		}
	}
}
