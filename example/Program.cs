/*
 * Reads a catalogue database named by the first argument and prints its header, each mounting type
 * with its ranges, and then, behaviour by behaviour, the references of the first range found. If a
 * second argument is given, it also prints the manufacturers of an equivalence database and the
 * equivalence lines of the first one. Each display method opens its connection before any read and
 * closes it after the last one.
 */
using System;
using System.Globalization;
using LogADCatalogue;
using LogADEquivalence;
using LogCatalogue;
using LogEquivalence.Donnees;
using LogEquivalence.Metier;

namespace Exemple
{
	/// <summary>
	/// Exemple : ouvre une base catalogue (et, si on la donne, une base d'equivalences) et affiche ce qu'elle contient.
	/// Usage : mono Exemple.exe catalogue.db [equivalence.db]
	/// </summary>
	public class Program
	{
		public static int Main(string[] args)
		{
			// Only the catalogue path is required; the equivalence path is optional.
			if (args.Length < 1)
			{
				Console.Error.WriteLine("Usage : mono Exemple.exe catalogue.db [equivalence.db]");
				return 2;
			}
			// An exception from either display method prints only its message and gives exit code
			// 1, and the equivalence part is not run if the catalogue part throws.
			try
			{
				AfficherCatalogue(args[0]);
				if (args.Length > 1)
				{
					AfficherEquivalences(args[1]);
				}
				return 0;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("Erreur : " + e.Message);
				return 1;
			}
		}

		private static void AfficherCatalogue(string parFichier)
		{
			AccesBaseCatalogue acces = new AccesBaseCatalogue("Braroren9", parFichier, CultureInfo.InvariantCulture);
			acces.OuvrirConnexion();
			Console.WriteLine("Catalogue " + acces.Version + " (" + acces.VersionIndice + "), pays " + acces.Pays + ", langue " + acces.Langue + ", logiciel " + acces.Logiciel);

			ListeTypeMontage typesMontage = new ListeTypeMontage();
			new ADTypeMontage(acces.BaseCatalogue, acces.CultureInfo).Lire(typesMontage);
			// This holds the first range of the first mounting type that has any, in read order;
			// if no type has ranges it stays null and the reference listing is skipped.
			Gamme premiereGamme = null;
			foreach (TypeMontage typeMontage in typesMontage)
			{
				Console.WriteLine("Montage " + typeMontage.DonneesTypeMontage.Nom + " : " + typeMontage.DonneesTypeMontage.Libelle);
				// The ranges are loaded into the type's own list, and the type is passed to the
				// reader along with it.
				new ADGamme(acces.BaseCatalogue, acces.CultureInfo).Lire(typeMontage.ListeGamme, typeMontage);
				foreach (Gamme gamme in typeMontage.ListeGamme)
				{
					Console.WriteLine("  Gamme " + gamme.DonneesGamme.Nom + " : " + gamme.DonneesGamme.Libelle);
					if (premiereGamme == null)
					{
						premiereGamme = gamme;
					}
				}
			}

			if (premiereGamme != null)
			{
				// Les references de la gamme, comportement par comportement
				Console.WriteLine("References de la gamme " + premiereGamme.DonneesGamme.Nom + " :");
				ListeBehav comportements = new ListeBehav();
				new ADBehav(acces.BaseCatalogue, acces.CultureInfo).Lire(comportements);
				// One reader is reused for all behaviours, while each behaviour gets a fresh list,
				// so the output is grouped by behaviour name.
				ADReference adReference = new ADReference(acces.BaseCatalogue, acces.CultureInfo);
				foreach (Behav comportement in comportements)
				{
					ListeReference references = new ListeReference();
					adReference.Lire(references, comportement.DonneesBehav.Nom, premiereGamme);
					foreach (Reference reference in references)
					{
						Console.WriteLine("  " + reference.DonneesReference.Reference + " : " + reference.DonneesReference.Libelle + " (" + comportement.DonneesBehav.Nom + ")");
					}
				}
			}
			acces.FermerConnexion();
		}

		private static void AfficherEquivalences(string parFichier)
		{
			AccesBaseEquivalence acces = new AccesBaseEquivalence("Braroren", parFichier, CultureInfo.InvariantCulture);
			acces.OuvrirConnexion();
			ADEquivalence adEquivalence = new ADEquivalence(acces.BaseEquivalence, acces.CultureInfo);
			ListeConstructeur constructeurs = new ListeConstructeur();
			adEquivalence.Lire(constructeurs);
			// The cast to a string array assumes the list holds strings; an empty list prints
			// nothing after the colon.
			Console.WriteLine("Constructeurs : " + string.Join(", ", (string[])constructeurs.ToArray(typeof(string))));
			if (constructeurs.Count > 0)
			{
				ListeEquivalence equivalences = new ListeEquivalence();
				// Only the first manufacturer's equivalences are read.
				adEquivalence.Lire(equivalences, (string)constructeurs[0]);
				foreach (Equivalence equivalence in equivalences)
				{
					DEquivalence donnees = equivalence.DonneesEquivalence;
					// The price uses the invariant culture, so its format does not depend on the
					// machine's settings.
					Console.WriteLine("  " + donnees.Constructeur + " ligne " + donnees.NumeroLigne + " " + donnees.GammeDesign + " -> " + donnees.Reference + " : " + donnees.Libelle + " " + donnees.Prix.ToString(CultureInfo.InvariantCulture));
				}
			}
			acces.FermerConnexion();
		}
	}
}
