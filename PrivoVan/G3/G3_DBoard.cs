/*
 * Describes an eight-channel board that cannot acquire. The constructor fixes the board's kind and
 * its acquisition flag. Each slot of the inherited wires storage is exposed as a typed, settable
 * Wire property grouped under Channels in designers such as a property grid.
 */
namespace PrivoVan.G3
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Hides this type from COM clients even if the assembly is COM-visible.
    /// </summary>
    [ComVisible(false)]
    public class G3_DBoard : G3Board
    {
        /// <summary>
        /// Passes 8 to the base class, matching the eight Wire properties that use indexes 0
        /// through 7.
        /// </summary>
        public G3_DBoard() : base(8)
        {
            this.canAcquire = false;
            this.board_type = G3_Boards.D_Board;
        }

        [Category("Channels")]
        public CommandChannel Wire1
        {
            get
            {
                // The explicit cast throws InvalidCastException if the slot holds an object of
                // another type. A null slot simply returns null.
                return (CommandChannel) this.wires[0];
            }
            set
            {
                // Stores the value with no check, so null can be assigned and later read back.
                this.wires[0] = value;
            }
        }

        [Category("Channels")]
        public CommandChannel Wire2
        {
            get
            {
                return (CommandChannel) this.wires[1];
            }
            set
            {
                this.wires[1] = value;
            }
        }

        [Category("Channels")]
        public CommandChannel Wire3
        {
            get
            {
                return (CommandChannel) this.wires[2];
            }
            set
            {
                this.wires[2] = value;
            }
        }

        [Category("Channels")]
        public CommandChannel Wire4
        {
            get
            {
                return (CommandChannel) this.wires[3];
            }
            set
            {
                this.wires[3] = value;
            }
        }

        [Category("Channels")]
        public CommandChannel Wire5
        {
            get
            {
                return (CommandChannel) this.wires[4];
            }
            set
            {
                this.wires[4] = value;
            }
        }

        [Category("Channels")]
        public CommandChannel Wire6
        {
            get
            {
                return (CommandChannel) this.wires[5];
            }
            set
            {
                this.wires[5] = value;
            }
        }

        [Category("Channels")]
        public CommandChannel Wire7
        {
            get
            {
                return (CommandChannel) this.wires[6];
            }
            set
            {
                this.wires[6] = value;
            }
        }

        [Category("Channels")]
        public CommandChannel Wire8
        {
            get
            {
                // Index 7 is the highest slot any Wire property uses.
                return (CommandChannel) this.wires[7];
            }
            set
            {
                this.wires[7] = value;
            }
        }
    }
}
