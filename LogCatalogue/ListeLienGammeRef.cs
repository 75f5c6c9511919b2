using System;
using System.Collections ;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ListeLienGammeRef.
	/// </summary>
	public class ListeLienGammeRef : ArrayList
    {
        #region Constructeur

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public ListeLienGammeRef()
            : base()
		{
		}

        #endregion

        #region Méthode

        /// <summary>
        /// Recher le lien de la gamme passé en parmètre.
        /// </summary>
        /// <param name="parGamme">Gamme à rechercher.</param>
        /// <returns>True si trouvé, sinon false.</returns>
        public bool Existe(Gamme parGamme)
        {
            // A null Gamme is never found.
            if (parGamme == null)
            {
                return false;
            }

            // Every element must be a LienGammeRef with a non-null Gamme, or the loop throws.
            // Matching follows Gamme.Equals and stops at the first hit.
            foreach (LienGammeRef maGammeRef in this)
            {
                if (maGammeRef.Gamme.Equals(parGamme))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
}
