/*
 * Holds a DModel record and a ListeValeur of typed value objects, and exposes the record's type
 * codes as enums. Models compare, test equality and hash by DonneesModel.Nom alone. Clone copies
 * the record and copies the value list deeply: it checks each item's exact type name and clones
 * the item as that type. Items of any type not listed are left out of the copy.
 */
using System;
using LogBase;
using LogCatalogue.Metier;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de Model.
	/// </summary>
    public class Model : ObjetEnregistrable, ICloneable
    {
        #region Attributs

        private DModel donneesModel;
        private ListeValeur listeValeur;

        #endregion Attributs

        #region Constructeur

        public Model()
        {
            donneesModel = new DModel();
            // The list is created once here and has no setter, so it is changed only in place.
            listeValeur = new ListeValeur();
        }
        #endregion Constructeur

        #region Propriétés

        public DModel DonneesModel
        {
            set { this.donneesModel = value; }
            get { return this.donneesModel; }
        }

        /// <summary>
        /// Read-only, so Clone fills the copy's own list instead of replacing it.
        /// </summary>
        public ListeValeur ListeValeur
        {
            get { return this.listeValeur; }
        }

        /// <summary>
        /// Casts the stored short directly, so an unknown code yields an undefined enum value
        /// rather than an error; TypeSpecial behaves the same way.
        /// </summary>
        public TypeModele Type
        {
            get { return (TypeModele)donneesModel.Type; }
        }

        public TypeSpecialModele TypeSpecial
        {
            get { return (TypeSpecialModele)donneesModel.TypeSpecial; }
        }

        #endregion Propriétés

        #region Méthodes

        /// <summary>
        /// Orders by name with string.CompareTo, which compares using the current culture.
        /// </summary>
        public int CompareTo(object unObjet)
        {
            Model modelACompare = unObjet as Model;

            return donneesModel.Nom.CompareTo(modelACompare.DonneesModel.Nom);

        }

        /// <summary>
        /// Two models with the same name are equal, whatever their other data.
        /// </summary>
        public override bool Equals(object unObjet)
        {
            return (this.CompareTo(unObjet) == 0);
        }
        /// <summary>
        /// Matches Equals: models that are equal by name hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.donneesModel.Nom.GetHashCode();
        }
        /// <summary>
        /// Example: a list holding one DatLong1 and one DatString1 yields a new list with separate
        /// clones of both, in the same order. The data record is copied through its own Clone.
        /// </summary>
        public object Clone()
        {
            Model objCopie = new Model();
            objCopie.DonneesModel = this.donneesModel.Clone() as DModel;
            if (this.ListeValeur != null)
            {
                ListeValeur newListeValeur = objCopie.ListeValeur;
                foreach (object objValeur in this.listeValeur)
                {
                    // Matches on GetType().FullName, so only the seven exact types named below are
                    // copied. A subclass of one of them has a different full name and is dropped
                    // without an error.
                    switch (objValeur.GetType().FullName)
                    {
                        case "LogCatalogue.DatLong1":
                            {
                                DatLong1 datLong1 = new DatLong1();
                                datLong1 = (objValeur as DatLong1).Clone() as DatLong1;
                                newListeValeur.Add(datLong1);
                            }
                            break;
                        case "LogCatalogue.DatLstReal1":
                            {
                                DatLstReal1 datLstReal1 = new DatLstReal1();
                                datLstReal1 = (objValeur as DatLstReal1).Clone() as DatLstReal1;
                                newListeValeur.Add(datLstReal1);
                            }
                            break;
                        case "LogCatalogue.DatLstSmall1":
                            {
                                DatLstSmall1 datLstSmall1 = new DatLstSmall1();
                                datLstSmall1 = (objValeur as DatLstSmall1).Clone() as DatLstSmall1;
                                newListeValeur.Add(datLstSmall1);
                            }
                            break;
                        case "LogCatalogue.DatLstString1":
                            {
                                DatLstString1 datLstString1 = new DatLstString1();
                                datLstString1 = (objValeur as DatLstString1).Clone() as DatLstString1;
                                newListeValeur.Add(datLstString1);
                            }
                            break;
                        case "LogCatalogue.DatReal1":
                            {
                                DatReal1 datReal1 = new DatReal1();
                                datReal1 = (objValeur as DatReal1).Clone() as DatReal1;
                                newListeValeur.Add(datReal1);
                            }
                            break;
                        case "LogCatalogue.DatSmall1":
                            {
                                DatSmall1 datSmall1 = new DatSmall1();
                                datSmall1 = (objValeur as DatSmall1).Clone() as DatSmall1;
                                newListeValeur.Add(datSmall1);
                            }
                            break;
                        case "LogCatalogue.DatString1":
                            {
                                DatString1 datString1 = new DatString1();
                                datString1 = (objValeur as DatString1).Clone() as DatString1;
                                newListeValeur.Add(datString1);
                            }
                            break;
                    }

                }
            }
            return objCopie;
        }
    }
    #endregion Méthodes
}
