using System.Collections;

namespace LogCatalogue
{
    public class ListeModel : ArrayList
    {
        public ListeModel()
        {
        }

        /// <summary>
        /// Recherche dans la liste l'élément dont le libelle est passé en paramètre
        /// </summary>
        public Model Rechercher(string parLibelle)
        {
            // An empty label returns null without searching, so a Model with an empty Libelle is
            // never found this way. A null label is still searched.
            if (parLibelle == "")
            {
                return null;
            }
            foreach (Model f in this)
            {
                if (f.DonneesModel.Libelle == parLibelle)
                {
                    return f;
                }
            }
            return null;
        }

        /// <summary>
        /// Recherche dans la liste l'élément dont l'id est passé en paramètre
        /// </summary>
        public Model Rechercher(short parID)
        {
            // -1 returns null at once, so a Model whose ID is -1 is never found by id.
            if (parID == -1)
            {
                return null;
            }
            foreach (Model f in this)
            {
                if (f.DonneesModel.ID == parID)
                {
                    return f;
                }
            }
            return null;
        }
    }
}
