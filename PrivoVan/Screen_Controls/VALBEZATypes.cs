namespace PrivoVan.Screen_Controls
{
    /// <summary>
    /// Describes whether cell is readback, commmand or both.
    /// </summary>
    public enum ChannelsLinked
    {
        /// <summary>
        /// cell is neither readback no command
        /// </summary>
        none,
        
        /// <summary>
        /// cell is command only
        /// </summary>
        onlyCommand, 

        /// <summary>
        /// cell is readback only
        /// </summary>
        onlyReadback, 

        /// <summary>
        /// cell is both readback and command
        /// </summary>
        both
    }


    /// <summary>
    /// Describes the current state of a particular state
    /// </summary>
    public enum ImageState
    {
        /// <summary>
        /// image is in ON state
        /// </summary>
        On,

        /// <summary>
        /// image is in OFF state
        /// </summary>
        Off,

        /// <summary>
        /// image is trying to get to ON state
        /// </summary>
        TryOn,
        
        /// <summary>
        /// image is trying to get to OFF state
        /// </summary>
        TryOff
    }


    /// <summary>
    /// Describes the terminator to send after VALBEZASend commands
    /// </summary>
    public enum Terminators
    {
        /// <summary>
        /// no terminator 
        /// </summary>
        none,

        /// <summary>
        /// CR (\r) terminator
        /// </summary>
        CR
    }

}
