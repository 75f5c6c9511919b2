/*
 * Reads rows of the LienTypeAppMontageGammeUT table into LienTypeAppMontageGammeUT objects and
 * writes such objects back. The public Lire overloads build a SELECT keyed on the link id, the
 * appliance type id or the montage link id. They hand it to a protected reader that returns one
 * object or fills a list. Each row is then completed by RecupererElementsLies (the appliance type)
 * and, on an extended read, by RecupererElementsEtendus (montage link and combination rules),
 * reusing the requesting object instead of reading it again. Ecrire runs CompleterId to settle
 * foreign keys and find an existing row, then picks Supprimer, Modifier or Creer.
 */
using System;
using System.Text;
using LogASA;
using iAnywhere.Data.AsaClient;
using LogCatalogue;
using LogBase;
using System.Globalization;

namespace LogADCatalogue
{
    /// <summary>
    /// Each instance holds only the connection and culture given to its constructor and passes both
    /// on to every nested accessor it creates, so all related reads and writes go through the same
    /// database.
    /// </summary>
    public class ADLienTypeAppMontageGammeUT
    {
        /// <summary>
        /// Target of every query, insert, update and delete issued here, including those issued by
        /// the nested accessors built from it.
        /// </summary>
        private Database m_baseCatalogue;
        /// <summary>
        /// Not used by the queries of this class; it is only forwarded to the ADTypeAppareilUT,
        /// ADLienMontageAppGammeUT and ADRegleCombinaisonUT instances created below.
        /// </summary>
        private CultureInfo m_cultureInfo;

        /// <summary>
        /// Only stores its arguments; no query runs until a read or write method is called.
        /// </summary>
        public ADLienTypeAppMontageGammeUT( Database parBaseCatalogue, CultureInfo parCultureInfo )
        {
            m_baseCatalogue = parBaseCatalogue;
            m_cultureInfo = parCultureInfo;
        }
        
        //*** Opérations habituelles ***//

        public LienTypeAppMontageGammeUT Lire( short parId, bool parLectureEtendue )
        {
            // The undefined id sentinel is refused up front with IDNonDefiniException rather than
            // being sent to the database as a key.
            if( parId == ObjetEnregistrable.IdNonDefini )
            {
                throw new IDNonDefiniException( "ADLienTypeAppMontageGammeUT.Lire( short parId, bool parLectureEtendue ):parId = " + ObjetEnregistrable.IdNonDefini );
            }

            // The column order of this SELECT is a contract: both protected readers fetch the
            // values by position 0 to 3, so reordering or adding columns here means changing those
            // readers too.
            string lRequete = "SELECT nIdLienTypeAppMontageGamme, nIdLienMontageAppGamme, nIdTypeAppareil, szPictureTypeAppFileName " +
                              "FROM LienTypeAppMontageGammeUT " +
                              "WHERE nIdLienTypeAppMontageGamme = " + parId.ToString();

            // A null requester makes the readers fetch both the appliance type and, on an extended
            // read, the montage link and the full rule list from the database.
            return Lire( lRequete, null, parLectureEtendue );
        }
        /// <summary>
        /// Reads the link a combination rule points at through its nIdLienTypeAppMontageGamme, and
        /// refuses the rule when that key is the undefined sentinel.
        /// </summary>
        public LienTypeAppMontageGammeUT Lire( RegleCombinaisonUT parRegleCombinaison, bool parLectureEtendue )
        {
            if( parRegleCombinaison.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme == ObjetEnregistrable.IdNonDefini )
            {
                throw new IDNonDefiniException( "ADLienTypeAppMontageGammeUT.Lire( RegleCombinaisonUT parRegleCombinaison, bool parLectureEtendue ):parRegleCombinaison = " + ObjetEnregistrable.IdNonDefini );
            }

            string lRequete = "SELECT nIdLienTypeAppMontageGamme, nIdLienMontageAppGamme, nIdTypeAppareil, szPictureTypeAppFileName " +
                              "FROM LienTypeAppMontageGammeUT " +
                              "WHERE nIdLienTypeAppMontageGamme = " + parRegleCombinaison.DonneesRegleCombinaisonUT.nIdLienTypeAppMontageGamme.ToString();

            // The rule is passed as requester, so an extended read puts only this rule in the
            // link's rule list instead of reading every rule of the link.
            return Lire( lRequete, parRegleCombinaison, parLectureEtendue );
        }
        /// <summary>
        /// Appends to parListe every link of the given appliance type; existing entries are kept
        /// and an empty result leaves the list unchanged.
        /// </summary>
        public void Lire( ListeLienTypeAppMontageGammeUT parListe                                   , 
                                           TypeAppareilUT parTypeAppUT                              , 
                                           bool parLectureEtendue )
        {
            string lRequete = "SELECT nIdLienTypeAppMontageGamme, nIdLienMontageAppGamme, nIdTypeAppareil, szPictureTypeAppFileName " +
                              "FROM LienTypeAppMontageGammeUT " +
                              "WHERE nIdTypeAppareil = " + parTypeAppUT.DonneesTypeAppareilUT.nIdTypeAppareil.ToString();

            // The appliance type is passed as requester, so each element gets this same instance
            // as its TypeAppareilUT instead of a fresh copy.
            Lire( parListe, lRequete, parTypeAppUT, parLectureEtendue );
        }
        /// <summary>
        /// Appends every link belonging to the given montage link; on an extended read each element
        /// gets this instance as its LienMontageAppGammeUT and reads its own rules.
        /// </summary>
        public void Lire( ListeLienTypeAppMontageGammeUT parListe                                   , 
                                           LienMontageAppGammeUT parLienMontageAppGammeUT           , 
                                           bool parLectureEtendue )
        {
            string lRequete = "SELECT nIdLienTypeAppMontageGamme, nIdLienMontageAppGamme, nIdTypeAppareil, szPictureTypeAppFileName " +
                              "FROM LienTypeAppMontageGammeUT " +
                              "WHERE nIdLienMontageAppGamme = " + parLienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme.ToString();

            // Same list reader as above; only the WHERE column and the requester differ.
            Lire( parListe, lRequete, parLienMontageAppGammeUT, parLectureEtendue );
        }
        
        //*** Fonctions pour la récupération de la base sous forme d'objet du portage ***//

        protected LienTypeAppMontageGammeUT Lire( string parRequete, object parElementDemandeur, bool parLectureEtendue )
        {
            // Single-row reader: only the first row is used, and when the query returns no row the
            // reader is closed and null is returned, so callers must check for null.
            AsaDataReader lResultat = (AsaDataReader)m_baseCatalogue.ExecuteQuery( parRequete, Database.returnType.DataReader );

            if( lResultat.Read() == true )
            {
                // A new object keeps its default field values for any column that comes back as
                // NULL, as each assignment below is guarded by a DBNull test.
                LienTypeAppMontageGammeUT lRetour = new LienTypeAppMontageGammeUT();
                //-- Données principales ---------------------------
                if( lResultat.GetValue( 0 ) != DBNull.Value )
                    lRetour.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme = (short)lResultat.GetValue( 0 );
                // The casts to short and string rely on the provider returning those exact types
                // for these columns; a wider numeric type would make the unboxing cast throw.
                if( lResultat.GetValue( 1 ) != DBNull.Value )
                    lRetour.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme = (short)lResultat.GetValue( 1 );
                if( lResultat.GetValue( 2 ) != DBNull.Value )
                    lRetour.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil = (short)lResultat.GetValue( 2 );
                if( lResultat.GetValue( 3 ) != DBNull.Value )
                    lRetour.DonneesLienTypeAppMontageGammeUT.szPictureTypeAppFileName = (string)lResultat.GetValue( 3 );
                //-- Données liées ---------------------------------
                RecupererElementsLies( lRetour, parElementDemandeur, parLectureEtendue );
                // Linked data is read in two stages: the appliance type is always resolved, while
                // the montage link and rules are read only on an extended read.
                if( parLectureEtendue == true )
                {
                    RecupererElementsEtendus( lRetour, parElementDemandeur, parLectureEtendue );
                }
                //--------------------------------------------------
                lResultat.Close();
                // The reader is closed on both return paths, here and at the null return below.
                return lRetour;
            }
            lResultat.Close();
            return null;
        }
        /// <summary>
        /// List reader: one object per row, added in the order the database returns rows, since the
        /// queries carry no ORDER BY.
        /// </summary>
        protected void Lire( ListeLienTypeAppMontageGammeUT parListe, string parRequete, object parElementDemandeur, bool parLectureEtendue )
        {
            AsaDataReader lResultat = (AsaDataReader)m_baseCatalogue.ExecuteQuery( parRequete, Database.returnType.DataReader );

            while( lResultat.Read() == true )
            {
                // A new object per row ensures list elements never share field values or linked
                // objects read for another row.
                LienTypeAppMontageGammeUT lElementALire = new LienTypeAppMontageGammeUT();
                //-- Données principales ---------------------------
                if( lResultat.GetValue( 0 ) != DBNull.Value )
                    lElementALire.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme = (short)lResultat.GetValue( 0 );
                if( lResultat.GetValue( 1 ) != DBNull.Value )
                    lElementALire.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme = (short)lResultat.GetValue( 1 );
                if( lResultat.GetValue( 2 ) != DBNull.Value )
                    lElementALire.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil = (short)lResultat.GetValue( 2 );
                if( lResultat.GetValue( 3 ) != DBNull.Value )
                    lElementALire.DonneesLienTypeAppMontageGammeUT.szPictureTypeAppFileName = (string)lResultat.GetValue( 3 );
                //-- Données liées ---------------------------------
                RecupererElementsLies( lElementALire, parElementDemandeur, parLectureEtendue );
                // The extended stage runs per element, so with N rows an extended read issues the
                // rule and montage link reads N times.
                if( parLectureEtendue == true )
                {
                    RecupererElementsEtendus( lElementALire, parElementDemandeur, parLectureEtendue );
                }
                //--------------------------------------------------
                parListe.Add( lElementALire );
            }
            // Closed only after every element and its linked objects are read, so nested reads run
            // while this reader is still open.
            lResultat.Close();
        }
        
        //*** Fonctions pour la récupération des éléments liés en fonction des demandes ***//

        protected void RecupererElementsLies( LienTypeAppMontageGammeUT parElementLu               , 
                                                           object parElementDemandeur, 
                                                           bool parLectureEtendue )
        {
            // Resolves the appliance type of a freshly read link. A TypeAppareilUT requester is
            // reused as is; in every other case the type is read by nIdTypeAppareil without
            // extension. When that read returns null the stored id is reset to IdNonDefini, so the
            // object no longer points at a row that could not be found.
            ADTypeAppareilUT lADTypeAppareilUT = new ADTypeAppareilUT( m_baseCatalogue, m_cultureInfo );

            if( parElementDemandeur == null )
            {
                // Nothing is read when the id is already the sentinel, which is the case when
                // column 2 was NULL and the default remained.
                if ( parElementLu.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil != ObjetEnregistrable.IdNonDefini )
                {
                    // Passing false limits the nested read to the type itself, without its own
                    // extended links.
                    parElementLu.TypeAppareilUT = lADTypeAppareilUT.Lire( parElementLu.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil, false );
                    
                    if ( parElementLu.TypeAppareilUT != null )
                    {
                        // pas de mise à jour d'id, l'objet existe bien en base
                    }
                    else
                    {
                        // l'objet n'a pas pu être récupéré depuis la base, l'id n'est donc plus valide et à mettre à jour
                        parElementLu.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil = ObjetEnregistrable.IdNonDefini;
                    }
                }
            }
            else
            {
                // The comparison is on the exact runtime type, so a subclass of TypeAppareilUT
                // takes the else branch and the type is read again from the database.
                if ( parElementDemandeur.GetType() == typeof( TypeAppareilUT ) )
                {
                    parElementLu.TypeAppareilUT = parElementDemandeur as TypeAppareilUT;
                }
                else
                {
                    // Same lookup and id reset as the null requester branch, used when the
                    // requester is some other kind of object.
                    if ( parElementLu.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil != ObjetEnregistrable.IdNonDefini )
                    {
                        parElementLu.TypeAppareilUT = lADTypeAppareilUT.Lire( parElementLu.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil, false );
                        
                        if ( parElementLu.TypeAppareilUT != null )
                        {
                            // pas de mise à jour d'id, l'objet existe bien en base
                        }
                        else
                        {
                            // l'objet n'a pas pu être récupéré depuis la base, l'id n'est donc plus valide et à mettre à jour
                            parElementLu.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil = ObjetEnregistrable.IdNonDefini;
                        }
                    }
                }
            }
        }
        protected void RecupererElementsEtendus( LienTypeAppMontageGammeUT parElementLu           , 
                                                         object parElementDemandeur, 
                                                         bool parLectureEtendue )
        {
            // Fills the montage link and the rule list in four cases. With no requester, or an
            // unrecognised requester type, the montage link is read and every rule of this link is
            // read. A LienMontageAppGammeUT requester is reused and the rules are read. A
            // RegleCombinaisonUT requester leads to reading the montage link, while the rule list
            // holds only that rule.
            ADLienMontageAppGammeUT lADLienMontageAppGammeUT = new ADLienMontageAppGammeUT( m_baseCatalogue, m_cultureInfo );
            ADRegleCombinaisonUT lADRegleCombinaisonUT = new ADRegleCombinaisonUT( m_baseCatalogue, m_cultureInfo );

            if( parElementDemandeur == null )
            {
                if ( parElementLu.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme != ObjetEnregistrable.IdNonDefini )
                {
                    // This link is passed as requester and false as extension flag, and a null
                    // result resets nIdLienMontageAppGamme to the sentinel.
                    parElementLu.LienMontageAppGammeUT = lADLienMontageAppGammeUT.Lire( parElementLu, false );
                    
                    if ( parElementLu.LienMontageAppGammeUT != null )
                    {
                        // pas de mise à jour d'id, l'objet existe bien en base
                    }
                    else
                    {
                        // l'objet n'a pas pu être récupéré depuis la base, l'id n'est donc plus valide et à mettre à jour
                        parElementLu.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme = ObjetEnregistrable.IdNonDefini;
                    }
                }
                // A new list always replaces whatever rule list the object had before the rules
                // are read into it.
                parElementLu.ListeRegleCombinaisonUT = new ListeRegleCombinaisonUT();
                lADRegleCombinaisonUT.Lire( parElementLu.ListeRegleCombinaisonUT, parElementLu );
            }
            else
            {
                // Exact runtime type check, as in RecupererElementsLies; the requester becomes the
                // montage link without a database read.
                if ( parElementDemandeur.GetType() == typeof( LienMontageAppGammeUT ) )
                {
                    parElementLu.LienMontageAppGammeUT = parElementDemandeur as LienMontageAppGammeUT;

                    parElementLu.ListeRegleCombinaisonUT = new ListeRegleCombinaisonUT();
                    lADRegleCombinaisonUT.Lire( parElementLu.ListeRegleCombinaisonUT, parElementLu );
                }
                else if ( parElementDemandeur.GetType() == typeof( RegleCombinaisonUT ) )
                {
                    // A rule requester does not carry the montage link, so it is looked up here
                    // exactly as in the null requester case.
                    if ( parElementLu.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme != ObjetEnregistrable.IdNonDefini )
                    {
                        parElementLu.LienMontageAppGammeUT = lADLienMontageAppGammeUT.Lire( parElementLu, false );
                        
                        if ( parElementLu.LienMontageAppGammeUT != null )
                        {
                            // pas de mise à jour d'id, l'objet existe bien en base
                        }
                        else
                        {
                            // l'objet n'a pas pu être récupéré depuis la base, l'id n'est donc plus valide et à mettre à jour
                            parElementLu.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme = ObjetEnregistrable.IdNonDefini;
                        }
                    }
                    // The list holds only the requesting rule, not the other rules of this link;
                    // this is the case taken when Lire is called with a RegleCombinaisonUT.
                    parElementLu.ListeRegleCombinaisonUT = new ListeRegleCombinaisonUT();
                    parElementLu.ListeRegleCombinaisonUT.Add( parElementDemandeur as RegleCombinaisonUT );
                }
                else
                {
                    // Fallback for any other requester type, identical to the null requester case.
                    if ( parElementLu.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme != ObjetEnregistrable.IdNonDefini )
                    {
                        parElementLu.LienMontageAppGammeUT = lADLienMontageAppGammeUT.Lire( parElementLu, false );
                        
                        if ( parElementLu.LienMontageAppGammeUT != null )
                        {
                            // pas de mise à jour d'id, l'objet existe bien en base
                        }
                        else
                        {
                            // l'objet n'a pas pu être récupéré depuis la base, l'id n'est donc plus valide et à mettre à jour
                            parElementLu.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme = ObjetEnregistrable.IdNonDefini;
                        }
                    }
                    // Every rule stored for this link is read into a new list.
                    parElementLu.ListeRegleCombinaisonUT = new ListeRegleCombinaisonUT();
                    lADRegleCombinaisonUT.Lire( parElementLu.ListeRegleCombinaisonUT, parElementLu );                    
                }
            }            
        }
        
        //*** Fonctions nécessaires à l'écriture des objets en base ***//

        protected void ObtenirNouvelId( LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT )
        {
            // New id is MAX plus one: with a highest stored id of 41 the object gets 42, and on an
            // empty table MAX returns NULL and the object gets 1.
            short lIdTmp = ObjetEnregistrable.IdNonDefini;
            
            string lRequete = "SELECT MAX( nIdLienTypeAppMontageGamme ) FROM LienTypeAppMontageGammeUT";

            // requête SQL
            AsaDataReader lResultat = (AsaDataReader)m_baseCatalogue.ExecuteQuery( lRequete, Database.returnType.DataReader );
            

            // récupération du résultat
            if ( lResultat.Read() == true )
            {
                // A MAX query always yields one row, so this NULL test is what distinguishes an
                // empty table.
                if( lResultat.GetValue(0) != DBNull.Value )
                {
                    lIdTmp = (short)lResultat.GetValue(0);
                    // Incremented in a short, so the id range is that of a short.
                    lIdTmp++;
                }
                else
                {
                    lIdTmp = 1;
                }
                // The new id is written into the object before Creer builds its INSERT, which
                // reads it back from there.
                parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme = lIdTmp;
            }
            // When no row is read the object's id is left as it was.
            lResultat.Close();

        }
        /// <summary>
        /// Settles the foreign keys from the attached objects, then searches for a stored row with
        /// the same appliance type and montage link pair. The found id, or IdNonDefini when none
        /// exists, is what Ecrire uses to decide between creating and updating.
        /// </summary>
        public void CompleterId( LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT, bool parEcritureEtendue )
        {
            // gestion des éléments liés par la clé interne
            if ( parLienTypeAppMontageGammeUT.TypeAppareilUT != null )
            {
                // CompleterId on the type gives it the id of a matching stored type when one
                // exists.
                ADTypeAppareilUT lADTypeAppareilUT = new ADTypeAppareilUT( m_baseCatalogue, m_cultureInfo );
                lADTypeAppareilUT.CompleterId( parLienTypeAppMontageGammeUT.TypeAppareilUT );

                // A type still without id is written first, so the id it receives can be copied
                // into this link's foreign key.
                if ( parLienTypeAppMontageGammeUT.TypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil == ObjetEnregistrable.IdNonDefini )
                {
                    lADTypeAppareilUT.Ecrire( parLienTypeAppMontageGammeUT.TypeAppareilUT, false );
                    parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil = parLienTypeAppMontageGammeUT.TypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil;
                }
                else
                {
                    // Existing type: only its id is copied into the foreign key.
                    parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil = parLienTypeAppMontageGammeUT.TypeAppareilUT.DonneesTypeAppareilUT.nIdTypeAppareil;
                }
            }

            // Without an attached montage link the stored nIdLienMontageAppGamme is used as is in
            // the search below.
            if ( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT != null )
            {
                ADLienMontageAppGammeUT lADLienMontageAppGammeUT = new ADLienMontageAppGammeUT( m_baseCatalogue, m_cultureInfo );
                lADLienMontageAppGammeUT.CompleterId( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT );

                if ( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme == ObjetEnregistrable.IdNonDefini )
                {
                    // On a non-extended write a montage link that cannot be matched stops the
                    // write with an exception naming the type and the database; it is only created
                    // when parEcritureEtendue is true.
                    if ( parEcritureEtendue == false )
                    {// on empêche le recalcul des bases courantes
                        throw new System.Exception( "Impossible de récupérer le lien vers le type de montage pour le type d'appareil \"" + parLienTypeAppMontageGammeUT.TypeAppareilUT.DonneesTypeAppareilUT.szTypeAppareilName + "\" dans la base \"" + m_baseCatalogue.DataBaseName + "\"." );
                    }
                    else
                    {
                        // On an extended write the montage link is created first and its new id
                        // copied into this link.
                        lADLienMontageAppGammeUT.Ecrire( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT, false );
                        parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme = parLienTypeAppMontageGammeUT.LienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme;
                    }
                }
                else
                {
                    // The montage link already has an id, which becomes this link's foreign key.
                    parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme = parLienTypeAppMontageGammeUT.LienMontageAppGammeUT.DonneesLienMontageAppGammeUT.nIdLienMontageAppGamme;
                }
            }
            
            // prélèvement de l'ID du LienTypeAppMontageGammeUT équivalent
            string lRequete = "SELECT nIdLienTypeAppMontageGamme " +
                              "FROM LienTypeAppMontageGammeUT " +
                              "WHERE nIdTypeAppareil = '" + parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil.ToString() +
                              "' AND nIdLienMontageAppGamme = '" + parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme.ToString() + "'";

            // requête SQL
            AsaDataReader lResultat = (AsaDataReader)m_baseCatalogue.ExecuteQuery( lRequete, Database.returnType.DataReader );
            

            // récupération du résultat
            if ( lResultat.Read() == true )
            {
                // If several rows share the pair, the first row returned decides the id.
                parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme = (short)lResultat.GetValue( 0 );
            }
            else
            {
                // No matching row makes Ecrire call Creer, and this clears any id the object held
                // before.
                parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme = ObjetEnregistrable.IdNonDefini;
            }
            // Closed on both paths after the id is set.
            lResultat.Close();
        }


        /// <summary>
        /// Inserts the link with a new MAX plus one id. It then writes the appliance type when its
        /// memory state shows pending changes and, on an extended write, the montage link, before
        /// marking the link as saved.
        /// </summary>
        protected void Creer( LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT, bool parEcritureEtendue )
        {
            // mise à jour de l'id
            ObtenirNouvelId( parLienTypeAppMontageGammeUT );
            // création de la requête
            StringBuilder lStringInsert = new StringBuilder( "INSERT INTO LienTypeAppMontageGammeUT ( " +
                                                              "nIdLienTypeAppMontageGamme, " +
                                                              "nIdLienMontageAppGamme, " +
                                                              "nIdTypeAppareil, " +
                                                              "szPictureTypeAppFileName ) " +
                                                              "VALUES ( '"
                                        );
            lStringInsert.Append( parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme ); lStringInsert.Append( "', '" );
            lStringInsert.Append( parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme ); lStringInsert.Append( "', '" );
            lStringInsert.Append( parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil ); lStringInsert.Append( "', '" );
            // Quotes in the file name are doubled, so a name like l'appareil.png is stored as
            // l''appareil.png.
            lStringInsert.Append( parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.szPictureTypeAppFileName.Replace( "'", "''" ) ); lStringInsert.Append( "' )" );

            // The row is inserted before the linked objects are written.
            m_baseCatalogue.Insert( lStringInsert.ToString() );

            // traitement en profondeur
            if ( ( parLienTypeAppMontageGammeUT.TypeAppareilUT != null ) && 
                   ( parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatMemoire != TypeEtatMemoire.Sauvegarde ) && 
                   ( parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatMemoire != TypeEtatMemoire.Indefini ) )
            {
                // The type is written only when its EtatMemoire is neither Sauvegarde nor
                // Indefini, so an unchanged or uninitialised type causes no extra write.
                ADTypeAppareilUT lADTypeAppareilUT = new ADTypeAppareilUT( m_baseCatalogue, m_cultureInfo );
                lADTypeAppareilUT.Ecrire( parLienTypeAppMontageGammeUT.TypeAppareilUT, false );
            }
            // The montage link is written only on an extended write and only if it is attached.
            if ( parEcritureEtendue == true )
            {
                if ( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT != null )
                {
                    ADLienMontageAppGammeUT lADLienMontageAppGammeUT = new ADLienMontageAppGammeUT( m_baseCatalogue, m_cultureInfo );
                    // Both the type and the montage link are marked saved before the montage link
                    // is handed to its accessor, so they are in the Sauvegarde state during that
                    // nested write.
                    parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatSauvegarde();
                    parLienTypeAppMontageGammeUT.LienMontageAppGammeUT.EtatSauvegarde();
                    lADLienMontageAppGammeUT.Ecrire( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT, false );
                }
            }

            // The link is marked saved only after all writes above succeed; an exception leaves
            // its state unchanged.
            parLienTypeAppMontageGammeUT.EtatSauvegarde();            
        }
        /// <summary>
        /// Rewrites every column of the row found by id, then handles the linked objects exactly as
        /// Creer does; an undefined id is refused with IDNonDefiniException.
        /// </summary>
        protected void Modifier( LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT, bool parEcritureEtendue )
        {
            if ( parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme == ObjetEnregistrable.IdNonDefini )
            {
                throw new IDNonDefiniException( "parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme == " + ObjetEnregistrable.IdNonDefini );
            }

            StringBuilder lStringUpdate = new StringBuilder( "UPDATE LienTypeAppMontageGammeUT SET " );
            // The id column is set to its own current value, since the same id is used in the
            // WHERE clause below.
            lStringUpdate.Append( "nIdLienTypeAppMontageGamme = '" + parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme + "'," );
            lStringUpdate.Append( "nIdLienMontageAppGamme = '" + parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienMontageAppGamme + "'," );
            lStringUpdate.Append( "nIdTypeAppareil = '" + parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdTypeAppareil + "'," );
            // Quotes in the file name are doubled, as in the INSERT.
            lStringUpdate.Append( "szPictureTypeAppFileName = '" + parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.szPictureTypeAppFileName.Replace( "'", "''" ) + "'" );
            lStringUpdate.Append( " WHERE nIdLienTypeAppMontageGamme = " + parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme );

            // Only the row whose id matches is updated; no other row is touched.
            m_baseCatalogue.Update( lStringUpdate.ToString() );

            // traitement en profondeur
            if ( ( parLienTypeAppMontageGammeUT.TypeAppareilUT != null ) && 
                   ( parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatMemoire != TypeEtatMemoire.Sauvegarde ) && 
                   ( parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatMemoire != TypeEtatMemoire.Indefini ) )
            {
                // Same memory state condition as in Creer: only a type with pending changes is
                // written.
                ADTypeAppareilUT lADTypeAppareilUT = new ADTypeAppareilUT( m_baseCatalogue, m_cultureInfo );
                lADTypeAppareilUT.Ecrire( parLienTypeAppMontageGammeUT.TypeAppareilUT, false );
            }
            if ( parEcritureEtendue == true )
            {
                if ( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT != null )
                {
                    ADLienMontageAppGammeUT lADLienMontageAppGammeUT = new ADLienMontageAppGammeUT( m_baseCatalogue, m_cultureInfo );
                    // Same marking and order as in Creer before the nested montage link write.
                    parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatSauvegarde();
                    parLienTypeAppMontageGammeUT.LienMontageAppGammeUT.EtatSauvegarde();
                    lADLienMontageAppGammeUT.Ecrire( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT, false );
                }
            }
            
            // Marked saved once the update and the nested writes are done.
            parLienTypeAppMontageGammeUT.EtatSauvegarde();
        }
        /// <summary>
        /// Deletes the row of this link. On an extended write the montage link is written first,
        /// following the rule that linked elements go before the parent; afterwards a modified
        /// appliance type is written and the link is marked deleted.
        /// </summary>
        protected void Supprimer( LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT, bool parEcritureEtendue )
        {
            if ( parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme == ObjetEnregistrable.IdNonDefini )
            {
                throw new IDNonDefiniException( "parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme == " + ObjetEnregistrable.IdNonDefini );
            }

            //---- On doit supprimer les éléments liés en premier avant de supprimer l'élément parent ----//
            if ( parEcritureEtendue == true )
            {
                if ( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT != null )
                {
                    ADLienMontageAppGammeUT lADLienMontageAppGammeUT = new ADLienMontageAppGammeUT( m_baseCatalogue, m_cultureInfo );
                    parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatSauvegarde();
                    parLienTypeAppMontageGammeUT.LienMontageAppGammeUT.EtatSauvegarde();
                    // The link itself is marked to be deleted before the montage link write, so
                    // its state shows the pending deletion during that write.
                    parLienTypeAppMontageGammeUT.EtatASupprimer();

                    lADLienMontageAppGammeUT.Ecrire( parLienTypeAppMontageGammeUT.LienMontageAppGammeUT, false );
                }
            }
            
            // The DELETE removes the single row keyed by this link's id.
            string lStringDelete = "DELETE FROM LienTypeAppMontageGammeUT WHERE nIdLienTypeAppMontageGamme = " + parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme;

            // Runs after the extended montage link write above.
            m_baseCatalogue.Delete( lStringDelete );

            // traitement en profondeur
            if ( ( parLienTypeAppMontageGammeUT.TypeAppareilUT != null ) && 
                   ( parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatMemoire != TypeEtatMemoire.Sauvegarde ) && 
                   ( parLienTypeAppMontageGammeUT.TypeAppareilUT.EtatMemoire != TypeEtatMemoire.Indefini ) )
            {
                // The appliance type is written, not deleted, and only when its memory state shows
                // pending changes.
                ADTypeAppareilUT lADTypeAppareilUT = new ADTypeAppareilUT( m_baseCatalogue, m_cultureInfo );
                lADTypeAppareilUT.Ecrire( parLienTypeAppMontageGammeUT.TypeAppareilUT, false );
            }
            
            // Final state is EtatSupprime, set only after the DELETE has been issued.
            parLienTypeAppMontageGammeUT.EtatSupprime();
        }

        /// <summary>
        /// Entry point for all writes. For example, a link whose type and montage link pair has no
        /// stored row comes out of CompleterId with IdNonDefini and is created; one whose pair
        /// exists is deleted when marked to be deleted, otherwise updated.
        /// </summary>
        public void Ecrire( LienTypeAppMontageGammeUT parLienTypeAppMontageGammeUT, bool parEcritureEtendue )
        { 
            // Must run first: it sets the foreign keys and the id that drive the choice below, and
            // may itself write the type or the montage link.
            CompleterId( parLienTypeAppMontageGammeUT, parEcritureEtendue );
            
            // A defined id here means CompleterId found a stored row with the same pair.
            if ( parLienTypeAppMontageGammeUT.DonneesLienTypeAppMontageGammeUT.nIdLienTypeAppMontageGamme != ObjetEnregistrable.IdNonDefini )
            {
                // Only objects whose state reports pending deletion are deleted; any other state
                // leads to an update.
                if ( parLienTypeAppMontageGammeUT.IsEtatASupprimer() == true )
                {
                    Supprimer( parLienTypeAppMontageGammeUT, parEcritureEtendue );
                }
                else
                {
                    Modifier( parLienTypeAppMontageGammeUT, parEcritureEtendue );
                }
            }
            else
            {
                // No stored row matches the pair, so a new row is inserted with a new id.
                Creer( parLienTypeAppMontageGammeUT, parEcritureEtendue );
            }
        }
    }
}
