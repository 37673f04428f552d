using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AdvancedSchedulePro
{
	/// <summary>
	/// Summary description for StepWipeFreeSpaceControl.
	/// </summary>
	public class StepWipeFreeSpaceControl : UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Label lblRemindAbout;
		private System.Windows.Forms.CheckedListBox cklbDrives;
		private System.Windows.Forms.Panel panel1;
		
		#region auto-generated code
		public StepWipeFreeSpaceControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// All listed drives start checked. Only an edit of a task with WipeInfo replaces that with
		/// the saved selection. When isEdit is false, task is never read and may be null.
		/// </summary>
		public StepWipeFreeSpaceControl( bool isEdit, Task task) : this()
		{
			ShowAllDrives();

			if ( isEdit && task.WipeInfo != null )
			{
				SetWipeDrives( task.WipeInfo.WipeDrives );
			}			
		}

		private void ShowAllDrives()
		{
			cklbDrives.Items.Clear();
			foreach( DriveInfo di in DriveInfo.GetDrives() )
			{
				// Network, optical, RAM and unknown drive types are left out, and so are drives
				// that are not ready, such as a card reader with no card, which have no size.
				if ( ( di.DriveType == DriveType.Fixed || di.DriveType == DriveType.Removable ) && di.IsReady )
				{
					Drive drive = new Drive();
					// Letter is the first character of the root name; "C:\" becomes "C".
					drive.Letter = di.Name.Substring(0, 1);
					drive.DriveInfo = di;
					int index = cklbDrives.Items.Add( drive );
					cklbDrives.SetItemChecked( index, true );
				}
			}
		}


		/// <summary>
		/// Letters come back in list order. The list is empty when nothing is checked.
		/// </summary>
		public List< string > GetWipeDrives()
		{
			List< string > result = new List<string>();
			for ( int i=0; i< cklbDrives.Items.Count; i++ )
			{
				Drive drive = (Drive)cklbDrives.Items[i];
				if ( cklbDrives.GetItemChecked( i ) )
				{
					result.Add( drive.Letter );
				}
			}
			
			return result;
		}

		public void SetWipeDrives( List< string > drives )
		{
			// Every item is unchecked first, so drives absent from the list end up cleared.
			// Matching ignores case. Saved letters with no listed drive are ignored.
			for ( int i=0; i< cklbDrives.Items.Count; i++ )
			{
				Drive drive = (Drive)cklbDrives.Items[i];
				cklbDrives.SetItemChecked( i, false );
				foreach ( string letter in drives )
				{
					if  ( drive.Letter.ToUpper() == letter.ToUpper() )
					{
						cklbDrives.SetItemChecked( i, true );
						break;
					}
				}
			}			
		}

		/// <summary>
		/// False for an empty list, true as soon as one drive is checked.
		/// </summary>
		public bool GetDrivesCheckedFlag()
		{
			bool result = false;
			for ( int i=0; i< cklbDrives.Items.Count; i++ )
			{
				if ( cklbDrives.GetItemChecked( i ) )
				{
					result = true;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// CheckOnClick toggles the check itself; only check state carries meaning, so the
		/// selection highlight is dropped.
		/// </summary>
		private void cklbDrives_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// we can't check selection
			cklbDrives.ClearSelected();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblRemindAbout = new System.Windows.Forms.Label();
			this.cklbDrives = new System.Windows.Forms.CheckedListBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblRemindAbout
			// 
			this.lblRemindAbout.Location = new System.Drawing.Point(3, 11);
			this.lblRemindAbout.Name = "lblRemindAbout";
			this.lblRemindAbout.Size = new System.Drawing.Size(350, 19);
			this.lblRemindAbout.TabIndex = 0;
			this.lblRemindAbout.Text = "Please choose drives to wipe";
			// 
			// cklbDrives
			// 
			this.cklbDrives.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.cklbDrives.CheckOnClick = true;
			this.cklbDrives.FormattingEnabled = true;
			this.cklbDrives.Location = new System.Drawing.Point( 8, 6 );
			this.cklbDrives.Name = "cklbDrives";
			this.cklbDrives.Size = new System.Drawing.Size( 346, 368);
			this.cklbDrives.TabIndex = 2;
			this.cklbDrives.SelectedIndexChanged += new System.EventHandler(this.cklbDrives_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.cklbDrives);
			this.panel1.Location = new System.Drawing.Point(4, 34);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size( 365, 380 );
			this.panel1.TabIndex = 3;
			// 
			// StepWipeFreeSpaceControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(244)))), ((int)(((byte)(249)))));
			this.Controls.Add(panel1);
			this.Controls.Add(lblRemindAbout);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.Name = "StepWipeFreeSpaceControl";
			this.Size = new System.Drawing.Size( 373, 419 );
			this.panel1.ResumeLayout( false );
			this.ResumeLayout(false);
		}
		#endregion
	}

	public class Drive
	{
		public string Letter { get; set; }

		public DriveInfo DriveInfo { get; set; }

		/// <summary>
		/// This is the text the CheckedListBox shows, for example "C 465.76 GB (120.50 GB free)".
		/// The size properties need a ready drive.
		/// </summary>
		public override string ToString()
		{
			return string.Format( "{0} {1} ({2} free)", Letter, FormatBytes( DriveInfo.TotalSize ), FormatBytes( DriveInfo.TotalFreeSpace ) );
		}

		/// <summary>
		/// Divides by 1024 while the whole quotient stays above zero, and keeps the last quotient.
		/// 1536 gives "1.50 KB"; 500 gives "500.00 B".
		/// </summary>
		private string FormatBytes(float bytes)
		{
			string[] suffix = { "B", "KB", "MB", "GB", "TB" };
			var unit = 1024;
			int counter = 0;
			double num = bytes;
			while (bytes / unit >= 1)
			{
				num = (double)bytes / unit;
				counter++;
				bytes /= unit;
			}
			return string.Format("{0:0.00} {1}", num, suffix[counter]);
		}
	}
}
