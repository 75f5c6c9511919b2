/*
 * Plain data for a DesignP record: an ID, an IDGamme link, name, label, image and description file
 * names, a type and an order. New instances start with -1 in both IDs, empty strings, and 0 for
 * type and order. Clone copies the descriptive values but resets both IDs.
 */
using System;

namespace LogCatalogue
{
    /// <summary>
    /// Description r?sum?e de DDesignP.
    /// </summary>
    public class DDesignP : ICloneable
    {
        #region Attributs priv?
        private short id;
        private short idGamme;
        private string nom;
        private string libelle;
        private string fichierImage;
        private string fichierDescriptif;
        private short type;
        private short ordre;
        #endregion

        public DDesignP()
        {
            id = -1;
            idGamme = -1;
            nom = string.Empty;
            libelle = string.Empty;
            fichierImage = string.Empty;
            fichierDescriptif = string.Empty;
            // Type and order default to 0 rather than -1, unlike the two ID fields.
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

        public string FichierDescriptif
        {
            get { return fichierDescriptif; }
            set { fichierDescriptif = value; }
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
        /// Example: a record with ID 12 and IDGamme 4 gives a clone with ID -1 and IDGamme -1. The
        /// name, label, both file names, type and order are unchanged.
        /// </summary>
        public object Clone()
        {
            DDesignP donnee = new DDesignP();

            donnee.ID = -1;
            // Unlike DFinition.Clone, the IDGamme link is not carried over here.
            donnee.IDGamme = -1;
            donnee.Nom = nom;
            donnee.Libelle = libelle;
            donnee.FichierImage = fichierImage;
            donnee.FichierDescriptif = fichierDescriptif;
            donnee.Type = type;
            donnee.Ordre = ordre;
            return donnee;
        }
        #endregion
    }
}
