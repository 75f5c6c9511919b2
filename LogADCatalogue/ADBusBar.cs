/*
 * Reads and writes rows of the BusBar catalogue table through one shared Database object, building
 * each SQL statement as text from the fields of a BusBar's DonneesBusBar. The read methods fill a
 * BusBar, or a list of them, column by column and then mark it saved with EtatSauvegarde, which
 * makes the single-item lookups return early on later calls. Ecrire is the write entry point:
 * CompleterID first searches for a row equal on every field, and the resulting ID, or -1, chooses
 * between Supprimer, Modifier and Creer. With the extended flag, related link rows go through
 * AdLienBusBar, and SupprimerTout also empties the tables handled by ADBusBarMec, AdLienBusBar and
 * ADBusBarIcc.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;
using System.IO.IsolatedStorage;

using iAnywhere.Data.AsaClient;

using LogCatalogue;
using LogASA;
using LogBase;

namespace LogADCatalogue
{
	/// <summary>
	/// Description résumée de ADBusBar.
	/// </summary>
	public class ADBusBar
	{
		/// <summary>
		/// Connection used by every query here, and handed on to each related-table accessor this
		/// class creates.
		/// </summary>
		private Database m_baseCatalogue;
		/// <summary>
		/// Used only when constructing the related accessors; none of this class's own queries use
		/// it.
		/// </summary>
		private CultureInfo m_cultureInfo;

		#region Constructeurs

		public ADBusBar(Database parBaseCatalogue, CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo = parCultureInfo;
		}

		#endregion Constructeurs

		#region Méthodes

		/// <summary>
		/// Finds the catalogue ID and panel for a busbar from its characteristics. Seven fields
		/// always filter, while Intensite, EncloseUsed and Type filter only when they are not -1,
		/// so -1 acts as "any value". If several rows match, the first one read wins; if none
		/// match, ID and Vignette are left as they were and the busbar is not marked saved.
		/// </summary>
		public void RechercherNomVignetteParCaracteristique(BusBar parBusBar)
		{
			// si la vignette est déjà connue on ne refait pas la recherche
			if (parBusBar.IsEtatSauvegarde())
			{
				// A busbar already marked saved keeps its current ID and Vignette, even if its
				// characteristics changed since it was saved.
				return;
			}

			string lstrSelect = "SELECT IdBusBar, Panel FROM BusBar " +
				"WHERE SysType = " + parBusBar.DonneesBusBar.Systeme.ToString() + 
				" AND BarMounting = " + parBusBar.DonneesBusBar.MontageBarres.ToString() + 
				" AND HeightBar = " + parBusBar.DonneesBusBar.HauteurBarres.ToString() + 
				" AND WidthBar = " + parBusBar.DonneesBusBar.LargeurBarres.ToString() + 
				" AND PoleNumber = " + parBusBar.DonneesBusBar.NbPole.ToString() + 
				" AND Entraxe = " + parBusBar.DonneesBusBar.Entraxe.ToString() + 
				" AND BarByPole = " + parBusBar.DonneesBusBar.NbBarresParPole.ToString();
			
			// For example, Intensite 630 appends " AND Intensity = 630", while -1 adds no
			// intensity condition at all.
			if(parBusBar.DonneesBusBar.Intensite != -1)
			{
				lstrSelect = lstrSelect + " AND Intensity = " +  parBusBar.DonneesBusBar.Intensite.ToString();
			}

			if (parBusBar.DonneesBusBar.EncloseUsed != -1)
			{
				lstrSelect = lstrSelect + " AND EncloseUsed = " +  parBusBar.DonneesBusBar.EncloseUsed.ToString();
			}

			if (parBusBar.DonneesBusBar.Type != -1)
			{
				lstrSelect = lstrSelect + " AND BarType = " + parBusBar.DonneesBusBar.Type.ToString();
			}

			// The cast assumes that a DataReader request to ExecuteQuery hands back an
			// AsaDataReader.
			AsaDataReader reader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(lstrSelect, Database.returnType.DataReader);

			if (reader.Read()) 
			{
				// Unboxing requires the column to arrive as a 16-bit integer; any other boxed type
				// throws InvalidCastException.
				parBusBar.DonneesBusBar.ID = (Int16)reader.GetValue(0);
				parBusBar.DonneesBusBar.Vignette = (string)reader.GetValue(1);
				// From here on, this method and Lire(BusBar, bool) return early for this busbar.
				parBusBar.EtatSauvegarde();
			}

			reader.Close(); 
		}

		/// <summary>
		/// Récupérer toutes les sections de bus bar contenu dans le catalogue
		/// </summary>
		/// <param name="listeSections"></param>
		public void ObtenirSection(ref ListeSectionBusBar listeSections)
		{
			// A null list makes the call do nothing, without an error.
			if (listeSections == null)
			{
				return;
			}
			// Exécution de la requête
			string lstrSelect = "SELECT DISTINCT HeightBar, WidthBar, BarByPole, Intensity FROM BusBar " +
				"ORDER BY HeightBar, WidthBar, BarByPole";

			// Groups rows by height and width. Each section's IntensiteMax maps bars per pole to
			// an intensity. For example, rows (100,10,1,1000), (100,10,2,1600) and (100,10,2,1800)
			// give one section holding {1:1000, 2:1600}. The third row is skipped because key 2 is
			// already present. The ORDER BY does not cover Intensity, so which intensity is kept
			// for a repeated key depends on the order in which rows arrive.
			AsaDataReader oAseDataReader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(lstrSelect, Database.returnType.DataReader);
			
			while (oAseDataReader.Read()) 
			{
				// A new section is built for every row but is kept only when no section with the
				// same height and width is already in the list.
				SectionBusBar lSection = new SectionBusBar();
				                
				// The value is first unboxed as Int16 and then widened to int; casting the boxed
				// short straight to int would throw.
				lSection.DonneesSectionBusBar.Hauteur = (int)(Int16)oAseDataReader.GetValue(0);
				lSection.DonneesSectionBusBar.Largeur = (int)(Int16)oAseDataReader.GetValue(1);
				Int16 lnbBarreParPole = (Int16)oAseDataReader.GetValue(2);
				Int16 lintensite = (Int16)oAseDataReader.GetValue(3);

				// Rechercher si la section existe déjà dans la liste
				SectionBusBar lSectionTrouve = listeSections.ObtenirSection
					(lSection.DonneesSectionBusBar.Hauteur, lSection.DonneesSectionBusBar.Largeur);
				// Si la section n'existe pas on la créer
				if (lSectionTrouve == null)
				{
					lSection.DonneesSectionBusBar.IntensiteMax.Add(lnbBarreParPole, lintensite);
					listeSections.Add(lSection);
				}
					// sinon on met juste a jour l'intensité correspondante
				else if (lSectionTrouve.DonneesSectionBusBar.IntensiteMax.IndexOfKey(lnbBarreParPole) == -1) 
						//je regarde si la section existe deja pour la meme intensité
				{
					// The IndexOfKey check means only the first intensity seen for a given
					// bars-per-pole value is stored, and that key is never added twice.
					lSectionTrouve.DonneesSectionBusBar.IntensiteMax.Add(lnbBarreParPole, lintensite);
				}
			}

			oAseDataReader.Close(); 
		}

		/// <summary>
		/// Reads every row, with no filter, and appends each one to the list. The list is not
		/// cleared first, so a second call adds duplicate entries.
		/// </summary>
		public void Lire(ListeBusBar parListeBusBar, bool parLectureEtendue)
		{
			string lstreRequete = "SELECT sysType, barMounting, heightBar, widthBar, poleNumber, entraxe, barByPole, intensity, panel, encloseUsed, barType, idBusBar FROM BusBar";

			// Exécution de la requête
			AsaDataReader oAseDataReader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(lstreRequete, Database.returnType.DataReader);
			
			while (oAseDataReader.Read()) 
			{
				BusBar lBusBar = new BusBar();
				
				lBusBar.DonneesBusBar.Systeme =(Int16)oAseDataReader.GetValue(0);
				lBusBar.DonneesBusBar.MontageBarres =(Int16)oAseDataReader.GetValue(1);
				lBusBar.DonneesBusBar.HauteurBarres =(Int16)oAseDataReader.GetValue(2);
				lBusBar.DonneesBusBar.LargeurBarres =(Int16)oAseDataReader.GetValue(3);
				lBusBar.DonneesBusBar.NbPole =(Int16)oAseDataReader.GetValue(4);
				lBusBar.DonneesBusBar.Entraxe =(Int16)oAseDataReader.GetValue(5);
				lBusBar.DonneesBusBar.NbBarresParPole =(Int16)oAseDataReader.GetValue(6);
				lBusBar.DonneesBusBar.Intensite =(Int16)oAseDataReader.GetValue(7);
				lBusBar.DonneesBusBar.Vignette =(string)oAseDataReader.GetValue(8);
				lBusBar.DonneesBusBar.EncloseUsed = (Int16)oAseDataReader.GetValue(9);
				// barType is the only column checked for DBNull; when it is null, Type keeps the
				// default value of the new BusBar. A null in any other column fails on its cast.
				if (oAseDataReader.GetValue(10) != DBNull.Value)
				{
					lBusBar.DonneesBusBar.Type  =(short)oAseDataReader.GetValue(10);
				}
				lBusBar.DonneesBusBar.ID =(Int16)oAseDataReader.GetValue(11);

				// extension = lecture des données des tables liées
				if (parLectureEtendue) 
				{
					// Each busbar gets a fresh link list, filled by a new AdLienBusBar while the
					// outer reader is still open.
					lBusBar.ListeLienBusBar = new ListeLienBusBar();
					AdLienBusBar lADLienBusBar = new AdLienBusBar(m_baseCatalogue, m_cultureInfo);
					lADLienBusBar.Lire(lBusBar.ListeLienBusBar, lBusBar);
				}

				// Marked saved before it is added, so every busbar in the list counts as matching
				// its database row.
				lBusBar.EtatSauvegarde();
				parListeBusBar.Add(lBusBar);
			}

			oAseDataReader.Close(); 
		}

		/// <summary>
		/// Non-extended read: linked rows are not loaded.
		/// </summary>
		public void Lire(BusBar parBusBar)
		{
			Lire(parBusBar, false);
		}


		public void Lire(BusBar parBusBar, bool parLectureEtendue)
		{
			// -1 means the ID is unknown; the method throws before running any query.
			if (parBusBar.DonneesBusBar.ID == -1)
			{
				throw new IDNonDefiniException("parBusBar.DonneesBusBar.ID = -1");
			}
			// si le busbar est déjà connue on ne refait pas la recherche
			if (parBusBar.IsEtatSauvegarde())
			{
				return;
			}
			string lstreRequete = "SELECT sysType, barMounting, heightBar, widthBar, poleNumber, entraxe, barByPole, intensity, panel, encloseUsed, barType FROM BusBar WHERE idBusBar = " + parBusBar.DonneesBusBar.ID.ToString();

			// Exécution de la requête
			AsaDataReader oAseDataReader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(lstreRequete, Database.returnType.DataReader);
			
			// If no row has this ID, the busbar is left unchanged and is not marked saved.
			if (oAseDataReader.Read()) 
			{
				parBusBar.DonneesBusBar.Systeme =(Int16)oAseDataReader.GetValue(0);
				parBusBar.DonneesBusBar.MontageBarres =(Int16)oAseDataReader.GetValue(1);
				parBusBar.DonneesBusBar.HauteurBarres =(Int16)oAseDataReader.GetValue(2);
				parBusBar.DonneesBusBar.LargeurBarres =(Int16)oAseDataReader.GetValue(3);
				parBusBar.DonneesBusBar.NbPole =(Int16)oAseDataReader.GetValue(4);
				parBusBar.DonneesBusBar.Entraxe =(Int16)oAseDataReader.GetValue(5);
				parBusBar.DonneesBusBar.NbBarresParPole =(Int16)oAseDataReader.GetValue(6);
				parBusBar.DonneesBusBar.Intensite =(Int16)oAseDataReader.GetValue(7);
				parBusBar.DonneesBusBar.Vignette =(string)oAseDataReader.GetValue(8);
				parBusBar.DonneesBusBar.EncloseUsed = (Int16)oAseDataReader.GetValue(9);
				if (oAseDataReader.GetValue(10) != DBNull.Value)
				{
					parBusBar.DonneesBusBar.Type  =(short)oAseDataReader.GetValue(10);
				}

				// extension = lecture des données des tables liées
				if (parLectureEtendue) 
				{
					parBusBar.ListeLienBusBar = new ListeLienBusBar();
					AdLienBusBar lADLienBusBar = new AdLienBusBar(m_baseCatalogue, m_cultureInfo);
					lADLienBusBar.Lire(parBusBar.ListeLienBusBar, parBusBar);
				}

				parBusBar.EtatSauvegarde();
			}

			oAseDataReader.Close(); 
		}

		/// <summary>
		/// Looks up the ID of a row whose columns all equal the busbar's fields, including panel
		/// and barType. Unlike RechercherNomVignetteParCaracteristique, no field is optional, so -1
		/// values are compared literally. Any ID already on the busbar is overwritten by the
		/// result.
		/// </summary>
		public void CompleterID(BusBar parBusBar)
		{
			StringBuilder lsbRequetteSQL = new StringBuilder("SELECT idBusBar FROM BusBar WHERE sysType = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.Systeme);
			lsbRequetteSQL.Append(" AND barMounting = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.MontageBarres);
			lsbRequetteSQL.Append(" AND heightBar = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.HauteurBarres);
			lsbRequetteSQL.Append(" AND widthBar = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.LargeurBarres);
			lsbRequetteSQL.Append(" AND poleNumber = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.NbPole);
			lsbRequetteSQL.Append(" AND entraxe = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.Entraxe);
			lsbRequetteSQL.Append(" AND widthBar = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.LargeurBarres);
			lsbRequetteSQL.Append(" AND barByPole = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.NbBarresParPole);
			lsbRequetteSQL.Append(" AND intensity = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.Intensite);
			lsbRequetteSQL.Append(" AND panel = '");
			// Single quotes are doubled so the value stays inside the SQL string literal; for
			// example, A'B becomes 'A''B'. A null Vignette throws NullReferenceException here,
			// before the query runs.
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.Vignette.Replace("'","''"));
			lsbRequetteSQL.Append("' AND encloseUsed = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.EncloseUsed);
			lsbRequetteSQL.Append(" AND barType = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.Type);
			
			// Exécution de la requête
			AsaDataReader oAseDataReader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(lsbRequetteSQL.ToString(), Database.returnType.DataReader);
			
			if (oAseDataReader.Read()) 
			{
				parBusBar.DonneesBusBar.ID =(Int16)oAseDataReader.GetValue(0);
			}
			else
			{
				// This -1 is what makes Ecrire take the Creer branch.
				parBusBar.DonneesBusBar.ID = -1;
			}

			oAseDataReader.Close();  

		}

		/// <summary>
		/// The new ID is the current maximum plus 1; for example, existing IDs 1, 2 and 5 give 6.
		/// The count is checked first because MAX over an empty table returns NULL, and unboxing
		/// DBNull as Int16 would throw.
		/// </summary>
		protected void ObtenirNouvelID(BusBar parBusbar)
		{
			// Vérifier si la table n'est pas vide
			if(ObtenirNombreElementsCatalogue() == 0)
			{
				parBusbar.DonneesBusBar.ID = 1;
				return;
			}

			short lIdBusbar = -1;
			// récupérer l'ID du busbar
			string lstrSelect = "SELECT MAX(idBusBar) FROM BusBar";

			AsaDataReader oAseDataReader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(lstrSelect, Database.returnType.DataReader);
			
			if (oAseDataReader.Read()) 
			{
				lIdBusbar = (Int16)oAseDataReader.GetValue(0);
				// The increment is done on a short, so in the default unchecked context 32767
				// wraps to -32768.
				lIdBusbar ++;
				parBusbar.DonneesBusBar.ID = lIdBusbar;
			}

			oAseDataReader.Close();  
		}		

		/// <summary>
		/// Assigns a fresh ID, inserts every column, and then, when the extended flag is set and a
		/// link list exists, writes each link through AdLienBusBar.Ecrire.
		/// </summary>
		protected void Creer(BusBar parBusBar, bool parEcritureEtendue)
		{
			ObtenirNouvelID(parBusBar);
			
			StringBuilder lsbRequetteSQL = new StringBuilder("INSERT INTO BusBar (idBusBar, sysType, barMounting, heightBar, widthBar, poleNumber, entraxe, barByPole, intensity, panel, encloseUsed, barType) VALUES (");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.ID);
			lsbRequetteSQL.Append(", ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.Systeme);
			lsbRequetteSQL.Append(", ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.MontageBarres);
			lsbRequetteSQL.Append(", ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.HauteurBarres);
			lsbRequetteSQL.Append(", ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.LargeurBarres);
			lsbRequetteSQL.Append(", ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.NbPole);
			lsbRequetteSQL.Append(", ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.Entraxe);
			lsbRequetteSQL.Append(", ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.NbBarresParPole);
			lsbRequetteSQL.Append(", ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.Intensite);
			lsbRequetteSQL.Append(", '");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.Vignette.Replace("'","''"));
			lsbRequetteSQL.Append("', ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.EncloseUsed);
			lsbRequetteSQL.Append(", ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.Type);
			lsbRequetteSQL.Append(")");

			// The busbar row is inserted before its links are written.
			m_baseCatalogue.Insert(lsbRequetteSQL.ToString());

			// extension = écriture des données des tables liées
			if (parEcritureEtendue && parBusBar.ListeLienBusBar != null) 
			{
				AdLienBusBar lADLienBusBar = new AdLienBusBar(m_baseCatalogue, m_cultureInfo);
				foreach (LienBusBar lLien in parBusBar.ListeLienBusBar)
				{
					lADLienBusBar.Ecrire(lLien);
				}
			}

			parBusBar.EtatSauvegarde();
		}

		/// <summary>
		/// Overwrites every column of the row identified by ID, then writes the links as Creer does
		/// and marks the busbar saved.
		/// </summary>
		protected void Modifier(BusBar parBusBar, bool parEcritureEtendue)
		{
			if (parBusBar.DonneesBusBar.ID == -1)
			{
				throw new IDNonDefiniException("parBusBar.DonneesBusBar.ID = -1");
			}
			StringBuilder lsbRequetteSQL = new StringBuilder("UPDATE BusBar SET sysType = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.Systeme);
			lsbRequetteSQL.Append(", barMounting = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.MontageBarres);
			lsbRequetteSQL.Append(", heightBar = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.HauteurBarres);
			lsbRequetteSQL.Append(", widthBar = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.LargeurBarres);
			lsbRequetteSQL.Append(", poleNumber = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.NbPole);
			lsbRequetteSQL.Append(", entraxe = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.Entraxe);
			lsbRequetteSQL.Append(", barByPole = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.NbBarresParPole);
			lsbRequetteSQL.Append(", intensity = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.Intensite);
			lsbRequetteSQL.Append(", panel = '");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.Vignette.Replace("'","''"));
			lsbRequetteSQL.Append("', encloseUsed = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.EncloseUsed);
			lsbRequetteSQL.Append(", barType = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.Type);
			lsbRequetteSQL.Append(" WHERE idBusBar = ");
			lsbRequetteSQL.Append(parBusBar.DonneesBusBar.ID);

			m_baseCatalogue.Update(lsbRequetteSQL.ToString());

			// extension = écriture des données des tables liées
			if (parEcritureEtendue && parBusBar.ListeLienBusBar != null) 
			{
				AdLienBusBar lADLienBusBar = new AdLienBusBar(m_baseCatalogue, m_cultureInfo);
				foreach (LienBusBar lLien in parBusBar.ListeLienBusBar)
				{
					lADLienBusBar.Ecrire(lLien);
				}
			}

			parBusBar.EtatSauvegarde();
		}
		
		/// <summary>
		/// Before the row is deleted, the extended branch passes each link to AdLienBusBar.Ecrire.
		/// The busbar is then marked with EtatSupprime instead of being marked saved.
		/// </summary>
		protected void Supprimer(BusBar parBusBar, bool parEcritureEtendue)
		{
			if (parBusBar.DonneesBusBar.ID == -1)
			{
				throw new IDNonDefiniException("parBusBar.DonneesBusBar.ID = -1");
			}
			// extension = écriture des données des tables liées
			if (parEcritureEtendue && parBusBar.ListeLienBusBar != null) 
			{
				AdLienBusBar lADLienBusBar = new AdLienBusBar(m_baseCatalogue, m_cultureInfo);
				foreach (LienBusBar lLien in parBusBar.ListeLienBusBar)
				{
					lADLienBusBar.Ecrire(lLien);
				}
			}

			string lstrDelete = "DELETE FROM BusBar WHERE idBusbar = " + parBusBar.DonneesBusBar.ID;
			m_baseCatalogue.Delete(lstrDelete);

			parBusBar.EtatSupprime();
		}

		/// <summary>
		/// Empties the BusBar table before touching any related table. Each related accessor is
		/// called with false, so it does not cascade any further.
		/// </summary>
		public void SupprimerTout(bool parEcritureEtendue)
		{
			string lstrDelete = "DELETE FROM BusBar";
			m_baseCatalogue.Delete(lstrDelete);

			// extension = suppression des données des tables liées
			if (parEcritureEtendue) 
			{
				ADBusBarMec lADBusBarMec = new ADBusBarMec(m_baseCatalogue, m_cultureInfo);
				lADBusBarMec.SupprimerTout(false);

				AdLienBusBar lADLienBusBar = new AdLienBusBar(m_baseCatalogue, m_cultureInfo);
				lADLienBusBar.SupprimerTout(false);

				ADBusBarIcc lADBusBarIcc = new ADBusBarIcc(m_baseCatalogue, m_cultureInfo);
				lADBusBarIcc.SupprimerTout(false);
			}
		}


		public void Ecrire(BusBar parBusBar, bool parEcritureEtendue)
		{
			// Knowing the ID
			CompleterID(parBusBar);

			if (parBusBar.DonneesBusBar.ID != -1)
			{
				// UPDATE
				if (parBusBar.IsEtatASupprimer())
				{
					this.Supprimer(parBusBar, parEcritureEtendue);
				}
				else
				{
					this.Modifier(parBusBar, parEcritureEtendue);
				}
			}
			else
			{
				// CREATE
				Creer(parBusBar, parEcritureEtendue);
			}
		}

		/// <summary>
		/// Returns the row count of BusBar, or 0 if the reader yields no row.
		/// </summary>
		public int ObtenirNombreElementsCatalogue()
		{
			int nbElements = 0;

			string lstrSelect = "SELECT Count(*) FROM BusBar";

			// Exécution de la requête
			AsaDataReader oAseDataReader = (AsaDataReader) m_baseCatalogue.ExecuteQuery(lstrSelect, Database.returnType.DataReader);

			if(oAseDataReader.Read()) 
			{
				// This cast assumes the provider returns Count(*) as a boxed 32-bit integer; any
				// other boxed type throws.
				nbElements = (int)oAseDataReader.GetValue(0);
			}

			oAseDataReader.Close(); 

			return nbElements;
		}

		#endregion Méthodes
	}
}
