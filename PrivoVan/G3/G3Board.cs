/*
 * Base class for G3 loop boards. It keeps this board's address on a shared G3Loop and moves values
 * between that loop and the board's wire channels. Writes come in through setValue, which picks
 * the analog, digital or serial loop call from the runtime type of the data. Reads run on a
 * background thread started by startAcquisition. That thread polls every connected readback
 * channel until stopAcquisition clears threadsAlive and ends it. assignChannels gives each channel
 * a back-reference to this board and its slot index.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Threading;

using PrivoVan.UI.WindowsForms;

namespace PrivoVan.G3
{
    [ComVisible(false)]
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public abstract class G3Board : ControlHardware
    {
        /// <summary>
        /// All reads and writes go through this loop. It stays null until g3_loop is set, and both
        /// the polling thread and setValue use it without a null check.
        /// </summary>
        protected G3Loop _g3_loop;
        protected byte _pci_lc_no;
        /// <summary>
        /// _board_no and _di_addr address this board in every loop call. The argument order differs
        /// by direction: the getters take the board number first, and the setters take the address
        /// first.
        /// </summary>
        protected byte _di_addr;
        protected byte _board_no;
        /// <summary>
        /// Set by subclass constructors (G3_FBoard sets F_Board) and passed to setAnalog and
        /// setDigital.
        /// </summary>
        protected G3_Boards board_type;
        protected Thread readValues;
        /// <summary>
        /// Defaults to false, and while false, startAcquisition and stopAcquisition do nothing.
        /// G3_FBoard sets it to true.
        /// </summary>
        protected bool canAcquire;
        /// <summary>
        /// This is the loop condition of updateReadBacks. stopAcquisition clears it before aborting
        /// the thread.
        /// </summary>
        protected bool threadsAlive = true;



        public G3Board(int numWires)
            : base (numWires)
        {
            
        }

        #region Properties
        [Browsable(false)]
        public G3Loop g3_loop
        {
            get
            {
                return _g3_loop;
            }
            set
            {
                _g3_loop = value;
            }
        }

        [Browsable(false)]
        public byte pci_lc_no
        {
            get
            {
                return _pci_lc_no;
            }
        }

        [Browsable(false)]
        public G3_Boards boardType
        {
            get
            {
                return board_type;
            }
        }

        public byte di_addr
        {
            get
            {
                return _di_addr;
            }
            set
            {
                _di_addr = value;
            }
        }

        public byte board_no
        {
            get
            {
                return _board_no;
            }
            set
            {
                _board_no = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each call starts a new thread and overwrites readValues, so pair each call with one
        /// stopAcquisition. Setting threadsAlive first lets a restart after a stop poll again.
        /// </summary>
        public override void startAcquisition()
        {
            if (canAcquire)
            {
                threadsAlive = true;
                readValues = new Thread(this.updateReadBacks);
                readValues.Start();
            }
        }

        public override void stopAcquisition()
        {
            if (canAcquire)
            {
                if (readValues != null)
                {
                    threadsAlive = false;
                    // Abort interrupts the thread even while it sleeps or waits in a loop call.
                    // Join then blocks until the thread has ended, so no channel update runs after
                    // this method returns.
                    readValues.Abort();
                    readValues.Join();
                }
            }
        }


        /// <summary>
        /// Each pass visits every wire slot and skips any that is not a ReadbackChannel connected
        /// to a control; null slots fail the is test. For each remaining slot it reads a fresh
        /// value from the loop and pushes it into the channel, then it sleeps 10 ms.
        /// </summary>
        private void updateReadBacks()
        {
            while (threadsAlive)
            {
                for (int i = 0; i < wires.Length; i++)
                {
                    if (wires[i] is ReadbackChannel && wires[i].connectedToControl)
                    {
                        DataType value = null;

                        try
                        {
                            //what type of "board" is this? b-board c-board f-board
                            if (this is G3_BBoard)
                            {
                                // The three type tests are separate ifs, and a board matching none
                                // of them reads nothing. B and C boards read by channel index:
                                // wire 3 of a B board asks getDigital for point 3.
                                value = _g3_loop.getDigital(_board_no, _di_addr, i);
                                this.wires[i].updateChannel(value);
                            }

                            if (this is G3_CBoard)
                            {
                                value = _g3_loop.getAnalog(_board_no, _di_addr, i);
                                this.wires[i].updateChannel(value);
                            }

                            if (this is G3_FBoard)
                            {
                                // An F board reads by its port rather than by i, and always stores
                                // the result in wires[0], the receive channel. A null result
                                // leaves the channel unchanged.
                                int port = ((G3_FBoard)this).port;
                                value = _g3_loop.getSerial(_board_no, _di_addr, port);
                                if (value != null)
                                {
                                    this.wires[0].updateChannel(value);
                                }
                            }
                        }
                        catch (valbezaException exception)
                        {
                            // A loop error is shown to the user, and polling goes on with the next
                            // wire.
                            valbezaForm.displayException(exception);
                        }
                    }
                }

                // The pause comes after each full pass over the wires, so the loop is not polled
                // without a break.
                Thread.Sleep(10);
            }
        }

        public override void shutdownHardware()
        {
            //nothing to shutdown in the G3 boards;
        }

        public override void InitializeHardware()
        {

        }

        /// <summary>
        /// Routes a write by the runtime type of data. It returns false only for an unknown data
        /// type, and true otherwise, including after a valbezaException has been shown.
        /// </summary>
        public override bool setValue(int wire, DataType data)
        {
            try
            {

                //what type of "board" is this? b-board c-board f-board
                if (data is AnalogData)
                {
                    short analogValue;
                    try
                    {
                        // Convert.ToInt16 rounds to the nearest value, with halves going to even:
                        // 1234.6 gives 1235 and 2.5 gives 2. Values outside -32768..32767 throw
                        // OverflowException and fall back to the plain cast. The unboxing cast
                        // needs data.data to hold a double.
                        analogValue = Convert.ToInt16((double)data.data);
                    }
                    catch (OverflowException)
                    {
                       analogValue = (short)(double)data.data;
                    }
                    g3_loop.setAnalog(board_type, _di_addr, _board_no, wire, analogValue);
                }
                else if (data is DigitalData)
                {
                    // If data.data does not hold a bool, this throws InvalidCastException, which
                    // the catch here does not handle.
                    bool value = (bool)data.data;
                    g3_loop.setDigital(board_type, _di_addr, _board_no, wire, value);
                }
                else if (data is StringData)
                {
                    // Only an F board can take string data. On any other board this cast throws
                    // InvalidCastException, which the catch does not handle.
                    int port = ((G3_FBoard)this).port;
                    string value = (string)data.data;
                    g3_loop.setSerial(new G3_FBoardMessage(_di_addr, _board_no, port, value));
                }
                else
                {
                    return false;
                }
            }
            catch (valbezaException exception)
            {
                valbezaForm.displayException(exception);
            }

            
            return true;
        }

        /// <summary>
        /// Every non-null wire gets a back-reference to this board and its slot index, so later
        /// calls can route by wire number.
        /// </summary>
        public override void assignChannels()
        {
            for (int i = 0; i < wires.Length; i++)
            {
                if (this.wires[i] != null)
                {
                    this.wires[i].controlHardware = this;
                    this.wires[i].wire = i;
                }
            }
        }
        #endregion
    }
}
