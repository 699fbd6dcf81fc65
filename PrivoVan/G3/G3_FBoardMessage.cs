/*
 * Holds one message for the G3 device: the three integers given to the constructor and the message
 * text, each exposed read-only after construction.
 */
using System;
using System.Text;

namespace PrivoVan.G3
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class G3_FBoardMessage
    {
        //stores information to send to the G3 device.

        int _di_add;
        public int di_add
        {
            get { return _di_add; }
        }

        int _board_no;
        public int board_no
        {
            get { return _board_no; }
        }

        int _port_no;
        public int port_no
        {
            get { return _port_no; }
        }

        StringBuilder _message;
        public StringBuilder message
        {
            get { return _message; }
        }

        public G3_FBoardMessage(int di_add, int board_no, int port_no, String mess)
        {
            _di_add = di_add;
            _board_no = board_no;
            _port_no = port_no;
            // The text always ends in a single carriage return, so callers pass it without one;
            // the StringBuilder handed out by the property can still be changed by whoever holds
            // it.
            _message = new StringBuilder(mess + "\r"); //add a return character to the end
        }
    }
}
