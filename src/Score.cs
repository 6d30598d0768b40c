/*
 * Holds a name and two integer scores as public fields.
 */
using System.Xml.Serialization;

namespace Outbreak_On_Uranus
{
    public class score
    {
        public string Name;
        public int Score1;
        public int Score2;
    }
}
