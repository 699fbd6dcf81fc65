/*
 * Exposes the eight slots of the base class's wires array as ReadbackChannel properties in a
 * Channels category. A property grid can then show each wire and replace it. The base is
 * constructed with 8, and the properties use indexes 0 to 7. The board is marked as able to
 * acquire and is tagged as the C board type.
 */
namespace PrivoVan.G3
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The analog input board: G3Board polls each connected wire as an analog readback.
    /// </summary>
    [ComVisible(false)]
    public class G3_CBoard : G3Board
    {
        /// <summary>
        /// These assignments run after the base constructor has finished, so they replace whatever
        /// values it set for canAcquire and board_type.
        /// </summary>
        public G3_CBoard() : base(8)
        {
            this.canAcquire = true;
            this.board_type = G3_Boards.C_Board;
        }

        /// <summary>
        /// Category groups the eight wire properties under Channels when the board is shown in a
        /// PropertyGrid.
        /// </summary>
        [Category("Channels")]
        public ReadbackChannel Wire1
        {
            get
            {
                // The cast throws InvalidCastException if a slot holds something other than a
                // ReadbackChannel. A null slot comes back as null. The setters store any value as
                // given, including null.
                return (ReadbackChannel) this.wires[0];
            }
            set
            {
                this.wires[0] = value;
            }
        }

        [Category("Channels")]
        public ReadbackChannel Wire2
        {
            get
            {
                return (ReadbackChannel) this.wires[1];
            }
            set
            {
                this.wires[1] = value;
            }
        }

        [Category("Channels")]
        public ReadbackChannel Wire3
        {
            get
            {
                return (ReadbackChannel) this.wires[2];
            }
            set
            {
                this.wires[2] = value;
            }
        }

        [Category("Channels")]
        public ReadbackChannel Wire4
        {
            get
            {
                return (ReadbackChannel) this.wires[3];
            }
            set
            {
                this.wires[3] = value;
            }
        }

        [Category("Channels")]
        public ReadbackChannel Wire5
        {
            get
            {
                return (ReadbackChannel) this.wires[4];
            }
            set
            {
                this.wires[4] = value;
            }
        }

        [Category("Channels")]
        public ReadbackChannel Wire6
        {
            get
            {
                return (ReadbackChannel) this.wires[5];
            }
            set
            {
                this.wires[5] = value;
            }
        }

        [Category("Channels")]
        public ReadbackChannel Wire7
        {
            get
            {
                return (ReadbackChannel) this.wires[6];
            }
            set
            {
                this.wires[6] = value;
            }
        }

        [Category("Channels")]
        public ReadbackChannel Wire8
        {
            get
            {
                return (ReadbackChannel) this.wires[7];
            }
            set
            {
                this.wires[7] = value;
            }
        }
    }
}
