/*
 * Holds a full description and a short one. Initialise sets both together, and the properties read
 * or replace each one on its own.
 */
namespace WindowsFormsApplication1
{
    class clsConversion
    {
        private string strDescription;
        private string strShortDescription;

        /// <summary>
        /// Overwrites both labels in one call. Until it or a setter runs, both labels stay null.
        /// </summary>
        public void Initialise(string Description, string ShortDescription)
        {
            strDescription = Description;
            strShortDescription = ShortDescription;
        }

        public string Description
        {
            get {return strDescription;}
            set { strDescription = value;}
        }

        public string ShortDescription
        {
            get { return strShortDescription; }
            set { strShortDescription = value; }
        }

    }
}
