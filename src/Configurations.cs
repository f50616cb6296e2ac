/*
 * Holds a set of user settings (a location, a size, a text, a decimal size range with a step, four
 * style flags, three layout integers and a flag) as public read/write properties so XmlSerializer
 * can round-trip them. LoadXml reads config.xml from the executing assembly's directory and falls
 * back to a new instance on any failure. OutXml writes the given instance back to that same file.
 */
using System.Xml.Serialization;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
 
namespace Zalbemex.Tools.FontReports
{
    public class Configurations
    {
        /// <summary>
        /// Point is a value type, so an unloaded location is Point.Empty, (0, 0).
        /// </summary>
        private Point _location;
        public Point Location
        {
            get { return _location; }
            set { _location = value; }
        }

        /// <summary>
        /// XmlSerializer builds the object through the parameterless constructor, so this
        /// initializer also survives when the XML lacks a Size element.
        /// </summary>
        private Size _size = new Size(672, 448);
 
        public Size Size
        {
            get { return _size; }
            set { _size = value; }
        }

        /// <summary>
        /// XmlSerializer omits a null string when writing, so a null Text stays null after a save
        /// and a reload.
        /// </summary>
        private string _text;
 
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        private decimal _fontSizeFrom = 30;
 
        public decimal FontSizeFrom
        {
            get { return _fontSizeFrom; }
            set { _fontSizeFrom = value; }
        }

        private decimal _fontSizeTo = 30;
 
        public decimal FontSizeTo
        {
            get { return _fontSizeTo; }
            set { _fontSizeTo = value; }
        }

        /// <summary>
        /// From, To and Step are stored exactly as given or read, with no range checks in this
        /// class.
        /// </summary>
        private decimal _fontSizeStep = 1;
 
        public decimal FontSizeStep
        {
            get { return _fontSizeStep; }
            set { _fontSizeStep = value; }
        }

        private bool _regular;
 
        public bool Regular
        {
            get { return _regular; }
            set { _regular = value; }
        }

        private bool _bold;
 
        public bool Bold
        {
            get { return _bold; }
            set { _bold = value; }
        }

        private bool _italic;
 
        public bool Italic
        {
            get { return _italic; }
            set { _italic = value; }
        }

        private bool _boldItalic;
 
        public bool BoldItalic
        {
            get { return _boldItalic; }
            set { _boldItalic = value; }
        }

        /// <summary>
        /// These three integers also keep their initial values when the matching elements are
        /// missing from the file.
        /// </summary>
        private int _setupAreaWidth = 232;
 
        public int SetupAreaWidth
        {
            get { return _setupAreaWidth; }
            set { _setupAreaWidth = value; }
        }

        private int _textInputAreaHeight = 216;
 
        public int TextInputAreaHeight
        {
            get { return _textInputAreaHeight; }
            set { _textInputAreaHeight = value; }
        }

        private int _fontNameHeaderWidth = 195;
 
        public int FontNameHeaderWidth
        {
            get { return _fontNameHeaderWidth; }
            set { _fontNameHeaderWidth = value; }
        }

        private bool _useFont;
 
        public bool UseFont
        {
            get { return _useFont; }
            set { _useFont = value; }
        }

        /// <summary>
        /// Being private and static, this path is never written by XmlSerializer. The file name is
        /// joined with a backslash literal.
        /// </summary>
        private static string FilePath
        {
            get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\config.xml"; }
        }

        public static Configurations LoadXml()
        {
            Configurations configuration = new Configurations();

            try
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(Configurations));
                // FileMode.Open throws when the file is absent. The using block closes the stream
                // before the catch runs.
                using (FileStream fileStream = new FileStream(FilePath, FileMode.Open))
                {
                    configuration = (Configurations)deserializer.Deserialize(fileStream);
                }
            }
            catch
            {
                // Any failure, such as a missing file or malformed XML, yields all defaults: the
                // window's own layout and sizes of 30 to 30 by 1, false flags, and null Text.
                configuration = new Configurations();
            }

            return configuration;
        }

        public static void OutXml(Configurations config)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Configurations));
            // FileMode.Create truncates an existing file or creates a new one. Unlike LoadXml, any
            // exception here propagates to the caller.
            using (FileStream fileStream = new FileStream(FilePath, FileMode.Create))
            {
                serializer.Serialize(fileStream, config);
            }
        }
    }
}
