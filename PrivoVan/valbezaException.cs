using System;

namespace PrivoVan
{
    /// <summary>
    /// The project's exception. A fatal one ends the program once valbezaForm.displayException has
    /// shown it.
    /// </summary>
    public class valbezaException : Exception
    {
        private bool _fatal;

        public valbezaException() { }
        public valbezaException(string message) : base(message) { }
        public valbezaException(string message, Exception inner) : base(message, inner) { }
        public valbezaException(string message, bool fatal) : base(message) { _fatal = fatal; }
        public valbezaException(string message, Exception inner, bool fatal) : base(message, inner) { _fatal = fatal; }

        public bool Fatal
        {
            get { return _fatal; }
        }
    }
}
