using System;
using System.Collections;
using System.Xml;

namespace GalroRen
{
	/// <summary>
	/// Holds available languages and allows the user to setup language options.
	/// </summary>
	public partial class LanguageHolder
	{
		/// <summary>
		/// Splits the languages provided by a server installation (SITE) command
		/// into individual languages.
		/// </summary>
		/// <param name="languageOptions">a string with XLATES separated by semicolons</param>
		public void SetLanguageOptions(string languageOptions)
		{
			// Replaces the list on each call, so earlier options are dropped. Empty entries stay
			// in, so "a;;b" gives three languages and an empty string gives one empty language.
			languages = new ArrayList();

			char[] delim = new char[]{';'};
			string[] langs = languageOptions.Split(delim);

			foreach(string l in langs)
			{
				languages.Add(l);
			}
		}


		/// <summary>
		/// Sets the available logon languages is presented to the user.
		/// </summary>
		private void SetLoginLanguageOptions()
		{
			// Reads loginLanguageXmlFile and adds to loginLanguages without clearing it, so each
			// call appends to what earlier calls added.
			XmlTextReader reader = new XmlTextReader(loginLanguageXmlFile);
			reader.XmlResolver = null;
			while(reader.Read())
			{
				if(reader.NodeType == XmlNodeType.Element && reader.Name == "Language")
				{
					// Takes the first attribute of each Language element by position, whatever its
					// name; an element without attributes makes GetAttribute(0) throw.
					loginLanguages.Add(reader.GetAttribute(0));
                
				}  
			}
			reader.Close();
		}
	}
}
