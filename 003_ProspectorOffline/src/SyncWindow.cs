/*
 * Shows synchronisation progress in an always-on-top window without a control box; the caller
 * drives it through SetValue and SetLabel, and its texts are translated on load. Both setters
 * activate the window and repaint it immediately, so changes show while the caller is still busy.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// Shows the progress of a synchronisation.
	/// </summary>
	public class SyncWindow : System.Windows.Forms.Form
	{
		private ProgressBar progressBar1;
		private Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private dataSetHolderType m_dataSetHolder;

		public SyncWindow(dataSetHolderType dataSetHolder)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_dataSetHolder = dataSetHolder;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncWindow));
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(8, 52);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(272, 23);
			this.progressBar1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(272, 41);
			this.label1.TabIndex = 1;
			this.label1.Text = "Starting...";
			// 
			// SyncWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(292, 84);
			this.ControlBox = false;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.progressBar1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SyncWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Sync Progress";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.SyncWindow_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void SyncWindow_Load(object sender, System.EventArgs e)
		{
			Translation.TranslateForm(this, m_dataSetHolder);
		}

		/// <summary>
		/// The bar keeps its default 0 to 100 range, and a value outside that range throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public void SetValue(int valueInput) 
		{
			progressBar1.Value = valueInput;  
			Activate();
			this.Update();
		}

		public int GetValue()
		{
			return progressBar1.Value;
		}

		public void SetLabel(string label)
		{
			label1.Text = label;
			Activate();
			this.Update();
		}
	}
}
