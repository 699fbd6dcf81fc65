#region Using directives

using PrivoVan;
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

#endregion

namespace PrivoVan.UI.WindowsForms {
    /// <summary>
    /// This is where you do your base stuff for a form or a control
    /// </summary>
    public class valbezaUserControl : UserControl {
        
        #region essential fields, properties and methods

        // tells whether the software is running within the Visual Studio design environment or not
        private static bool? _designMode;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static bool DesignerActive {
            get {
                if (_designMode != null)
                    return _designMode.Value;

                // The result is cached in a static for the whole process. Unlike DesignMode, this
                // test needs no Site, so it also works in constructors.
                _designMode = Process.GetCurrentProcess( ).ProcessName == "devenv";
                return _designMode.Value;
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public valbezaUserControl () {
            // Required for Windows Form Designer support
            InitializeComponent( );

            // adapted from AdoNetProvider
            this.Load += new System.EventHandler( this.valbezaUserControl_Load );
        }

        protected virtual void valbezaUserControl_Load ( object sender, EventArgs e ) {
            // If this is true, the enumerator is being created by the UI Deisgner in Visual Studio.
            if ( this.DesignMode || DesignerActive) {
                // Forcing the static flag makes every later DesignerActive read in this process
                // return true. BeginInvokeSafe then returns null and Dispose skips teardown for
                // every instance of this class.
                _designMode = true;
                return;
            }

            // The guard keeps to one HookUpEvents call and one cleanup thread per instance.
            if ( !_initialized ) {
                // Calls the protected virtual function HookUpEvents to hook up the necessary events.
                HookUpEvents( );

                // The loop runs until EndInvokeAll(true) sets BeginInvokeQueue to null.
                BeginInvokeCleanupThread = new Thread( new ThreadStart( BeginInvokeQueueCleanupLoop ) );
                BeginInvokeCleanupThread.Name = "BeginInvokeCleanupThread";
                BeginInvokeCleanupThread.IsBackground = true;
                BeginInvokeCleanupThread.Start( );

                _initialized = true;
            }
        }

        /// <summary>Hook up necessary events.</summary>
        protected virtual void HookUpEvents () {
            // nothing by default;
        }

        /// <summary>Unhook everything we have hooked in HookUpEvents or in the various events we use for notification.</summary>
        /// <remarks>Called by <see cref="Dispose"/>.</remarks>
        protected virtual void UnhookEvents () {
            // nothing by default;
        }
        #endregion

        #region Published Methods and Properties 
        /// <summary>
        /// problem talking across threads, similaar to InvokeRequired
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public bool InvokeRequiredEx {
            get {
                // Any thread not named "GUI" counts as off the UI thread, even the UI thread
                // itself if it was never given that name. Its calls are posted rather than run
                // inline.
                return Thread.CurrentThread.Name != @"GUI" ? true : InvokeRequired;
            }
        }

        /// <summary>
        /// This should NEVER be used to update the Display, the display can only be updated on the UI thread
        /// <para>For example</para><para><c>listBox1.BeginInvokeSafe( delegate ( ) { listBox1.Items.Add( result ); } );</c></para>
        /// 
        /// </summary>
        /// <param name="method">Delegate: <c>delegate(){/* this is where you add all your code */}</c></param>
        /// <returns>null if called in Visual Studio Designer</returns>
        public IAsyncResult BeginInvokeSafe ( MethodInvoker method ) {
            // if this is the designer, never allow safety :)
            if ( DesignerActive )
                return null;

            // Before Load has run, off-thread calls are dropped: the delegate never runs and null
            // is returned.
            if ( InvokeRequiredEx ) {
                if ( !_initialized ) {
                    return null;
                }
                // This lock pairs with the swap in EndInvokeAll, so a handle always lands in the
                // live queue, never in the one being drained.
                lock ( BeginInvokeQueueLock ) {
                    // Null means disposal has already run, so nothing is posted.
                    if ( BeginInvokeQueue != null ) {
                        IAsyncResult result = null;
                        if ( !this.Disposing ) {
                            try {
                                result = this.BeginInvoke( method );
                                // Only calls still pending are tracked; completed ones need no
                                // wait.
                                if ( !result.IsCompleted )
                                    BeginInvokeQueue.Enqueue( result.AsyncWaitHandle );
                            }
                            catch ( System.InvalidOperationException ) {
                                // I don't know if we can do anything at all here .. probably not, 
                                // at leady we are not propagaing it up the call stack, which would just be bad anyway.
                            }
                            catch ( Win32Exception ) {
                                // I don't know if we can do anything at all here .. probably not, 
                                // at leady we are not propagaing it up the call stack, which would just be bad anyway.
                            }
                        }
                        // This is null while disposing, or when BeginInvoke threw, for example
                        // because the window handle does not exist yet.
                        return result;
                    }
                }
                return null;
            }
            else {
                // On the "GUI" thread with no invoke needed, the delegate runs synchronously and
                // null is returned.
                method( );
                return null;
            }
        }

        public void InvokeSafe ( MethodInvoker method ) {
            // Null means the delegate already ran inline, was dropped, or could not be posted.
            // Only a real result is passed to EndInvoke, which blocks until the delegate has run.
            IAsyncResult asyncResult = BeginInvokeSafe( method );
            if ( asyncResult != null )
                EndInvoke( asyncResult );
        }
        #endregion

        #region Private or Advanced Methods and Properties
        protected void EndInvokeAll ( bool disposing ) {
            lock ( EndInvokeAllLock ) {
                // An ordinary pass skips an empty queue. A disposing pass always continues, so the
                // queue is nulled even when empty.
                if ( BeginInvokeQueue == null || ( BeginInvokeQueue.Count == 0 && !disposing ) )
                    return;

                // Switch our queues, we do this so that we don't lock to tight and freeze our application.
                if ( !disposing ) {
                    // Swapping under the short lock lets BeginInvokeSafe keep enqueueing into the
                    // fresh queue while the old one is waited on outside that lock.
                    lock ( BeginInvokeQueueLock ) {
                        Queue<WaitHandle> tempQueue = BeginInvokeQueue2;
                        BeginInvokeQueue2 = BeginInvokeQueue;
                        BeginInvokeQueue = tempQueue;
                    }
                }
                else {
                    // Nulling the live queue stops further posting and ends the cleanup loop at
                    // its next check.
                    lock ( BeginInvokeQueueLock ) {
                        BeginInvokeQueue2 = BeginInvokeQueue;
                        BeginInvokeQueue = null;
                    }
                }
                // For example, 3 handles give a 4000 ms sleep, 10 give 1000, 20 give 500, and 30
                // or more give 250.
                int size = BeginInvokeQueue2.Count;

                if ( size < 4 ) {
                    _beginInvokeCleanupLoopSleepTime = 4000;
                }
                else if ( size >= 4 && size <= 15 ) {
                    _beginInvokeCleanupLoopSleepTime = 1000;
                }
                else if ( size > 15 && size < 30 ) {
                    _beginInvokeCleanupLoopSleepTime = 500;
                }
                else {
                    _beginInvokeCleanupLoopSleepTime = 250;
                }

                foreach ( WaitHandle wh in BeginInvokeQueue2 ) {
                    // Handles already closed or invalid are skipped. The catch below covers a
                    // handle closed between this check and the wait.
                    if ( !wh.SafeWaitHandle.IsClosed && !wh.SafeWaitHandle.IsInvalid ) {
                        try {
                            // Each handle is waited on for at most 5 ms, so 30 handles cost at
                            // most 150 ms. Calls still pending afterward are cleared from tracking
                            // all the same.
                            wh.WaitOne( 5 );
                        }
                        catch ( ObjectDisposedException ) {
                            // this can and does happen.
                        }
                    }
                }

                // end all the outstanding end invokes
                if ( !disposing ) {
                    // empty the current wait queue
                    BeginInvokeQueue2.Clear( );
                }
                else {
                    // From here on both queues are null and every later pass returns at once.
                    BeginInvokeQueue2 = null;
                }
            }// end lock(EndInvokeAllLock)
        }

        private void BeginInvokeQueueCleanupLoop ( ) {
            // The first pass runs 500 ms after the thread starts.
            Thread.Sleep( 500 );
            // The field is read without a lock; disposal nulling it is what ends the loop.
            while ( BeginInvokeQueue != null ) {
                EndInvokeAll( false );
                Thread.Sleep( _beginInvokeCleanupLoopSleepTime );
            }
        }
        #endregion

        #region Virtual Methods that maybe useful
        /// <summary>
        /// Do you starup work here.
        /// </summary>
        public virtual void InitializeThreads ( ) {
        }

        /// <summary>
        /// Do you shutdown work here. No HandleErrors in here.
        /// but you should end all invokes at this point though.
        /// </summary>
        public virtual void Shutdown ( ) {
        }
        #endregion

        #region Implementation things
        private Thread BeginInvokeCleanupThread = null;
        private Queue<WaitHandle> BeginInvokeQueue = new Queue<WaitHandle>( 15 );
        private Queue<WaitHandle> BeginInvokeQueue2 = new Queue<WaitHandle>( 15 );
        private Object BeginInvokeQueueLock = new Object( );
        /// <summary>
        /// This stays 1000 until a pass finds queued handles, because empty passes return before
        /// setting it.
        /// </summary>
        private int _beginInvokeCleanupLoopSleepTime = 1000;
        private Object EndInvokeAllLock = new Object( );

        private bool _initialized = false;

        protected override void Dispose ( bool disposing ) {
            // The locks are taken in the same order as in EndInvokeAll, which takes the inner lock
            // while holding the outer. The EndInvokeAll call below re-enters both, which Monitor
            // allows.
            lock ( EndInvokeAllLock ) {
                lock ( BeginInvokeQueueLock ) {
                    // In the designer the queue is never torn down and stays non-null.
                    if ( !DesignerActive ) {
                        // Removes the hooked events.
                        UnhookEvents( );
                        Shutdown( );
                        EndInvokeAll( true );
                    }
                    // Disposes any components in the collection.
                    if ( disposing && ( components != null ) ) {
                        components.Dispose( );
                    }

                    // Calls the base class Dispose method.
                    base.Dispose( disposing );
                }
            }
        }
        #endregion

        private void InitializeComponent () {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
