using System;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de ExisteDejaException.
	/// </summary>
	public class ExisteDejaException : Exception
	{
		/// <summary>
		/// The message is passed unchanged to Exception and read back through Message.
		/// </summary>
		public ExisteDejaException(string parMessage) : base (parMessage)
		{}
	}
}
