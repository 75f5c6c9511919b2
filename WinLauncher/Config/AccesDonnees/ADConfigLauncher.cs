/*
 * Holds the launcher configuration in one typed DataSet that every instance shares through a
 * static field, and moves it to and from an XML file that carries data without a schema. Each
 * constructor call replaces that shared DataSet, so an instance must be built before Charger, and
 * building another one later drops what was loaded. Lire and Ecrire each pass the settings of a
 * ConfigLauncher, one at a time, to a new ADTexteLibre.
 */
using WinLauncher.Config.Metier;

namespace WinLauncher.Config.AccesDonnees
{
	public class ADConfigLauncher
	{
		#region "Variables locales"

		/// <summary>
		/// Static, so every ADConfigLauncher and any code in the assembly see the same DataSet.
		/// </summary>
		internal static DSConfigLauncher dsConfigLauncher;

		#endregion
		#region "constructeurs"
	
		public ADConfigLauncher()
		{
			// Replaces the shared DataSet for all instances, not just this one.
			dsConfigLauncher = new DSConfigLauncher();
		}    

		#endregion

		#region "Méthodes"
		public void Charger(string parFichierXML)
		{
			// With IgnoreSchema, any inline schema in the file is skipped and data that does not
			// match the DataSet's own schema is dropped; a missing file is ignored, which leaves
			// the DataSet unchanged.
			try{dsConfigLauncher.ReadXml(parFichierXML,System.Data.XmlReadMode.IgnoreSchema);}
			catch( System.IO.FileNotFoundException){}
		}

		public void Sauvegarder(string parFichierXML)
		{
			try
			{
				// Written without a schema, so the file matches what Charger reads back.
				dsConfigLauncher.WriteXml(parFichierXML,System.Data.XmlWriteMode.IgnoreSchema);
			}
			catch( System.IO.FileNotFoundException){}
		}

		public void Lire(WinLauncher.Config.Metier.ConfigLauncher parConfigLauncher)
		{
			// A new ADTexteLibre is made on each call; the settings go in the same order as in
			// Ecrire.
			ADTexteLibre adTexteLibre = new ADTexteLibre();
			adTexteLibre.Lire(parConfigLauncher.CheminRegistre);
			adTexteLibre.Lire(parConfigLauncher.DossierPatch);
			adTexteLibre.Lire(parConfigLauncher.FichierVersion);
			adTexteLibre.Lire(parConfigLauncher.FichierPatch);
			adTexteLibre.Lire(parConfigLauncher.ApplicationPrincipaleSansExtension);
			adTexteLibre.Lire(parConfigLauncher.LigneCommandeApplicationPrincipale);
			adTexteLibre.Lire(parConfigLauncher.TitreLauncher);
			adTexteLibre.Lire(parConfigLauncher.FichierIconeLauncher);
			adTexteLibre.Lire(parConfigLauncher.DateDerniereProcedureMiseAJour);
			adTexteLibre.Lire(parConfigLauncher.FichierConfigAppliPrincipale);
			adTexteLibre.Lire(parConfigLauncher.FrequenceMAJ);			
			adTexteLibre.Lire(parConfigLauncher.DateDerniereOuvertureLauncher);		
			adTexteLibre.Lire(parConfigLauncher.DateProchainTarif);
            adTexteLibre.Lire(parConfigLauncher.CheminCulture);
		}

		public void Ecrire(WinLauncher.Config.Metier.ConfigLauncher parConfigLauncher)
		{
			ADTexteLibre adTexteLibre = new ADTexteLibre();
			adTexteLibre.Ecrire(parConfigLauncher.CheminRegistre);
			adTexteLibre.Ecrire(parConfigLauncher.DossierPatch);
            adTexteLibre.Ecrire(parConfigLauncher.FichierVersion);
			adTexteLibre.Ecrire(parConfigLauncher.FichierPatch);
			adTexteLibre.Ecrire(parConfigLauncher.ApplicationPrincipaleSansExtension);
			adTexteLibre.Ecrire(parConfigLauncher.LigneCommandeApplicationPrincipale);
			adTexteLibre.Ecrire(parConfigLauncher.TitreLauncher);
			adTexteLibre.Ecrire(parConfigLauncher.FichierIconeLauncher);
			adTexteLibre.Ecrire(parConfigLauncher.DateDerniereProcedureMiseAJour);
			adTexteLibre.Ecrire(parConfigLauncher.FichierConfigAppliPrincipale);
			adTexteLibre.Ecrire(parConfigLauncher.FrequenceMAJ);			
			adTexteLibre.Ecrire(parConfigLauncher.DateDerniereOuvertureLauncher);		
			adTexteLibre.Ecrire(parConfigLauncher.DateProchainTarif);
            adTexteLibre.Ecrire(parConfigLauncher.CheminCulture);
        }
   
		#endregion
	}
}
