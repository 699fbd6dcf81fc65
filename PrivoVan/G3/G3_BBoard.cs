/*
 * Models a 24-channel Gen3 pulse amplifier board on top of G3Board. The constructor passes 24 to
 * the base constructor, marks the board as able to acquire and tags it as G3_Boards.B_Board. Each
 * channel is then exposed as its own property, Wire_1 through Wire24, which reads or writes one
 * slot of the inherited wires array. The Category attribute groups all 24 properties under
 * "Channels" in a property grid. No property checks its index, so the wires array must hold at
 * least 24 entries or the accessors throw IndexOutOfRangeException.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using PrivoVan.G3;

namespace PrivoVan.G3
{
    /// <summary>
    /// Gen3 pulse amplifier board with 24 channels.
    /// </summary>
    [ComVisible(false)]
    public class G3_BBoard : G3Board
    {
        /// <summary>
        /// Construct this B-Board with 24 channels.
        /// </summary>
        public G3_BBoard()
            : base(24)
        {   
            // The board is flagged as able to acquire; the other board kinds in G3_Boards may set
            // this differently.
            canAcquire = true;
            // Records the board kind so that code holding a plain G3Board reference can tell this
            // is a B board.
            board_type = G3_Boards.B_Board;
        }

        #region INTERFACE
        /// <summary>
        /// Property names count from one while the array counts from zero, so Wire_1 maps to
        /// wires[0] and Wire_N maps to wires[N-1].
        /// </summary>
        [System.ComponentModel.Category("Channels")]
        public Channel Wire_1
        {
            get { return wires[0]; }
            set
            {
                // The setter replaces the entry in the inherited wires array, so anything in the
                // base class that reads wires[0] afterwards sees the new channel; a null value is
                // stored as given.
                wires[0] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire_2
        {
            get { return wires[1]; }
            set
            {
                wires[1] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire_3
        {
            get { return wires[2]; }
            set
            {
                wires[2] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire_4
        {
            get { return wires[3]; }
            set
            {
                wires[3] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire_5
        {
            get { return wires[4]; }
            set
            {
                wires[4] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire_6
        {
            get { return wires[5]; }
            set
            {
                wires[5] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire_7
        {
            get { return wires[6]; }
            set
            {
                wires[6] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire_8
        {
            get { return wires[7]; }
            set
            {
                wires[7] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire_9
        {
            get { return wires[8]; }
            set
            {
                wires[8] = value;
            }
        }

        /// <summary>
        /// From ten onward the names drop the underscore (Wire10, not Wire_10), while the
        /// one-to-zero-based index mapping is unchanged: Wire10 maps to wires[9].
        /// </summary>
        [System.ComponentModel.Category("Channels")]
        public Channel Wire10
        {
            get { return wires[9]; }
            set
            {
                wires[9] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire11
        {
            get { return wires[10]; }
            set
            {
                wires[10] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire12
        {
            get { return wires[11]; }
            set
            {
                wires[11] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire13
        {
            get { return wires[12]; }
            set
            {
                wires[12] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire14
        {
            get { return wires[13]; }
            set
            {
                wires[13] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire15
        {
            get { return wires[14]; }
            set
            {
                wires[14] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire16
        {
            get { return wires[15]; }
            set
            {
                wires[15] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire17
        {
            get { return wires[16]; }
            set
            {
                wires[16] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire18
        {
            get { return wires[17]; }
            set
            {
                wires[17] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire19
        {
            get { return wires[18]; }
            set
            {
                wires[18] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire20
        {
            get { return wires[19]; }
            set
            {
                wires[19] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire21
        {
            get { return wires[20]; }
            set
            {
                wires[20] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire22
        {
            get { return wires[21]; }
            set
            {
                wires[21] = value;
            }
        }

        [System.ComponentModel.Category("Channels")]
        public Channel Wire23
        {
            get { return wires[22]; }
            set
            {
                wires[22] = value;
            }
        }

        /// <summary>
        /// This is the last channel, index 23, matching the 24 passed to the base constructor;
        /// adding channels would need both a larger count there and new properties here.
        /// </summary>
        [System.ComponentModel.Category("Channels")]
        public Channel Wire24
        {
            get { return wires[23]; }
            set
            {
                wires[23] = value;
            }
        }


        #endregion

    }
}
