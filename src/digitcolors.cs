using System.Drawing;

namespace CalroDor
{
    /// <summary>
    /// The eight colours that mark digit positions in the state displays, one per bit of a byte.
    /// </summary>
    public static class digitcolors
    {
        public static readonly Color[] digcol =
        {
            Color.LightPink, Color.LightSalmon, Color.Khaki, Color.LightGreen,
            Color.PaleTurquoise, Color.LightSkyBlue, Color.Plum, Color.Gainsboro
        };
    }
}
