namespace LogADCatalogue
{
	/// <summary>
	///		 Classe ADLienMontageAppGammeUT
	/// </summary>
	public class ADLienMontageAppGammeUT
	{
		#region Attributs
		/// <summary>
		/// Référence sur la base du catalogue
		/// </summary>
		private LogASA.Database m_baseCatalogue;

		/// <summary>
		/// System.Globalization.CultureInfo
		/// </summary>
		private System.Globalization.CultureInfo m_cultureInfo;

		#endregion

		#region Constructeur

		/// <summary>
		/// The database and culture are passed on to every nested AD object created here, so linked
		/// reads share the same catalogue connection and culture.
		/// </summary>
		public ADLienMontageAppGammeUT(LogASA.Database parBaseCatalogue, System.Globalization.CultureInfo parCultureInfo)
		{
			m_baseCatalogue = parBaseCatalogue;
			m_cultureInfo   = parCultureInfo;
		}
		#endregion

		#region Méthodes

		#region Methode Lire

		/// <summary>
		/// Méthode Lire
		/// </summary>
		/// <param name="parId">   Identifiant du LienMontageAppGammeUT renseigné</param>
		///  <param name="parLectureEtendue">True si on charge les attributs "profonds"</param>
		/// <returns>Le LienMontageAppGammeUT renseigné(null s'il n'existe pas)</returns>
		public LogCatalogue.LienMontageAppGammeUT Lire(short parId, bool parLectureEtendue)
		{
			//Vérifier si le code est défini
			if (parId == -1)
			{
				// -1 is the "undefined id" marker used throughout, and reading with it throws
				// instead of returning null.
				throw new LogCatalogue.IDNonDefiniException("ADLienMontageAppGammeUT.Lire( short parId, bool parLectureEtendue ):parId = -1");
			}

			// The column list must keep the order expected by the common Lire.
			string requete = "SELECT nIdLienMontageAppGamme, nIdMontageApp, nIdGamme, szPictureMontageFileName FROM LienMontageAppGammeUT WHERE nIdLienMontageAppGamme = " + parId;

			// A null requester makes RecupererElementsLies read both the montage and the gamme by
			// id.
			return Lire(requete, null, parLectureEtendue);
		}

		/// <summary>
		/// Méthode Lire
		/// </summary>
		/// <param name="parLienTypeAppMontageGammeUT">   LienTypeAppMontageGammeUT dont on a le LienMontageAppGammeUT à lire</param>
		///  <param name="parLectureEtendue">True si on charge les attributs "profonds"</param>
		/// <returns>Le LienMontageAppGammeUT renseigné(null s'il n'existe pas)</returns>
		public LogCatalogue.LienMontageAppGammeUT Lire(LogCatalogue.LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT, bool parLectureEtendue)
		{
			//Vérifier si le code est défini
			if (parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme == -1)
			{
				throw new LogCatalogue.IDNonDefiniException("ADLienMontageAppGammeUT.Lire( LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT, bool parLectureEtendue ):parLienTypeAppMontageGammeUT = -1");
			}

			string requete = "SELECT nIdLienMontageAppGamme, nIdMontageApp, nIdGamme, szPictureMontageFileName FROM LienMontageAppGammeUT WHERE nIdLienMontageAppGamme = " + parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme.ToString();

			// The requester is passed on so RecupererElementsEtendus puts this very
			// LienTypeAppMontageGammeUT in the list instead of querying the child links again.
			return Lire(requete, parLienTypeAppMontageGammeUT, parLectureEtendue);
		}



		/// <summary>
		/// Méthode Lire
		/// </summary>
		/// <param name="parListe">Liste à remplir</param>
		/// <param name="parMontageAppUT">Le montage dont on veut ses liens MontageAppGammeUT</param>
		/// <param name="parLectureEtendue">True si on charge les attributs "profonds"</param>
		public void Lire(LogCatalogue.ListeLienMontageAppGammeUT parListe, LogCatalogue.MontageAppUT parMontageAppUT, bool parLectureEtendue)
		{
			// The montage is the requester, so it is attached directly and only the gamme is read
			// by id.
			string requete = "SELECT nIdLienMontageAppGamme, nIdMontageApp, nIdGamme, szPictureMontageFileName FROM LienMontageAppGammeUT WHERE nIdMontageApp = " + parMontageAppUT.DonneesMontageAppUT.nIdMontageApp;

			this.Lire(parListe, requete, parMontageAppUT, parLectureEtendue);
		}

		/// <summary>
		/// Méthode Lire
		/// </summary>
		/// <param name="parListe">Liste à remplir</param>
		/// <param name="parGamme">La gamme dont on veut ses liens MontageAppGammeUT</param>
		/// <param name="parLectureEtendue">True si on charge les attributs "profonds"</param>
		public void Lire(LogCatalogue.ListeLienMontageAppGammeUT parListe, LogCatalogue.Gamme parGamme, bool parLectureEtendue)
		{
			// A null gamme leaves the list untouched.
			if(parGamme != null)
			{
				//Requête SQL
				string requete = "SELECT nIdLienMontageAppGamme, LienMontageAppGammeUT.nIdMontageApp, nIdGamme, szPictureMontageFileName FROM LienMontageAppGammeUT, MontageAppUT WHERE nIdGamme = " + parGamme.DonneesGamme.ID + " AND LienMontageAppGammeUT.nIdMontageApp = MontageAppUT.nIdMontageApp ORDER BY MontageAppUT.nOrder";
				// MontageAppUT is joined only to sort by its nOrder. nIdMontageApp is qualified
				// because both tables carry it. Being an inner join, it skips links whose montage
				// row is missing.
				this.Lire( parListe, requete, parGamme, parLectureEtendue );
			}
		}

		/// <summary>
		/// Méthode Lire
		/// </summary>
		/// <param name="parGamme">   Gamme du LienMontageAppGammeUT</param>
		///	<param name="parMontageAppUT"> MontageAppUT </param>
		/// <param name="parLectureEtendue">True si on charge les attributs "profonds"</param>
		/// <returns>null s'il n'existe pas)</returns>
		public LogCatalogue.LienMontageAppGammeUT Lire(LogCatalogue.Gamme parGamme, LogCatalogue.MontageAppUT parMontageAppUT, bool parLectureEtendue)
		{
			//Requête SQL
			string requete = "SELECT nIdLienMontageAppGamme, nIdMontageApp, nIdGamme, szPictureMontageFileName FROM LienMontageAppGammeUT WHERE nIdMontageApp = " + parMontageAppUT.DonneesMontageAppUT.nIdMontageApp + " AND nIdGamme = " + parGamme.DonneesGamme.ID;

			// Returns null when no link joins this gamme and montage.
			return Lire(requete, null, parLectureEtendue);
		}

		/// <summary>
		/// Méthode Lire commune
		/// </summary>
		/// <param name="parRequete">Requête permettant de lire le LienMontageAppGammeUT</param>
		/// <param name="parElementDemandeur">Objet ayant demandé le chargement du LienMontageAppGammeUT</param>
		///  <param name="parLectureEtendue">True si on charge les attributs "profonds"</param>
		/// <returns>null si inexistant</returns>
		protected LogCatalogue.LienMontageAppGammeUT Lire(string parRequete, object parElementDemandeur, bool parLectureEtendue)
		{
			// The common reader reads columns by position: 0 = link id, 1 = montage id, 2 = gamme
			// id, 3 = file name. Every query passed in must keep that column order, and ids must
			// come back as smallint, or the Int16 casts throw InvalidCastException. A NULL column
			// leaves whatever the new object already holds for that field.
			LogCatalogue.LienMontageAppGammeUT lMontageAppMachine;

			//Lecture des données
			System.Data.IDataReader reader = (System.Data.IDataReader)m_baseCatalogue.ExecuteQuery(parRequete);

			//Détecter un enregistrement en lecture
			if(reader.Read())
			{
				//Création de l'objet LienMontageAppGammeUT
				lMontageAppMachine = new LogCatalogue.LienMontageAppGammeUT();

				//nIdLienMontageAppGamme ( smallint )
				if(reader.GetValue(0) != System.DBNull.Value)
					lMontageAppMachine.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme = (System.Int16)reader.GetValue(0);

				//nIdMontageApp ( smallint )
				if(reader.GetValue(1) != System.DBNull.Value)
					lMontageAppMachine.DonneesLienMontageAppGammeUT.nIdMontageApp = (System.Int16)reader.GetValue(1);

				//nIdGamme ( smallint )
				if(reader.GetValue(2) != System.DBNull.Value)
					lMontageAppMachine.DonneesLienMontageAppGammeUT.nIdGamme = (System.Int16)reader.GetValue(2);

				//szPictureMontageFileName ( VARCHAR )
				if(reader.GetValue(3) != System.DBNull.Value)
					lMontageAppMachine.DonneesLienMontageAppGammeUT.szPictureMontageFileName = (System.String)reader.GetValue(3);

				//On cherche les références des attributs profonds
				this.RecupererElementsLies(lMontageAppMachine, parElementDemandeur, parLectureEtendue);

				//Si on doit charger les attributs profonds
				if (parLectureEtendue)	
				{
					//On cherche les éléments étendus
					this.RecupererElementsEtendus(lMontageAppMachine, parElementDemandeur, parLectureEtendue);
				}
				//Fermeture du reader de lecture
				reader.Close();

				// Linked and extended elements are loaded before this reader is closed, so their
				// queries run while it is still open. Only the first row is used, even when the
				// query matches several rows.
				return lMontageAppMachine;
			}
			else
			{
				//Fermeture du reader de lecture
				reader.Close();

				// No matching row gives null, never an exception.
				return null;
			}
		}


		/// <summary>
		/// Méthode Lire commune
		/// </summary>
		/// <param name="parListe">Liste des lienMontageAppGammeUT</param>
		/// <param name="parRequete">Requête permettant de lire le LienMontageAppGammeUT</param>
		/// <param name="parElementDemandeur">Objet ayant demandé le chargement du LienMontageAppGammeUT</param>
		///  <param name="parLectureEtendue">True si on charge les attributs "profonds"</param>
		protected void Lire(LogCatalogue.ListeLienMontageAppGammeUT parListe, string parRequete, object parElementDemandeur, bool parLectureEtendue)
		{
			// Each row is appended as a new object. The list is not cleared first, and duplicates
			// are not filtered.
			LogCatalogue.LienMontageAppGammeUT lLienMontageAppGammeUT;

			//Lecture des données
			System.Data.IDataReader reader = (System.Data.IDataReader)m_baseCatalogue.ExecuteQuery(parRequete);
			//Détecter un enregistrement en lecture
			while(reader.Read())
			{
				//Création de l'objet LienMontageAppGammeUT
				lLienMontageAppGammeUT = new LogCatalogue.LienMontageAppGammeUT();

				//nIdLienMontageAppGammeUT ( smallint )
				if(reader.GetValue(0) != System.DBNull.Value)
					lLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme = (System.Int16)reader.GetValue(0);

				//nIdMontageApp ( smallint )
				if(reader.GetValue(1) != System.DBNull.Value)
					lLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdMontageApp = (System.Int16)reader.GetValue(1);

				//nIdGamme ( smallint )
				if(reader.GetValue(2) != System.DBNull.Value)
					lLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdGamme = (System.Int16)reader.GetValue(2);

				//szPictureMontageFileName ( VARCHAR )
				if(reader.GetValue(3) != System.DBNull.Value)
					lLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.szPictureMontageFileName = (System.String)reader.GetValue(3);

				//On cherche les références des attributs profonds
				this.RecupererElementsLies(lLienMontageAppGammeUT, parElementDemandeur, parLectureEtendue);

				//Si on doit charger les attributs profonds
				if (parLectureEtendue)	
				{
					//On cherche les éléments étendus
					this.RecupererElementsEtendus(lLienMontageAppGammeUT, parElementDemandeur, parLectureEtendue);
				}

				//Ajout à la liste
				parListe.Add(lLienMontageAppGammeUT);
			}

			//Fermeture du reader de lecture
			reader.Close();
		}

		/// <summary>
		/// Méthode permettant de lire les éléments liés (uniquement les id ont été lus)
		/// </summary>
		/// <param name="parElementLu">Elément qui vient d'être lu, et où les éléments liés sont à compléter</param>
		/// <param name="parElementDemandeur">Element ayant demandé le chargement des attributs liés(null si aucun)</param>
		/// <param name="parLectureEtendue">True si on doit aussi charger les éléments étendus</param>
		protected void RecupererElementsLies(LogCatalogue.LienMontageAppGammeUT parElementLu, object parElementDemandeur, bool parLectureEtendue)
		{
			// The requester decides which side is attached by reference and which is read from the
			// database. Linked reads are always non-extended (false), so the montage and gamme do
			// not load their own link lists. A read that finds nothing resets the id to -1, which
			// CompleterId and Ecrire then treat as unknown.
			ADGamme   lADGamme   = new ADGamme(m_baseCatalogue, m_cultureInfo);
			ADMontageAppUT lADMontageAppUT = new ADMontageAppUT(m_baseCatalogue, m_cultureInfo);
	
			//Si l'id de l'élément demandeur n'a pas été passé en paramètre
			if(parElementDemandeur == null)
			{
				//montageAppUT ( nIdMontageApp )
				//Si l'identifiant du montage est défini
				if(parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp != -1)
				{
					parElementLu.MontageAppUT = lADMontageAppUT.Lire( parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp, false);
					//si la lecture à échouée
					if(parElementLu.MontageAppUT == null)
						parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp = -1;
				}

				//gamme ( nIdGamme )
				//Si l'identifiant du gamme est défini
				if(parElementLu.DonneesLienMontageAppGammeUT.nIdGamme != -1)
				{
					parElementLu.GammeUT = lADGamme.Lire( parElementLu.DonneesLienMontageAppGammeUT.nIdGamme, false);
					//si la lecture à échouée
					if(parElementLu.GammeUT == null)
						parElementLu.DonneesLienMontageAppGammeUT.nIdGamme = -1;
				}
			}
			else
			{
				//Si le demandeur est le montage
				if(parElementDemandeur.GetType() == typeof(LogCatalogue.MontageAppUT))
				{
					// The requesting montage is attached as it is, and its id is not compared with
					// the nIdMontageApp just read.
					parElementLu.MontageAppUT = (parElementDemandeur as LogCatalogue.MontageAppUT);
					//Si l'identifiant du gamme est défini
					if(parElementLu.DonneesLienMontageAppGammeUT.nIdGamme != -1)
					{
						parElementLu.GammeUT = lADGamme.Lire(parElementLu.DonneesLienMontageAppGammeUT.nIdGamme, false);
						//si la lecture à échouée
						if(parElementLu.GammeUT == null)
							parElementLu.DonneesLienMontageAppGammeUT.nIdGamme = -1;
					}
				}
				else
				{
					//Si le demandeur est la gamme
					if(parElementDemandeur.GetType() == typeof(LogCatalogue.Gamme))
					{
						//Si l'identifiant du montage est défini
						if(parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp != -1)
						{
							parElementLu.MontageAppUT = lADMontageAppUT.Lire( parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp, false);
							//si la lecture à échouée
							if(parElementLu.MontageAppUT == null)
								parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp = -1;
						}
			
						parElementLu.GammeUT = (parElementDemandeur as LogCatalogue.Gamme);
					}
					else
					{
						//Si l'identifiant du montage est défini
						if(parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp != -1)
						{
							// Any other requester type, including the LienTypeAppMontageGammeUT
							// passed from the second Lire, reaches this branch and reads both
							// sides by id. GetType is an exact match, so subclasses of
							// MontageAppUT or Gamme also end up here.
							parElementLu.MontageAppUT = lADMontageAppUT.Lire( parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp, false);
							//si la lecture à échouée
							if(parElementLu.MontageAppUT == null)
								parElementLu.DonneesLienMontageAppGammeUT.nIdMontageApp = -1;
						}
						
						//gamme ( nIdGamme )
						//Si l'identifiant du gamme est défini
						if(parElementLu.DonneesLienMontageAppGammeUT.nIdGamme != -1)
						{
							parElementLu.GammeUT = lADGamme.Lire( parElementLu.DonneesLienMontageAppGammeUT.nIdGamme, false);
							//si la lecture à échouée
							if(parElementLu.GammeUT == null)
								parElementLu.DonneesLienMontageAppGammeUT.nIdGamme = -1;
						}
					}
				}
			}
		}

		/// <summary>
		/// Méthode permettant de lire les éléments étendus (non directement contenus dans la table de domaine)
		/// </summary>
		/// <param name="parElementLu">Elément qui vient d'être lu, et où les éléments étendus sont à compléter</param>
		/// <param name="parElementDemandeur">Element ayant demandé le chargement des attributs étendus(null si aucun)</param>
		/// <param name="parLectureEtendue">True si on doit aussi charger les éléments étendus</param>
		protected void RecupererElementsEtendus(LogCatalogue.LienMontageAppGammeUT parElementLu, object parElementDemandeur, bool parLectureEtendue)
		{
			// The list is always replaced by a new one, so any list previously held by the element
			// is discarded.
			ADLienTypeAppMontageGammeUT lADLienTypeAppMontageGammeUT = new ADLienTypeAppMontageGammeUT(m_baseCatalogue, m_cultureInfo);

			//Si l'id de l'élément demandeur n'a pas été passé en paramètre
			if(parElementDemandeur == null)
			{
				//lienTypeAppMontageGammeUT ( nIdLienMontageAppGammeUT )
				//Instanciation de la collection
				parElementLu.ListeLienTypeAppMontageGammeUT = new LogCatalogue.ListeLienTypeAppMontageGammeUT();

				// The element itself is passed as requester so each child link can be attached to
				// it rather than re-read.
				lADLienTypeAppMontageGammeUT.Lire(parElementLu.ListeLienTypeAppMontageGammeUT, parElementLu, parLectureEtendue);
			}
			else
			{
				//Si le demandeur est un LienTypeAppMontageGammeUT
				if(parElementDemandeur.GetType() == typeof(LogCatalogue.LienTypeAppMontageGammeUT))
				{
					//Création de l'attribut
					parElementLu.ListeLienTypeAppMontageGammeUT = new LogCatalogue.ListeLienTypeAppMontageGammeUT();
					//On affecte à la référence possédant l'identifiant
					parElementLu.ListeLienTypeAppMontageGammeUT.Add(parElementDemandeur as LogCatalogue.LienTypeAppMontageGammeUT);
				}
				else
				{
					//lienTypeAppMontageGammeUT ( nIdLienMontageAppGammeUT )
					//Instanciation de la collection
					parElementLu.ListeLienTypeAppMontageGammeUT = new LogCatalogue.ListeLienTypeAppMontageGammeUT();

					// Same as the null-requester case: the link list is reloaded from the database
					// with this element as requester.
					lADLienTypeAppMontageGammeUT.Lire(parElementLu.ListeLienTypeAppMontageGammeUT, parElementLu, parLectureEtendue);
				}
			}
		}

		#endregion

		#region Méthode Ecrire
		/// <summary>
		/// Méthode permettant la récupération du prochain ID libre
		/// </summary>
		/// <param name="parLienMontageAppGammeUT">   LienMontageAppGammeUT dont on renseigne l'identifiant</param>
		protected void ObtenirNouvelId(LogCatalogue.LienMontageAppGammeUT parLienMontageAppGammeUT)
		{
			//Initialiser le nouvel ID
			System.Int16 nouvelID = -1;

			//Définition de la requête
			string requete = "SELECT MAX( nIdLienMontageAppGamme ) FROM LienMontageAppGammeUT";

			//Ouvrir la source de données en lecture
			System.Data.IDataReader reader = (System.Data.IDataReader)m_baseCatalogue.ExecuteQuery(requete);

			//Lire la première (et unique) ligne de donnée
			if(reader.Read())
			{
				//Vérifier si une valeur a été trouvée
				if(reader.GetValue(0) != System.DBNull.Value)
				{
					//Récupération du plus grand ID existant
					nouvelID = (System.Int16)reader.GetValue(0);

					//Incrémentation de l'ID
					nouvelID ++;
				}
				else
				{
					//Aucun lien n'a encore été défini, attribution du premier ID
					nouvelID = 1;
				}

				//Enregistrement du nouvel ID du lien
				parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme = nouvelID;
			}

			//Fermer la connexion en lecture
			reader.Close();
		}

		/// <summary>
		/// Méthode permettant de compléter les références liées si elles sont inconnues
		/// </summary>
		/// <param name="parLienMontageAppGammeUT">LienMontageAppGammeUT à compléter</param>
		public void CompleterId(LogCatalogue.LienMontageAppGammeUT parLienMontageAppGammeUT)
		{
			//Création de l'objet ADGamme
			ADGamme lADGamme;
			//Vérifier si la gamme est renseignée
			if(parLienMontageAppGammeUT.GammeUT != null)
			{
				//Création de l'objet ADGamme
				lADGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
				//Obtention d'un nouvel id si besoin
				lADGamme.CompleterID(parLienMontageAppGammeUT.GammeUT); 

				//Récupérer ce nouvel ID 
				parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdGamme = parLienMontageAppGammeUT.GammeUT.DonneesGamme.ID;
				//Suppression de la référence si l'id n'a pas été trouvé
				if(parLienMontageAppGammeUT.GammeUT.DonneesGamme.ID == -1)
					parLienMontageAppGammeUT.GammeUT = null;
			}

			//Création de l'objet ADMontageApp
			ADMontageAppUT  lADMontageAppUT;

			//Vérifier si le montage est renseigné
			if(parLienMontageAppGammeUT.MontageAppUT != null)
			{
				//Création de l'objet ADMontageAppUT
				lADMontageAppUT = new ADMontageAppUT(m_baseCatalogue, m_cultureInfo);
				//Obtention d'un nouvel id si besoin
				lADMontageAppUT.CompleterId(parLienMontageAppGammeUT.MontageAppUT); 

				//Ecriture du montage si l'id n'a pas été trouvé
				if(parLienMontageAppGammeUT.MontageAppUT.DonneesMontageAppUT.nIdMontageApp == -1)
					lADMontageAppUT.Ecrire(parLienMontageAppGammeUT.MontageAppUT, false);				
				//Récupérer ce nouvel ID 
				parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdMontageApp = parLienMontageAppGammeUT.MontageAppUT.DonneesMontageAppUT.nIdMontageApp;
			}


			//Requête de lecture
			string requete = "SELECT nIdLienMontageAppGamme FROM LienMontageAppGammeUT WHERE nIdMontageApp = '" + parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdMontageApp + "' AND nIdGamme = '" + parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdGamme + "'";

			// The link is looked up by its montage/gamme pair, not by its own id. Both ids must
			// already be completed above for the pair to match.
			System.Data.IDataReader reader = (System.Data.IDataReader)m_baseCatalogue.ExecuteQuery(requete);

			//On charge le LienMontageAppGammeUT demandé
			if (reader.Read())	
			{
				// When several links share the same pair, the first row returned wins.
				parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme = (System.Int16)reader.GetValue(0);
			}
			else
			{
				// The id is reset to -1 even when the object already had one. A link whose montage
				// or gamme pair has changed is therefore treated as new by Ecrire and inserted
				// rather than updated.
				parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme = -1;
			}
			//Fermeture du reader de lecture
			reader.Close();
		}

		/// <summary>
		/// Méthode permettant la création du LienMontageAppGammeUT+Ecriture
		/// </summary>
		/// <param name="parLienMontageAppGammeUT">LienMontageAppGammeUT à créer</param>
		///	<param name="parEcritureEtendue">True si on doit écrire aussi les éléments étendus</param>
		protected void Creer(LogCatalogue.LienMontageAppGammeUT parLienMontageAppGammeUT, bool parEcritureEtendue)
		{
			//Création de l'id de la référence
			this.ObtenirNouvelId(parLienMontageAppGammeUT);
				
			//Définition de la requête
			System.Text.StringBuilder requete = new System.Text.StringBuilder("INSERT INTO LienMontageAppGammeUT ( nIdLienMontageAppGamme, nIdMontageApp, nIdGamme, szPictureMontageFileName ) VALUES ( '");
			// The id comes from ObtenirNouvelId as MAX + 1: with a maximum of 41 the new id is 42,
			// and on an empty table it is 1. If the MAX query returns no row, the id keeps its
			// previous value. Int16 arithmetic is unchecked by default, so 32767 + 1 wraps to
			// -32768.
			requete.Append(parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme);
			requete.Append("', '");
			requete.Append(parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdMontageApp);
			requete.Append("', '");
			requete.Append(parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdGamme);
			requete.Append("', '");
			// Single quotes are doubled so the name stays inside the SQL literal, e.g. l'axe.png
			// becomes l''axe.png. A null file name throws NullReferenceException here.
			requete.Append(parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.szPictureMontageFileName.Replace("'", "''"));
			requete.Append("' )");

			//Exécution de la requête
			m_baseCatalogue.Insert(requete.ToString());			

			//Vérifier si le montageAppUT doit également être sauvegardé et s'il a été chargé
			if(parLienMontageAppGammeUT.MontageAppUT != null && parLienMontageAppGammeUT.MontageAppUT.EtatMemoire != LogBase.TypeEtatMemoire.Nouveau && parLienMontageAppGammeUT.MontageAppUT.EtatMemoire != LogBase.TypeEtatMemoire.Sauvegarde)
			{
				ADMontageAppUT lADMontageAppUT = new ADMontageAppUT(m_baseCatalogue, m_cultureInfo);
				// The montage is written only when it is loaded and is neither new nor already
				// saved. Its id was already fixed by CompleterId.
				lADMontageAppUT.Ecrire(parLienMontageAppGammeUT.MontageAppUT, false);
			}

			//Vérifier si la gamme a été chargée
			if(parLienMontageAppGammeUT.GammeUT != null && parLienMontageAppGammeUT.GammeUT.EtatMemoire != LogBase.TypeEtatMemoire.Nouveau && parLienMontageAppGammeUT.GammeUT.EtatMemoire != LogBase.TypeEtatMemoire.Sauvegarde && parLienMontageAppGammeUT.GammeUT.EtatMemoire != LogBase.TypeEtatMemoire.Indefini)
			{
				ADGamme lADGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
			}

			//Si besoin, écriture des éléments étendus
			if(parEcritureEtendue && parLienMontageAppGammeUT.ListeLienTypeAppMontageGammeUT != null)
			{
				//Création de l'objet AD
				ADLienTypeAppMontageGammeUT lADLienTypeAppMontageGammeUT = new ADLienTypeAppMontageGammeUT(m_baseCatalogue, m_cultureInfo);

				//Lecture de tous les LienTypeAppMontageGammeUT
				foreach(LogCatalogue.LienTypeAppMontageGammeUT lLienTypeAppMontageGammeUT in parLienMontageAppGammeUT.ListeLienTypeAppMontageGammeUT)
				{
					//Nettoyage des zones d'identifiants inutilisées
					lLienTypeAppMontageGammeUT.LienMontageAppGammeUT.EtatSauvegarde();
					//Sauvegarde du LienTypeAppMontageGammeUT
					lADLienTypeAppMontageGammeUT.Ecrire(lLienTypeAppMontageGammeUT, false);
				}			
			}

			//Le LienMontageAppGammeUT vient d'être sauvegardé (pas besoin de le resauvegarder bêtement si en étend)
			parLienMontageAppGammeUT.EtatSauvegarde();
		}

		/// <summary>
		/// Méthode permettant la modification du LienMontageAppGammeUT+Ecriture
		/// </summary>
		/// <param name="parLienMontageAppGammeUT">LienMontageAppGammeUT à modifier</param>
		///	<param name="parEcritureEtendue">True si on doit écrire aussi les éléments étendus</param>
		protected void Modifier(LogCatalogue.LienMontageAppGammeUT parLienMontageAppGammeUT, bool parEcritureEtendue)
		{
			//Vérifier si l'identifiant est défini
			if(parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme == -1)
			{
				// Modifier needs an existing id. Ecrire sends links with id -1 to Creer instead.
				throw new LogCatalogue.IDNonDefiniException("parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme == -1");
			}

			//Définition de la requête
			System.Text.StringBuilder requete = new System.Text.StringBuilder("UPDATE LienMontageAppGammeUT SET ");

			// The id is set to itself. The WHERE clause uses the same value, so the row key never
			// changes here.
			requete.Append("nIdLienMontageAppGamme = '");
			requete.Append(parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme);
			requete.Append("',");
			requete.Append("nIdMontageApp = '");
			requete.Append(parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdMontageApp);
			requete.Append("',");
			requete.Append("nIdGamme = '");
			requete.Append(parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdGamme);
			requete.Append("',");
			requete.Append("szPictureMontageFileName = '");
			// Quotes are doubled as in Creer, and a null file name throws here as well.
			requete.Append(parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.szPictureMontageFileName.Replace("'", "''"));
			requete.Append("' WHERE nIdLienMontageAppGamme = ");
			requete.Append(parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme);

			//Exécution de la requête
			m_baseCatalogue.Update(requete.ToString());			
			
			//Vérifier si le montageAppUT doit également être sauvegardé et s'il a été chargé
			if(parLienMontageAppGammeUT.MontageAppUT != null && parLienMontageAppGammeUT.MontageAppUT.EtatMemoire != LogBase.TypeEtatMemoire.Nouveau && parLienMontageAppGammeUT.MontageAppUT.EtatMemoire != LogBase.TypeEtatMemoire.Sauvegarde)
			{
				ADMontageAppUT lADMontageAppUT = new ADMontageAppUT(m_baseCatalogue, m_cultureInfo);
				lADMontageAppUT.Ecrire(parLienMontageAppGammeUT.MontageAppUT, false);
			}

			//Vérifier si la gamme a été chargée
			if(parLienMontageAppGammeUT.GammeUT != null && parLienMontageAppGammeUT.GammeUT.EtatMemoire != LogBase.TypeEtatMemoire.Nouveau && parLienMontageAppGammeUT.GammeUT.EtatMemoire != LogBase.TypeEtatMemoire.Sauvegarde && parLienMontageAppGammeUT.GammeUT.EtatMemoire != LogBase.TypeEtatMemoire.Indefini)
			{
				ADGamme lADGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
			}

			//Si besoin, écriture des éléments étendus
			if(parEcritureEtendue && parLienMontageAppGammeUT.ListeLienTypeAppMontageGammeUT != null)
			{
				//Création de l'objet AD
				ADLienTypeAppMontageGammeUT lADLienTypeAppMontageGammeUT = new ADLienTypeAppMontageGammeUT(m_baseCatalogue, m_cultureInfo);

				//Lecture de tous les LienTypeAppMontageGammeUT
				foreach(LogCatalogue.LienTypeAppMontageGammeUT lLienTypeAppMontageGammeUT in parLienMontageAppGammeUT.ListeLienTypeAppMontageGammeUT)
				{
					//Nettoyage des zones d'identifiants inutilisées
					lLienTypeAppMontageGammeUT.LienMontageAppGammeUT.EtatSauvegarde();
					//Sauvegarde du LienTypeAppMontageGammeUT
					lADLienTypeAppMontageGammeUT.Ecrire(lLienTypeAppMontageGammeUT, false);
				}			
			}

			//Le LienMontageAppGammeUT vient d'être sauvegardé (pas besoin de le resauvegarder bêtement si en étend)
			parLienMontageAppGammeUT.EtatSauvegarde();
		}

		/// <summary>
		/// Méthode permettant la suppression du LienMontageAppGammeUT
		/// </summary>
		/// <param name="parLienMontageAppGammeUT">LienMontageAppGammeUT à supprimer</param>
		///	<param name="parEcritureEtendue">True si on doit écrire aussi les éléments étendus</param>
		protected void Supprimer(LogCatalogue.LienMontageAppGammeUT parLienMontageAppGammeUT, bool parEcritureEtendue)
		{
			//Vérifier si l'identifiant est défini
			if(parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme == -1)
			{
				// Child links are forced into the delete state and written before this row's
				// DELETE runs, so they are handled before the link row itself goes.
				throw new LogCatalogue.IDNonDefiniException("parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme == -1");
			}

			//Si besoin, écriture des éléments étendus
			if(parEcritureEtendue && parLienMontageAppGammeUT.ListeLienTypeAppMontageGammeUT != null)
			{
				//Création de l'objet AD
				ADLienTypeAppMontageGammeUT lADLienTypeAppMontageGammeUT = new ADLienTypeAppMontageGammeUT(m_baseCatalogue, m_cultureInfo);

				//Lecture de tous les LienTypeAppMontageGammeUT
				foreach(LogCatalogue.LienTypeAppMontageGammeUT lLienTypeAppMontageGammeUT in parLienMontageAppGammeUT.ListeLienTypeAppMontageGammeUT)
				{
					//Nettoyage des zones d'identifiants inutilisées
					lLienTypeAppMontageGammeUT.LienMontageAppGammeUT.EtatSauvegarde();
					//Comme on est dans la fonction de Delete , (on force l'etat à supprimer meme si il ne faudrait normalement pas)
					lLienTypeAppMontageGammeUT.EtatASupprimer();
					//Sauvegarde du LienTypeAppMontageGammeUT
					lADLienTypeAppMontageGammeUT.Ecrire(lLienTypeAppMontageGammeUT, false);
				}			
			}

			//Définition de la requête
			string requete = "DELETE FROM LienMontageAppGammeUT WHERE nIdLienMontageAppGamme = " + parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme;

			//Exécution de la requête
			m_baseCatalogue.Delete(requete);

			//Vérifier si le montageAppUT doit également être sauvegardé et s'il a été chargé
			if(parLienMontageAppGammeUT.MontageAppUT != null && parLienMontageAppGammeUT.MontageAppUT.EtatMemoire != LogBase.TypeEtatMemoire.Nouveau && parLienMontageAppGammeUT.MontageAppUT.EtatMemoire != LogBase.TypeEtatMemoire.Sauvegarde)
			{
				ADMontageAppUT lADMontageAppUT = new ADMontageAppUT(m_baseCatalogue, m_cultureInfo);
				// The montage is still written after the DELETE when it holds unsaved changes.
				lADMontageAppUT.Ecrire(parLienMontageAppGammeUT.MontageAppUT, false);
			}

			//Vérifier si la gamme a été chargée
			if(parLienMontageAppGammeUT.GammeUT != null && parLienMontageAppGammeUT.GammeUT.EtatMemoire != LogBase.TypeEtatMemoire.Nouveau && parLienMontageAppGammeUT.GammeUT.EtatMemoire != LogBase.TypeEtatMemoire.Sauvegarde && parLienMontageAppGammeUT.GammeUT.EtatMemoire != LogBase.TypeEtatMemoire.Indefini)
			{
				ADGamme lADGamme = new ADGamme(m_baseCatalogue, m_cultureInfo);
			}
			//Indication de l'etat de suppression
			parLienMontageAppGammeUT.EtatSupprime();
		}

		/// <summary>
		/// Méthode permettant de créer, modifier ou supprimer le LienMontageAppGammeUT en fonction de son état
		/// </summary>
		/// <param name="parLienMontageAppGammeUT">LienMontageAppGammeUT à écrire</param>
		///	<param name="parEcritureEtendue">True si on doit écrire aussi les éléments étendus</param>
		public void Ecrire(LogCatalogue.LienMontageAppGammeUT parLienMontageAppGammeUT, bool parEcritureEtendue)
		{
			//Compléter les références liés si elles sont inconnues
			this.CompleterId(parLienMontageAppGammeUT);

			//Vérifier si l'identifiant est défini
			if(parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme != -1)
			{
				//Vérifier si le LienMontageAppGammeUT doit être supprimé
				if(parLienMontageAppGammeUT.IsEtatASupprimer())
				{
					//Suppression du LienMontageAppGammeUT
					this.Supprimer(parLienMontageAppGammeUT, parEcritureEtendue);
				}
				else
				{
					//Mise à jour du LienMontageAppGammeUT
					this.Modifier(parLienMontageAppGammeUT, parEcritureEtendue);
				}
			}
			else
			{
				//Création du LienMontageAppGammeUT
				this.Creer(parLienMontageAppGammeUT, parEcritureEtendue);
			}
		}
		#endregion
		#endregion
	}
}
