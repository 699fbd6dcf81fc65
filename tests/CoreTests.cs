using System;
using System.Collections.Generic;
using System.IO;
using PrivoVan;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Loops;
using Xunit;

namespace PrivoVan.Tests
{
    public class VersionTableTests
    {
        // The table is static and can be loaded once per process.
        static VersionTableTests()
        {
            VersionCompatibility.DiagnosticVersion = PSIApp.DiagnosticVersion;
            VersionCompatibility.LoadDocument(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "version.xml"));
        }

        [Fact]
        public void ShippedTableAnswersFirmwareAndFpgaVersions()
        {
            int i400 = (int)VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_I400;
            Assert.True(VersionCompatibility.ValidDeviceVersion(i400, "1.0"));
            Assert.False(VersionCompatibility.ValidDeviceVersion(i400, "9.9"));
            // Only the first two parts of an FPGA version count.
            Assert.True(VersionCompatibility.ValidFPGAVersion(i400, "1.0.7"));
            Assert.False(VersionCompatibility.ValidFPGAVersion(i400, "1.1.0"));
            Assert.False(VersionCompatibility.ValidDeviceVersion(99, "1.0"));
        }
    }

    public class SystemTests
    {
        [Fact]
        public void SystemAddsFindsAndClearsLoopsAndBoards()
        {
            VALBEZASystem system = new VALBEZASystem();
            List<PSIElement> added = new List<PSIElement>();
            bool cleared = false;
            system.ElementAdded += delegate(PSIElement e) { added.Add(e); };
            system.SystemCleared += delegate { cleared = true; };

            VALBEZALoop8Bit loop = new VALBEZALoop8Bit();
            loop.Comms = new RS232SerialPort();
            system.AddLoop(loop);
            VALBEZA_M10Board m10 = new VALBEZA_M10Board();
            loop.AddNewBoard(m10);

            Assert.Equal(new PSIElement[] { loop, m10 }, added);
            Assert.Equal(new VALBEZABoard[] { m10 }, system.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_M10));
            Assert.Null(system.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_I400));

            system.ClearLoops();
            Assert.True(cleared);
            Assert.Empty(system.Loops);
        }
    }
}
