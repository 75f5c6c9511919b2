using System;
using System.IO;
using LogCommun;
using WinLauncher.Config.AccesDonnees;
using WinLauncher.Config.Metier;
using WinLauncher.ConfigAppliPrincipale;
using WinLauncher.Version.AccesDonnees;
using Xunit;

namespace BackEnd.Tests
{
	public class LauncherTests : IDisposable
	{
		private readonly string dossier = Path.Combine(Path.GetTempPath(), "launcher_" + Guid.NewGuid().ToString("N"));

		public LauncherTests() { Directory.CreateDirectory(dossier); }

		public void Dispose() { Directory.Delete(dossier, true); }

		private static TexteLibre[] Textes(ConfigLauncher c)
		{
			return new TexteLibre[] { c.CheminRegistre, c.DossierPatch, c.FichierVersion, c.FichierPatch,
				c.ApplicationPrincipaleSansExtension, c.LigneCommandeApplicationPrincipale, c.TitreLauncher,
				c.FichierIconeLauncher, c.DateDerniereProcedureMiseAJour, c.FichierConfigAppliPrincipale,
				c.FrequenceMAJ, c.DateDerniereOuvertureLauncher, c.DateProchainTarif, c.CheminCulture };
		}

		[Fact]
		public void ConfigLauncher_EcritSauvegardeChargeEtRelitSesQuatorzeTextes()
		{
			string fichier = Path.Combine(dossier, "Launcher.xml");
			ConfigLauncher ecrite = new ConfigLauncher();
			TexteLibre[] textes = Textes(ecrite);
			for (int i = 0; i < textes.Length; i++)
				textes[i].DonneesTexteLibre.Valeur = "valeur " + i;
			ADConfigLauncher adEcriture = new ADConfigLauncher();
			adEcriture.Ecrire(ecrite);
			adEcriture.Sauvegarder(fichier);

			ADConfigLauncher adLecture = new ADConfigLauncher();
			adLecture.Charger(fichier);
			ConfigLauncher lue = new ConfigLauncher();
			adLecture.Lire(lue);

			TexteLibre[] relus = Textes(lue);
			Assert.Equal(14, relus.Length);
			for (int i = 0; i < relus.Length; i++)
			{
				Assert.Equal("valeur " + i, relus[i].DonneesTexteLibre.Valeur);
				Assert.True(relus[i].IsEtatSauvegarde());
			}
		}

		[Fact]
		public void ConfigLauncher_FichierAbsentLaisseVide_NomVideRefuse()
		{
			ADConfigLauncher ad = new ADConfigLauncher();
			ad.Charger(Path.Combine(dossier, "absent.xml"));
			ConfigLauncher lue = new ConfigLauncher();
			ad.Lire(lue);
			Assert.Equal("", lue.CheminRegistre.DonneesTexteLibre.Valeur);
			Assert.True(lue.CheminRegistre.IsEtatNouveau());

			lue.TitreLauncher.DonneesTexteLibre.Nom = "";
			Assert.Throws<NullReferenceException>(() => ad.Lire(lue));
		}

		[Fact]
		public void TexteLibreVersion_EcritLitModifieEtSupprime()
		{
			new ADVersion();
			WinLauncher.Version.AccesDonnees.ADTexteLibre ad = new WinLauncher.Version.AccesDonnees.ADTexteLibre();
			TexteLibre texte = new TexteLibre();
			texte.DonneesTexteLibre.Nom = "Version";
			texte.DonneesTexteLibre.Valeur = "2.0";
			ad.Ecrire(texte);
			texte.DonneesTexteLibre.Valeur = "2.1";
			ad.Ecrire(texte);

			TexteLibre lu = new TexteLibre();
			lu.DonneesTexteLibre.Nom = "Version";
			ad.Lire(lu);
			Assert.Equal("2.1", lu.DonneesTexteLibre.Valeur);
			Assert.Equal(texte.DonneesTexteLibre.ID, lu.DonneesTexteLibre.ID);

			texte.EtatASupprimer();
			ad.Ecrire(texte);
			Assert.True(texte.IsEtatSupprime());
			TexteLibre relu = new TexteLibre();
			relu.DonneesTexteLibre.Nom = "Version";
			ad.Lire(relu);
			Assert.Equal("", relu.DonneesTexteLibre.Valeur);
			Assert.True(relu.IsEtatNouveau());
		}

		[Fact]
		public void FichierConfigAppli_LitVersionEtCulture()
		{
			string fichier = Path.Combine(dossier, "Appli.exe.config");
			File.WriteAllText(fichier,
				"<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><applicationSettings><Appli.Properties.Settings>" +
				"<setting name=\"dwMajorVersion\" serializeAs=\"String\"><value>1</value></setting>" +
				"<setting name=\"dwMinorVersion\" serializeAs=\"String\"><value>2</value></setting>" +
				"<setting name=\"dwBuildVersion\" serializeAs=\"String\"><value>3</value></setting>" +
				"<setting name=\"dwDataVersion\" serializeAs=\"String\"><value>4</value></setting>" +
				"<setting name=\"Culture\" serializeAs=\"String\"><value>fr-FR</value></setting>" +
				"</Appli.Properties.Settings></applicationSettings></configuration>");

			Assert.Equal("1.2.3.4", ADFichierConfigAppli.GetVersion(fichier));
			Assert.Equal("fr-FR", ADFichierConfigAppli.GetCulture(fichier));

			string illisible = Path.Combine(dossier, "Illisible.exe.config");
			File.WriteAllText(illisible, "pas du xml");
			Assert.Equal("", ADFichierConfigAppli.GetVersion(illisible));
			Assert.Equal("", ADFichierConfigAppli.GetCulture(illisible));
		}
	}
}
