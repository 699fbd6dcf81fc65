using System;
using System.Runtime.InteropServices;

using PrivoVan.PSI.Loops;

using PrivoVan.PSI.Boards;

namespace PrivoVan
{
	/// <summary>
	/// Delegate required to call any method which will update the interface,
	/// happens as a thread does its work, but the interface should not be updated 
	/// by the controller thread. Only valid for COM and non-hosted
	/// </summary>
	[ComVisible(false)]
	public delegate void controlUpdate(DataType data);
	
}
