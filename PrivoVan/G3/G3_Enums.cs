namespace PrivoVan.G3
{
    /// <summary>
    /// Errors you could encounter
    /// </summary>
    public enum G3_Error
    {   /// <summary>
        /// Success
        /// </summary>
        g3e_success = 0,

        /// <summary>
        /// sent a bogus Loop Controller index to a function
        /// </summary>
        g3e_could_not_find_lc,

        /// <summary>
        /// no Loop Controller existed and we couldn't create one
        /// </summary>
        g3e_could_not_create_lc, 

        /// <summary>
        /// The loop controller is messed up
        /// </summary>
        g3e_faulty_lc,

        /// <summary>
        /// You told me to add a board type I didn't recognize
        /// </summary>
        g3e_unrecognized_board_type,

        /// <summary>
        /// Couldn't add a board
        /// </summary>
        g3e_could_not_add_board,

        /// <summary>
        /// Tried to gain control of a Loop Controller that didn't exist
        /// </summary>
        g3e_lc_does_not_exist,

        /// <summary>
        /// Problems starting communications with the LC
        /// </summary>
        g3e_cannot_start_lc_comms,

        /// <summary>
        /// Tried to access a board that doesn't exist
        /// </summary>
        g3e_board_does_not_exist,

        /// <summary>
        /// Tried to perform a fnt that doesn't make sense for hte given board type
        /// </summary>
        g3e_invalid_board_type,

        /// <summary>
        /// we weren't able to write down the serial port
        /// </summary>
        g3e_serial_transmit_error,

        /// <summary>
        /// a nice, vague catch-all
        /// </summary>
        g3e_generic_error
    }

    /// <summary>
    /// the kind of Gen3 pulse board you have
    /// </summary>
    public enum G3_Boards
    {
        /// <summary>
        /// B board (24 channels)
        /// </summary>
        B_Board,

        /// <summary>
        /// C board
        /// </summary>
        C_Board, 

        /// <summary>
        /// D board
        /// </summary>
        D_Board,

        /// <summary>
        /// F board
        /// </summary>
        F_Board
    }


}
