/*
 * Runs one numbered 9-bit loop that hands its explicit messages to a shared VALBEZALoopController
 * instead of keeping them itself. Every outgoing message built or passed through here is stamped
 * with LoopNumber. MessagingLoop polls boards flagged sendIO and then handles one explicit message
 * per pass, resending after up to two timeouts. ProcessInBuffer does no echo comparison: it takes
 * the first chunk Comms returns and lets the reply message decode it. SaveXML writes type, name,
 * loop number, port settings and boards.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Xml;
using PrivoVan.Common;
using PrivoVan.PSI.Boards;

namespace PrivoVan.PSI.Loops
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class VALBEZALoop9Bit : VALBEZALoop
    {
        /// <summary>
        /// Receives every explicit message from this loop; it must be set before
        /// ExplicitMessageEnqueue is called, or that call throws NullReferenceException.
        /// </summary>
        private VALBEZALoopController _LoopController;

        /// <summary>
        /// Written into each 9-bit out message so replies and requests are tied to this loop.
        /// </summary>
        private byte _LoopNumber;

        [System.ComponentModel.Browsable(false)]
        public VALBEZALoopController LoopController
        {
            get { return _LoopController; }
            set { _LoopController = value; }
        }

        [System.ComponentModel.Category("Connection Parameters")]
        public byte LoopNumber
        {
            get { return _LoopNumber; }
            set { _LoopNumber = value; }
        }

        public VALBEZALoop9Bit()
        {
        }

        /// <summary>
        /// Sets monitorActive before starting each board, so MessagingLoop's while condition
        /// already holds when the boards begin.
        /// </summary>
        public override void startAcquisition()
        {
            monitorActive = true;

            for (int i = 0; i < _VALBEZABoardCollection.Count; i++)
            {
                _VALBEZABoardCollection[i].startAcquisition();
            }
        }

        /// <summary>
        /// Anything other than a 9-bit message throws InvalidCastException here. The message joins
        /// the controller's queue, and the controller's result is returned.
        /// </summary>
        public override bool ExplicitMessageEnqueue(VALBEZALoopOutMessage message)
        {
            ((VALBEZALoopOutMessage9Bit)message).LoopNumber = _LoopNumber;
            return _LoopController.ExplicitMessageEnqueue(message);
        }

        #region IModuleComm 

        /// <summary>
        /// Sends an echo (193) then an identity request (194) to address 31, both with zero data
        /// and stamped with this loop's number. It waits 50 ms after each and decodes the second
        /// reply. It returns the decoded Data, or null when fewer than 4 bytes arrive or the
        /// decoder flags Error.
        /// </summary>
        public override byte[] GetDeviceIDs()
        {
            byte[] buffer = new byte[1000];
            byte i = 31;
            VALBEZALoopOutMessage9Bit Identify = new VALBEZALoopOutMessage9Bit(i,
                                                                       PSIMessagePriority.CRITICAL,
                                                                       VALBEZALoopOutMessage.MessageType.LOOPSTANDARD,
                                                                       193,
                                                                       new byte[2],
                                                                       VALBEZABoard.StandardBLMessageCodes.SYSTEMCOMMECHO.ToString());
            Identify.LoopNumber = LoopNumber;

            VALBEZALoopOutMessage9Bit getID = new VALBEZALoopOutMessage9Bit(i,
                                                                   PSIMessagePriority.CRITICAL,
                                                                   VALBEZALoopOutMessage.MessageType.LOOPSTANDARD,
                                                                   194,
                                                                   new byte[2],
                                                                   VALBEZABoard.StandardBLMessageCodes.SYSTEMCOMMIDENTITY.ToString());
            getID.LoopNumber = LoopNumber;

            uint errcode;
            errcode = 0;
            Comms.Write(Identify.GetByteArray());
            System.Threading.Thread.Sleep(50);
            // This read discards the echo request's answer so that the next read holds only the
            // identity reply.
            Comms.ReadInBuffer(ref buffer, ref errcode);

            errcode = 0;
            Comms.Write(getID.GetByteArray());
            System.Threading.Thread.Sleep(50);
            int bytesRead = Comms.ReadInBuffer(ref buffer, ref errcode);
            if (bytesRead < (3/*len header+command+sum*/+1))
            {
                return null;
            }
            byte[] oBuffer = new byte[bytesRead];
            Array.Copy(buffer, 0, oBuffer, 0, bytesRead);

            VALBEZALoopInMessage9Bit In = new VALBEZALoopInMessage9Bit();
            // The request is attached before decoding so DecodeMessage has it at hand when
            // checking the reply.
            In.OutMessage = getID;
            In.DecodeMessage(oBuffer);
            if (!In.Error)
            {
                Comms.ClearOutBuffer();
                System.Threading.Thread.Sleep(10);
                Comms.ClearInBuffer();
                return In.Data;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Looks the board up by address and builds a CONNECT (242) background request for it, or
        /// returns null when no board has that address.
        /// </summary>
        public override VALBEZALoopOutMessage Connect(byte address, PSIMessagePriority priority)
        {
            VALBEZABoard brd = (VALBEZABoard)base.Boards[address];
            if (brd != null)
                return new VALBEZALoopOutMessage9Bit(brd, priority, VALBEZALoopOutMessage.MessageType.LOOPSTANDARD, 242, new byte[2], VALBEZABoard.StandardBLMessageCodes.CONNECT.ToString())
                { LoopNumber = _LoopNumber, BackgroundMessage = true }; 
            else
                return null;
        }

        /// <summary>
        /// The board supplies its own IO request; null means nothing is due, and only a real
        /// message gets the loop number.
        /// </summary>
        public override VALBEZALoopOutMessage SendIO(VALBEZABoard board)
        {
            VALBEZALoopOutMessage9Bit message = (VALBEZALoopOutMessage9Bit)board.GetIORequest();
            if (message != null)
                message.LoopNumber = _LoopNumber;
            return message;
        }

        protected override void MessagingLoop()
        {
            VALBEZALoop.ResponseMessageError status;
            VALBEZALoopOutMessage outMessage;

            bool workNotDone;
            uint tag;
            byte tries;

            while (monitorActive)
            {
                //////////////////////// AUTOIO //////////////////////////
                if (AutoIOUpdate)
                {
                    for (int i = 0; i < _VALBEZABoardCollection.Count; i++)
                    {
                        VALBEZABoard board = _VALBEZABoardCollection[i];
                        if (board.sendIO)
                        {
                            // Each visit repeats build, send and read until success or a final
                            // failure. A timeout rebuilds the message through Connect or SendIO
                            // and sends it again.
                            workNotDone = true;
                            tries = 0;
                            while (workNotDone)
                            {
                                if ((!board.Connected) || (board.Reset))
                                {
                                    if ((outMessage = Connect(board.Address, PSIMessagePriority.MEDIUM)) != null)
                                    {
                                        board.Connected = false;
                                        board.Reset = false;
                                        //Send the message to Comm
                                        Comms.Write(outMessage.GetByteArray());
                                    }
                                }
                                else
                                {
                                    if ((outMessage = SendIO(board)) != null)
                                    {
                                        //Send the message to Comm
                                        Comms.Write(outMessage.GetByteArray());
                                    }
                                }
                                // Setting workNotDone false before continue ends the retry loop,
                                // so a board with nothing to send is skipped.
                                if (outMessage == null)
                                {
                                    workNotDone = false;
                                    continue;
                                }
                                VALBEZALoopInMessage9Bit inMessage = new VALBEZALoopInMessage9Bit();
                                inMessage.BackgroundMessage = true;
                                inMessage.Command = outMessage.Command;
                                inMessage.CommandString = outMessage.CommandString;
                                inMessage.OutMessage = outMessage;
                                bool rxNotDone = true;
                                while (rxNotDone)              //for timeout retrys
                                {
                                    status = ProcessInBuffer(outMessage.GetByteArray(), inMessage);
                                    switch (status)
                                    {
                                        case VALBEZALoop.ResponseMessageError.SUCCESS:
                                            {
                                                tag = inMessage.Tag;
                                                board.MessageSuccessNotify();
                                                if (!board.Connected)
                                                {
                                                    board.ConnectIn(inMessage);
                                                }
                                                else
                                                {
                                                    board.QueueIOMessage(inMessage);
                                                }
                                                rxNotDone = false;
                                                workNotDone = false;
                                            } break;

                                        case VALBEZALoop.ResponseMessageError.TIMEOUT_ERROR:
                                            {
                                                // tries starts at 0 per board visit, so timeouts at
                                                // 0 and 1 resend and the third is reported. That
                                                // makes at most three sends.
                                                if (tries++ < 2)
                                                    rxNotDone = false;
                                                else
                                                {
                                                    board.TimeoutErrorNotify();
                                                    rxNotDone = false;
                                                    workNotDone = false;
                                                }
                                            } break;

                                        case VALBEZALoop.ResponseMessageError.CHECKSUM_ERROR:
                                            {
                                                board.ChecksumErrorNotify();
                                                rxNotDone = false;
                                                workNotDone = false;
                                            } break;

                                        // rxNotDone stays true, so the same request is read for
                                        // again without resending.
                                        case VALBEZALoop.ResponseMessageError.TAG_ERROR:
                                            {
                                                workNotDone = false;
                                            } break;

                                        // ECHO_ERROR and any other status leave both flags set, so
                                        // the same reply wait repeats.
                                        case VALBEZALoop.ResponseMessageError.ECHO_ERROR:
                                            {
                                            } break;

                                        default:
                                            break;
                                    }
                                }//while(rxNotDone) for Timeout
                            }//while(workNotDone)
                        }
                    }//foreach board
                }
                else
                {
                    System.Threading.Thread.Sleep(1);
                }

                //////////////////////// MESSAGES //////////////////////////

                //Check Queue
                VALBEZALoopOutMessage9Bit requestMessage = (VALBEZALoopOutMessage9Bit)ExplicitMessagePeek();
                if (requestMessage != null)
                {
                    if (!requestMessage.SourceBoard.Pending || requestMessage.Critical)
                    {
                        requestMessage = (VALBEZALoopOutMessage9Bit)ExplicitMessageDequeue();
                        // Stamped again after dequeue so the frame carries this loop's number
                        // whichever path queued it.
                        requestMessage.LoopNumber = _LoopNumber;

                        VALBEZALoopInMessage9Bit inMessage = new VALBEZALoopInMessage9Bit();
                        inMessage.Command = requestMessage.Command;
                        inMessage.CommandString = requestMessage.CommandString;
                        inMessage.BackgroundMessage = requestMessage.BackgroundMessage;
                        inMessage.MasterMode = requestMessage.MasterMode;
                        inMessage.NoReply = requestMessage.NoReply;
                        inMessage.OutMessage = requestMessage;       //store the outbound message

                        // tries is reset per request, giving the same limit of three sends after
                        // timeouts as the IO path.
                        workNotDone = true;
                        tries = 0;
                        while (workNotDone)
                        {
                            //Send the message to Comm
                            byte[] echo = SendExplicitMessage(requestMessage);
                            bool rxNotDone = true;
                            while (rxNotDone)              //for timeout retrys
                            {
                                status = ProcessInBuffer(echo, inMessage);
                                switch (status)
                                {
                                    case VALBEZALoop.ResponseMessageError.SUCCESS:
                                        {
                                            // On success a LOOPSTANDARD reply is handled at loop
                                            // level here; other types only notify the source board
                                            // and are queued below.
                                            if (!inMessage.NoReply)
                                            {
                                                if (requestMessage.messageType != VALBEZALoopOutMessage.MessageType.LOOPSTANDARD)
                                                    requestMessage.SourceBoard.MessageSuccessNotify();
                                                else
                                                    ProcessLoopMessage(inMessage);
                                            }
                                            rxNotDone = false;
                                            workNotDone = false;
                                        } break;

                                    case VALBEZALoop.ResponseMessageError.TIMEOUT_ERROR:
                                        {
                                            // The first two timeouts end only the read loop, so
                                            // the outer loop calls SendExplicitMessage again.
                                            if (tries++ < 2)
                                                rxNotDone = false;
                                            else
                                            {
                                                inMessage.Error = true;
                                                inMessage.ErrorCode = VALBEZAErrorCode.ERROR_COMM_TIMEOUT;
                                                inMessage.ErrorMessage = SystemError.Error.Timeout.ToString();
                                                requestMessage.SourceBoard.explicitTimeout = true;
                                                requestMessage.SourceBoard.TimeoutErrorNotify();
                                                rxNotDone = false;
                                                workNotDone = false;
                                            }
                                        } break;

                                    case VALBEZALoop.ResponseMessageError.CHECKSUM_ERROR:
                                        {
                                            inMessage.Error = true;
                                            inMessage.ErrorCode = VALBEZAErrorCode.ERROR_MODULE_BAD_CHECKSUM;
                                            inMessage.ErrorMessage = SystemError.Error.Checksum.ToString();
                                            requestMessage.SourceBoard.ChecksumErrorNotify();
                                            rxNotDone = false;
                                            workNotDone = false;
                                        } break;

                                    // rxNotDone is left set, so reading continues; the request is
                                    // finished only when a later status also clears rxNotDone.
                                    case VALBEZALoop.ResponseMessageError.TAG_ERROR:
                                        {
                                            inMessage.Error = true;
                                            inMessage.ErrorCode = VALBEZAErrorCode.ERROR_MODULE_BAD_REPLY;
                                            inMessage.ErrorMessage = SystemError.Error.TagError.ToString();
                                            workNotDone = false;
                                        } break;

                                    case VALBEZALoop.ResponseMessageError.ECHO_ERROR:
                                        {
                                        } break;
                                }
                                // Runs only once the request is finished, so the board receives
                                // the reply object once per request.
                                if (rxNotDone || workNotDone)
                                    continue;
                                // Explicit replies reach the source board's matching queue whether
                                // they succeeded or carry an error.
                                if (requestMessage.messageType == VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL)
                                {
                                    requestMessage.SourceBoard.QueueExplicitBLMessage(inMessage);
                                }
                                else if (requestMessage.messageType == VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC)
                                {
                                    requestMessage.SourceBoard.QueueExplicitBSMessage(inMessage);
                                }
                                else if (status != VALBEZALoop.ResponseMessageError.SUCCESS)
                                {
                                    ProcessLoopMessage(inMessage);
                                }

                            }//while(rxNotDone) for Timeout
                        }//while(workNotDone)
                    }
                }
                System.Threading.Thread.Sleep(1);
            }//while(monitorActive)
        }

        /// <summary>
        /// Waits at most Timeout_ms from the call for any bytes, polling every 1 ms, and then
        /// decodes the first chunk as the whole reply. Unlike the 8-bit version, the wait is not
        /// extended when bytes arrive.
        /// </summary>
        protected override ResponseMessageError ProcessInBuffer(byte[] echo, VALBEZALoopInMessage response)
        {
            List<byte> messageBytes = new List<byte>();
            long timeout = HighResClock.TicksToMs(HighResClock.NowTicks);
            byte[] tempBytes;

            #region READ ALL BYTES

            while (true)     //get all the bytes out of the FTDI chip for parsing
            {
                tempBytes = Comms.Read();
                if (tempBytes != null)
                {
                    messageBytes.AddRange(tempBytes);
                    // Stops after the first chunk: on the controller's UDP socket one read is one
                    // datagram, a whole reply.
                    break;
                }
                else
                {
                    if (((HighResClock.TicksToMs(HighResClock.NowTicks)) - timeout) > Timeout_ms)
                    {
                        return VALBEZALoop.ResponseMessageError.TIMEOUT_ERROR;
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(1);
                    }
                }
            }

            #endregion

            // The status returned is the decoder's, so checksum and tag errors come from
            // DecodeMessage.
            byte[] messageBuffer = messageBytes.ToArray();        //copy to an array for use
            return response.DecodeMessage(messageBuffer);
        }

        #endregion

        #region IXMLStorage Members

        /// <summary>
        /// Reads nothing; the node is ignored.
        /// </summary>
        public override void LoadXML(XmlNode loopNode)
        {
        }

        /// <summary>
        /// Writes &lt;loop&gt; with the elements type (9), name and number, then the port settings,
        /// then the boards in collection order, as CreateLoopFromXML reads them.
        /// </summary>
        public override void SaveXML(XmlWriter writer)
        {
            writer.WriteStartElement("loop");
            writer.WriteElementString("type", "9");
            writer.WriteElementString("name", Name);
            // The loop number is written as decimal text, for example "3".
            writer.WriteElementString("number", LoopNumber.ToString() );

            // Port settings are written between the number and the boards.
            Comms.SaveXML(writer);

            writer.WriteStartElement("boards");
            for (int j = 0; j < VALBEZABoardCollection.Count; j++)
            {
                VALBEZABoardCollection[j].SaveXML(writer);
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        #endregion
    }
}
