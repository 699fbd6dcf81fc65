/*
 * Works as a WinForms serial terminal: a RichTextBox shows incoming data and takes typed input,
 * and a button below it clears the text. The appearance properties pass straight through to the
 * text box or the button. Once SerialCommandChannel and/or SerialReadbackChannel are assigned,
 * linkChannelEvents wires the text box's key presses to the command channel and the readback
 * channel's updateControls event to updateField. Depending on TerminationCharacter, typed input is
 * either held in currentUserInput until Enter or sent key by key. Incoming byte blocks are queued
 * onto the UI thread before they are written.
 */
namespace PrivoVan.Screen_Controls
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;
   using System.Text;
   using System.Runtime.InteropServices;
   [ComVisible(false)]
   [ToolboxItem(true)]
   public class valbezaTerminal : valbezaControlElement
   {
      private System.ComponentModel.IContainer components = null;
      /// <summary>
      /// Selects the key handling mode: any value other than none buffers keys and sends them on
      /// Enter, while none sends each key as soon as it is pressed.
      /// </summary>
      private Terminators _terminationChar = Terminators.CR;
      private RichTextBox richTextBox1;
      private Button button1;
      /// <summary>
      /// Holds the typed text not yet sent; it is kept apart from the text box, whose content also
      /// holds received data.
      /// </summary>
      private String currentUserInput = "";
      private SerialCommandChannel _commandChannel;
      private SerialReadbackChannel _readbackChannel;
      
      public valbezaTerminal()
      {
         InitializeComponent();
         // Set after InitializeComponent so it overrides the button color from the designer
         // layout.
         button1.ForeColor = Color.Black;
      }

      [Category("VALBEZA Terminal Appearance + Behavior")]
      public Terminators TerminationCharacter
      {
         get
         {
            return _terminationChar;
         }
         set
         {
            _terminationChar = value;
         }
      }

      [Category("VALBEZA Terminal Appearance + Behavior")]
      public bool TextAreaReadOnly
      {
         get
         {
            return this.richTextBox1.ReadOnly;
         }
         set
         {
            this.richTextBox1.ReadOnly = value;
         }
      }

      [Category("VALBEZA Terminal Appearance + Behavior")]
      public string TextAreaInitialText
      {
         get
         {
            return this.richTextBox1.Text;
         }
         set
         {
            this.richTextBox1.Text = value;
         }
      }

      [Category("VALBEZA Terminal Appearance + Behavior")]
      public Color TextAreaTextColor
      {
         get
         {
            return this.richTextBox1.ForeColor;
         }
         set
         {
            this.richTextBox1.ForeColor = value;
         }
      }

      [Category("VALBEZA Terminal Appearance + Behavior")]
      public Font TextAreaFont
      {
         get
         {
            return this.richTextBox1.Font;
         }
         set
         {
            this.richTextBox1.Font = value;
         }
      }

      [Category("VALBEZA Terminal Appearance + Behavior")]
      public Cursor TextAreaCursor
      {
         get
         {
            return this.richTextBox1.Cursor;
         }
         set
         {
            this.richTextBox1.Cursor = value;
         }
      }

      [Category("VALBEZA Terminal Appearance + Behavior")]
      public BorderStyle TextAreaBorderStyle
      {
         get
         {
            return this.richTextBox1.BorderStyle;
         }
         set
         {
            this.richTextBox1.BorderStyle = value;
         }
      }

      [Category("VALBEZA Terminal Appearance + Behavior")]
      public Color TextAreaBackColor
      {
         get
         {
            return this.richTextBox1.BackColor;
         }
         set
         {
            this.richTextBox1.BackColor = value;
         }
      }

      [Category("VALBEZA Terminal Appearance + Behavior")]
      public Color ButtonBackColor
      {
         get
         {
            return this.button1.BackColor;
         }
         set
         {
            this.button1.BackColor = value;
         }
      }

      [Category("VALBEZA Terminal Appearance + Behavior")]
      public Cursor ButtonCursor
      {
         get
         {
            return this.button1.Cursor;
         }
         set
         {
            this.button1.Cursor = value;
         }
      }

      [Category("VALBEZA Terminal Appearance + Behavior")]
      public FlatStyle ButtonFlatStyle
      {
         get
         {
            return this.button1.FlatStyle;
         }
         set
         {
            this.button1.FlatStyle = value;
         }
      }

      [Category("VALBEZA Terminal Appearance + Behavior")]
      public Font ButtonTextFont
      {
         get
         {
            return this.button1.Font;
         }
         set
         {
            this.button1.Font = value;
         }
      }

      [Category("VALBEZA Terminal Appearance + Behavior")]
      public Color ButtonTextColor
      {
         get
         {
            return this.button1.ForeColor;
         }
         set
         {
            this.button1.ForeColor = value;
         }
      }

      [Category("VALBEZA Terminal Appearance + Behavior")]
      public bool ButtonVisible
      {
         get
         {
            return this.button1.Visible;
         }
         set
         {
            this.button1.Visible = value;
         }
      }

      [Category("VALBEZA Terminal Appearance + Behavior")]
      public ContentAlignment ButtonTextAlign
      {
         get
         {
            return this.button1.TextAlign;
         }
         set
         {
            this.button1.TextAlign = value;
         }
      }

      [Category("VALBEZA Terminal Appearance + Behavior")]
      public string ButtonText
      {
         get
         {
            return this.button1.Text;
         }
         set
         {
            this.button1.Text = value;
         }
      }

      [Browsable(false)]
      public override bool Readback
      {
         // Always false, whichever channels are linked; the property is hidden from the property
         // grid.
         get
         {
            return false;
         }
      }

      [Category("VALBEZA Control Channel Linking")]
      public SerialCommandChannel SerialCommandChannel
      {
         get
         {
            return _commandChannel;
         }
         set
         {
            _commandChannel = value;
         }
      }

      [Category("VALBEZA Control Channel Linking")]
      public SerialReadbackChannel SerialReadbackChannel
      {
         get
         {
            return _readbackChannel;
         }
         set
         {
            _readbackChannel = value;
         }
      }

      [Browsable(false)]
      public override Channel channel
      {
         get
         {
            // Returns a new, empty Channel on every read when either serial channel is set, and
            // null when neither is, so a null check tells whether anything is linked; two reads
            // never return the same object.
            if (_commandChannel != null || _readbackChannel != null)
            {
               return new Channel();
            }
            return null;
         }
      }

      public override void valbezaInitializeControl()
      {
      }

      //add text to the end of the terminal
      public void AppendText(string text)
      {
         // BeginInvoke queues the append on the control's UI thread and returns at once, so this
         // can be called from another thread, but the control's window handle must already exist.
         BeginInvoke(new MethodInvoker(delegate
         {
            richTextBox1.AppendText(text);
         }));
      }

      //clear text in the terminal
      public void Clear()
      {
         // Unlike AppendText, this runs directly, so it must be called on the UI thread; any
         // pending typed input in currentUserInput is left as it is.
         richTextBox1.Clear();
      }

      //used for a readback channel, each received block of bytes is appended as a new terminal line
      public override void updateField(DataType data)
      {
         // The payload must be a byte array; any other data type throws InvalidCastException here,
         // before anything is queued.
         byte[] bytemp = (byte[])data.data;
         BeginInvoke(new MethodInvoker(delegate
         {
            // Each byte becomes the char with the same code, 0 to 255, with no decoding; for
            // example, bytes 72 and 105 append "H" and "i", and the closing "\n" then starts the
            // next block on a new line.
            for (int i = 0; i < bytemp.Length; i++)
            {
               richTextBox1.AppendText(((char)bytemp[i]).ToString());
            }
            richTextBox1.AppendText("\n");
         }));
      }

      public override void linkChannelEvents()
      {
         determineChannelState();
      }

      /// <summary>
      /// Chooses the wiring by which channels are set: a command channel gets key presses and sets
      /// canSendToChannel, a readback channel routes received blocks to updateField, and each
      /// linked channel is marked connectedToControl. With neither set, nothing is hooked. Handlers
      /// are added with +=, so the channel properties must be assigned before this runs, and
      /// running it again adds the handlers a second time.
      /// </summary>
      private void determineChannelState()
      {
         if (_readbackChannel != null && _commandChannel != null)
         {
            richTextBox1.KeyPress += richTextBox1_KeyPress;
            _readbackChannel.updateControls += updateField;
            _readbackChannel.connectedToControl = true;
            _commandChannel.connectedToControl = true;
            canSendToChannel = true;
         }
         else if (_readbackChannel == null && _commandChannel != null)
         {
            richTextBox1.KeyPress += richTextBox1_KeyPress;
            _commandChannel.connectedToControl = true;
            canSendToChannel = true;
         }
         else if (_readbackChannel != null && _commandChannel == null)
         {
            _readbackChannel.updateControls += updateField;
            _readbackChannel.connectedToControl = true;
         }
      }

      //if there is a command channel, this will handle the key presses
      void richTextBox1_KeyPress(object sender, KeyPressEventArgs e)
      {
         //with a termination character, collect the input until enter is pressed
         if (_terminationChar != Terminators.none)
         {
            //send message since it is done typing (pressed enter)
            if (e.KeyChar == '\r')
            {
               // Example: typing a, b, Backspace, c, then Enter leaves "ac" in the buffer, which
               // goes out as ASCII bytes 97, 99, 13; ASCIIEncoding turns any character above 127
               // into '?' (byte 63).
               try { 
                  // The CR terminator (the only one besides none) ends the line with "\r" on Enter.
                  currentUserInput += "\r";
                  // The buffer is cleared only after setValue returns, so if it throws a
                  // valbezaException the typed text, now ending in "\r", stays buffered and the
                  // next Enter sends it again with another "\r" appended.
                  _commandChannel.setValue(new ByteArrayData(new ASCIIEncoding().GetBytes(currentUserInput)));
                  currentUserInput = "";
               } catch (valbezaException ex) { 
                  PrivoVan.UI.WindowsForms.valbezaForm.displayException(ex);
               }
            }
            else if (e.KeyChar == (char)8)  //backspace delete
            {
               // Backspace on an empty buffer is ignored. The handler never sets e.Handled, so the
               // text box still applies every key to its own display as usual unless it is
               // read-only.
               if (currentUserInput.Length > 0)
                  currentUserInput = currentUserInput.Substring(0,currentUserInput.Length - 1);
            }
            else if (e.KeyChar == (char)27) //Esc key clears the terminal
            {
               // Esc empties both the display and the pending buffer, so half-typed input is
               // dropped instead of sent.
               richTextBox1.Clear();
               currentUserInput = "";
            }
            else
            {
               // Every other key, including control characters other than the three above, is
               // added unchanged to the buffer.
               currentUserInput += e.KeyChar;
            }
         }
         else //no termination character, only send after each keypress
         {
            // Clearing first means each send carries only the one key just pressed, with Enter
            // sent as "\r"; setValue has no try here, so any exception it throws propagates out of
            // the key handler.
            currentUserInput = "";
            currentUserInput += e.KeyChar;
            _commandChannel.setValue(new ByteArrayData(new ASCIIEncoding().GetBytes(currentUserInput)));
         }
      }

      protected override void Dispose(bool disposing)
      {
         // Only the components container is disposed here; the text box and button sit in the
         // Controls collection, which base.Dispose disposes.
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.richTextBox1 = new System.Windows.Forms.RichTextBox();
         this.button1 = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // richTextBox1
         // 
         this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                     | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.richTextBox1.Location = new System.Drawing.Point(0, 0);
         this.richTextBox1.Name = "richTextBox1";
         this.richTextBox1.Size = new System.Drawing.Size(208, 136);
         this.richTextBox1.TabIndex = 0;
         this.richTextBox1.Text = "";
         // 
         // button1
         // 
         this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.button1.Location = new System.Drawing.Point(0, 136);
         this.button1.Name = "button1";
         this.button1.Size = new System.Drawing.Size(208, 23);
         this.button1.TabIndex = 1;
         this.button1.Text = "Clear";
         this.button1.Click += new System.EventHandler(this.button1_Click);
         // 
         // valbezaTerminal
         // 
         this.Controls.Add(this.button1);
         this.Controls.Add(this.richTextBox1);
         this.Name = "valbezaTerminal";
         this.Size = new System.Drawing.Size(208, 160);
         this.ResumeLayout(false);

      }

      #endregion

      /// <summary>
      /// The button clears only the display; unlike Esc, it keeps any typed text still waiting in
      /// currentUserInput, so the next Enter still sends it.
      /// </summary>
      private void button1_Click(object sender, EventArgs e)
      {
         richTextBox1.Clear();
      }
   }
}
