namespace PrivoVan.PSI.Boards.UI
{
    /// <summary>
    /// operating mode
    /// </summary>
    public enum ElectrometerMode
    {
        /// <summary>
        /// current monitoring
        /// </summary>
        Current,

        /// <summary>
        /// charge monitoring
        /// </summary>
        Charge
    }
}
