using System;
using System.Runtime.InteropServices;

namespace PrivoVan 
{
	/// <summary>
	/// COM Interface for the class exposed to users of COM
	/// </summary>
	[GuidAttribute("ea5a6b80-b078-11db-abbd-0800200c9a66")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface _DataStream
	{
		/// <summary>
		/// If there is data available in the stream, the mehtod will return
		/// how many DataStreamPackets are available for retreival.
		/// </summary>
		/// <returns>The number of packets available</returns>
		Int32 AvailableData();

		/// <summary>
		/// Clears all data from the stream and resets it to the begining
		/// </summary>
		void ClearData();

		/// <summary>
		/// Returns up to range packets, stepping by increment between each one taken.
		/// </summary>
		DataStreamPacket[] ReadRange(Int32 range, Int32 increment);

		/// <summary>
		/// Exists to check that an array of packets marshals to COM as a SAFEARRAY.
		/// </summary>
		DataStreamPacket[] TestSafeArray();

		/// <summary>
		/// Retreives the first packet of data available
		/// </summary>
		/// <returns>A single DataStreamPacket</returns>
		DataStreamPacket GetFirst(); 

		string [] GetStrings();
	}
}
namespace PrivoVan.PSI
{
    /// <summary>
    /// Blocking messages hold the caller until handled; background messages are queued and return
    /// at once.
    /// </summary>
    public enum PSIMessageConcurrency
    {
        BlockingMessage,
        BackgroundMessage,
        // Other names the windows and testers use. These wait for the reply, or run alone, so their
        // errors are shown:
        BLOCKING = BlockingMessage, WAIT = BlockingMessage, WAIT_FOR_RESPONSE_FOREVER = BlockingMessage,
        SYNCHRONOUS = BlockingMessage, Synchronous = BlockingMessage, ExecuteSynchronously = BlockingMessage,
        SendAndWait = BlockingMessage, WaitForReply = BlockingMessage, WaitForIdle = BlockingMessage,
        NonConcurrent = BlockingMessage, Sequential = BlockingMessage, NoOverlap = BlockingMessage,
        Exclusive = BlockingMessage, UniqueCommand = BlockingMessage, None = BlockingMessage, _None = BlockingMessage,
        Command = BlockingMessage, Query = BlockingMessage, Request = BlockingMessage, Update = BlockingMessage,
        Immediate = BlockingMessage, HighPriority = BlockingMessage, Overwrite = BlockingMessage,
        // These return at once (polls, queued or concurrent sends):
        Background = BackgroundMessage, NO_WAIT = BackgroundMessage, ASYNCHRONOUS = BackgroundMessage,
        Asynchronous = BackgroundMessage, ExecuteAsynchronously = BackgroundMessage, OneWay = BackgroundMessage,
        SendOnly = BackgroundMessage, Concurrent = BackgroundMessage, _ConcurrentSafe = BackgroundMessage,
        Overlap = BackgroundMessage, Queued = BackgroundMessage, QUEUE_FOR_SERIAL_CONCURRENCY = BackgroundMessage,
        Delayed = BackgroundMessage, OnlyIfIdle = BackgroundMessage, Unique = BackgroundMessage,
        LowPriority = BackgroundMessage, Workable = BackgroundMessage
    }
}
namespace PrivoVan.PSI.Loops
{
    /// <summary>
    /// Declaration order sets the numeric values, so HIGH is zero; reordering changes priority
    /// comparisons.
    /// </summary>
    public enum PSIMessagePriority
    {
         HIGH,
         MEDIUM,
         LOW,
         CRITICAL = HIGH,
         PSI_MESSAGE_PRIORITY_HIGH = HIGH,
         // Other names the windows and testers use (IO: the priority the boards give their IO
         // messages; Transparent: E1223's user commands, above its Medium polls).
         High = HIGH, Highest = HIGH, Immediate = HIGH, IMMEDIATE = HIGH, URGENT = HIGH, SendImmediate = HIGH,
         Realtime = HIGH, _AboveNormal = HIGH, Transparent = HIGH, Supervisor = HIGH, IO = HIGH,
         Normal = MEDIUM, NORMAL = MEDIUM, _Normal = MEDIUM, Norm = MEDIUM, Medium = MEDIUM, Standard = MEDIUM,
         Technician = MEDIUM, QUEUE_PRIORITY = MEDIUM,
         Low = LOW, LOWEST = LOW, Idle = LOW, Background = LOW, BackgroundAndReportErrors = LOW,
         _BelowNormal = LOW, Priority3 = LOW
    }
    /// <summary>
    /// All five fields are 32-bit, so the layout is a fixed header of twenty bytes.
    /// </summary>
    public struct ControllerMessage
    {
        public Int32 header;
        public Int32 lengthSend;
        public Int32 tag;
        public Int32 command;
        public Int32 flags;
    }
}
