/*
 * Holds a float wire section and a SortedList for IntensiteMax. The section starts at 0, and the
 * list starts empty rather than null.
 */
using System.Collections;

namespace LogCatalogue
{
	/// <summary>
	/// Description résumée de DSectionCable.
	/// </summary>
	public class DSectionCable
	{
		private SortedList intensiteMax;
		private float	   wireSection;


		public DSectionCable()
		{
			wireSection = 0;
			intensiteMax = new SortedList();
		}

		public SortedList IntensiteMax 
		{
			get {return intensiteMax;}
			set {intensiteMax = value;}
		}

		public float WireSection
		{
			get {return wireSection;}
			set {wireSection = value;}
		}
	}
}
