/*
 * Holds a process-wide table, keyed by integer board type, of allowed device and FPGA version
 * pairs loaded from an XML file. LoadDocument fills it for the host entry matching
 * DiagnosticVersion, and the static Valid checks and GetValidVersions only read it.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Collections;

namespace PrivoVan.PSI
{
	[System.Runtime.InteropServices.ComVisible(false)] 
	public class VersionCompatibility
	{
		private static XmlDocument xmlFile = new XmlDocument();
		/// <summary>
		/// Keys are boxed ints from Convert.ToInt32, and lookups pass an int, so the keys match.
		/// </summary>
		private static Hashtable CompatibleVersions = new Hashtable();

		/// <summary>
		/// Selects which host entry of the XML is loaded. It must be set before LoadDocument.
		/// </summary>
		public static string DiagnosticVersion = "0.00";

		public struct Compatible
		{
			public string device;
			public string fpga;
		}

		public VersionCompatibility(string filepath)
		{
			LoadDocument(filepath);
		}

		public static Compatible[] GetValidVersions(int deviceType)
		{
			// Returns null for a board type that has no entry.
			return (Compatible[])CompatibleVersions[deviceType];
		}

		public static bool ValidVersions(int deviceType, string deviceVersion, string fpgaVersion)
		{
			Compatible[] avV = (Compatible[])CompatibleVersions[deviceType];

			if (avV != null)
			{
				for (int x = 0; x < avV.Length; x++)
					if (deviceVersion == avV[x].device && fpgaVersion == avV[x].fpga)
						return true;
			}

			return false;
		}

		public static bool ValidDeviceVersion(int deviceType, string deviceVersion)
		{
			Compatible[] avV = (Compatible[])CompatibleVersions[deviceType];

			if (avV != null)
			{
				for (int x = 0; x < avV.Length; x++)
					if (deviceVersion == avV[x].device)
						return true;
			}

			return false;
		}

		public static bool ValidFPGAVersion(int deviceType, string fpgaVersion)
		{
			
			// Only the first two dot parts are compared, so "2.1.7" matches "2.1". A version with
			// no dot throws.
			string[] sV = fpgaVersion.Split('.');
			string test = sV[0] + "." + sV[1];
			Compatible[] avV = (Compatible[])CompatibleVersions[deviceType];

			if (avV != null)
			{
				for (int x = 0; x < avV.Length; x++)
					if (test == avV[x].fpga)
						return true;
			}

			return false;
		}

		public static void LoadDocument(string filepath)
		{
			XmlElement root = null;

			try
			{
				xmlFile.XmlResolver = null;
				xmlFile.Load(filepath);

				root = xmlFile.DocumentElement;
			}
			catch(Exception e)
			{
				throw new valbezaException("Could not locate version.xml", e);
			}

			XmlNodeList hosts = root.ChildNodes;
			XmlNode host = null;
					
			// Every child must have a host attribute. If several match, the last one wins.
			for (int x = 0; x < hosts.Count; x++)
			{
				string h = hosts[x].Attributes["host"].Value;

				if (h == DiagnosticVersion)
					host = hosts[x];
			}

			if (host != null)
			{
				XmlNodeList boards = host.ChildNodes;

				for (int y = 0; y < boards.Count; y++)
				{
				
					XmlNode board = boards[y];
					string type = board.Attributes["boardType"].Value;

					XmlNodeList devices = board.ChildNodes;
					// Each device node's first child holds the device version text and its second
					// child holds the FPGA version text.
					Compatible[] avC = new Compatible[devices.Count];

					for (int z = 0; z < devices.Count; z++)
					{
						XmlNode device = devices[z];
					
						avC[z].device = device.FirstChild.FirstChild.Value;
						avC[z].fpga = device.FirstChild.NextSibling.FirstChild.Value;
					}
					
					try
					{
						// Hashtable.Add rejects a duplicate key, so a repeated board type, or a
						// second load, throws "Invalid version.xml".
						CompatibleVersions.Add(Convert.ToInt32(type), avC);
					}
					catch (Exception e2)
					{
						throw new valbezaException("Invalid version.xml", e2, true);
					}
				}
			}
			else
			{
				// Thrown when no host entry matches DiagnosticVersion.
				throw new valbezaException("Bad version table", true);
			}
		}
	}
}
