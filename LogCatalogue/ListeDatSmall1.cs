/*
 * Untyped ArrayList whose items must all be DatSmall1, or the foreach casts throw
 * InvalidCastException. It offers three linear lookups, by model ID, by model name and by Model
 * object. Each returns the first match, or null when nothing matches or the list is empty.
 */
using System;
using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeDatSmall1.
	/// </summary>
	public class ListeDatSmall1 : ArrayList
	{
        public ListeDatSmall1()
		{
		}

        public DatSmall1 Rechercher(short parIDModel)
        {
            foreach (DatSmall1 datSmall1 in this)
            {
                if (datSmall1.DonneesDatSmall1.IDModel == parIDModel)
                {
                    return datSmall1;
                }
            }
            return null;
        }

        /// <summary>
        /// Every item's Modele must be set, because its name is read without a null check. The
        /// Model overload below has the same requirement and relies on Model.Equals.
        /// </summary>
        public DatSmall1 Rechercher(string parModelName)
        {
            foreach(DatSmall1 datSmall1 in this)
            {
                if(datSmall1.Modele.DonneesModel.Nom == parModelName)
                {
                    return datSmall1;
                }
            }
            return null;
        }

        public DatSmall1 Rechercher(Model parModel)
        {
            foreach(DatSmall1 datSmall1 in this)
            {
                if(datSmall1.Modele.Equals(parModel))
                {
                    return datSmall1;
                }
            }
            return null;
        }
    }
}
