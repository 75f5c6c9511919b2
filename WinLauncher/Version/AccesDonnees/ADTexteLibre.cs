namespace WinLauncher.Version.AccesDonnees
{
	using System;
	using LogCommun;

	public class ADTexteLibre
	{
		/// <summary>
		/// Table des textes libres : celle de la base de données de version logiciel
		/// </summary>
		protected virtual DSTexteLibre.TexteLibreDataTable TableTexteLibre
		{
			get { return ADVersion.dsVersion.TexteLibre; }
		}

		/// <summary>
		/// Remplit l'objet metier avec le test souhaité
		/// </summary>
		/// <param name="parTexteLibre">bloc metier a remplir</param>
		public void Lire(TexteLibre parTexteLibre)
		{
			// Only an empty name is rejected here. A null name passes and is searched as empty.
			if (parTexteLibre.DonneesTexteLibre.Nom == "")
			{
                throw new System.NullReferenceException("parTexteLibre.DonneesTexteLibre.Nom non renseigné");
			}

			DSVersion.TexteLibreRow leTexteLibre = this.Rechercher(parTexteLibre.DonneesTexteLibre.Nom);
			// When no row matches, the object and its state are left unchanged.
			if (leTexteLibre != null )
			{
				parTexteLibre.DonneesTexteLibre.ID = leTexteLibre.IDTexteLibre;
				parTexteLibre.DonneesTexteLibre.Nom = leTexteLibre.Nom;
				parTexteLibre.DonneesTexteLibre.Valeur = leTexteLibre.Libelle;
                parTexteLibre.EtatSauvegarde();
			}
		}


		/// <summary>
		/// Ecrit le texteLibre en cours
		/// </summary>
		/// <param name="parTexteLibre">objet metier actif</param>
		public void Ecrire(TexteLibre parTexteLibre)
		{
			DSVersion.TexteLibreRow leTexteLibre = this.Rechercher( parTexteLibre.DonneesTexteLibre.Nom);
			// Existing rows are updated or deleted. A new row is added only when the object is
			// valid.
			if (leTexteLibre != null && !parTexteLibre.IsEtatSupprime())
			{
				if (parTexteLibre.IsASupprimer())
				{
                    //c'est une suppression du texte libre - il faut l'enlever de la base
					leTexteLibre.Delete();
                    parTexteLibre.EtatSupprime();
				}
				else
				{
					leTexteLibre.Libelle = parTexteLibre.DonneesTexteLibre.Valeur;
                    parTexteLibre.EtatSauvegarde();
				}
			}
			else if (parTexteLibre.IsValide())
			{
				leTexteLibre = this.TableTexteLibre.NewTexteLibreRow();

				// NewRow already assigned the auto-increment ID, so it can be read before the row
				// is added.
				parTexteLibre.DonneesTexteLibre.ID = leTexteLibre.IDTexteLibre;
				leTexteLibre.Nom = parTexteLibre.DonneesTexteLibre.Nom;
				leTexteLibre.Libelle = parTexteLibre.DonneesTexteLibre.Valeur;
				this.TableTexteLibre.AddTexteLibreRow(leTexteLibre);

				parTexteLibre.EtatSauvegarde();
			}
		}


		/// <summary>
		/// recherche le TexteLibre actif dans la base de données de version logiciel
		/// </summary>
		/// <param name="parTexte"></param>
		/// <returns></returns>
		private DSVersion.TexteLibreRow Rechercher(string parTexte)
		{
			// Apostrophes are doubled for the Select filter, so l'aide becomes Nom = 'l''aide'.
			string phrase = "Nom = '" + (parTexte ?? "").Replace("'", "''") + "'";
			System.Data.DataRow[] lesLignes = this.TableTexteLibre.Select(phrase);

			if((lesLignes!=null)&&(lesLignes.GetLength(0)>0))
			{
			// When several rows share the name, only the first is used.
			DSVersion.TexteLibreRow  laLigne = (DSVersion.TexteLibreRow)lesLignes[0];
			return laLigne;
			}

			return null;
		}

	}
}
