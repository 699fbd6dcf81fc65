namespace PrivoVan.PSI
{
    /// <summary>
    /// There are two PSI systems in use, Configura 2005 and Configura 2001.
    /// The Configura 2001 systems are of type I400, while the 2005 systems are of type M400.
    /// They communicate very differently.  
    /// </summary>
    public enum BoardTypes
    {
        /// <summary>
        /// Configura 2001 system
        /// </summary>
        I400, 

        /// <summary>
        /// Configura 2005 system
        /// </summary>
        M400
    }

    /// <summary>
    /// PSI systems can be hooked up to either RS232 or USB loop controllers.
    /// </summary>
    public enum LoopTypes
    {
        /// <summary>
        /// we're using an RS232 loop controller
        /// </summary>
        RS232, 

        /// <summary>
        /// we're using a USB loop controller
        /// </summary>
        USB
    }
}
