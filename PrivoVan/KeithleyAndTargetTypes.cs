using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;

using PrivoVan.Screen_Controls;

/**
 * Things that didn't deserve their own files
 */
namespace PrivoVan
{
    /// <summary>
    /// different ranges for the Keithley 6485
    /// </summary>
    public enum Keithley_Ranges
    {
        /// <summary>
        /// automatically select the range
        /// </summary>
        rangeAuto,

        /// <summary>
        /// select the 10 mA range
        /// </summary>
        range10mA, 

        /// <summary>
        /// select the 100 mA range
        /// </summary>
        range100mA, 

        /// <summary>
        /// select the 1 A range
        /// </summary>
        range1A,

        /// <summary>
        /// select the 3 A range
        /// </summary>
        range3A,

        /// <summary>
        /// invalid value.
        /// This is used to null out the returned value in the case
        /// that indexOf fails to find the returned value in the array of hteoretical values.
        /// </summary>
        clear
    }

    /// <summary>
    /// what it's waiting for...
    /// </summary>
    public enum Keithley_States
    {
        /// <summary>
        /// don't wait for responses
        /// </summary>
        idle,
        
        /// <summary>
        /// we're waiting for a response
        /// </summary>
        expecting_reading
    }


    /// <summary>
    /// structure for Passport Target properties
    /// </summary>
    [ComVisible(false)]
    public struct PassportTarget
    {
        /// <summary>
        /// Serial number
        /// </summary>
        public int SerialNumber;

        /// <summary>
        /// Target material spec
        /// </summary>
        public String TargetMaterial;

        /// <summary>
        /// Primary composition
        /// </summary>
        public String Composition1;

        /// <summary>
        /// Primary mass
        /// </summary>
        public String Mass1;

        /// <summary>
        /// Secondary composition
        /// </summary>
        public String Composition2;

        /// <summary>
        /// Secondary mass
        /// </summary>
        public String Mass2;

        /// <summary>
        /// Total mass
        /// </summary>
        public String TotalMass;

        /// <summary>
        /// Density
        /// </summary>
        public String Density;
        
        /// <summary>
        /// Target geometry
        /// </summary>
        public String Geometry;

        /// <summary>
        /// Length
        /// </summary>
        public String Length;

        /// <summary>
        /// Width
        /// </summary>
        public String Width;

        /// <summary>
        /// Height
        /// </summary>
        public String Height;

        /// <summary>
        /// Radius
        /// </summary>
        public String Radius;

        /// <summary>
        /// String provided by barcode stickers
        /// </summary>
        public String Location;
    }


    /// <summary>
    /// Target Geometry types
    /// </summary>
    [ComVisible(false)]
    public enum TargetGeometryTypes
        {
        /// <summary>
        /// Rectangular target
        /// </summary>
        rectangle,

        /// <summary>
        /// Sherical target
        /// </summary>
        sphere,

        /// <summary>
        /// Cylindrical target
        /// </summary>
        cylinder
    }


    /// <summary>
    /// signature for an event handler to respond to the user selecting a new range
    /// </summary>
    /// <param name="range">the selected range</param>
    [ComVisible(false)]
    public delegate void rangeUpdate(Keithley_Ranges range);



}
