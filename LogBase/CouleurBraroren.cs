/*
 * Holds the interface colour palette as shared static Color fields built from RGB values.
 */
using System.Drawing;

namespace LogBase
{
  public class CouleurBraroren
  {
    public CouleurBraroren()
    {
    }
    //
    // Couleurs de l'IHM	
    //
    public static Color Gris1 = Color.FromArgb(255,255,255); 	
    /// <summary>
    /// Color.FromArgb with three arguments makes each colour fully opaque.
    /// </summary>
    public static Color Gris2 = Color.FromArgb(242,240,241); 		
    public static Color Gris3 = Color.FromArgb(202,202,202); 	
	public static Color Gris4 = Color.FromArgb(85,85,85); 			
    public static Color Bleu1 = Color.FromArgb(0,55,92);          
  }
}
