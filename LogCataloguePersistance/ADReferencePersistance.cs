/*
 * Reads catalogue references from a SQL Anywhere database through the iAnywhere AsaClient reader
 * and fills LogCatalogue.Reference objects with their row data, related objects and characteristic
 * values. It also counts or lists references that match search text or behaviour names, and builds
 * the composition of "-GrpFict" references. Every listing overload gets its instance from the
 * shared cache in GetReference and then calls the single-reference Lire, which skips the database
 * when the instance was already saved at the requested level of detail. Two static tables shared
 * by all threads hold the cached instances and the IDs whose characteristics were loaded. SQL text
 * is built by concatenation, with single quotes doubled in the values.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Threading;

using LogCatalogue;
using LogASA;
using LogBase;
using LogPreference.Metier;
using iAnywhere.Data.AsaClient;

namespace LogCataloguePersistance
{
	/// <summary>
	/// Static class, so both tables below live for the whole process and are shared by every caller
	/// and thread.
	/// </summary>
	public static class ADReferencePersistance
	{
		/// <summary>
		/// Maps a short reference ID to its single Reference instance. GetReference adds entries on
		/// demand and no method here removes them, so repeated reads of an ID reuse and refresh the
		/// same object.
		/// </summary>
		static Hashtable m_referencesTable = new Hashtable();
		/// <summary>
		/// Holds the IDs whose six characteristic lists have been loaded. The stored value is
		/// always true, and only the presence of the key is tested, at the top of the
		/// single-reference Lire.
		/// </summary>
		static Hashtable m_caracteristiquesLues = new Hashtable();

		/// <summary>
		/// Doubles single quotes so a value can sit inside a '...' SQL literal, for example l'arc
		/// becomes l''arc. A null value stays null, and concatenating it into the query gives an
		/// empty literal ''.
		/// </summary>
		static string EchapperTexte(string texte)
		{
			return texte == null ? null : texte.Replace("'", "''");
		}

		/// <summary>
		/// Returns the cached instance for the ID, or creates one that holds only that ID and
		/// caches it. The lock makes two threads asking for the same new ID get the same object. A
		/// new instance is not loaded here, so callers follow this with Lire.
		/// </summary>
		public static LogCatalogue.Reference GetReference(short idReference)
		{
			LogCatalogue.Reference reference;
			lock(m_referencesTable.SyncRoot)
			{
				reference = m_referencesTable[idReference] as LogCatalogue.Reference;
				if ( reference == null)
				{
					reference = new LogCatalogue.Reference();
					reference.DonneesReference.IDReference = idReference;
					m_referencesTable.Add(idReference, reference);
				}
				return reference;
			}
		}

		/// <summary>
		/// Loads one reference from its Ref row, then loads its catalogue, category and family. On
		/// request it also loads the extended data (behaviours, documents, links) and the
		/// characteristic values filtered by parListeModel. Returns false only when no Ref row has
		/// the ID.
		/// </summary>
		public static bool Lire(LogCatalogue.Reference parReference, LogCatalogue.ListeModel parListeModel, bool parLectureEtendue, bool parLectureCaracteristiques, LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Skips the query when the instance is already saved and holds enough detail. Extended
			// data must have been read before, or not be asked for now. Characteristics must not
			// be asked for, or already be marked for this ID. Example: after a read with (false,
			// true), a call with (true, false) reads again because LectureEtendue is false.
			if (parReference.IsEtatSauvegarde()&& (parReference.LectureEtendue || !parLectureEtendue) && (!parLectureCaracteristiques || m_caracteristiquesLues.ContainsKey(parReference.DonneesReference.IDReference)))
			{
				return true;
			}

			// Set before the query so that the cache test above sees the level requested on the
			// next call.
			parReference.LectureEtendue = parLectureEtendue;

			// The column order fixes the GetValue indexes 0 to 19 used below, so a change to this
			// list must be matched there. STRING() returns the price as text so it can be parsed
			// with culture handling at index 11.
			string requete = "SELECT nIdRef, szRef, szLocalRef, szRefLabel, lRefEan, lRefEanBase, nIdBehGrp, nIdBehFamPro, nIdCateg, " +
				"nNbPackage, szPictureFileName, STRING( nSalesPrice ), nUnit, nRefType, nIdCat, szDrawingFileName, nIdSisterRef, " +
				"szImageFileName, nNbHalfModules, nIdFamily " +
				"FROM Ref WHERE nIdRef = " + parReference.DonneesReference.IDReference.ToString();

			// The DataReader return type gives an AsaDataReader. It must be closed on every path,
			// because the related reads below issue their own queries on the same database.
			AsaDataReader resultat = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);
			if (resultat.Read())
			{
				// Indexes 0, 1, 3, 12, 13, 14 and 16 are cast with no DBNull test, so those
				// columns must never be NULL. Every other column is assigned only when not NULL,
				// and otherwise keeps its current value.
				parReference.DonneesReference.IDReference = (short)resultat.GetValue(0);
				parReference.DonneesReference.Reference = (string)resultat.GetValue(1);
				if (resultat.GetValue(2) != System.DBNull.Value)
				{
					parReference.DonneesReference.ReferenceLocale = (string)resultat.GetValue(2);
				}
				parReference.DonneesReference.Libelle = (string)resultat.GetValue(3);
				if (resultat.GetValue(4) != System.DBNull.Value)
				{
					// The integer is zero-padded to at least six digits, for example 1234 becomes
					// "001234". Longer values keep all their digits.
					parReference.DonneesReference.CodeProduit = ((int)resultat.GetValue(4)).ToString("d6");
				}
				if (resultat.GetValue(5) != System.DBNull.Value)
				{
					parReference.DonneesReference.CodeFabriquant = ((int)resultat.GetValue(5)).ToString("d6");
				}
				if (resultat.GetValue(6) != System.DBNull.Value)
				{
					parReference.DonneesReference.IDBehGrp = (short)resultat.GetValue(6);
				}
				if (resultat.GetValue(7) != System.DBNull.Value)
				{
					parReference.DonneesReference.IDBehFamPro = (short)resultat.GetValue(7);
				}
				if (resultat.GetValue(8) != System.DBNull.Value)
				{
					parReference.DonneesReference.IDCateg = (short)resultat.GetValue(8);
				}
				if (resultat.GetValue(9) != System.DBNull.Value)
				{
					// The column is read as a short and widened to int.
					parReference.DonneesReference.QteEmballage = Convert.ToInt32((short)resultat.GetValue(9));
				}
				if (resultat.GetValue(10) != System.DBNull.Value)
				{
					parReference.DonneesReference.FichierPicture = (string)resultat.GetValue(10);
				}
				if (resultat.GetValue(11) != System.DBNull.Value)
				{
					// Either a dot or a comma in the price text becomes the culture's decimal
					// separator, so both forms parse. Example with fr-FR: "12.50" becomes "12,50",
					// which parses to 12.5.
					string prix = (string)resultat.GetValue(11);
					// With no culture given, the current thread culture is used both to rewrite
					// the separator and to parse.
					if (cultureInfo == null)
					{
						cultureInfo = Thread.CurrentThread.CurrentCulture;
					}
					prix = prix.Replace(".", cultureInfo.NumberFormat.NumberDecimalSeparator);
					prix = prix.Replace(",", cultureInfo.NumberFormat.NumberDecimalSeparator);
					parReference.DonneesReference.Prix = Convert.ToDouble(prix, cultureInfo);
				}
				parReference.DonneesReference.Unite = (short)resultat.GetValue(12);
				parReference.DonneesReference.RefType = (short)resultat.GetValue(13);
				parReference.DonneesReference.IDCatalogue = (short)resultat.GetValue(14);
				if (resultat.GetValue(15) != System.DBNull.Value)
				{
					parReference.DonneesReference.FichierDrawing = (string)resultat.GetValue(15);
				}
				parReference.DonneesReference.IDSisterRef = (short)resultat.GetValue(16);
				if (resultat.GetValue(17) != System.DBNull.Value)
				{
					parReference.DonneesReference.FichierImage = (string)resultat.GetValue(17);
				}
				if (resultat.GetValue(18) != System.DBNull.Value)
				{
             parReference.DonneesReference.NbDemiModules = (short)resultat.GetValue(18);
				}
				if (resultat.GetValue(19) != System.DBNull.Value)
				{
					parReference.DonneesReference.IDFamily = (short)resultat.GetValue(19);
				}

				// Closed before the related reads, which run their own queries.
				resultat.Close();

				// An ID of -1 means no link. Each linked object comes from its own persistence
				// class's Get method and is then read, so the reference points at whatever
				// instance that method returns.
				if (parReference.DonneesReference.IDCatalogue != -1)
				{
					parReference.Catalogue = ADCataloguePersistance.GetCatalogue(parReference.DonneesReference.IDCatalogue);
					ADCataloguePersistance.Lire(parReference.Catalogue, baseCatalogue);
				}

				if (parReference.DonneesReference.IDCateg != -1)
				{
					parReference.Categorie = ADCategoriePersistance.GetCategorie(parReference.DonneesReference.IDCateg);
					ADCategoriePersistance.Lire(parReference.Categorie, baseCatalogue);
				}

				if (parReference.DonneesReference.IDFamily != -1)
				{
					parReference.Famille = ADFamillePersistance.GetFamille(parReference.DonneesReference.IDFamily);
					ADFamillePersistance.Lire(parReference.Famille, baseCatalogue);
				}

				// The behaviour terms loaded here (ListeBehTerm) drive the type flags set after
				// the characteristics. Without an extended read those flags are not derived.
				if (parLectureEtendue)
				{
					// Lecture de la liste des références associées
					parReference.LienSymbolNewRef = ADLienSymbolNewRefPersistance.Lire(parReference, baseCatalogue, cultureInfo);

					// Lecture de la liste de documents techniques publiés
					ADTechDocRefPersistance.Lire(parReference.ListeTechDoc, parReference, baseCatalogue, cultureInfo);

					// The behaviour group and its terms are loaded only when the reference has a
					// group ID other than -1.
					if (parReference.DonneesReference.IDBehGrp != -1)
					{
						parReference.BehGrp = ADBehGrpPersistance.GetBehavGrp(parReference.DonneesReference.IDBehGrp);
						ADBehGrpPersistance.Lire(parReference.BehGrp, baseCatalogue, cultureInfo);
						ADBehTermPersistance.Lire(parReference.ListeBehTerm, parReference.BehGrp, baseCatalogue, cultureInfo);
					}

					// Lecture de l'instance des comportements families
					if (parReference.DonneesReference.IDBehFamPro != -1)
					{
						parReference.BehFamPro = ADBehFamPersistance.GetBehavFam(parReference.DonneesReference.IDBehFamPro);
						ADBehFamPersistance.Lire(parReference.BehFamPro, baseCatalogue);
						ADBehFamCompPersistance.Lire(parReference.ListeBehFamComp, parReference.BehFamPro, baseCatalogue, cultureInfo);
					}

					// Lecture de la liste des instances des comportements families
					ADBehFamAccessPersistance.Lire(parReference.ListeBehFamAccess, parReference, baseCatalogue, cultureInfo);

					// Lecture de la liste des liens gammes / références constructeurs
					ADLienGammeRefPersistance.Lire(parReference.ListeLienGammeRef, parReference, baseCatalogue, cultureInfo);
				}
				// For each value kind, the models of that type are filtered from parListeModel
				// into listeSmall1, which is passed to the matching reader. When parListeModel is
				// null the list stays empty for every reader; what an empty list means is up to
				// each reader.
				if (parLectureCaracteristiques)
				{
					// Modèles Small1
					LogCatalogue.ListeModel listeSmall1 = new LogCatalogue.ListeModel();
					// listeSmall1 is reused for all six readers, which is why each filter starts
					// with Clear.
					if (parListeModel != null)
					{
						listeSmall1.Clear();
						foreach (LogCatalogue.Model model in parListeModel)
						{
							if (model.Type == TypeModele.Short)
							{
								listeSmall1.Add(model);
							}
						}
					}
					// Plain Short-type models, whatever their TypeSpecial.
					ADDatSmall1Persistance.Lire(parReference.ListeDatSmall1, parReference, listeSmall1, baseCatalogue, cultureInfo);

					// Modèles Small1 spéciaux des listes
					if (parListeModel != null)
					{
						listeSmall1.Clear();
						foreach (LogCatalogue.Model model in parListeModel)
						{
							if (model.Type == TypeModele.Short)
							{
								// Keeps only the Short models whose TypeSpecial is Liste, for the
								// list-valued reader.
								if (model.TypeSpecial == TypeSpecialModele.Liste || model.TypeSpecial == TypeSpecialModele.Liste || model.TypeSpecial == TypeSpecialModele.Liste || model.TypeSpecial == TypeSpecialModele.Liste)
								{
									listeSmall1.Add(model);
								}
							}
						}
					}
					ADDatLstSmall1Persistance.Lire(parReference.ListeDatLstSmall1, parReference, listeSmall1, baseCatalogue, cultureInfo);

					// Modèles List1
					if (parListeModel != null)
					{
						listeSmall1.Clear();
						foreach (LogCatalogue.Model model in parListeModel)
						{
							// Long-type models go to the Long1 reader.
							if (model.Type == TypeModele.Long)
							{
								listeSmall1.Add(model);
							}
						}
					}
					ADDatLong1Persistance.Lire(parReference.ListeDatLong1, parReference, listeSmall1, baseCatalogue, cultureInfo);

					// Modèles String1
					if (parListeModel != null)
					{
						listeSmall1.Clear();
						foreach (LogCatalogue.Model model in parListeModel)
						{
							// Chaine-type models go to the String1 reader; the next filter keeps
							// only those marked Liste.
							if (model.Type == TypeModele.Chaine)
							{
								listeSmall1.Add(model);
							}
						}
					}
					ADDatString1Persistance.Lire(parReference.ListeDatString1, parReference, listeSmall1, baseCatalogue, cultureInfo);

					// Modèles String1 spéciaux des listes
					if (parListeModel != null)
					{
						listeSmall1.Clear();
						foreach (LogCatalogue.Model model in parListeModel)
						{
							if (model.Type == TypeModele.Chaine)
							{
								if (model.TypeSpecial == TypeSpecialModele.Liste || model.TypeSpecial == TypeSpecialModele.Liste || model.TypeSpecial == TypeSpecialModele.Liste || model.TypeSpecial == TypeSpecialModele.Liste)
								{
									listeSmall1.Add(model);
								}
							}
						}
					}
					ADDatLstString1Persistance.Lire(parReference.ListeDatLstString1, parReference, listeSmall1, baseCatalogue, cultureInfo);

					// Modèles Real1
					if (parListeModel != null)
					{
						listeSmall1.Clear();
						foreach (LogCatalogue.Model model in parListeModel)
						{
							// Float-type models go to the Real1 reader; the next filter keeps only
							// those marked Liste.
							if (model.Type == TypeModele.Float)
							{
								listeSmall1.Add(model);
							}
						}
					}
					ADDatReal1Persistance.Lire(parReference.ListeDatReal1, parReference, listeSmall1, baseCatalogue, cultureInfo);

					// Modèles Real1 spéciaux des listes
					if (parListeModel != null)
					{
						listeSmall1.Clear();
						foreach (LogCatalogue.Model model in parListeModel)
						{
							if (model.Type == TypeModele.Float)
							{
								if (model.TypeSpecial == TypeSpecialModele.Liste || model.TypeSpecial == TypeSpecialModele.Liste || model.TypeSpecial == TypeSpecialModele.Liste || model.TypeSpecial == TypeSpecialModele.Liste)
								{
									listeSmall1.Add(model);
								}
							}
						}
					}
					ADDatLstReal1Persistance.Lire(parReference.ListeDatLstReal1, parReference, listeSmall1, baseCatalogue, cultureInfo);
					// Marked only after all six readers return. If one of them throws, the ID
					// stays unmarked and a later call loads the characteristics again.
					lock(m_caracteristiquesLues.SyncRoot)
					{
						m_caracteristiquesLues[parReference.DonneesReference.IDReference] = true;
					}
				}

				// Derives TypeReference flags from the behaviour term names and sets QuantitePoste
				// from the "-NbModUT" Small1 value. That value is in ListeDatSmall1 only if
				// characteristics were read, so otherwise modele is null and QuantitePoste is left
				// unchanged.
				if (parLectureEtendue)
				{
					DatSmall1 modele;
					// The model is looked up by name and read to get its ID, which is the key for
					// searching the Small1 values.
					Model infoModele = ADModelPersistance.GetModelByName("-NbModUT");
					ADModelPersistance.Lire(infoModele, baseCatalogue);
					modele = parReference.ListeDatSmall1.Rechercher(infoModele.DonneesModel.ID);

					// Each matching term ORs its flag into Type, so a reference with several of
					// these terms gets several flags. Type is not reset first, so flags set by an
					// earlier read stay. QuantitePoste is half the stored value, for example 4
					// gives 2.0.
					foreach (BehTerm behterm in parReference.ListeBehTerm)
					{
						if (behterm.Behav.DonneesBehav.Nom == "-PlaqueUT")
						{
							parReference.DonneesReference.Type = parReference.DonneesReference.Type | Convert.ToInt32(TypeReference.Plaque);

							if (modele != null)
							{
								parReference.QuantitePoste = Convert.ToDouble(modele.DonneesDatSmall1.Valeur) / 2;
							}
						}
						else if (behterm.Behav.DonneesBehav.Nom == "-MecanUT")
						{
							parReference.DonneesReference.Type = parReference.DonneesReference.Type | Convert.ToInt32(TypeReference.Mecanisme);

							if (modele != null)
							{
								parReference.QuantitePoste = Convert.ToDouble(modele.DonneesDatSmall1.Valeur) / 2;
							}
						}
						else if (behterm.Behav.DonneesBehav.Nom == "-EnjolivU")
						{
							parReference.DonneesReference.Type = parReference.DonneesReference.Type | Convert.ToInt32(TypeReference.Enjoliveur);
						}
						else if (behterm.Behav.DonneesBehav.Nom == "-SuppPl")
						{
							parReference.DonneesReference.Type = parReference.DonneesReference.Type | Convert.ToInt32(TypeReference.Support);

							if (modele != null)
							{
								parReference.QuantitePoste = Convert.ToDouble(modele.DonneesDatSmall1.Valeur) / 2;
							}
						}
						else if (behterm.Behav.DonneesBehav.Nom == "-Griffe")
						{
							parReference.DonneesReference.Type = parReference.DonneesReference.Type | Convert.ToInt32(TypeReference.Griffe);
						}
					}
				}

				// This saved state, together with LectureEtendue, is what the skip test at the top
				// of the method checks.
				parReference.EtatSauvegarde();
				parReference.Source = TypeSource.Catalogue;
			}
			else
			{
				// With no row, the reference is left unsaved, so a later call queries again.
				resultat.Close();
				return false;
			}

			resultat.Close();

			return true;
		}

		/// <summary>
		/// Counts the references matching the criteria. If both Reference and ReferenceLocale are
		/// set, ReferenceLocale wins. Designation is used only when ReferenceLocale is not set, so
		/// Reference together with Designation searches the label. With none of the three flags, or
		/// no criteria, the result is 0.
		/// </summary>
		public static int Lire(ArrayList parListeCritere, TypeRecherche parTypeRecherche, LogASA.Database baseCatalogue)
		{
			if (parListeCritere == null || parListeCritere.Count == 0)
			{
				return 0;
			}

			int nombreReferences = 0;

			string requete = "";
			String partieCritere = "";
			if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Reference))
			{
				// Reference searches compare the column with its spaces removed against the
				// upper-cased criterion. Each criterion also has its spaces removed below, so "AB
				// 12" matches a stored "AB12".
				requete = "SELECT count(*) AS cpt FROM Ref WHERE replace(szRef, ' ', '') like upper(";
				partieCritere = " replace(szRef, ' ', '') like upper(";
			}

			if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.ReferenceLocale))
			{
				requete = "SELECT count(*) AS cpt FROM Ref WHERE replace(szLocalRef, ' ', '') like upper(";
				partieCritere = " replace(szLocalRef, ' ', '') like upper(";
			}
			// Attention il ne faut pas autoriser la recherche par les deux types de références en même temps
			else if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Designation))
			{
				// The label search opens a parenthesis that the last criterion closes.
				requete = "SELECT count( DISTINCT nIdRef ) FROM Ref WHERE ( szRefLabel LIKE ";
				partieCritere = " szRefLabel LIKE ";
			}

			// Example for Reference with Contient and criteria ["ab", "c*"]: the first criterion
			// gives like upper('%ab%'), and the last gives OR replace(szRef, ' ', '') like
			// upper('%c%%' ). Tous switches OR to AND, and Contient wraps each criterion in %.
			if (requete != "")
			{
				String operateur = " OR ";
				if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Tous))
				{
					operateur = " AND ";
				}

				String wildCard = "";
				if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Contient))
				{
					wildCard = "%";
				}

				string recherche = "";
				int compteur;

				// Traitement des critères de recherche sauf le dernier
				for (compteur = 0; compteur < parListeCritere.Count - 1; compteur++)
				{
					if (compteur > 0)
					{
						requete += operateur;
						requete += partieCritere;
					}

					recherche = (string)parListeCritere[compteur];
					// Quotes are doubled for the SQL literal. A user's * and ? become the SQL LIKE
					// wildcards % and _.
					recherche = recherche.Replace("'", "''");
					recherche = recherche.Replace("*", "%");
					recherche = recherche.Replace("?", "_");
					// A test that ends with "(" marks a reference search, which needs spaces
					// removed and its upper( closed.
					if (partieCritere.EndsWith("("))
					{
						recherche = recherche.Replace(" ", "");
					}
					requete += ("'" + wildCard + recherche + wildCard + "'" + (partieCritere.EndsWith("(") ? ")" : "")); // chaque critère de référence ferme son upper(
				}

				// Traitement du dernier critère
				if (parListeCritere.Count > 1)
				{
					requete += operateur;
					requete += partieCritere;
				}

				recherche = (string)parListeCritere[parListeCritere.Count - 1];
				recherche = recherche.Replace("'", "''");
				recherche = recherche.Replace("*", "%");
				recherche = recherche.Replace("?", "_");
				if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Reference) ||
					Convert.ToBoolean(parTypeRecherche & TypeRecherche.ReferenceLocale))
				{
					recherche = recherche.Replace(" ", "");
				}
				requete += ("'" + wildCard + recherche + wildCard + "' )");
			}

			if (requete != "")
			{
				AsaDataReader resultat = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);
				if (resultat.Read())
				{
					nombreReferences = (int)resultat.GetValue(0);
				}

				resultat.Close();
			}

			return nombreReferences;
		}

		/// <summary>
		/// Same count as the overload above, further limited to references whose behaviour group
		/// contains a term named parNomComportement. The count is taken over the joined Ref,
		/// BehTerm and Behav rows.
		/// </summary>
		public static int Lire(ArrayList parListeCritere, TypeRecherche parTypeRecherche, string parNomComportement, LogASA.Database baseCatalogue)
		{
			if (parListeCritere == null || parListeCritere.Count == 0)
			{
				return 0;
			}

			int nombreReferences = 0;

			string requete = "";
			String partieCritere = "";
			if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Reference))
			{
				// Reference searches here open an extra parenthesis, which the last criterion
				// closes by adding ")" when partieCritere ends with "(".
				requete = "SELECT count(*) AS cpt FROM Ref, BehTerm, Behav WHERE ( replace(szRef, ' ', '') like upper(";
				partieCritere = " replace(szRef, ' ', '') like upper(";
			}

			if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.ReferenceLocale))
			{
				requete = "SELECT count(*) AS cpt FROM Ref, BehTerm, Behav WHERE ( replace(szLocalRef, ' ', '') like upper(";
				partieCritere = " replace(szLocalRef, ' ', '') like upper(";
			}
			// Attention il ne faut pas autoriser la recherche par les deux types de références en même temps
			else if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Designation))
			{
				requete = "SELECT count( DISTINCT nIdRef ) FROM Ref, BehTerm, Behav WHERE ( szRefLabel LIKE ";
				partieCritere = " szRefLabel LIKE ";
			}

			if (requete != "")
			{
				String operateur = " OR ";
				if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Tous))
				{
					operateur = " AND ";
				}

				String wildCard = "";
				if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Contient))
				{
					wildCard = "%";
				}

				string recherche = "";
				int compteur;

				// Traitement des critères de recherche sauf le dernier
				for (compteur = 0; compteur < parListeCritere.Count - 1; compteur++)
				{
					if (compteur > 0)
					{
						requete += operateur;
						requete += partieCritere;
					}

					recherche = (string)parListeCritere[compteur];
					recherche = recherche.Replace("'", "''");
					recherche = recherche.Replace("*", "%");
					recherche = recherche.Replace("?", "_");
					if (partieCritere.EndsWith("("))
					{
						recherche = recherche.Replace(" ", "");
					}
					requete += ("'" + wildCard + recherche + wildCard + "'" + (partieCritere.EndsWith("(") ? ")" : "")); // chaque critère de référence ferme son upper(
				}

				// Traitement du dernier critère
				if (parListeCritere.Count > 1)
				{
					requete += operateur;
					requete += partieCritere;
				}

				recherche = (string)parListeCritere[parListeCritere.Count - 1];
				recherche = recherche.Replace("'", "''");
				recherche = recherche.Replace("*", "%");
				recherche = recherche.Replace("?", "_");
				if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Reference) ||
					Convert.ToBoolean(parTypeRecherche & TypeRecherche.ReferenceLocale))
				{
					recherche = recherche.Replace(" ", "");
				}
				requete += ("'" + wildCard + recherche + wildCard + "' )" + (partieCritere.EndsWith("(") ? ")" : ""));
			}

			if (requete != "")
			{
				// The join conditions and the behaviour name are added after all text criteria, so
				// they apply to the whole OR/AND group.
				requete = requete + "and Ref.nIdBehGrp = BehTerm.nidBehGrp and BehTerm.nIdBehav =Behav.nIdBehav and Behav.szBehavName = '"+ EchapperTexte(parNomComportement) +"'";
            }

			if (requete != "")
			{
				AsaDataReader resultat = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);
				if (resultat.Read())
				{
					nombreReferences = (int)resultat.GetValue(0);
				}

				resultat.Close();
			}

			return nombreReferences;
		}


		/// <summary>
		/// Fills parListe with the references matching the criteria, using the same flag priority
		/// and wildcard rules as the counting overloads. The select-list alias SANS_BLANC holds the
		/// column with spaces removed.
		/// </summary>
		public static void Lire(ListeReference parListe, ArrayList parListeCritere, TypeRecherche parTypeRecherche, LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (parListeCritere == null || parListeCritere.Count == 0)
			{
				return;
			}

			string requete = "";
			String partieCritere = "";
			if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Reference))
			{
				requete = "SELECT nIdRef, REPLACE(szRef, ' ', '') AS SANS_BLANC FROM Ref WHERE ( SANS_BLANC LIKE UPPER (";
				partieCritere = " SANS_BLANC LIKE UPPER (";
			}

			if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.ReferenceLocale))
			{
				requete = "SELECT nIdRef, REPLACE(szLocalRef, ' ', '') AS SANS_BLANC FROM Ref WHERE ( SANS_BLANC LIKE UPPER (";
				partieCritere = " SANS_BLANC LIKE UPPER (";
			}
				// Attention il ne faut pas autoriser la recherche par les deux types de références en même temps
			else if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Designation))
			{
				requete = "SELECT DISTINCT nIdRef FROM Ref WHERE ( szRefLabel LIKE ";
				partieCritere = " szRefLabel LIKE ";
			}

			if (requete != "")
			{
				String operateur = " OR ";
				if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Tous))
				{
					operateur = " AND ";
				}

				String wildCard = "";
				if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Contient))
				{
					wildCard = "%";
				}

				string recherche = "";
				int compteur;

				// Traitement des critères de recherche sauf le dernier
				for (compteur = 0; compteur < parListeCritere.Count - 1; compteur++)
				{
					if (compteur > 0)
					{
						requete += operateur;
						requete += partieCritere;
					}

					recherche = (string)parListeCritere[compteur];
					recherche = recherche.Replace("'", "''");
					recherche = recherche.Replace("*", "%");
					recherche = recherche.Replace("?", "_");
					if (partieCritere.EndsWith("("))
					{
						recherche = recherche.Replace(" ", "");
					}
					requete += ("'" + wildCard + recherche + wildCard +"'" + (partieCritere.EndsWith("(") ? ")" : "")); // chaque critère de référence ferme son upper(
				}

				// Traitement du dernier critère
				if (parListeCritere.Count > 1)
				{
					requete += operateur;
					requete += partieCritere;
				}

				recherche = (string)parListeCritere[parListeCritere.Count - 1];
				recherche = recherche.Replace("'", "''");
				recherche = recherche.Replace("*", "%");
				recherche = recherche.Replace("?", "_");
				if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Reference) ||
					Convert.ToBoolean(parTypeRecherche & TypeRecherche.ReferenceLocale))
				{
					recherche = recherche.Replace(" ", "");
					// For reference searches, the last criterion closes its UPPER( and the opening
					// parenthesis of the WHERE.
					requete += ("'" + wildCard + recherche + wildCard +"') )");
				}
				else
				{
					requete += ("'" + wildCard + recherche + wildCard +"' )");
				}
			}

			if (requete != "")
			{
				AsaDataReader resultat = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);
				while (resultat.Read())
				{
					// Each ID goes through the cache and is read with characteristics but no
					// extended data. A null model list is passed, so every characteristic reader
					// gets an empty model list.
					LogCatalogue.Reference reference = ADReferencePersistance.GetReference((short)resultat.GetValue(0));
					ADReferencePersistance.Lire(reference, null, false, true, baseCatalogue, cultureInfo);
					parListe.Add(reference);
				}

				resultat.Close();
			}
		}

		/// <summary>
		/// Same as the list overload above, further limited by the behaviour name through the
		/// BehTerm and Behav join added at the end.
		/// </summary>
		public static void Lire(ListeReference parListe, ArrayList parListeCritere, TypeRecherche parTypeRecherche, string parNomComportement, LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (parListeCritere == null || parListeCritere.Count == 0)
			{
				return;
			}

			string requete = "";
			String partieCritere = "";
			if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Reference))
			{
           requete = "SELECT nIdRef, REPLACE(szRef, ' ', '') AS SANS_BLANC FROM Ref, BehTerm, Behav WHERE ( SANS_BLANC LIKE UPPER (";
				partieCritere = " SANS_BLANC LIKE UPPER (";
			}

			if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.ReferenceLocale))
			{
				requete = "SELECT nIdRef, REPLACE(szLocalRef, ' ', '') AS SANS_BLANC FROM Ref, BehTerm, Behav WHERE ( SANS_BLANC LIKE UPPER (";
				partieCritere = " SANS_BLANC LIKE UPPER (";
			}
				// Attention il ne faut pas autoriser la recherche par les deux types de références en même temps
			else if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Designation))
			{
				requete = "SELECT DISTINCT nIdRef FROM Ref, BehTerm, Behav WHERE ( szRefLabel LIKE ";
				partieCritere = " szRefLabel LIKE ";
			}

			if (requete != "")
			{
				String operateur = " OR ";
				if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Tous))
				{
					operateur = " AND ";
				}

				String wildCard = "";
				if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Contient))
				{
					wildCard = "%";
				}

				string recherche = "";
				int compteur;

				// Traitement des critères de recherche sauf le dernier
				for (compteur = 0; compteur < parListeCritere.Count - 1; compteur++)
				{
					if (compteur > 0)
					{
						requete += operateur;
						requete += partieCritere;
					}

					recherche = (string)parListeCritere[compteur];
					recherche = recherche.Replace("'", "''");
					recherche = recherche.Replace("*", "%");
					recherche = recherche.Replace("?", "_");
					if (partieCritere.EndsWith("("))
					{
						recherche = recherche.Replace(" ", "");
					}
					requete += ("'" + wildCard + recherche + wildCard +"'" + (partieCritere.EndsWith("(") ? ")" : "")); // chaque critère de référence ferme son upper(
				}

				// Traitement du dernier critère
				if (parListeCritere.Count > 1)
				{
					requete += operateur;
					requete += partieCritere;
				}

				recherche = (string)parListeCritere[parListeCritere.Count - 1];
				recherche = recherche.Replace("'", "''");
				recherche = recherche.Replace("*", "%");
				recherche = recherche.Replace("?", "_");
				if (Convert.ToBoolean(parTypeRecherche & TypeRecherche.Reference) ||
					Convert.ToBoolean(parTypeRecherche & TypeRecherche.ReferenceLocale))
				{
					recherche = recherche.Replace(" ", "");
					requete += ("'" + wildCard + recherche + wildCard +"') )");
				}
				else
				{
					requete += ("'" + wildCard + recherche + wildCard +"' )");
				}
			}
			if (requete != "")
			{
				requete = requete + "and Ref.nIdBehGrp = BehTerm.nidBehGrp and BehTerm.nIdBehav =Behav.nIdBehav and Behav.szBehavName = '"+ EchapperTexte(parNomComportement) +"'";
			}
			if (requete != "")
			{
				AsaDataReader resultat = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);
				while (resultat.Read())
				{
					LogCatalogue.Reference reference = ADReferencePersistance.GetReference((short)resultat.GetValue(0));
					ADReferencePersistance.Lire(reference, null, false, true, baseCatalogue, cultureInfo);
					parListe.Add(reference);
				}

				resultat.Close();
			}
		}

		/// <summary>
		/// Lists the references linked to the given range that also carry the named behaviour, each
		/// read fully with extended data and characteristics.
		/// </summary>
		public static void Lire(ListeReference parListe, string parComportement, Gamme parGamme, LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			string requete = "SELECT Ref.nIdRef FROM Ref, LienGammeRefUT, GammeUT, BehTerm, Behav WHERE Ref.nIdRef = LienGammeRefUT.nIdRef AND LienGammeRefUT.nIdGamme = GammeUT.nIdGamme AND GammeUT.nIdGamme = " + parGamme.DonneesGamme.ID.ToString() + " AND Ref.nIdBehGrp = BehTerm.nIdBehGrp AND BehTerm.nIdBehav = Behav.nIdBehav AND Behav.szBehavName = '" + EchapperTexte(parComportement) + "'";

			AsaDataReader resultat = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);
			while (resultat.Read())
			{
				LogCatalogue.Reference reference = ADReferencePersistance.GetReference((short)resultat.GetValue(0));
				ADReferencePersistance.Lire(reference, null, true, true, baseCatalogue, cultureInfo);
				parListe.Add(reference);
			}

			resultat.Close();
		}

		/// <summary>
		/// Lists every reference whose behaviour group contains a term with the given name, at the
		/// requested level of detail.
		/// </summary>
		public static void Lire(ListeReference parListe, string parComportement, bool parLectureEtendue, bool parLectureCaracteristiques, LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			string requete = "SELECT Ref.nIdRef FROM Ref, BehTerm, Behav WHERE Ref.nIdBehGrp = BehTerm.nIdBehGrp AND BehTerm.nIdBehav = Behav.nIdBehav AND Behav.szBehavName = '" + EchapperTexte(parComportement) + "'";

			AsaDataReader resultat = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);
			while (resultat.Read())
			{
				LogCatalogue.Reference reference = ADReferencePersistance.GetReference((short)resultat.GetValue(0));
				ADReferencePersistance.Lire(reference, null, parLectureEtendue, parLectureCaracteristiques, baseCatalogue, cultureInfo);
				parListe.Add(reference);
			}

			resultat.Close();
		}

		/// <summary>
		/// Lists references that carry all the given behaviour names, by nesting one IN subquery
		/// per extra name. Example with ["A","B","C"]: ... = 'A' AND Ref.nIdRef IN ( ... = 'B' AND
		/// Ref.nIdRef IN ( ... = 'C' ) ). More than five names throw. An empty list fails at the
		/// index Count - 1.
		/// </summary>
		public static void Lire(ListeReference parListe, ArrayList parListeComportement, bool parLectureEtendue, bool parLectureCaracteristiques, LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			// Test du nombre de comportements passés en paramètre
			if (parListeComportement.Count > 5)
			{
				throw new ArgumentException("Le nombre d'éléments dans la liste de comportement est supérieur à 5");
			}

			string requete = "SELECT Ref.nIdRef FROM Ref, BehTerm, Behav WHERE Ref.nIdBehGrp = BehTerm.nIdBehGrp AND BehTerm.nIdBehav = Behav.nIdBehav AND Behav.szBehavName = ";
         string autreCritere = " AND Ref.nIdRef IN ( SELECT Ref.nIdRef FROM Ref, BehTerm, Behav WHERE Ref.nIdBehGrp = BehTerm.nIdBehGrp AND BehTerm.nIdBehav = Behav.nIdBehav AND Behav.szBehavName = ";

			String comportement = "";
			int compteur;

			// Traitement des critères de comportements sauf le dernier
			for (compteur = 0; compteur < parListeComportement.Count - 1; compteur++)
			{
				if (compteur > 0)
				{
					requete += autreCritere;
				}

				comportement = (string)parListeComportement[compteur];
				requete += ("'" + EchapperTexte(comportement) + "'");
			}

			// Traitement du dernier critère
			if (parListeComportement.Count > 1)
			{
				requete += autreCritere;
			}

			comportement = (string)parListeComportement[parListeComportement.Count - 1];
			requete += ("'" + EchapperTexte(comportement) + "'");

			// One closing parenthesis for each subquery opened, that is Count - 1 of them.
			for (compteur = 0; compteur < parListeComportement.Count - 1; compteur++)
			{
				requete += " ) ";
			}

			AsaDataReader resultat = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);
			while (resultat.Read())
			{
				LogCatalogue.Reference reference = ADReferencePersistance.GetReference((short)resultat.GetValue(0));
				ADReferencePersistance.Lire(reference, null, parLectureEtendue, parLectureCaracteristiques, baseCatalogue, cultureInfo);
				parListe.Add(reference);
			}

			resultat.Close();
		}

		/// <summary>
		/// Returns true when the reference's behaviour group has at least one term with the given
		/// name. It reads nothing into the reference.
		/// </summary>
		public static bool Lire(LogCatalogue.Reference parReference, string parComportement, LogASA.Database baseCatalogue)
		{
			bool resultatOperation = false;

			String requete;

			requete = "SELECT Ref.nIdRef FROM Ref, BehTerm, Behav WHERE Ref.nIdBehGrp = BehTerm.nIdBehGrp AND BehTerm.nIdBehav = Behav.nIdBehav AND Behav.szBehavName = '" + EchapperTexte(parComportement) + "' AND Ref.nIdRef = " + parReference.DonneesReference.IDReference;
			AsaDataReader resultat = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);
			if (resultat.Read())
			{
				resultatOperation = true;
			}

			resultat.Close();

			return resultatOperation;
		}

		/// <summary>
		/// Replaces the IDs held in the reference with IDs from this database. First the linked
		/// objects are resolved and their IDs copied in. Then the reference ID is found by its code
		/// and its catalogue's provider name. The reference ID becomes -1 when no row matches, or
		/// when EstAutreMateriel is true.
		/// </summary>
		public static void CompleterID(LogCatalogue.Reference parReference, LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			if (!parReference.EstAutreMateriel())
			{
				if (parReference.BehGrp != null)
				{
					ADBehGrpPersistance.CompleterID(parReference.BehGrp, baseCatalogue);
					parReference.DonneesReference.IDBehGrp = parReference.BehGrp.DonneesBehGrp.ID;
				}

				if (parReference.BehFamPro != null)
				{
					ADBehFamPersistance.CompleterID(parReference.BehFamPro, baseCatalogue);
					parReference.DonneesReference.IDBehFamPro = parReference.BehFamPro.DonneesBehFam.ID;
				}

				if (parReference.Categorie != null)
				{
					ADCategoriePersistance.CompleterID(parReference.Categorie, baseCatalogue);
					parReference.DonneesReference.IDCateg = parReference.Categorie.DonneesCategorie.ID;
				}

				if (parReference.Famille != null)
				{
					ADFamillePersistance.CompleterID(parReference.Famille, baseCatalogue);
					parReference.DonneesReference.IDFamily = parReference.Famille.DonneesFamille.IDFamily;
				}

				// Pour la référence, on utilise la référence et le constructeur pour être sur de déterminer l'ID à utiliser
				string requete = "SELECT Ref.nIdRef FROM Ref, Catalog WHERE Ref.nIdCat = Catalog.nIdCat AND Ref.szRef = '" + EchapperTexte(parReference.DonneesReference.Reference) + "' AND Catalog.szProviderName = '" + EchapperTexte(parReference.Catalogue.DonneesCatalogue.Constructeur) + "'";
				AsaDataReader resultat = (AsaDataReader)baseCatalogue.ExecuteQuery(requete, LogASA.Database.returnType.DataReader);
				if (resultat.Read())
				{
					parReference.DonneesReference.IDReference = (short)resultat.GetValue(0);
				}
				else
				{
					parReference.DonneesReference.IDReference = -1;
				}

				resultat.Close();
			}
			else
			{
				parReference.DonneesReference.IDReference = -1;
			}
		}

		/// <summary>
		/// Builds the list of component references for a reference that has the "-GrpFict"
		/// behaviour; any other reference leaves the list unchanged. The family and its accesses
		/// are loaded only if they are missing. Each family rule of type Egal adds, for each of its
		/// non-null behaviours Behav1 to Behav5, the first reference found among the accesses, with
		/// the rule's quantity.
		/// </summary>
		public static void GetComposition(ListeReferenceNomenclature parListeReference, LogCatalogue.Reference parReference, LogASA.Database baseCatalogue, CultureInfo cultureInfo)
		{
			// On vérifie si la référence est un groupe fictif
			if (ADReferencePersistance.Lire(parReference, "-GrpFict", baseCatalogue))
			{
				if (parReference.BehFamPro == null)
				{
					// Uses the IDBehFamPro already held in the reference data, so the reference
					// must have been read beforehand.
					parReference.BehFamPro = ADBehFamPersistance.GetBehavFam(parReference.DonneesReference.IDBehFamPro);
					ADBehFamPersistance.Lire(parReference.BehFamPro, baseCatalogue);
				}

				// Loaded only when empty, so accesses read by an earlier extended Lire are reused.
				if (parReference.ListeBehFamAccess.Count == 0)
				{
					ADBehFamAccessPersistance.Lire(parReference.ListeBehFamAccess, parReference.BehFamPro, false, false, baseCatalogue, cultureInfo);
				}

				if (parReference.ListeBehFamAccess.Count > 0)
				{
					ListeBehFamRule listeBehfamRule = new ListeBehFamRule();

					ADBehFamRulePersistance.Lire(listeBehfamRule, parReference.BehFamPro, baseCatalogue, cultureInfo);

					ListeReference listeReferences;
					ReferenceNomenclature referenceNomenclature;
					foreach (BehFamRule behFamRule in listeBehfamRule)
					{
						switch(behFamRule.RuleType)
						{
							// Each behaviour slot adds at most one entry, taken from index 0 of
							// listeReferences, and only when that list is not empty after the
							// lookup.
							case TypeRule.Egal :
								listeReferences = new ListeReference();
								ADBehFamAccessPersistance.GetReferences(listeReferences, parReference.ListeBehFamAccess, behFamRule.Behav1.DonneesBehav.Nom, baseCatalogue, cultureInfo);
								if (listeReferences.Count > 0)
								{
									referenceNomenclature = new ReferenceNomenclature();
									referenceNomenclature.Reference = listeReferences[0] as LogCatalogue.Reference;
									referenceNomenclature.Quantite = (int)behFamRule.DonneesBehFamRule.Quantite;
									parListeReference.Add(referenceNomenclature);
								}
								if (behFamRule.Behav2 != null)
								{
									ADBehFamAccessPersistance.GetReferences(listeReferences, parReference.ListeBehFamAccess, behFamRule.Behav2.DonneesBehav.Nom, baseCatalogue, cultureInfo);
									if (listeReferences.Count > 0)
									{
										referenceNomenclature = new ReferenceNomenclature();
										referenceNomenclature.Reference = listeReferences[0] as LogCatalogue.Reference;
										referenceNomenclature.Quantite = (int)behFamRule.DonneesBehFamRule.Quantite;
										parListeReference.Add(referenceNomenclature);
									}
								}
								if (behFamRule.Behav3 != null)
								{
									ADBehFamAccessPersistance.GetReferences(listeReferences, parReference.ListeBehFamAccess, behFamRule.Behav3.DonneesBehav.Nom, baseCatalogue, cultureInfo);
									if (listeReferences.Count > 0)
									{
										referenceNomenclature = new ReferenceNomenclature();
										referenceNomenclature.Reference = listeReferences[0] as LogCatalogue.Reference;
										referenceNomenclature.Quantite = (int)behFamRule.DonneesBehFamRule.Quantite;
										parListeReference.Add(referenceNomenclature);
									}
								}
								if (behFamRule.Behav4 != null)
								{
									ADBehFamAccessPersistance.GetReferences(listeReferences, parReference.ListeBehFamAccess, behFamRule.Behav4.DonneesBehav.Nom, baseCatalogue, cultureInfo);
									if (listeReferences.Count > 0)
									{
										referenceNomenclature = new ReferenceNomenclature();
										referenceNomenclature.Reference = listeReferences[0] as LogCatalogue.Reference;
										referenceNomenclature.Quantite = (int)behFamRule.DonneesBehFamRule.Quantite;
										parListeReference.Add(referenceNomenclature);
									}
								}
								if (behFamRule.Behav5 != null)
								{
									ADBehFamAccessPersistance.GetReferences(listeReferences, parReference.ListeBehFamAccess, behFamRule.Behav5.DonneesBehav.Nom, baseCatalogue, cultureInfo);
									if (listeReferences.Count > 0)
									{
										referenceNomenclature = new ReferenceNomenclature();
										referenceNomenclature.Reference = listeReferences[0] as LogCatalogue.Reference;
										referenceNomenclature.Quantite = (int)behFamRule.DonneesBehFamRule.Quantite;
										parListeReference.Add(referenceNomenclature);
									}
								}
								break;
							// The comparison rule types add no entries to the list.
							case TypeRule.InferieurOuEgal :
								break;
							case TypeRule.Inferieur :
								break;
							case TypeRule.SuperieurOuEgal :
								break;
							case TypeRule.Superieur :
								break;
						}
					}
				}
			}
		}
	}
}
