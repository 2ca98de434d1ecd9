/*
 * Groups a label with three celestial points, and the constructor fills every slot so none starts
 * null.
 */
using System.Xml.Serialization;
using System.Windows.Forms;
using SelraVia.Core.Points;

  public sealed class MultipleStar
  {
    public string label;
    public CelestialPoint[] vertices = new CelestialPoint[3];
    public MultipleStar()
    {
      for (int i = 0; i < 3; i++)
      {
        this.vertices[i] = new CelestialPoint();
      }
    }
  }
