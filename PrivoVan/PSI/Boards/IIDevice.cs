/*
 * Declares three property contracts for a device: a data record carrying a board message header,
 * trigger count, overrange state, time and samples; a set of on/off states; and measurement
 * settings such as timing, range and trigger options. Only the shapes are given here, and
 * implementers supply the storage.
 */
using System;
using PrivoVan.PSI.Loops;
using System.Runtime.CompilerServices;

namespace PrivoVan.PSI.Boards
{
    public interface IIDeviceDataOut
    {
        VALBEZABoard.MessageHeader header { get; set; }
        UInt32 triggerCount { get; set; }
        /// <summary>
        /// Overrange state appears both as a per-element bool array and as a 32-bit mask, and
        /// nothing here ties the two together.
        /// </summary>
        bool[] overrangeFlags { get; set; }
        UInt32 overrangeMask { get; set; }
        float time { get; set; }
        float[] data { get; set; }
    }

    public interface IIDeviceDigital
    {
        bool measuring { get; set; }
        bool triggering { get; set; }
        bool calibrated { get; set; }
        bool hvEnable { get; set; }
        bool gate { get; set; }
    }

    public interface IIDeviceOutput
    {
        byte capacitor { get; set; }
        byte accumulation { get; set; }
        UInt16[] resetTime { get; set; }
        UInt16[] settleTime { get; set; }
        UInt16 setupTime { get; set; }
        float period { get; set; }
        float range { get; set; }
        byte subSamples { get; set; }
        float triggerDelay { get; set; }
        UInt32 triggerPoints { get; set; }
        bool triggerPolarity { get; set; }
        byte triggerSource { get; set; }
        Int16 externalBias { get; set; }
    }
}
