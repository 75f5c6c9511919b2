using System;
using System.Collections;
using System.Globalization;
using System.Text;
using iAnywhere.Data.AsaClient;

using LogASA;
using LogCatalogue;
using LogBase;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Description résumée de ADBusBarPersistance.
	/// </summary>
	public static class ADBusBarPersistance
	{
		/// <summary>
		/// Table du monitoring
		/// </summary>
		static private Hashtable				m_busBarTable = new Hashtable();

		#region Fonctions privées
		/// <summary>
		/// Permet de retrouvrer un Type de BusBarNode. 
		/// Si le type n'existe pas, On le crée
		/// </summary>
		public static BusBar GetBusBar(Int16 idBusBar)
		{
			BusBar busBar;
			// Objects are cached per ID, so every caller asking for the same ID gets the same
			// BusBar instance. The lock stops two threads from both missing the key and both
			// calling Add, which would make Hashtable.Add throw on the duplicate key.
			lock (m_busBarTable.SyncRoot)
			{
				// On cherche le type dans la table
				busBar = m_busBarTable[idBusBar] as BusBar;

				// Si on ne trouve pas le type, on le crée
				if (busBar == null)
				{
					// A new entry carries only its ID. The other fields stay at their defaults
					// until a Lire call fills them from the base.
					busBar = new BusBar();
					busBar.DonneesBusBar.ID = idBusBar;
					// on ajoute le type dans la table
					m_busBarTable.Add(idBusBar, busBar);
				}
			}

			return busBar;
		}


		/// <summary>
		/// Permet de retrouvrer la Vignette à partir des données du busBar.
		/// </summary>
		public static void RechercherNomVignetteParCaracteristique(BusBar parBusBar, Database baseCatalogue)
		{
			// An object already marked as saved is taken to match the base, so no query is made
			// and ID and Vignette are left as they are.
			if(parBusBar.IsEtatSauvegarde())
			{
				return;
			}

			string	stringSQL = "SELECT IdBusBar, Panel FROM BusBar WHERE "
								+ "SysType = " + parBusBar.DonneesBusBar.Systeme.ToString() + " AND "
								+ "BarMounting = " + parBusBar.DonneesBusBar.MontageBarres.ToString() + " AND "
								+ "HeightBar = " + parBusBar.DonneesBusBar.HauteurBarres.ToString() + " AND "
								+ "WidthBar = " + parBusBar.DonneesBusBar.LargeurBarres.ToString() + " AND "
								+ "PoleNumber = " + parBusBar.DonneesBusBar.NbPole.ToString() + " AND "
								+ "Entraxe = " + parBusBar.DonneesBusBar.Entraxe.ToString() + " AND "
								+ "BarByPole = " + parBusBar.DonneesBusBar.NbBarresParPole.ToString();

			// Here -1 means "not set" for Intensite, EncloseUsed and Type, and the condition is
			// then left out so any stored value matches. For example, with all three at -1 only
			// the seven mandatory columns are compared.
			if(parBusBar.DonneesBusBar.Intensite != -1)
			{
				stringSQL += " AND Intensity = " + parBusBar.DonneesBusBar.Intensite.ToString();
			}
			
			if(parBusBar.DonneesBusBar.EncloseUsed != -1)
			{
				stringSQL += " AND EncloseUsed = " + parBusBar.DonneesBusBar.EncloseUsed.ToString();
			}

			if(parBusBar.DonneesBusBar.Type != -1)
			{
				stringSQL += " AND BarType = " + parBusBar.DonneesBusBar.Type.ToString();
			}

			AsaDataReader	reader = (AsaDataReader)baseCatalogue.ExecuteQuery(stringSQL, Database.returnType.DataReader);

			// Only the first matching row is used. The query has no ORDER BY, so when several rows
			// match, which one wins depends on the base. When none matches, the object keeps its
			// ID and stays unsaved.
			if (reader.Read())
			{
				parBusBar.DonneesBusBar.ID = (Int16)reader.GetValue(0);
				parBusBar.DonneesBusBar.Vignette = (string)reader.GetValue(1);

				parBusBar.EtatSauvegarde();
			}

			reader.Close();
	
			return;
		}


		/// <summary>
		/// Permet de récupérer une Liste de section de BusBar 
		/// </summary>
		public static void ObtenirSection(ref ListeSectionBusBar listeSections, Database baseCatalogue)
		{
			// A null list is ignored rather than raising.
			if(listeSections == null)
				return;
			
			// DISTINCT over four columns can give several rows for one (HeightBar, WidthBar) pair,
			// one per bar count and intensity. The loop folds them into one section.
			string	stringSQL = "SELECT DISTINCT HeightBar, WidthBar, BarByPole, Intensity "
								+ "FROM BusBar ORDER BY HeightBar, WidthBar, BarByPole";

			AsaDataReader	reader = (AsaDataReader)baseCatalogue.ExecuteQuery(stringSQL, Database.returnType.DataReader);
			while (reader.Read())
			{
				SectionBusBar sectionBusBar = new SectionBusBar();
				sectionBusBar.DonneesSectionBusBar.Hauteur		= (int)(Int16)reader.GetValue(0);
				sectionBusBar.DonneesSectionBusBar.Largeur		= (int)(Int16)reader.GetValue(1);
				Int16 NBBarreParPole = (Int16)reader.GetValue(2);
				// The Int16 casts throw InvalidCastException if a column holds NULL, so every row
				// read here must have all four values.
				Int16 Intensite	 = (Int16)reader.GetValue(3);


				// Sections are identified by height and width only. A row for a known section only
				// adds to that section's IntensiteMax table.
				SectionBusBar tmpSection = listeSections.ObtenirSection(sectionBusBar.DonneesSectionBusBar.Hauteur,sectionBusBar.DonneesSectionBusBar.Largeur);
				
				if(tmpSection == null)
				{
					// For a given bar count per pole, only the first intensity seen is kept, and
					// later rows never overwrite it. Intensity is not in the ORDER BY, so which
					// one comes first is not fixed. For example, rows (60,10,2,800) and
					// (60,10,2,1000) give one section with IntensiteMax[2] equal to one of the
					// two.
					if(sectionBusBar.DonneesSectionBusBar.IntensiteMax.IndexOfKey(NBBarreParPole) == -1)
						sectionBusBar.DonneesSectionBusBar.IntensiteMax.Add(NBBarreParPole,Intensite);

					listeSections.Add(sectionBusBar);
				}
				else
				{
					if(tmpSection.DonneesSectionBusBar.IntensiteMax.IndexOfKey(NBBarreParPole) == -1)
						tmpSection.DonneesSectionBusBar.IntensiteMax.Add(NBBarreParPole,Intensite);
				}	
			}
			reader.Close();
			
			return;
		}


		/// <summary>
		/// Lire la liste des BusBar
		/// </summary>
		/// <param name="parListeBusBar">Liste à remplir</param>
		/// <param name="parLectureEtendue">true : Lecture des objets liés</param>
		/// <param name="baseCatalogue">Base à utiliser pour lire l'objet</param>
		/// <param name="cultureInfo"></param>
		public static void Lire(ListeBusBar parListeBusBar, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			string	stringSQL = "SELECT sysType, barMounting, heightBar, widthBar, poleNumber, entraxe, barByPole, intensity, panel, encloseUsed, barType, idBusBar "
							   + "FROM BusBar";

			AsaDataReader	reader = (AsaDataReader)baseCatalogue.ExecuteQuery(stringSQL, Database.returnType.DataReader);

			while (reader.Read())
			{
				// GetBusBar hands back the cached instance for this ID, so this loop overwrites
				// the fields of any object already given out for that ID.
				BusBar busBar = GetBusBar((Int16)reader.GetValue(11));
				busBar.DonneesBusBar.Systeme			= (Int16)reader.GetValue(0);
				busBar.DonneesBusBar.MontageBarres		= (Int16)reader.GetValue(1);
				busBar.DonneesBusBar.HauteurBarres		= (Int16)reader.GetValue(2);
				busBar.DonneesBusBar.LargeurBarres		= (Int16)reader.GetValue(3);
				busBar.DonneesBusBar.NbPole				= (Int16)reader.GetValue(4);
				busBar.DonneesBusBar.Entraxe			= (Int16)reader.GetValue(5);
				busBar.DonneesBusBar.NbBarresParPole	= (Int16)reader.GetValue(6);
				busBar.DonneesBusBar.Intensite			= (Int16)reader.GetValue(7);
				busBar.DonneesBusBar.Vignette			= (string)reader.GetValue(8);
				busBar.DonneesBusBar.EncloseUsed		= (Int16)reader.GetValue(9);
				
				// barType may be NULL, and Type then keeps its previous value: the default for a
				// new object, or whatever an earlier read left in the cached instance.
				if(reader.GetValue(10) != DBNull.Value)
					busBar.DonneesBusBar.Type				= (Int16)reader.GetValue(10);

				if (parLectureEtendue)
				{
					// The link list is replaced rather than merged, so links read earlier for this
					// object are dropped.
					busBar.ListeLienBusBar = new ListeLienBusBar();
					AdLienBusBarPersistance.Lire(busBar.ListeLienBusBar, busBar, baseCatalogue, cultureInfo);
				}

				// The object is marked saved after filling, so a later Lire on it returns without
				// querying again.
				busBar.EtatSauvegarde();
				parListeBusBar.Add(busBar);
			}


			reader.Close();
		}

		/// <summary>
		/// Lire les caractéristiques d'un objet
		/// </summary>
		/// <param name="parBusBar">Objet à lire</param>
		/// <param name="baseCatalogue">Base à utiliser pour lire l'objet</param>
		/// <param name="cultureInfo"></param>
		public static void Lire(BusBar parBusBar, Database baseCatalogue, CultureInfo cultureInfo)
		{
			Lire(parBusBar, false, baseCatalogue, cultureInfo);
		}

		/// <summary>
		/// Lire les caractéristiques d'un objet
		/// </summary>
		/// <param name="parBusBar">Objet à lire</param>
		/// <param name="parLectureEtendue">true : Lecture des objets liés</param>
		/// <param name="baseCatalogue">Base à utiliser pour lire l'objet</param>
		/// <param name="cultureInfo"></param>
		public static void Lire(BusBar parBusBar, bool parLectureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Reading needs the row ID, and -1 means the object has not been identified in the
			// base.
			if (parBusBar.DonneesBusBar.ID == -1)
			{
				throw new IDNonDefiniException("parBusBar.DonneesBusBar.ID = -1");
			}

			// A saved object keeps its in-memory values even if the base has changed since it was
			// read.
			if (parBusBar.IsEtatSauvegarde())
			{
				return;
			}

			string			stringSQL = "SELECT sysType, barMounting, heightBar, widthBar, poleNumber, entraxe, barByPole, intensity, panel, encloseUsed, barType "
								+ "FROM BusBar WHERE idBusBar = " + parBusBar.DonneesBusBar.ID.ToString();

			AsaDataReader	reader = (AsaDataReader)baseCatalogue.ExecuteQuery(stringSQL, Database.returnType.DataReader);

			// If no row has this ID, the object is left untouched and stays unsaved.
			if (reader.Read())
			{
				parBusBar.DonneesBusBar.Systeme				= (Int16)reader.GetValue(0);
				parBusBar.DonneesBusBar.MontageBarres		= (Int16)reader.GetValue(1);
				parBusBar.DonneesBusBar.HauteurBarres		= (Int16)reader.GetValue(2);
				parBusBar.DonneesBusBar.LargeurBarres		= (Int16)reader.GetValue(3);
				parBusBar.DonneesBusBar.NbPole				= (Int16)reader.GetValue(4);
				parBusBar.DonneesBusBar.Entraxe				= (Int16)reader.GetValue(5);
				parBusBar.DonneesBusBar.NbBarresParPole		= (Int16)reader.GetValue(6);
				parBusBar.DonneesBusBar.Intensite			= (Int16)reader.GetValue(7);
				parBusBar.DonneesBusBar.Vignette			= (string)reader.GetValue(8);
				parBusBar.DonneesBusBar.EncloseUsed			= (Int16)reader.GetValue(9);
				
				if(reader.GetValue(10) != DBNull.Value)
					parBusBar.DonneesBusBar.Type				= (Int16)reader.GetValue(10);

				if (parLectureEtendue)
				{
					parBusBar.ListeLienBusBar = new ListeLienBusBar();

					AdLienBusBarPersistance.Lire(parBusBar.ListeLienBusBar, parBusBar, baseCatalogue, cultureInfo);
				}

				parBusBar.EtatSauvegarde();
			}

			reader.Close();
		}

        /// <summary>
        /// Compléter l'ID d'un objet
        /// </summary>
        /// <param name="parBusBar">Objet à compléter</param>
        /// <param name="baseCatalogue">Base catalogue</param>
		public static void CompleterID(BusBar parBusBar, Database baseCatalogue)
		{
			// The ID is found by comparing the stored columns. If any field differs from the base,
			// no row comes back and the ID becomes -1, which Ecrire treats as "create".
			StringBuilder	sb = new StringBuilder("SELECT idBusBar "
				+ "FROM BusBar WHERE sysType = ");
			sb.Append(parBusBar.DonneesBusBar.Systeme);
			sb.Append(" ");
			sb.Append("AND barMounting = ");
			sb.Append(parBusBar.DonneesBusBar.MontageBarres);
			sb.Append(" ");
			sb.Append("AND heightBar = ");
			sb.Append(parBusBar.DonneesBusBar.HauteurBarres);
			sb.Append(" ");
			sb.Append("AND widthBar = ");
			sb.Append(parBusBar.DonneesBusBar.LargeurBarres);
			sb.Append(" ");
			sb.Append("AND poleNumber = ");
			sb.Append(parBusBar.DonneesBusBar.NbPole);
			sb.Append(" ");
			sb.Append("AND entraxe = ");
			sb.Append(parBusBar.DonneesBusBar.Entraxe);
			sb.Append(" ");
			sb.Append("AND widthBar = ");
			sb.Append(parBusBar.DonneesBusBar.LargeurBarres);
			sb.Append(" ");
			sb.Append("AND barByPole = ");
			sb.Append(parBusBar.DonneesBusBar.NbBarresParPole);
			sb.Append(" ");
			sb.Append("AND intensity = ");
			sb.Append(parBusBar.DonneesBusBar.Intensite);
			sb.Append(" ");
			sb.Append("AND panel = '");
			// Single quotes are doubled so a Vignette holding ' stays inside the SQL literal.
			// Vignette must not be null, because Replace is called on it.
			sb.Append(parBusBar.DonneesBusBar.Vignette.Replace("'", "''"));
			sb.Append("' ");
			sb.Append("AND encloseUsed = ");
			sb.Append(parBusBar.DonneesBusBar.EncloseUsed);
			sb.Append(" ");
			sb.Append("AND barType = ");
			sb.Append(parBusBar.DonneesBusBar.Type);

			AsaDataReader	reader = (AsaDataReader)baseCatalogue.ExecuteQuery(sb.ToString(), Database.returnType.DataReader);

			if (reader.Read())
			{
				parBusBar.DonneesBusBar.ID = (Int16)reader.GetValue(0);
			}
			else
			{
				// The ID is reset to -1 on no match, even if the caller had set one before.
				parBusBar.DonneesBusBar.ID = -1;
			}

			reader.Close();
		}


		/// <summary>
		/// Determiner le nouvel identifiant unique d'une base catalogue
		/// </summary>
		/// <param name="parBusbar">BusBar à traiter</param>
		/// <param name="baseCatalogue">Base catalogue</param>
		internal static void ObtenirNouvelID(BusBar parBusbar, Database baseCatalogue)
		{
			// On an empty table MAX returns NULL, which cannot be cast to Int16, so the first ID
			// is set to 1 without querying.
			if (ObtenirNombreElementsCatalogue(baseCatalogue) == 0)
			{	// Première insertion
				parBusbar.DonneesBusBar.ID = 1;
				return;
			}

			Int16 nouvelID = -1;

			string			stringSQL = "SELECT MAX(idBusBar) FROM BusBar";
			AsaDataReader	reader = (AsaDataReader)baseCatalogue.ExecuteQuery(stringSQL, Database.returnType.DataReader);
			if (reader.Read())
			{
				// Récupérer le plus grand ID présent dans la base
				nouvelID = (Int16)reader.GetValue(0);
				// The new ID is the current maximum plus one, so with IDs 1, 2 and 7 present the
				// new ID is 8. In the default unchecked context, a maximum of 32767 wraps to
				// -32768.
				nouvelID++;

				parBusbar.DonneesBusBar.ID = nouvelID;
			}
			reader.Close();
		}


		/// <summary>
		/// Se charge de créer les élements passées en paramètre
		/// </summary>
		/// <param name="parBusBar">BusBar à créer</param>
		/// <param name="parEcritureEtendue">Ecriture des objets lié.</param>
		/// <param name="baseCatalogue">Base à utiliser pour écrire l'objet</param>
		/// <param name="cultureInfo"></param>
		internal static void Creer(BusBar parBusBar, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// The ID must be set before the INSERT is built, since it is the first value written.
			ObtenirNouvelID(parBusBar, baseCatalogue);

			StringBuilder	sb = new StringBuilder("INSERT INTO BusBar "
				+ "(idBusBar, sysType, barMounting, heightBar, widthBar, poleNumber, entraxe, barByPole, intensity, panel, encloseUsed, barType) "
				+ "VALUES (");
			sb.Append(parBusBar.DonneesBusBar.ID);
			sb.Append(", ");
			sb.Append(parBusBar.DonneesBusBar.Systeme);
			sb.Append(", ");
			sb.Append(parBusBar.DonneesBusBar.MontageBarres);
			sb.Append(", ");
			sb.Append(parBusBar.DonneesBusBar.HauteurBarres);
			sb.Append(", ");
			sb.Append(parBusBar.DonneesBusBar.LargeurBarres);
			sb.Append(", ");
			sb.Append(parBusBar.DonneesBusBar.NbPole);
			sb.Append(", ");
			sb.Append(parBusBar.DonneesBusBar.Entraxe);
			sb.Append(", ");
			sb.Append(parBusBar.DonneesBusBar.NbBarresParPole);
			sb.Append(", ");
			sb.Append(parBusBar.DonneesBusBar.Intensite);
			sb.Append(", '");
			sb.Append(parBusBar.DonneesBusBar.Vignette.Replace("'", "''"));
			sb.Append("', ");
			sb.Append(parBusBar.DonneesBusBar.EncloseUsed);
			sb.Append(", ");
			sb.Append(parBusBar.DonneesBusBar.Type);
			sb.Append(")");

			baseCatalogue.Insert(sb.ToString());


			// Links are written only when asked and only if a list has been loaded. A null list is
			// skipped.
			if (parEcritureEtendue && parBusBar.ListeLienBusBar != null)
			{
				foreach (LienBusBar lien in parBusBar.ListeLienBusBar)
				{
					AdLienBusBarPersistance.Ecrire(lien, baseCatalogue, cultureInfo);
				}
			}


			// The object is marked saved after the insert, so later reads of it skip the base.
			parBusBar.EtatSauvegarde();
		}

		/// <summary>
		/// Se charge de modifier les données d'un objet en base catalogue
		/// </summary>
		/// <param name="parBusBar">BusBar à modifier</param>
		/// <param name="parEcritureEtendue">Ecriture des objets lié.</param>
		/// <param name="baseCatalogue">Base à utiliser pour écrire l'objet</param>
		/// <param name="cultureInfo"></param>
		internal static void Modifier(BusBar parBusBar, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Updating needs the row ID, and -1 means the object was not found in the base.
			if (parBusBar.DonneesBusBar.ID == -1)
			{
				throw new IDNonDefiniException("parBusBar.DonneesBusBar.ID = -1");
			}

			StringBuilder	sb = new StringBuilder("UPDATE BusBar SET "
				+ "sysType = ");
			sb.Append(parBusBar.DonneesBusBar.Systeme);
			sb.Append(", ");
			sb.Append("barMounting = ");
			sb.Append(parBusBar.DonneesBusBar.MontageBarres);
			sb.Append(", ");
			sb.Append("heightBar = ");
			sb.Append(parBusBar.DonneesBusBar.HauteurBarres);
			sb.Append(", ");
			sb.Append("widthBar = ");
			sb.Append(parBusBar.DonneesBusBar.LargeurBarres);
			sb.Append(", ");
			sb.Append("poleNumber = ");
			sb.Append(parBusBar.DonneesBusBar.NbPole);
			sb.Append(", ");
			sb.Append("entraxe = ");
			sb.Append(parBusBar.DonneesBusBar.Entraxe);
			sb.Append(", ");
			sb.Append("barByPole = ");
			sb.Append(parBusBar.DonneesBusBar.NbBarresParPole);
			sb.Append(", ");
			sb.Append("intensity = ");
			sb.Append(parBusBar.DonneesBusBar.Intensite);
			sb.Append(", ");
			sb.Append("panel = '");
			sb.Append(parBusBar.DonneesBusBar.Vignette.Replace("'", "''"));
			sb.Append("', ");
			sb.Append("encloseUsed = ");
			sb.Append(parBusBar.DonneesBusBar.EncloseUsed);
			sb.Append(", ");
			sb.Append("barType = ");
			sb.Append(parBusBar.DonneesBusBar.Type);
			sb.Append(" ");
			sb.Append("WHERE idBusBar = ");
			sb.Append(parBusBar.DonneesBusBar.ID);

			baseCatalogue.Update(sb.ToString());

			if (parEcritureEtendue && parBusBar.ListeLienBusBar != null)
			{
				foreach (LienBusBar lien in parBusBar.ListeLienBusBar)
				{
					AdLienBusBarPersistance.Ecrire(lien, baseCatalogue, cultureInfo);
				}
			}

			parBusBar.EtatSauvegarde();
		}

		/// <summary>
		/// Se charge de supprimer les données d'un objet en base catalogue
		/// </summary>
		/// <param name="parBusBar">BusBar à supprimer</param>
		/// <param name="parEcritureEtendue">Ecriture des objets lié.</param>
		/// <param name="baseCatalogue">Base à utiliser pour écrire l'objet</param>
		/// <param name="cultureInfo"></param>
		internal static void Supprimer(BusBar parBusBar, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Deleting needs the row ID, and -1 means the object was not found in the base.
			if (parBusBar.DonneesBusBar.ID == -1)
			{
				throw new IDNonDefiniException("parBusBar.DonneesBusBar.ID = -1");
			}

			if (parEcritureEtendue && parBusBar.ListeLienBusBar != null)
			{
				foreach (LienBusBar lien in parBusBar.ListeLienBusBar)
				{
					AdLienBusBarPersistance.Ecrire(lien, baseCatalogue, cultureInfo);
				}
			}

			string		stringSQL = "DELETE FROM BusBar WHERE idBusbar = " + parBusBar.DonneesBusBar.ID;

			baseCatalogue.Delete(stringSQL);

			// The object is marked deleted, not saved, after the row is removed.
			parBusBar.EtatSupprime();
		}

		/// <summary>
		/// Se charge de supprimer toutes les données de la table BusBar de la base catalogue
		/// </summary>
		/// <param name="parEcritureEtendue">Ecriture des objets lié.</param>
		/// <param name="baseCatalogue">Base à utiliser pour écrire l'objet</param>
		/// <param name="cultureInfo"></param>
		public static void SupprimerTout(bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			String		stringSQL = "DELETE FROM BusBar";
			
			// This empties the whole table. The m_busBarTable cache is not cleared, so cached
			// objects keep their old IDs and states.
			baseCatalogue.Delete(stringSQL);

			// Supprimer les liaisons
			if (parEcritureEtendue)
			{
				// Each linked table is emptied with false passed as its own extended flag.
				ADBusBarMecPersistance.SupprimerTout(false, baseCatalogue, cultureInfo);
				AdLienBusBarPersistance.SupprimerTout(false, baseCatalogue, cultureInfo);
				ADBusBarIccPersistance.SupprimerTout(false, baseCatalogue, cultureInfo);
			}
		}
		#endregion


		#region Fonctions pubiques
		/// <summary>
		/// Met à jour les données BusBar en base catalogue
		/// </summary>
		/// <param name="parBusBar">Objet à écrire en base catalogue</param>
		/// <param name="parEcritureEtendue">Ecriture des objets lié.</param>
		/// <param name="baseCatalogue">Base à utiliser pour écrire l'objet</param>
		/// <param name="cultureInfo"></param>
		public static void Ecrire(BusBar parBusBar, bool parEcritureEtendue, Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Compléter l'objet qui peut avoir besoin de son ID
			CompleterID(parBusBar, baseCatalogue);

			// CompleterID always runs first and replaces any ID the caller set with the one found
			// in the base. A found row is deleted if the object is marked for deletion, and
			// modified otherwise.
			if (parBusBar.DonneesBusBar.ID != -1)
			{	// L'objet existe
				if (parBusBar.IsEtatASupprimer())
				{
					Supprimer(parBusBar, parEcritureEtendue, baseCatalogue, cultureInfo);
				}
				else
				{
					Modifier(parBusBar, parEcritureEtendue, baseCatalogue, cultureInfo);
				}
			}
			else
			{	// L'objet de existe pas
				// With no matching row, a new row with a fresh ID is inserted.
				Creer(parBusBar, parEcritureEtendue, baseCatalogue, cultureInfo);
			}
		}


		/// <summary>
		/// Retourne le nombre d'élement dans la base catalogue
		/// </summary>
		/// <param name="baseCatalogue">Base catalogue</param>
		public static int ObtenirNombreElementsCatalogue(Database baseCatalogue)
		{
			int	nbBusbars = 0;

			string	stringSQL = "SELECT Count(*) FROM BusBar";

			AsaDataReader	reader = (AsaDataReader)baseCatalogue.ExecuteQuery(stringSQL, Database.returnType.DataReader);

			// The count is 0 when no row is read.
			if (reader.Read())
			{
				nbBusbars = (int)reader.GetValue(0);
			}
			reader.Close();

			return nbBusbars;
		}
		#endregion

	}
}
