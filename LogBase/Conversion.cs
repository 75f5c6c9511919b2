/*
 * Converts an hh:mm string to decimal hours, throwing ArgumentException unless it is five
 * characters that its first colon splits into two two-character parts.
 */
using System;

namespace LogBase
{
  public class Conversion
  {
    public Conversion()
    {
    }
    //
    // CONVERSION TEMPS (en heure)
    //
    public static double TempsHHMM(string parTemps) 
    {       
      double temps = 0;
      // For example, "08:30" passes these checks and gives 8 + 30/60 = 8.5 hours.
      if ((parTemps.Length != 5)||(parTemps.IndexOf(':') == -1)) throw new ArgumentException(parTemps);
      // hh:mm
      String[] s = parTemps.Split(new Char [] {':'}, 2);
      // hh
      String hh = s[0]; if (hh.Length != 2) throw new ArgumentException(parTemps);
      // mm 
      String mm = s[1]; if (mm.Length != 2) throw new ArgumentException(parTemps);
      //conversion
      temps = Convert.ToDouble(hh) + Convert.ToDouble(mm) / 60;
      // Retourner le resultat :
      return (temps);
    }                                         
  }
}
