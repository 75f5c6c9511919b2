/*
 * Two plain codes, 0 and 1, with AppareillageMural as the default value of the type.
 */
namespace LogCatalogue
{
	public enum TypeFonctionTree
	{
		AppareillageMural	= 0
		, Wellavio				= 1
	}
}
