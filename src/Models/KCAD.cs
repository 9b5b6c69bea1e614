/*
 * Data holder pairing a name with Thick and Gama values; Name starts as null.
 */
namespace ZALRERIA.Models
{
    public class KCAD
    {
        public string Name { get; set; }
        public double Thick { get; set; }
        public double Gama { get; set; }

    }
}
