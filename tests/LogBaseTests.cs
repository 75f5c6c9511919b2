using System;
using LogBase;
using Xunit;

namespace BackEnd.Tests
{
	public class LogBaseTests
	{
		[Fact]
		public void TempsHHMMConvertitEnHeures()
		{
			Assert.Equal(8.5, Conversion.TempsHHMM("08:30"));
			Assert.Equal(0.25, Conversion.TempsHHMM("00:15"));
		}

		[Theory]
		[InlineData("8:30")]
		[InlineData("08-30")]
		[InlineData("083:0")]
		[InlineData("08:300")]
		public void TempsHHMMRefuseUneAutreForme(string parTemps)
		{
			Assert.Throws<ArgumentException>(() => Conversion.TempsHHMM(parTemps));
		}

		[Fact]
		public void EtatsMemoire()
		{
			ObjetEnregistrable objet = new ObjetEnregistrable();
			Assert.True(objet.IsEtatNouveau());
			Assert.True(objet.IsValide());

			objet.EtatASupprimerTemporairement();
			Assert.True(objet.IsASupprimer());
			Assert.False(objet.IsValide());

			objet.EtatASupprimer();
			Assert.True(objet.IsASupprimer());

			objet.EtatSupprime();
			Assert.False(objet.IsASupprimer());
			Assert.False(objet.IsValide());

			objet.EtatSauvegarde();
			Assert.True(objet.IsValide());
			Assert.False(objet.IsASupprimer());
		}
	}
}
