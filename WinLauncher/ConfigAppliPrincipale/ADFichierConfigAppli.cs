/*
 * Reads an application's XML configuration file and pulls values from the setting elements found
 * under any section of configuration/applicationSettings. GetVersion joins four named settings
 * into a dotted version string, and GetCulture returns the culture setting. Both methods parse
 * with DTDs prohibited and return an empty string on any exception.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace WinLauncher.ConfigAppliPrincipale
{
	
	public static class ADFichierConfigAppli
	{
		/// <summary>
		/// Retourne le numéro de version associé à l'application
		/// ex : application.exe.config
		/// </summary>
		/// <param name="fichierConfigAppli"></param>
		/// <returns></returns>
		public static string GetVersion(string fichierConfigAppli)
		{
			try
			{
				
				XPathDocument myXPathDoc;
				XPathNavigator myXpathNavigator;
				string myXpathExpression;
				XPathNodeIterator myXpathIterator;
				string dwMajorVersion = "";
				string dwMinorVersion = "";
				string dwBuildVersion = "";
				string dwDataVersion = "";
				
				
				XmlReaderSettings parametres = new XmlReaderSettings();
				parametres.DtdProcessing = DtdProcessing.Prohibit;
				// The reader can be disposed once the XPathDocument is built, because that
				// document keeps its own in-memory copy to navigate.
				using (XmlReader lecteur = XmlReader.Create(fichierConfigAppli, parametres))
				{
					myXPathDoc = new XPathDocument(lecteur);
				}
				myXpathNavigator = myXPathDoc.CreateNavigator();
				// The wildcard matches any section name, so settings from every section are
				// scanned together.
				myXpathExpression = "configuration/applicationSettings/*/setting";
				myXpathIterator = myXpathNavigator.Select( myXpathNavigator.Compile( myXpathExpression ) );

				while (myXpathIterator.MoveNext())
				{
					string nom = myXpathIterator.Current.GetAttribute("name","");
					// Names match case-sensitively here, and a later duplicate overwrites an
					// earlier value.
					if (nom == "dwBuildVersion")
					{
						// A setting without a value child makes SelectSingleNode return null, so
						// .Value throws and the method returns "".
						dwBuildVersion = myXpathIterator.Current.SelectSingleNode( "value" ).Value;
					}
					else if (nom == "dwDataVersion")
					{
						dwDataVersion = myXpathIterator.Current.SelectSingleNode( "value" ).Value;
					}
					else if (nom == "dwMinorVersion")
					{
						dwMinorVersion = myXpathIterator.Current.SelectSingleNode( "value" ).Value;
					}
					else if (nom == "dwMajorVersion")
					{
						dwMajorVersion = myXpathIterator.Current.SelectSingleNode( "value" ).Value;
					}
					
				}
				// Missing parts stay empty: major 2, minor 1, data 7 and no build setting give
				// "2.1..7", and no settings at all give "...".
				string version = dwMajorVersion + "." +
						dwMinorVersion + "." +
						dwBuildVersion + "." +
						dwDataVersion;
				return version;
			}
			catch(Exception e)
			{
				 e.Message.ToString();
			}
			
			return "";
		}

		/// <summary>
		/// renvoi le culture spécifié au niveau de l'application principale dans le fichier application.exe.config
		/// </summary>
		/// <param name="fichierConfigAppli"></param>
		/// <returns></returns>
		public static string GetCulture(string fichierConfigAppli)
		{
			try 
			{
				
				XPathDocument myXPathDoc;
				XPathNavigator myXpathNavigator;
				string myXpathExpression;
				XPathNodeIterator myXpathIterator;
				string culture="";
				
				XmlReaderSettings parametres = new XmlReaderSettings();
				parametres.DtdProcessing = DtdProcessing.Prohibit;
				using (XmlReader lecteur = XmlReader.Create(fichierConfigAppli, parametres))
				{
					myXPathDoc = new XPathDocument(lecteur);
				}
				myXpathNavigator = myXPathDoc.CreateNavigator();
				myXpathExpression = "configuration/applicationSettings/*/setting";
				myXpathIterator = myXpathNavigator.Select( myXpathNavigator.Compile( myXpathExpression ) );

				while (myXpathIterator.MoveNext())
				{
					string nom = myXpathIterator.Current.GetAttribute("name","");
					// The name is lowercased first, so "Culture" or "CULTURE" also match, and the
					// last match wins.
					if (nom.ToLower() == "culture")
					{
						culture = myXpathIterator.Current.SelectSingleNode( "value" ).Value;
					}
				}
				return culture;
				}
			catch(Exception e)
			{
				e.Message.ToString();
			}
			// Only reached after an exception, so the caller cannot tell a parse failure from a
			// missing culture setting.
			return "";
		}

	}
}
