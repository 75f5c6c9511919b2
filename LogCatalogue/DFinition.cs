/*
 * Plain data for a Finition: its own ID, ID links to a Gamme, a Matiere, three Couleur records and
 * a default Finition, plus name, label, two image file names, a description file name, a type and
 * an order. Every ID field starts at -1, strings start empty, and type and order start at 0.
 * Finition wraps one instance in DonneesFinition and reads the short Type as a TypeFinition. Clone
 * keeps the Gamme and Matiere links but clears the record's own ID and every colour and
 * default-finish link.
 */
using System;

namespace LogCatalogue
{
    /// <summary>
    /// Description r?sum?e de DFinition.
    /// </summary>
    public class DFinition : ICloneable
    {
        #region Attributs priv?
        private short id;
        private short idGamme;
        private short idMatiere;
        private string nom;
        private string libelle;
        private string fichierImage;
        private string fichierImage2;
        private string fichierDescriptif;
        private short idCouleurPlaque;
        private short idCouleurEnjoliveur;
        private short idCouleurInsert;
        private short idFinitionWellavioDefaut;
        /// <summary>
        /// Stored as a short. Finition.Type casts it to TypeFinition on read and writes it back
        /// with Convert.ToInt16.
        /// </summary>
        private short type;
        private short ordre;
        #endregion

        public DFinition()
        {
            id = -1;
            idGamme = -1;
            idMatiere = -1;
            nom = string.Empty;
            libelle = string.Empty;
            fichierImage = string.Empty;
            fichierImage2 = string.Empty;
            fichierDescriptif = string.Empty;
            idCouleurPlaque = -1;
            idCouleurEnjoliveur = -1;
            idCouleurInsert = -1;
            idFinitionWellavioDefaut = -1;
            type = 0;
            ordre = 0;
        }

        #region Propri?t?s
        public short ID
        {
            get { return id; }
            set { id = value; }
        }

        public short IDGamme
        {
            get { return idGamme; }
            set { idGamme = value; }
        }
        public short IDMatiere
        {
            get { return idMatiere; }
            set { idMatiere = value; }
        }

        public string Nom
        {
            get { return nom; }
            set { nom = value; }
        }

        public string Libelle
        {
            get { return libelle; }
            set { libelle = value; }
        }

        public string FichierImage
        {
            get { return fichierImage; }
            set { fichierImage = value; }
        }

        public string FichierImage2
        {
            get { return fichierImage2; }
            set { fichierImage2 = value; }
        }

        public string FichierDescriptif
        {
            get { return fichierDescriptif; }
            set { fichierDescriptif = value; }
        }

        public short IDCouleurPlaque
        {
            get { return idCouleurPlaque; }
            set { idCouleurPlaque = value; }
        }

        public short IDCouleurEnjoliveur
        {
            get { return idCouleurEnjoliveur; }
            set { idCouleurEnjoliveur = value; }
        }

        public short IDCouleurInsert
        {
            get { return idCouleurInsert; }
            set { idCouleurInsert = value; }
        }

        public short IDFinitionWellavioDefaut
        {
            get { return idFinitionWellavioDefaut; }
            set { idFinitionWellavioDefaut = value; }
        }

        public short Type
        {
            get { return type; }
            set { type = value; }
        }

        public short Ordre
        {
            get { return ordre; }
            set { ordre = value; }
        }
        #endregion

        #region Public
        /// <summary>
        /// Example: a source with ID 7, IDGamme 2, IDMatiere 3 and IDCouleurPlaque 9 gives a clone
        /// with ID -1, IDGamme 2, IDMatiere 3 and IDCouleurPlaque -1. Names, file names, type and
        /// order are copied as they are.
        /// </summary>
        public object Clone()
        {
            DFinition donnee = new DFinition();

            donnee.ID = -1;
            donnee.IDGamme = idGamme;
            donnee.IDMatiere = idMatiere;
            donnee.Nom = nom;
            donnee.Libelle = libelle;
            donnee.FichierImage = fichierImage;
            donnee.FichierImage2 = fichierImage2;
            donnee.FichierDescriptif = fichierDescriptif;
            // Finition.Clone copies the linked Couleur and Finition objects separately, but these
            // four ID fields are still set to -1 here.
            donnee.IDCouleurPlaque = -1;
            donnee.IDCouleurEnjoliveur = -1;
            donnee.IDCouleurInsert = -1;
            donnee.IDFinitionWellavioDefaut = -1;
            donnee.Type = type;
            donnee.Ordre = ordre;

            return donnee;
        }
        #endregion
    }
}
