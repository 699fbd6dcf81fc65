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
    /// A default form that contains the basic error handling and threading functions that will help your development.
    /// <para>Add your components</para>
    /// <para>Add your controls to the form making sure that you have good MDI window form designer skillls :)</para>
    /// <para>Add your stuff to OnOpenChildWindow</para>
    /// <para>Add your stuff to OnCloseWindow</para>
    /// <Para>If you need events, the only thing you might need to do is some error handling in the event you create and some Visual Studio Events Handling (IE Form Load).</Para>
    /// </summary>
    public class valbezaForm : Form {
        #region essential fields, properties and methods

        // tells whether the software is running within the Visual Studio design environment or not
        private static bool? _designMode;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static bool DesignerActive {
            get {
                if (_designMode != null)
                    return _designMode.Value;

                // The result is cached per process in this class's own static, separate from the
                // user control's. It needs no Site, so it works in constructors.
                _designMode = Process.GetCurrentProcess( ).ProcessName == "devenv";
                return _designMode.Value;
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">Disposing were called explictly, <c>true</c>, otherwise Finalizer called this because the object is still accessibile.</param>
        protected override void Dispose ( bool disposing ) {
            // The lock order matches EndInvokeAll. The EndInvokeAll call below re-enters both
            // locks, which Monitor allows.
            lock ( EndInvokeAllLock ) {
                lock ( BeginInvokeQueueLock ) {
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

        public valbezaForm () {
            // Required for Windows Form Designer support
            InitializeComponent( );

            // adapted from AdoNetProvider
            this.Load += new System.EventHandler( this.valbezaForm_Load );
        }

        protected virtual void valbezaForm_Load ( object sender, EventArgs e ) {
            // If this is true, the enumerator is being created by the UI Deisgner in Visual Studio.
            if ( this.DesignMode || DesignerActive) {
                // Every later DesignerActive read for forms in this process then returns true.
                _designMode = true;
                return;
            }
            // The guard keeps to one HookUpEvents call and one cleanup thread per form.
            if ( !_initialized ) {
                // Calls the protected virtual function HookUpEvents to hook up the necessary events.
                HookUpEvents( );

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
                // Only a thread named "GUI" may run delegates inline; every other thread gets them
                // posted.
                return Thread.CurrentThread.Name != @"GUI" ? true : this.InvokeRequired;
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

            if ( InvokeRequiredEx ) {
                // Before Load, off-thread calls are dropped and null is returned.
                if ( !_initialized ) {
                    return null;
                }
                // This shares the lock with the swap in EndInvokeAll, so a handle never lands in
                // the queue being drained.
                lock ( BeginInvokeQueueLock ) {
                    if ( BeginInvokeQueue != null ) {
                        IAsyncResult result = null;
                        if ( !this.Disposing ) {
                            try {
                                result = this.BeginInvoke( method );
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
                        // This is null while disposing or when BeginInvoke threw.
                        return result;
                    }
                }
                return null;
            }
            else {
                method( );
                return null;
            }
        }

        public void InvokeSafe ( MethodInvoker method ) {
            // Null means the delegate ran inline, was dropped, or could not be posted.
            IAsyncResult asyncResult = BeginInvokeSafe( method );
            if ( asyncResult != null )
                try {
                    // EndInvoke blocks until the delegate has run. A form disposed in the meantime
                    // throws ObjectDisposedException, which is swallowed.
                    this.EndInvoke( asyncResult );
                }
                catch ( ObjectDisposedException ) {
                    // do nothing, this should happen very rarely.. :)
                }
        }

        /// <summary>
        /// The caption ShowUI gives the window; a board or loop window gives its element's name.
        /// </summary>
        protected virtual string UIName { get { return Text; } }

        /// <summary>
        /// Brings this UI up on the screen and gives it focus.
        /// </summary>
        public virtual void ShowUI()
        {
            if (InvokeRequiredEx == true)
                BeginInvokeSafe((MethodInvoker)this.ShowUI);
            else
            {
                this.Text = UIName;
                Show();
                WindowState = FormWindowState.Normal;
                Focus();
            }
        }
        public virtual void SetMdiParent(Form mdi)
        {
            // Position is set before the form is shown. Attaching it to the MDI parent is posted
            // through BeginInvokeSafe so that it runs on the UI thread.
            StartPosition = FormStartPosition.Manual;
            Location = new Point(200, 5);
            BeginInvokeSafe( delegate()
                {
                    this.MdiParent = mdi;
                });
        }
        #endregion

        #region Private or Advanced Methods and Properties
        protected void EndInvokeAll ( bool disposing ) {
            lock ( EndInvokeAllLock ) {
                // if the form is about to be closed, switch the disposing bool to true
                if ( _closing )
                    disposing = true;
                if ( BeginInvokeQueue == null || ( BeginInvokeQueue.Count == 0 && !disposing ) )
                    return;

                // Switch our queues, we do this so that we don't lock to tight and freeze our application.
                if ( !disposing ) {
                    // The swap under the short lock lets posting continue while the old queue is
                    // waited on.
                    lock ( BeginInvokeQueueLock ) {
                        Queue<WaitHandle> tempQueue = BeginInvokeQueue2;
                        BeginInvokeQueue2 = BeginInvokeQueue;
                        BeginInvokeQueue = tempQueue;
                    }
                }
                else {
                    // Nulling the live queue stops posting and ends the cleanup loop.
                    lock ( BeginInvokeQueueLock ) {
                        BeginInvokeQueue2 = BeginInvokeQueue;
                        BeginInvokeQueue = null;
                    }
                }

                // For example, 2 handles give a 4000 ms sleep, 12 give 1000, 16 give 500, and 40
                // give 250.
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
                    // Closed or invalid handles are skipped. The catch covers a handle closed
                    // between this check and the wait.
                    if ( !wh.SafeWaitHandle.IsClosed && !wh.SafeWaitHandle.IsInvalid ) {
                        try {
                            // Each handle gets at most 5 ms; anything still pending is cleared
                            // from tracking regardless.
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
                    // Later passes return at once because both queues are null.
                    BeginInvokeQueue2 = null;
                }
            }// end lock(EndInvokeAllLock)
        }

        private void BeginInvokeQueueCleanupLoop ( ) {
            Thread.Sleep( 500 );
            // An unlocked read; the loop ends once teardown nulls the queue.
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
        public virtual void InitializeThreads () {
        }

        /// <summary>
        /// Do you shutdown work here. No HandleErrors in here.
        /// but you should end all invokes at this point though.
        /// </summary>
        public virtual void Shutdown () {
        }
        #endregion

        #region Implementation things
        /// <summary>
        /// Shared by all forms. When false, no message box is shown, but a fatal exception still
        /// ends the process.
        /// </summary>
        protected static bool HandleErrors = true;
        Thread BeginInvokeCleanupThread = null;
        Queue<WaitHandle> BeginInvokeQueue = new Queue<WaitHandle>( 15 );
        Queue<WaitHandle> BeginInvokeQueue2 = new Queue<WaitHandle>( 15 );
        Object BeginInvokeQueueLock = new Object( );
        /// <summary>
        /// This stays 3000 until a pass finds queued handles.
        /// </summary>
        int _beginInvokeCleanupLoopSleepTime = 3000;
        Object EndInvokeAllLock = new Object( );
        /// <summary>
        /// Shared by all forms. While a message box is open, further calls show nothing, though a
        /// fatal one still ends the process.
        /// </summary>
        protected static bool ErrorInProgress = false;
        bool _initialized = false;
        volatile bool _closing = false;

        protected override void OnFormClosing ( FormClosingEventArgs e ) {
            base.OnFormClosing( e );
            // A close that no handler cancelled makes EndInvokeAll treat the form as disposing; a
            // modal dialog's close only hides it, to be shown again.
            _closing = !e.Cancel && !Modal;
        }

        public static void displayException ( valbezaException valbezaException ) {
            string Msg;
            if ( !ErrorInProgress ) {
                ErrorInProgress = true;
                if ( valbezaException != null && HandleErrors ) {
                    // The title is the full type name, with " Fatal Error " appended for fatal
                    // exceptions.
                    Msg = valbezaException.GetType( ).ToString( );
                    if ( valbezaException.Fatal ) {
                        Msg += " Fatal Error ";
                    }
                    // The box is modal and blocks the calling thread until OK is pressed.
                    MessageBox.Show( valbezaException.Message, Msg, MessageBoxButtons.OK );
                }
                ErrorInProgress = false;
            }
            // Kill ends the process at once, so Dispose, Shutdown and pending finally blocks do
            // not run. This happens even when no box was shown.
            if ( valbezaException != null && valbezaException.Fatal ) {
                // close the app
                Process.GetCurrentProcess( ).Kill( );
            }
        }


        private void InitializeComponent () {
            this.SuspendLayout();
            // 
            // valbezaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 271);
            this.Name = "valbezaForm";
            this.Text = "valbezaForm";
            this.ResumeLayout( false );

        }
        #endregion
    }
}
