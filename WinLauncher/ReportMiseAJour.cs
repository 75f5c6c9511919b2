/*
 * Choices for when to defer an update; values count from zero.
 */
namespace WinLauncher
{
	public enum ReportMiseAJour:int
	{
		prochaineOuverture,
		xJours,
		jamais
	}
}
