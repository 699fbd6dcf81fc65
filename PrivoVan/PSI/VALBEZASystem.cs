using System;
using System.Collections.Generic;
using System.Xml;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI.Boards;

namespace PrivoVan.PSI
{
    /// <summary>
    /// Holds the control loops of the setup and raises events when elements are added or the setup
    /// is loaded or cleared.
    /// </summary>
    public class VALBEZASystem
    {
        private List<VALBEZALoop> loops = new List<VALBEZALoop>();
        private String _Filepath = null;

        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void ElementAddedHandler(PSIElement element);
        public event ElementAddedHandler ElementAdded;

        public event EventHandler SystemCleared;
        public event EventHandler SystemLoaded;

        public List<VALBEZALoop> Loops { get { return loops; } set { loops = value; } }

        public String Filepath { get { return _Filepath; } set { _Filepath = value; } }

        // The wires a test fixture runs between boards' ports: from board, port, to board, port.
        private List<object[]> connections = new List<object[]>();

        public void ClearConnections()
        {
            connections.Clear();
        }

        public void Connect(VALBEZABoard from, int fromPort, VALBEZABoard to, int toPort)
        {
            connections.Add(new object[] { from, fromPort, to, toPort });
        }

        public VALBEZABoard[] GetAllBoards(VALBEZABoard.PSIDeviceTypes type)
        {
            List<VALBEZABoard> returnBoards = new List<VALBEZABoard>();
            List<VALBEZALoop> allLoops = new List<VALBEZALoop>(loops);
            for (int i = 0; i < allLoops.Count; i++)
            {
                VALBEZALoop loop = allLoops[i];
                // A loop controller's boards are on its own loops.
                if (loop is VALBEZALoopController)
                    allLoops.AddRange(((VALBEZALoopController)loop).loops);
                for (int j = 0; j < loop.VALBEZABoardCollection.Count; j++)
                {
                    if (loop.VALBEZABoardCollection[j].DeviceType == type)
                    {
                        returnBoards.Add(loop.VALBEZABoardCollection[j]);
                    }
                }
            }

            if (returnBoards.Count > 0)
            {
                return returnBoards.ToArray();
            }
            else
            {
                // Returns null rather than an empty array when no board matches, so callers must
                // check for null.
                return null;
            }
        }

        public void AddLoop(VALBEZALoop loop)
        {
            // Board additions inside the loop are forwarded as ElementAdded; the loop itself is
            // announced after it is stored.
            loop.BoardAdded += new VALBEZALoop.BoardAddedHandler(OnElementAdded);
            loops.Add(loop);
            OnElementAdded(loop);
        }

        public void AddLoops(List<VALBEZALoop> loops)
        {
            for (int i = 0; i < loops.Count; i++)
            {
                AddLoop(loops[i]);
            }
            // SystemLoaded is raised once after every loop is added, even when the list is empty.
            OnSystemLoaded();
        }

        public void StopAllLoops()
        {
            for (int i = 0; i < loops.Count; i++)
            {
                // Acquisition on a loop and its comms stops before either hardware is shut down.
                loops[i].stopAcquisition();
                loops[i].Comms.stopAcquisition();
                loops[i].shutdownHardware();
                loops[i].Comms.shutdownHardware();
            }
        }

        public void StartAllLoops()
        {
            // Initial set up
            for (int j = 0; j < loops.Count; j++)
            {
                // Every loop and comms link is initialised and given channels before any
                // acquisition starts, so no loop runs while others are still being set up.
                loops[j].InitializeHardware();
                loops[j].assignChannels();
                loops[j].Comms.InitializeHardware();
                loops[j].Comms.assignChannels();
            }

            // Starting acquisition
            for (int i = 0; i < loops.Count; i++)
            {
                loops[i].startAcquisition();
                loops[i].Comms.startAcquisition();
            }
        }

        public void ClearLoops()
        {
            // Hardware is stopped while the loops are still held, since clearing first would leave
            // it running with no reference.
            StopAllLoops();
            loops.Clear();
            Filepath = null;
            OnSystemCleared();
        }
        
        // Loads the system given the XmlNode with system elements
        public void LoadXML(XmlNode systemNode)
        {
            // read system loops from the system node
            XmlNode controlnode = systemNode.FirstChild;
            // Assumes the loops element is the second child of the system node, straight after the
            // control node; a missing or reordered child makes these lookups fail.
            XmlNode loopsnode = controlnode.NextSibling;
            XmlNodeList loopnodes = loopsnode.ChildNodes;

            // load loops individually, all of them before the current ones go, so that a node that is
            // no loop leaves the system as it was
            List<VALBEZALoop> loaded = new List<VALBEZALoop>();
            for (int i = 0; i < loopnodes.Count; i++)
            {
                // Loops loaded here get the BoardAdded hook but raise no ElementAdded for
                // themselves; only SystemLoaded announces them.
                VALBEZALoop loop = VALBEZALoop.CreateLoopFromXML(loopnodes[i]);

                // attach elementadded event
                loop.BoardAdded += new VALBEZALoop.BoardAddedHandler(OnElementAdded);

                loaded.Add(loop);
            }

            // clear loops from current system configuration, stopped first as ClearLoops does, and add
            // the loaded ones
            StopAllLoops();
            loops.Clear();
            loops.AddRange(loaded);

            OnSystemLoaded();
        }

        /// <summary>
        /// Writes an empty control element, then the loops under a loopcontrollers element, the
        /// layout LoadXML reads.
        /// </summary>
        public void SaveXML(XmlWriter writer)
        {
            writer.WriteStartElement("system");

            writer.WriteElementString("control", "");

            writer.WriteStartElement("loopcontrollers");

            for (int i = 0; i < loops.Count; i++)
            {
                loops[i].SaveXML(writer);
            }

            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        protected void OnSystemLoaded()
        {
            // raises ptcsystem's systemloaded event
            if (SystemLoaded != null)
            {
                SystemLoaded(this, new EventArgs());
            }
        }
        protected void OnSystemCleared()
        {
            // raises ptcsystem's systemcleared event
            if (SystemCleared != null)
            {
                SystemCleared(this, new EventArgs());
            }
        }

        protected void OnElementAdded(PSIElement element)
        {
            // raises ptcsystem's elementadded event
            if (ElementAdded != null)
            {
                ElementAdded(element);
            }
        }
    }
}
