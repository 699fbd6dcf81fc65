/*
 * A G3 board with two wire slots: a serial receive channel in slot 0 and a transmit channel in
 * slot 1. Both are addressed on the loop through a port number of 0 or 1. Its constructor enables
 * acquisition, so startAcquisition launches polling.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace PrivoVan.G3
{
    [ComVisible(false)]
    public class G3_FBoard : G3Board
    {

        byte _port_no = 0;

        public G3_FBoard()
            : base(2)
        {
            canAcquire = true;
            board_type = G3_Boards.F_Board;
        }

        public byte port
        {
            get
            {
                return _port_no;
            }
            set
            {
                // Values above 1 are ignored and the old port is kept. A byte is never below 0, so
                // the first test always holds.
                if (value >= 0 && value <= 1)
                    _port_no = value;
            }
        }

        [CategoryAttribute("Channels")]
        public SerialReadbackChannel ReceiveChannel
        {
            get
            {
                // Throws InvalidCastException if slot 0 holds another channel type; a null slot
                // comes back as null.
                return (SerialReadbackChannel)wires[0];
            }
            set
            {
                wires[0] = value;
            }
        }

        [CategoryAttribute("Channels")]
        public SerialCommandChannel TransmitChannel
        {
            get
            {
                return (SerialCommandChannel)wires[1];
            }
            set
            {
                wires[1] = value;
            }
        }
    }
}
