/*
 * Wraps a native imaging library. Constructing an instance registers a managed callback with the
 * library, and AcquireThenSave asks it to take an image and then store it. Strings the library
 * sends back through the callback are received and ignored.
 */
using System;
using System.Runtime.InteropServices;

namespace PrivoVan
{
    [ComVisible(false)]
    public class HIS_XRAYImager
    {
        /// <summary>
        /// The field is static so the delegate handed to native code stays reachable and is not
        /// collected while the library can still call it. Each new instance replaces it and
        /// registers again.
        /// </summary>
        private static CallBackDelegate myDelegate;

        [DllImport("XRAY", EntryPoint = "AcquireImage")]
        extern static private UInt32 AcquireImage();

        [DllImport("XRAY", EntryPoint = "SaveImage")]
        extern static private UInt32 SaveImage();

        [DllImport("XRAY", EntryPoint = "InitializeSensor")]
        extern static private UInt32 InitializeSensor();

        [DllImport("XRAY", EntryPoint = "GetNumberSensors")]
        extern static private UInt32 GetNumberSensors();

        [DllImport("XRAY", EntryPoint = "SetCallBackPointer")]
        extern static private void SetCallBackPointer(CallBackDelegate callback);

        [DllImport("XRAY", EntryPoint = "InvokeCallBack")]
        extern static private void InvokeCallBack();

        /// <summary>
        /// LPStr marshals the native char pointer as an ANSI string.
        /// </summary>
        private delegate void CallBackDelegate([MarshalAs(UnmanagedType.LPStr)] string str);

        public HIS_XRAYImager()
        {
            myDelegate = new CallBackDelegate(CallbackFunction);
            SetCallBackPointer(myDelegate);
        }

        /// <summary>
        /// Acquires an image and saves it; the status codes are discarded.
        /// </summary>
        public void AcquireThenSave() 
        {
            AcquireImage();
            SaveImage();
        }

        private void CallbackFunction(string printf) 
        {
        }
    }

}
