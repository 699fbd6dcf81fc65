/*
 * Wraps one G3 loop controller in the native G3_DLL library and sends reads and writes for the
 * boards in its collection to it. InitializeHardware must run first. It creates the controller,
 * registers each board (F boards as serial boards), gives each board this loop, and then enables
 * communications. Digital and analog reads and writes, and serial reads, call the library directly
 * under a lock on this object and throw Group3Exception on any non-success code. Serial writes are
 * queued by setSerial and sent by a background thread, which startAcquisition starts only when an
 * F board was registered.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using System.Drawing.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.G3
{
    [ComVisible(false)]
    public class G3Loop : ControlHardware
    {

        /// <summary>
        /// InitializeHardware and the acquisition methods walk these boards in index order.
        /// </summary>
        protected G3BoardCollection _G3BoardCollection = new G3BoardCollection();
        /// <summary>
        /// Controller number passed as the first argument to every native call; it must be set
        /// before InitializeHardware.
        /// </summary>
        private int _pci_lc_no;
        /// <summary>
        /// Backing store for the synchronized wrapper below; the class reads and writes the queue
        /// only through that wrapper, so setSerial callers and the transmit thread can share it.
        /// </summary>
        private System.Collections.Queue unsynchronized;
        private System.Collections.Queue serialTransmitQueue;
        private Thread serialTransmitThread;
        /// <summary>
        /// InitializeHardware sets this when it adds an F board. It is also the loop condition of
        /// processFBoardMessages, so clearing it ends the sender loop.
        /// </summary>
        private bool transmitSerial = false;

        #region imports

        [DllImport("G3_DLL")]
        private static extern G3_Error CreateLC(int pci_lc_no);
        [DllImport("G3_DLL")]
        private static extern G3_Error EnableComms(int pci_lc_no);
        [DllImport("G3_DLL")]
        private static extern G3_Error DisableComms(int pci_lc_no);
        [DllImport("G3_DLL")]
        private static extern G3_Error ToggleDigital(int pci_lc_no, int di_add, int board_no, int channel);
        [DllImport("G3_DLL")]
        private static extern G3_Error SetDigital(int pci_lc_no, int di_add, int board_no, int channel, int val);
        [DllImport("G3_DLL")]
        private static extern G3_Error GetDigital(int pci_lc_no, int di_add, int board_no, int channel, out IntPtr val);
        [DllImport("G3_DLL")]
        private static extern G3_Error SetAnalog(int pci_lc_no, int di_add, int board_no, int channel, short val);
        [DllImport("G3_DLL")]
        private static extern G3_Error GetAnalog(int pci_lc_no, int di_add, int board_no, int channel, out IntPtr val);
        [DllImport("G3_DLL")]
        private static extern G3_Error AddBoard(int pci_lc_no, byte DI_addr, G3_Boards board_type, byte board_no);
        [DllImport("G3_DLL")]
        private static extern G3_Error AddSerialBoard(int pci_lc_no, byte DI_addr, byte board_no, byte port_no);
        [DllImport("G3_DLL")]
        private static extern G3_Error SerialTransmit(int pci_lc_no, int di_add, int board_no, int port_no, StringBuilder message, int length);
        [DllImport("G3_DLL")]
        private static extern G3_Error SerialReceive(int pci_lc_no, int di_add, int board_no, int port_no, [MarshalAs(UnmanagedType.LPArray)] byte[] message, out IntPtr length);

        #endregion imports

        /// <summary>
        /// Content serialization makes the designer write out the boards inside the collection; the
        /// property has no setter, so the collection object itself is never replaced.
        /// </summary>
        [Editor(typeof(G3BoardCollectionEditor), typeof(UITypeEditor))]
        [Category("G3Boards")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public G3BoardCollection G3BoardCollection
        {
            get { return _G3BoardCollection; }
        }

        #region properties

        public int pci_lc_no
        {
            set { _pci_lc_no = value; }
            get { return _pci_lc_no; }
        }

        #endregion properties 

        #region methods

        /// <summary>
        /// The queue is built here, so setSerial can enqueue messages before the transmit thread
        /// exists.
        /// </summary>
        public G3Loop()
            : base(0)
        {
            unsynchronized = new System.Collections.Queue();
            serialTransmitQueue = System.Collections.Queue.Synchronized(unsynchronized);
        }

        public override void InitializeHardware()
        {
            // The controller has to exist before any board can be added to it.
            G3_Error tempError = CreateLC(_pci_lc_no);
            if (tempError != G3_Error.g3e_success)
            {
                throw new Group3Exception(tempError);
            }

            for (int i = 0; i < _G3BoardCollection.Count; i++)
            {
                if (_G3BoardCollection[i] is G3_FBoard)
                {
                    // F boards are registered with their serial port instead of a board type, and
                    // their presence is what later starts the transmit thread.
                    tempError = AddSerialBoard(_pci_lc_no, _G3BoardCollection[i].di_addr, _G3BoardCollection[i].board_no, ((G3_FBoard)_G3BoardCollection[i]).port);
                    transmitSerial = true;
                }
                else
                {
                    tempError = AddBoard(_pci_lc_no, _G3BoardCollection[i].di_addr, _G3BoardCollection[i].boardType, _G3BoardCollection[i].board_no);
                }
                // A failing board stops initialization here: boards added before it stay
                // registered, and comms are never enabled.
                if (tempError != G3_Error.g3e_success)
                {
                    throw new Group3Exception(tempError);
                }

                // The board gets its loop reference before its own InitializeHardware runs.
                _G3BoardCollection[i].g3_loop = this;
                _G3BoardCollection[i].InitializeHardware();
            }

            // Comms are enabled only after every board has been registered.
            tempError = EnableComms(pci_lc_no);
            if (tempError != G3_Error.g3e_success)
            {
                throw new Group3Exception(tempError);
            }
        }

        public override void shutdownHardware()
        {
            G3_Error tempError = DisableComms(pci_lc_no);
            if (tempError != G3_Error.g3e_success)
            {
                throw new Group3Exception(tempError);
            }
        }

        public override void startAcquisition()
        {
            for (int i = 0; i < _G3BoardCollection.Count; i++)
            {
                _G3BoardCollection[i].startAcquisition();
            }
            if (transmitSerial)
            {
                // A fresh Thread is created on each start, because a thread that has finished
                // cannot be started again.
                serialTransmitThread = new Thread(processFBoardMessages);
                serialTransmitThread.Start();
            }
        }

        public override void stopAcquisition()
        {
            for (int i = 0; i < _G3BoardCollection.Count; i++)
            {
                _G3BoardCollection[i].stopAcquisition();
            }
            if (transmitSerial)
            {
                //stop the serial thread
                transmitSerial = false;
                serialTransmitThread.Abort();
                serialTransmitThread.Join();
                transmitSerial = true;
            }
        }

        public override void assignChannels()
        {
            for (int i = 0; i < _G3BoardCollection.Count; i++)
            {
                _G3BoardCollection[i].assignChannels();
            }
        }

        /// <summary>
        /// Lets callers switch communications after initialization; it throws Group3Exception on
        /// failure, like disableComms.
        /// </summary>
        public void enableComms()
        {
            G3_Error tempError = EnableComms(pci_lc_no);
            if (tempError != G3_Error.g3e_success)
            {
                throw new Group3Exception(tempError);
            }
        }

        public void disableComms()
        {
            G3_Error tempError = DisableComms(pci_lc_no);
            if (tempError != G3_Error.g3e_success)
            {
                throw new Group3Exception(tempError);
            }
        }

        public override bool setValue(int wire, DataType data)
        {
            return true;
        }

        public DataType getSerial(int board_no, int di_add, int port_no)
        {
            // Locking on this serializes the native reads and writes made through this controller;
            // the transmit thread does not take this lock.
            lock (this)
            {
                IntPtr length = new IntPtr(0);
                // Fixed 29-byte receive buffer; the native call reports through length how many
                // bytes it filled.
                byte[] message = new byte[29];
                G3_Error tempError = SerialReceive(_pci_lc_no, di_add, board_no, port_no, message, out length);
                if (tempError != G3_Error.g3e_success)
                {
                    throw new Group3Exception(tempError);
                }
                // A zero length returns null, meaning no message. Otherwise the whole 29-byte
                // buffer is decoded as ASCII, so any bytes past the reported length become part of
                // the string.
                if (length.ToInt32() > 0)
                {
                    System.Text.ASCIIEncoding e = new System.Text.ASCIIEncoding();
                    string temp = e.GetString(message);
                    return new StringData(temp);
                }
                else
                {
                    return null;
                }
            }
        }

        public DataType getDigital(int board_no, int di_add, int channel)
        {
            lock (this)
            {
                IntPtr val = new IntPtr(0);
                G3_Error tempError = GetDigital(_pci_lc_no, di_add, board_no, channel, out val);
                if (tempError != G3_Error.g3e_success)
                {
                    throw new Group3Exception(tempError);
                }
                // Any nonzero value reads as true, for example 1 or 255.
                if (val.ToInt32() == 0)
                {
                    return new DigitalData(false);
                }
                else
                {
                    return new DigitalData(true);
                }
            }
        }

        public DataType getAnalog(int board_no, int di_add, int channel)
        {
            lock (this)
            {
                IntPtr val = new IntPtr(0);
                G3_Error tempError = GetAnalog(_pci_lc_no, di_add, board_no, channel, out val);
                if (tempError != G3_Error.g3e_success)
                {
                    throw new Group3Exception(tempError);
                }
                // The raw integer becomes a double without scaling, for example 2048 becomes
                // 2048.0.
                return new AnalogData((double)val.ToInt32());
            }
        }

        /// <summary>
        /// sends a serial message through the G3 system.
        /// </summary>
        /// <param name="message"></param>
        public void setSerial(G3_FBoardMessage message)
        {
            // Returns at once without touching hardware. The message is sent only after
            // processFBoardMessages dequeues it, which happens only while the transmit thread
            // runs.
            serialTransmitQueue.Enqueue(message);
        }

        private void processFBoardMessages()
        {
            G3_Error tempError = G3_Error.g3e_success;
            // Sleeps 10 ms after every pass and sends at most one message per pass, so five queued
            // messages take about 50 ms to drain.
            while (transmitSerial)
            {
                // This private method is the only code that dequeues, so a positive Count means
                // the Dequeue below finds an item.
                if (serialTransmitQueue.Count > 0)
                {
                    tempError = G3_Error.g3e_success;
                    G3_FBoardMessage message = (G3_FBoardMessage)serialTransmitQueue.Dequeue();
                    // The length passed is the StringBuilder's character count.
                    tempError = SerialTransmit(_pci_lc_no, message.di_add, message.board_no, message.port_no, message.message, message.message.Length);
                    if (tempError != G3_Error.g3e_success)
                    {
                        // No caller is waiting for this thread to return an error, so the error is
                        // shown through valbezaForm.displayException and the loop keeps sending.
                        PrivoVan.UI.WindowsForms.valbezaForm.displayException(new Group3Exception(tempError));
                    }
                }
                System.Threading.Thread.Sleep(10);
            }
        }


        public void setDigital(G3_Boards boardType, int di_add, int board_no, int channel, bool val)
        {
            lock (this)
            {
                G3_Error tempError;
                // true is sent as 1 and false as 0.
                if (val)
                {
                    tempError = SetDigital(_pci_lc_no, di_add, board_no, channel, 1);
                }
                else
                {
                    tempError = SetDigital(_pci_lc_no, di_add, board_no, channel, 0);
                }
                if (tempError != G3_Error.g3e_success)
                {
                    throw new Group3Exception(tempError);
                }
            }
        }

        public void setAnalog(G3_Boards boardType, int di_add, int board_no, int channel, short val)
        {
            lock (this)
            {
                // val is passed to the native call as given, with no scaling or range check.
                G3_Error tempError = SetAnalog(_pci_lc_no, di_add, board_no, channel, val);
                if (tempError != G3_Error.g3e_success)
                {
                    throw new Group3Exception(tempError);
                }
            }
        }

        #endregion methods  
  
    }
}
