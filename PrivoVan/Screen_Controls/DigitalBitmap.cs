/*
 * Shows a bool as a picture on one Button and, when a command channel is linked, sends the toggled
 * value on each click. linkChannelEvents runs determineChannelState, which checks which of the two
 * channels are set and wires the button click and/or the readback updateField event to match. It
 * then fills in missing images and shows the starting picture. The click handler, the readback
 * handler and setup share digitalValue, images, containsImages and channelLinkState. Image
 * properties take effect only if set before linkChannelEvents, because organizeImages runs only
 * there.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrivoVan.Screen_Controls
{
	[System.ComponentModel.ToolboxItem(true)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class DigitalBitmap : valbezaControlElement
	{
		private System.Windows.Forms.Button imageButton;
		
		#region controlChannelLinking
		private CommandChannel _commandChannel;
		[Category("VALBEZA Control Channel Linking")]
		public CommandChannel CommandChannel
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
		
		private ReadbackChannel _readbackChannel;
		[Category("VALBEZA Control Channel Linking")]
		public ReadbackChannel ReadbackChannel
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
				// Each get builds a fresh empty Channel when either link is set and returns null
				// when neither is, so callers can only test it against null.
				if(_commandChannel!=null || _readbackChannel!=null) return new Channel();
				else return null;
			}
		}
		
		[Browsable(false)]
		public override bool Readback
		{
			get{return false;}
		}
		#endregion
		
		#region BasicProps
		private bool digitalValue = false;
		[Category("VALBEZA DigitalBitmap Appearance + Behavior")]
		public bool Value 
		{
			get
			{
				return digitalValue;
			}
			set
			{
				digitalValue = value;
			}
		}

		[Category("VALBEZA DigitalBitmap Appearance + Behavior")]
		public System.Drawing.Color ButtonTextColor
		{
			get{return imageButton.ForeColor;}
			set{imageButton.ForeColor = value;}
		}
		
		[Category("VALBEZA DigitalBitmap Appearance + Behavior")]
		public System.Drawing.Color ButtonBackColor
		{
			get{return imageButton.BackColor;}
			set{imageButton.BackColor = value;}
		}
		
		[Category("VALBEZA DigitalBitmap Appearance + Behavior")]
		public System.Drawing.ContentAlignment ButtonTextAlign
		{
			get{return imageButton.TextAlign;}
			set{imageButton.TextAlign = value;}
		}
		
		[Category("VALBEZA DigitalBitmap Appearance + Behavior")]
		public System.Drawing.Font ButtonTextFont
		{
			get{return imageButton.Font;}
			set{imageButton.Font = value;}
		}
		
		[Category("VALBEZA DigitalBitmap Appearance + Behavior")]
		public string ButtonText
		{
			get{return imageButton.Text;}
			set{imageButton.Text = value;}
		}
		#endregion
		
		#region Form Items
		private System.ComponentModel.IContainer components = null;
		#endregion
		/// <summary>
		/// Slots 0 to 3 hold the On, Off, TryOn and TryOff pictures set by the properties below.
		/// changeImage indexes the array with the ImageState value cast to int.
		/// </summary>
		private System.Drawing.Image[] images = new System.Drawing.Image[4];
		
		[Category("VALBEZA DigitalBitmap Images")]
		public System.Drawing.ContentAlignment ImageAlignment
		{
			get{return imageButton.ImageAlign;}
			set{imageButton.ImageAlign = value;}
		}
		
		[Category("VALBEZA DigitalBitmap Images")]
		public System.Windows.Forms.FlatStyle ImageFlatStyle
		{
			get{return imageButton.FlatStyle;}
			set{imageButton.FlatStyle = value;}
		}
		
		[Category("VALBEZA DigitalBitmap Images")]
		public System.Windows.Forms.Cursor ImageCursor
		{
			get{return imageButton.Cursor;}
			set{imageButton.Cursor = value;}
		}
		
		[Category("VALBEZA DigitalBitmap Images")]
		public System.Drawing.Image OnImage
		{
			get{return images[0];}
			set{images[0] = value;}
		}
		
		[Category("VALBEZA DigitalBitmap Images")]
		public System.Drawing.Image OffImage
		{
			get{return images[1];}
			set{images[1] = value;}
		}

		[Category("VALBEZA DigitalBitmap Images")]
		public System.Drawing.Image TryOnImage
		{
			get{return images[2];}
			set{images[2] = value;}
		}

		[Category("VALBEZA DigitalBitmap Images")]
		public System.Drawing.Image TryOffImage
		{
			get{return images[3];}
			set{images[3] = value;}
		}
		
		/// <summary>
		/// Set true only by organizeImages, and only when the On or Off slot holds an image.
		/// Nothing sets it back to false.
		/// </summary>
		private bool containsImages = false;

		/// <summary>
		/// Chosen by determineChannelState. It decides whether a click flips the value at once or
		/// waits for a readback.
		/// </summary>
		private ChannelsLinked channelLinkState;

		#region Constructor and Destructors
		public DigitalBitmap()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
		public override void valbezaInitializeControl()
		{
		}
		#endregion
		
		#region UpdateInterface
		/// <summary>
		/// data.data must hold a bool or the cast throws. An equal value still puts back its
		/// picture, so a readback after a failed command ends a Try picture.
		/// </summary>
		public override void updateField(DataType data)
		{
			if(digitalValue != (bool)data.data)
			{
				digitalValue = (bool)data.data;
			}
			if(containsImages == true)
			{
				if(digitalValue == true) changeImage(ImageState.On);
				else changeImage(ImageState.Off);
			}
		}

		private void imageButton_Click(object sender, System.EventArgs e)
		{
			// The handler is attached only when a command channel exists, so _commandChannel is
			// not null here. It sends the opposite of the shown value. With no readback nothing
			// else would update digitalValue, so it is flipped locally. With a readback it stays
			// unchanged until updateField runs.
			_commandChannel.setValue(new DigitalData(!digitalValue));
			if(channelLinkState == ChannelsLinked.onlyCommand) digitalValue = !digitalValue;
			if(containsImages == true)
			{
				#region image changing
				ImageState imgState;
				if(channelLinkState == ChannelsLinked.onlyCommand)
				{
					if(digitalValue == true) imgState = ImageState.On;
					else imgState = ImageState.Off;
				}
				else
				{
					// When a readback is linked, the picture shows the pending request. For
					// example, a value of false sends true and shows TryOn until the readback
					// arrives.
					if(digitalValue == true) imgState = ImageState.TryOff;
					else imgState = ImageState.TryOn;
				}
				changeImage(imgState);
				#endregion
			}
		}
		#endregion
		
		#region setup
		private void determineChannelState()
		{
			// The four tests cover every null or non-null pairing, so exactly one branch sets
			// channelLinkState.
			if(_readbackChannel != null && _commandChannel!=null)
			{
				//both channels are connected
				channelLinkState = ChannelsLinked.both;
				imageButton.Click += new System.EventHandler(this.imageButton_Click);
				_readbackChannel.updateControls += new controlUpdate(this.updateField);
				_readbackChannel.connectedToControl = true;
				_commandChannel.connectedToControl = true;
				canSendToChannel = true;
				
			}
			if(_readbackChannel == null && _commandChannel!=null)
			{
				//only command channel is connected
				channelLinkState = ChannelsLinked.onlyCommand;
				imageButton.Click += new System.EventHandler(imageButton_Click);
				_commandChannel.connectedToControl = true;
				canSendToChannel = true;
				
			}
			if(_readbackChannel != null && _commandChannel==null)
			{
				//only readback channel is connected
				channelLinkState = ChannelsLinked.onlyReadback;
				_readbackChannel.updateControls += new controlUpdate(this.updateField);
				_readbackChannel.connectedToControl = true;
			}
			if(_readbackChannel == null && _commandChannel==null)
			{
				//no channels connected
				channelLinkState = ChannelsLinked.none;
			}
			
			#region images
			// The slots must be filled before the first picture is chosen, or changeImage could
			// show an empty slot.
			organizeImages();
			if(containsImages == true)//containsImages determined in organizeImages
			{
				#region initialize button images
				if(digitalValue == true) changeImage(ImageState.On);
				else changeImage(ImageState.Off);
				#endregion
			}
			#endregion
		}
		
		public override void linkChannelEvents()
		{
			determineChannelState();
		}
		
		private void changeImage(ImageState imageState)
		{
			imageButton.Image = images[(int)imageState];
		}

		private void organizeImages()
		{
			#region determine if any images
			int foundImages = 0;
			// Only the On and Off slots are counted. If only Try images are given, containsImages
			// stays false and no picture is ever shown.
			for(int index=0; index<2; index++) 
				if(images[index] != null) foundImages++;
			switch(foundImages)
			{
				case 0:
					{
						return;
					}
				default:
					{
						containsImages = true;
						break;
					}
			}
			#endregion
			#region if only one on or off image, set mirror
			// With one of the two given, both states show that image. For example, an OffImage
			// alone is copied into the On slot.
			if(foundImages == 1)
			{
				if(images[0] == null) images[0] = images[1];
				else images[1] = images[0];
			}
			#endregion
			#region if no readback images, set to mirror button images
			foundImages = 0;
			for(int index=2; index<4; index++) 
				if(images[index] != null) foundImages++;
			// With no Try images, the pending states reuse the plain ones: TryOn copies On and
			// TryOff copies Off.
			if(foundImages == 0)
			{
				images[2] = images[0];
				images[3] = images[1];
			}
			// A single Try image keeps its own slot. The missing slot is filled from its matching
			// plain image, not from the other Try image.
			if(foundImages == 1)
			{
				if(images[2] != null) images[3] = images[1];
				else images[2] = images[0];
			}
			#endregion

		}
		#endregion
		
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The button is anchored on all four sides, so it stretches to fill the 88 by 32 control
		/// as the control is resized.
		/// </summary>
		private void InitializeComponent()
		{
            this.imageButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // imageButton
            // 
            this.imageButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.imageButton.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.imageButton.Location = new System.Drawing.Point(0, 0);
            this.imageButton.Name = "imageButton";
            this.imageButton.Size = new System.Drawing.Size(88, 31);
            this.imageButton.TabIndex = 0;
            this.imageButton.Text = "digitalBitmap";
            this.Controls.Add(this.imageButton);
            this.Name = "DigitalBitmap";
            this.Size = new System.Drawing.Size(88, 32);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
