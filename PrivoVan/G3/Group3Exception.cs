using System.Windows.Forms;

namespace PrivoVan.G3
{
    /// <summary>
    /// An exception if there was an error found by the Group 3 control
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class Group3Exception : valbezaException
    {
        private G3_Error _errorCode;   // The Group 3 error indicator
        private string _Message;       // The VALBEZA error indicator
        
        /// <summary>
        /// Returns the error code's text instead of any message held by the base exception.
        /// </summary>
        public override string Message { get { return _Message; } }
        public G3_Error errorCode { get { return _errorCode; } }

        /// <summary>
        /// Inititates the Group3Exception with a Group 3 error.
        /// </summary>
        /// <param name="errorFound">The error found by the Group 3 control.</param>
        public Group3Exception(G3_Error errorFound) :
            base()
        {
            _errorCode = errorFound;
            // The enum name becomes the message, or the plain number for a value with no named
            // member.
            _Message = errorFound.ToString();
        }
    }
}
