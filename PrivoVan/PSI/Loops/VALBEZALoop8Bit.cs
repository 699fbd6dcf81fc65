/*
 * Drives an 8-bit serial loop of boards from one background thread. MessagingLoop alternates
 * between polling each board flagged sendIO with a connect or IO request and sending at most one
 * queued explicit message per pass. ProcessInBuffer checks every frame sent. When VerifyEcho is
 * set, it first waits for the loop to echo the sent bytes back, compares them and watches for a
 * safety-line break report, then waits for a reply framed by start and end marker bytes. EchoState
 * records the wanted echo setting, and MessagingLoop copies it into VerifyEcho only after the echo
 * message succeeds.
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
    public class VALBEZALoop8Bit : VALBEZALoop
    {
        /// <summary>
        /// Echo setting last asked for by EchoState. It is copied into VerifyEcho only when a
        /// command-193 explicit message completes with SUCCESS, so until then the old setting stays
        /// in force.
        /// </summary>
        private bool EchoStateRequest = true;
        /// <summary>
        /// Bytes read from Comms for the current exchange. ProcessInBuffer clears it on entry and
        /// removes the matched echo bytes, so reply parsing starts at whatever followed the echo.
        /// </summary>
        private List<byte> messageBuffer = new List<byte>();
        /// <summary>
        /// Set when a break is reported, so a break is reported once; cleared when an echo comes
        /// round again.
        /// </summary>
        private bool loopBroken = false;
        /// <summary>
        /// Raised through OnLoopBroken with text naming the two points the break lies between, for
        /// example "Loop broken between HOST and BOARD ADD 5".
        /// </summary>
        public event Action<string> LoopBroken;

        public VALBEZALoop8Bit()
        {
        }

        #region IModuleComm 

        /// <summary>
        /// Talks to address 31 directly on the port, without the explicit queue. It sends an echo
        /// message (193) and discards what comes back, then sends an identity request (194) whose
        /// first data byte is 128. It reads the reply after 50 ms, decodes it and returns its Data,
        /// or null if too few bytes arrived.
        /// </summary>
        public override byte[] GetDeviceIDs()
        {
            byte[] buffer = new byte[1000];
            byte i = 31;
            VALBEZALoopOutMessage8Bit Identify = new VALBEZALoopOutMessage8Bit(i,
                                                                       PSIMessagePriority.CRITICAL,
                                                                       VALBEZALoopOutMessage.MessageType.LOOPSTANDARD,
                                                                       193,
                                                                       new byte[2],
                                                                       VALBEZABoard.StandardBLMessageCodes.SYSTEMCOMMECHO.ToString());

            byte[] idData = new byte[2];
            idData[0] = 128;
            VALBEZALoopOutMessage8Bit getID = new VALBEZALoopOutMessage8Bit(i,
                                                                   PSIMessagePriority.CRITICAL,
                                                                   VALBEZALoopOutMessage.MessageType.LOOPSTANDARD,
                                                                   194,
                                                                   idData,
                                                                   VALBEZABoard.StandardBLMessageCodes.SYSTEMCOMMIDENTITY.ToString());

            uint errcode;
            errcode = 0;

            // This first read empties stale input so that the later reads hold only the answers to
            // the two requests; its count is overwritten below.
            int bytesRead = Comms.ReadInBuffer(ref buffer, ref errcode);
            outStream.setValue(new ByteArrayData(Identify.GetByteArray()));
            System.Threading.Thread.Sleep(50);
            Comms.ReadInBuffer(ref buffer, ref errcode);

            errcode = 0;
            outStream.setValue(new ByteArrayData(getID.GetByteArray()));
            System.Threading.Thread.Sleep(50);
            bytesRead = Comms.ReadInBuffer(ref buffer, ref errcode);
            // At least four bytes are needed: header, command and checksum plus one data byte. A
            // 3-byte read returns null and leaves the port buffers uncleared.
            if (bytesRead < (3/*len header+command+sum*/+1))
            {
                return null;
            }
            byte[] oBuffer = new byte[bytesRead];
            Array.Copy(buffer, 0, oBuffer, 0, bytesRead);

            VALBEZALoopInMessage8Bit In = new VALBEZALoopInMessage8Bit();
            In.DecodeMessage(oBuffer);
            // Both port buffers are emptied after a good read so leftover bytes do not reach the
            // next exchange on the loop.
            Comms.ClearOutBuffer();
            System.Threading.Thread.Sleep(10);
            Comms.ClearInBuffer();
            return In.Data;
        }

        /// <summary>
        /// Queues a reply-less command 0 to address 30 with TriggerMessage set; the board object is
        /// built only to carry the address. Because NoReply is set, ProcessInBuffer returns SUCCESS
        /// as soon as the echo check passes.
        /// </summary>
        public override void TriggerMessage(PSIMessagePriority priority = PSIMessagePriority.MEDIUM)
        {
            VALBEZA_I400Board Noop = new VALBEZA_I400Board();
            Noop.Address = 30;
            VALBEZALoopOutMessage8Bit explicitMessage;
            explicitMessage = new VALBEZALoopOutMessage8Bit(Noop, priority, VALBEZALoopOutMessage.MessageType.LOOPSTANDARD, 0, new byte[2], "");
            explicitMessage.NoReply = true;
            explicitMessage.TriggerMessage = true;      //triggers for all Modules
            ExplicitMessageEnqueue(explicitMessage);
        }

        /// <summary>
        /// Queues command 193 to address 15, with data byte 1 to turn echo checking on or 0 to turn
        /// it off. Critical lets MessagingLoop send it even while the source board is Pending.
        /// Since VerifyEcho changes only after success, this message's own echo is still checked
        /// under the old setting.
        /// </summary>
        public override void EchoState(bool echo, PSIMessagePriority priority)
        {
            VALBEZA_I400Board Noop = new VALBEZA_I400Board();
            Noop.Address = 15;
            VALBEZALoopOutMessage8Bit explicitMessage;
            byte[] buffer = new byte[2];
            
            buffer[0] = Convert.ToByte(echo);
            explicitMessage = new VALBEZALoopOutMessage8Bit(Noop, priority, VALBEZALoopOutMessage.MessageType.LOOPSTANDARD, 193, buffer, VALBEZABoard.StandardBLMessageCodes.SYSTEMCOMMECHO.ToString());
            EchoStateRequest = echo;
            explicitMessage.NoReply = true;
            explicitMessage.Critical = true;
            ExplicitMessageEnqueue(explicitMessage);
        }

        #endregion

        /// <summary>
        /// Runs until monitorActive is cleared. Each pass visits every board when AutoIOUpdate is
        /// on, sleeping Sleep_ms after each board handled, and otherwise sleeps 1 ms. It then
        /// handles at most one explicit message from the queue.
        /// </summary>
        protected override void MessagingLoop()
        {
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
                            VALBEZALoopOutMessage outMessage;
                            // A board that is not connected or is flagged Reset gets a CONNECT
                            // request instead of IO. Connected is forced false so that a SUCCESS
                            // reply goes to ConnectIn rather than QueueIOMessage.
                            if ((!board.Connected) || (board.Reset))
                            {
                                if ((outMessage = Connect(board.Address, PSIMessagePriority.MEDIUM)) != null)
                                {
                                    board.Connected = false;
                                    board.Reset = false;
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
                            // Null means either no board exists at that address or the board had
                            // no IO request. The continue also skips the Sleep_ms pause for this
                            // board.
                            if (outMessage == null)
                            {
                                continue;
                            }
                            VALBEZALoopInMessage8Bit inMessage = new VALBEZALoopInMessage8Bit();
                            inMessage.BackgroundMessage = true;
                            inMessage.Command = outMessage.Command;
                            inMessage.CommandString = outMessage.CommandString;
                            inMessage.OutMessage = outMessage;

                            VALBEZALoop.ResponseMessageError status;

                            // The bytes just written are the expected echo, because the loop
                            // passes the frame round back to the host.
                            status = ProcessInBuffer(outMessage.GetByteArray(), inMessage);
                            // Any status below zero marks the board disconnected, so the next pass
                            // sends it CONNECT again.
                            if (status < 0)
                            {
                                board.Connected = false;
                                continue;
                            }

                            // If the loop was stopped during the wait, the result is dropped
                            // without notifying the board.
                            if (monitorActive)
                            {
                                switch (status)
                                {
                                    case VALBEZALoop.ResponseMessageError.SUCCESS:
                                        {
                                            // Exceptions from the board's handlers are caught and
                                            // ignored, so the pass carries on with the next board.
                                            try
                                            {
                                                board.MessageSuccessNotify();
                                                if (!board.Connected)
                                                {
                                                    board.ConnectIn(inMessage);
                                                }
                                                else
                                                {
                                                    board.QueueIOMessage(inMessage);
                                                }
                                            }
                                            catch (Exception)
                                            {
                                            }
                                        } break;

                                    case VALBEZALoop.ResponseMessageError.TIMEOUT_ERROR:
                                        {
                                            board.TimeoutErrorNotify();
                                        } break;

                                    // The buffer is parsed again against the same echo before the
                                    // echo error is counted; the status of that second parse is
                                    // not acted on.
                                    case VALBEZALoop.ResponseMessageError.ECHO_ERROR:
                                        {
                                            status = ProcessInBuffer(outMessage.GetByteArray(), inMessage);
                                            board.EchoErrorNotify();
                                        } break;

                                    case VALBEZALoop.ResponseMessageError.CHECKSUM_ERROR:
                                        {
                                            board.ChecksumErrorNotify();
                                        } break;
                                }
                            }
                        }
                        System.Threading.Thread.Sleep(Sleep_ms);
                    }//foreach Board 
                }
                else
                {
                    System.Threading.Thread.Sleep(1);
                }

                //////////////////////// MESSAGES //////////////////////////

                //Check Queue
                    VALBEZALoopOutMessage8Bit requestMessage = (VALBEZALoopOutMessage8Bit)ExplicitMessagePeek();
                    if (requestMessage != null)
                    {
                        // A request from a Pending board waits at the head of the queue unless it
                        // is Critical, and every message behind it waits too.
                        if (!requestMessage.SourceBoard.Pending || requestMessage.Critical)
                        {
                            requestMessage = (VALBEZALoopOutMessage8Bit)ExplicitMessageDequeue();
                            VALBEZALoop.ResponseMessageError status;

                            // The reply copies the request's NoReply and MasterMode flags because
                            // ProcessInBuffer reads those two from the response to choose how far
                            // to parse.
                            VALBEZALoopInMessage8Bit inMessage = new VALBEZALoopInMessage8Bit();
                            inMessage.Command = requestMessage.Command;
                            inMessage.CommandString = requestMessage.CommandString;
                            inMessage.BackgroundMessage = requestMessage.BackgroundMessage;
                            inMessage.MasterMode = requestMessage.MasterMode;
                            inMessage.NoReply = requestMessage.NoReply;
                            inMessage.OutMessage = requestMessage;       //store the outbound message

                            // maxTries is set but never read: an explicit message is sent once, and
                            // once more when the loop starts again if a stop cut off its reply.
                            int maxTries = 1;
                            if (requestMessage.Priority == PSIMessagePriority.HIGH)
                                maxTries = 5;

                                // SendExplicitMessage returns the bytes the loop is expected to
                                // echo back, which ProcessInBuffer compares.
                                byte[] echo = SendExplicitMessage(requestMessage);
                                status = ProcessInBuffer(echo, inMessage);

                            if (monitorActive)
                            {
                                switch (status)
                                {
                                    case VALBEZALoop.ResponseMessageError.SUCCESS:
                                        {
                                            // Command 193 is the echo command that EchoState
                                            // sends; only its success applies the stored
                                            // EchoStateRequest.
                                            if (requestMessage.Command == (byte)193)     //update the echo state if this is the echo message
                                            {
                                                VerifyEcho = EchoStateRequest;
                                            }
                                            // LOOPSTANDARD requests do not count as board
                                            // successes; only board-level and board-specific ones
                                            // notify the source board.
                                            if (!inMessage.NoReply)
                                            {
                                                if (requestMessage.messageType != VALBEZALoopOutMessage.MessageType.LOOPSTANDARD)
                                                    requestMessage.SourceBoard.MessageSuccessNotify();
                                            }
                                        } break;

                                    case VALBEZALoop.ResponseMessageError.TIMEOUT_ERROR:
                                        {
                                            inMessage.Error = true;
                                            inMessage.ErrorCode = VALBEZAErrorCode.ERROR_COMM_TIMEOUT;
                                            inMessage.ErrorMessage = SystemError.Error.Timeout.ToString();
                                            requestMessage.SourceBoard.explicitTimeout = true;
                                            requestMessage.SourceBoard.TimeoutErrorNotify();
                                        } break;

                                    case VALBEZALoop.ResponseMessageError.ECHO_ERROR:
                                        {
                                            inMessage.Error = true;
                                            inMessage.ErrorCode = VALBEZAErrorCode.ERROR_MODULE_BAD_ECHO;
                                            inMessage.ErrorMessage = SystemError.Error.EchoError.ToString();
                                            requestMessage.SourceBoard.EchoErrorNotify();
                                        } break;

                                    case VALBEZALoop.ResponseMessageError.CHECKSUM_ERROR:
                                        {
                                            inMessage.Error = true;
                                            inMessage.ErrorCode = VALBEZAErrorCode.ERROR_MODULE_BAD_CHECKSUM;
                                            inMessage.ErrorMessage = SystemError.Error.Checksum.ToString();

                                            requestMessage.SourceBoard.ChecksumErrorNotify();
                                        } break;

                                    // Break and format errors set a code and text, but Error stays
                                    // unset and the board is not notified.
                                    case VALBEZALoop.ResponseMessageError.LOOP_BROKEN_ERROR:
                                        {
                                            inMessage.ErrorCode = VALBEZAErrorCode.ERROR_MODULE_LINE_BREAK;
                                            inMessage.ErrorMessage = SystemError.Error.LoopBreakError.ToString();
                                        } break;

                                    case VALBEZALoop.ResponseMessageError.MESSAGE_FORMAT_ERROR:
                                        {
                                            inMessage.ErrorCode = VALBEZAErrorCode.ERROR_MODULE_BAD_COM;
                                            inMessage.ErrorMessage = SystemError.Error.MessageFormatError.ToString();
                                        } break;
                                }
                                // Replies carrying data go to the source board's explicit queue
                                // that matches the request type; any other reply is handled at
                                // loop level.
                                if (inMessage.Data != null)
                                {
                                    if (requestMessage.messageType == VALBEZALoopOutMessage.MessageType.EXPLICITBOARDLEVEL)
                                    {
                                        requestMessage.SourceBoard.QueueExplicitBLMessage(inMessage);
                                    }
                                    else if (requestMessage.messageType == VALBEZALoopOutMessage.MessageType.EXPLICITBOARDSPECIFIC)
                                    {
                                        requestMessage.SourceBoard.QueueExplicitBSMessage(inMessage);
                                    }
                                    else
                                    {
                                        ProcessLoopMessage(inMessage);
                                    }
                                }
                            }
                            // Stopped with this request under way: its reply is dropped, so it is
                            // asked again when the loop starts again.
                            else if (!requestMessage.NoReply)
                                ExplicitMessageEnqueue(requestMessage);
                        }
                    }

                System.Threading.Thread.Sleep(1);
            }//while(monitorActive)
        }

        /// <summary>
        /// this function will look at the buffer array of bytes and determine if a message indicator has aborted the message being read.
        /// </summary>
        /// <param name="message">the received bytes</param>
        /// <returns>true if message is the break loop, false otherwise</returns>
        private bool FilterLoopBreakMessage(List<byte> message)
        {
            List<byte> breakMsg = new List<byte>();
            bool foundEOM = false;
            int index;

            // The first byte must carry all BOM bits; otherwise the buffer does not start a
            // message and cannot be a break report.
            if ((message[0] & VALBEZALoopInMessage8Bit.BOM) == VALBEZALoopInMessage8Bit.BOM)
            {
                // Copies bytes up to and including the first later byte that carries all EOM bits,
                // which gives one candidate frame.
                for (index = 0; index < message.Count; index++)
                {
                    breakMsg.Add(message[index]);

                    if ((index > 0) && ((message[index] & VALBEZALoopInMessage8Bit.EOM) == VALBEZALoopInMessage8Bit.EOM))
                    {
                        foundEOM = true;
                        break;
                    }
                }
            }
            else
            {
                return false;           //this is not an s_msg response message
            }

            // Without an end byte the frame is incomplete, so it is not treated as a break and the
            // method returns false.
            if (foundEOM)                     //see if this is a loop break message
            {
                VALBEZALoopInMessage8Bit brk = new VALBEZALoopInMessage8Bit();
                byte[] brkMsg = breakMsg.ToArray();
                brk.DecodeMessage(brkMsg);
                if (brk.Error && brk.ErrorCode == VALBEZAErrorCode.ERROR_MODULE_BAD_SAFETY_LINE)
                {
                    // Finds the reporting board's position in the collection; if no board has that
                    // address, the loop ends with index equal to Count.
                    for (index = 0; index < VALBEZABoardCollection.Count; index++)
                    {
                        if (VALBEZABoardCollection[index].Address == brk.Address)
                            break;
                    }
                    string error = "Loop broken between ";
                    // The break lies just before the reporting board. For boards at addresses 5, 7
                    // and 9, a report from 9 gives index 2 and the text "Loop broken between BOARD
                    // ADD 7 and BOARD ADD 9".
                    if (index == 0)
                    {
                        error += "HOST and ";
                    }
                    else
                    {
                        error += "BOARD ADD " + VALBEZABoardCollection[index - 1].Address + " and ";
                    }
                    error += "BOARD ADD " + brk.Address;
                    // Only the first report raises the event; ProcessInBuffer clears loopBroken
                    // once a good echo comes back.
                    if (!loopBroken)
                        OnLoopBroken(error);
                    loopBroken = true;
                    return true;  //cease parsing the buffer
                }
            }
            return false;     //not broken loop message
        }

        /// <summary>
        /// Parses the reply to one sent frame in two phases: an optional echo check, then a reply
        /// search unless NoReply is set. It returns the error found or the result of
        /// response.DecodeMessage.
        /// </summary>
        protected override ResponseMessageError ProcessInBuffer(byte[] echo, VALBEZALoopInMessage response)
        {
            bool echoReceived = false;
            // timeout holds the time the last bytes arrived, so Timeout_ms limits idle time rather
            // than the total wait. With Timeout_ms at 100, bytes arriving every 50 ms keep the
            // wait going.
            long timeout = HighResClock.TicksToMs(HighResClock.NowTicks);
            Comms.EchoBytes = echo.Length;
            messageBuffer.Clear();
            byte[] tempBytes;

            #region ECHO PARSE

            if (VerifyEcho)
            {
                while (!echoReceived)        //wait for the echo
                {
                    tempBytes = Comms.Read();          //read from the FTDI buffer
                    if (tempBytes != null)               //see if there are bytes
                    {
                        messageBuffer.AddRange(tempBytes);     //add the new bytes to the in buffer
                        timeout = HighResClock.TicksToMs(HighResClock.NowTicks);
                    }

                    if (((HighResClock.TicksToMs(HighResClock.NowTicks)) - timeout) > Timeout_ms)
                    {
                        return VALBEZALoop.ResponseMessageError.TIMEOUT_ERROR;
                    }

                    // Only the count is checked here, so the buffer may already hold the start of
                    // the reply after the echo.
                    if (messageBuffer.Count >= echo.Length)      //if there are enough bytes to match the echo, then continue
                    {
                        echoReceived = true;
                    }

                    System.Threading.Thread.Sleep(1);
                }

                // The break check runs before the byte comparison, so a break report arriving in
                // place of the echo gives LOOP_BROKEN_ERROR rather than ECHO_ERROR.
                if (FilterLoopBreakMessage(messageBuffer))  //this function will look at the buffer array of bytes and determine if a message indicator has aborted the message being read.
                    return ResponseMessageError.LOOP_BROKEN_ERROR;

                for (int j = 0; j < echo.Length; j++)      //loop through the echo bytes
                {
                    if (echo[j] != messageBuffer[j])    //see if any of the bytes are not the same
                    {
                        return VALBEZALoop.ResponseMessageError.ECHO_ERROR;
                    }
                }
                // A matching echo shows the loop is closed again, which re-arms the LoopBroken
                // event.
                loopBroken = false;
                messageBuffer.RemoveRange(0, echo.Length);
            }
            #endregion

            // With VerifyEcho off, a NoReply message returns SUCCESS without reading anything.
            if (response.NoReply)     //this message does not respond to the host
            {
                return VALBEZALoop.ResponseMessageError.SUCCESS;   //the loop doesnt respond to this message
            }

            #region RESP PARSE

            byte bom = VALBEZALoopInMessage8Bit.BOM;
            byte eom = VALBEZALoopInMessage8Bit.EOM;

            // Master replies use the BOM and EOM markers; any other reply is matched against 0xC0
            // for the start and 0x80 for the end.
            if (!response.MasterMode)       //if the host is trying to talk to the master it needs to use acknowledge header
            {
                bom = 0xC0;
                eom = 0x80;
            }

            timeout = HighResClock.TicksToMs(HighResClock.NowTicks);
            while (true)              // once we have looped through all the bytes, it is our responsibility to watch for response
            {
                if (messageBuffer.Count > 0)   //continue testing this until there's no more bytes left in the buffer
                {
                    // A head byte without the start bits gives MESSAGE_FORMAT_ERROR and turns
                    // VerifyEcho back on for later exchanges.
                    if ((messageBuffer[0] & bom) != bom)     //make sure this is a start byte
                    {
                        VerifyEcho = true;
                        return VALBEZALoop.ResponseMessageError.MESSAGE_FORMAT_ERROR;
                    }

                    // The low nibble of the start byte gives the size, and the end marker repeats
                    // it. A non-master start byte of 0xC5 is therefore closed by 0x85.
                    byte size = (byte)(messageBuffer[0] & 0x0F);//get the size...could be bad because of collision
                    byte eom8 = (byte)(eom | size);
                    // The whole buffer is searched, so the end marker counts wherever it appears
                    // after more bytes arrive.
                    int endindex = messageBuffer.IndexOf(eom8);           //find the ending marker 

                    if (endindex >= 0)
                    {
                        break;          //we found a valid end byte 
                    }
                }
                tempBytes = Comms.Read();          //read from the FTDI buffer
                if (tempBytes != null)               //see if there are bytes
                {
                    messageBuffer.AddRange(tempBytes);     //add the new bytes to the in buffer
                    timeout = HighResClock.TicksToMs(HighResClock.NowTicks);
                }

                // As in the echo phase, the timer restarts whenever bytes arrive, so only
                // Timeout_ms of silence ends the wait.
                if (((HighResClock.TicksToMs(HighResClock.NowTicks)) - timeout) > Timeout_ms)
                {
                    return VALBEZALoop.ResponseMessageError.TIMEOUT_ERROR;
                }

                System.Threading.Thread.Sleep(1);      
            }//while(true)

            // The whole buffer is decoded, including any bytes after the end marker, and the
            // decoder's status is returned as the result.
            byte[] messageBuff = messageBuffer.ToArray();        //copy to an array for use
            return response.DecodeMessage(messageBuff);
            #endregion
  
        }

        #region IXMLStorage Members

        /// <summary>
        /// Reads nothing; the node is ignored.
        /// </summary>
        public override void LoadXML(XmlNode loopNode)
        {

        }

        /// <summary>
        /// Writes &lt;loop&gt; with the elements type (8) and name, no number, then the port
        /// settings, then the boards in order, as CreateLoopFromXML reads them.
        /// </summary>
        public override void SaveXML(XmlWriter writer)
        {
            writer.WriteStartElement("loop");
            writer.WriteElementString("type", "8");
            writer.WriteElementString("name", Name);

            // Port settings are written between the name and the boards, in the order the element
            // is read back.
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

        /// <summary>
        /// Calls the LoopBroken handlers on the calling thread, which in this class is
        /// MessagingLoop's thread; nothing happens when no handler is attached.
        /// </summary>
        protected void OnLoopBroken(string error)
        {
            if (LoopBroken != null)
                LoopBroken(error);
        }
    }
}
