using System.Xml.Serialization;

namespace BirdDatabase
{
    /// <summary>
    /// Public properties and a parameterless constructor let XmlSerializer read and write it in
    /// BirdDb.
    /// </summary>
    public class BirdInfo
    {
        /// <summary>
        /// Summary Code
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Summary Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Scientific Name
        /// </summary>
        public string ScientificName { get; set; }

        /// <summary>
        /// Rank
        /// </summary>
        public int Rank { get; set; }

        /// <summary>
        /// Display sort order
        /// </summary>
        public int DisplayIndex { get; set; }

        public BirdInfo()
        {
            Rank = 0;
        }

        public string DisplayName()
        {
            // For example, Code "ROB" and Name "Robin" give "ROB - Robin".
            return Code + " - " + Name;
        }
    }
}
