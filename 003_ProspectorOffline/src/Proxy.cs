/*
 * A modal dialog that edits the proxy fields of the holder's settings row. Proxy_Load translates
 * the form, fills the controls from the row and sets the enabled state of the address boxes. OK
 * validates and writes back to the row. Cancel closes through the button's DialogResult and leaves
 * the row as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// The proxy server settings of the stored settings row: whether the web services are reached
	/// through a proxy, and its address for http and for https. The service factories read them on
	/// every call, and the settings are saved with the other local files.
	/// </summary>
	public class Proxy : System.Windows.Forms.Form
	{
		/// <summary>
		/// A copy of the holder, but its settings row is a reference, so button_OK_Click changes
		/// the very row the caller's holder uses.
		/// </summary>
		private dataSetHolderType m_dataSetHolder;

		private System.Windows.Forms.CheckBox checkBox_ProxyServer;
		private System.Windows.Forms.Label label_Address;
		private System.Windows.Forms.TextBox textBox_Address;
		private System.Windows.Forms.Label label_AddressSecure;
		private System.Windows.Forms.TextBox textBox_AddressSecure;
		private System.Windows.Forms.Label label_Example;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Proxy(dataSetHolderType dataSetHolder)
		{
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
				if(components != null)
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
			this.checkBox_ProxyServer = new System.Windows.Forms.CheckBox();
			this.label_Address = new System.Windows.Forms.Label();
			this.textBox_Address = new System.Windows.Forms.TextBox();
			this.label_AddressSecure = new System.Windows.Forms.Label();
			this.textBox_AddressSecure = new System.Windows.Forms.TextBox();
			this.label_Example = new System.Windows.Forms.Label();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkBox_ProxyServer
			// 
			this.checkBox_ProxyServer.Location = new System.Drawing.Point(12, 12);
			this.checkBox_ProxyServer.Name = "checkBox_ProxyServer";
			this.checkBox_ProxyServer.Size = new System.Drawing.Size(360, 20);
			this.checkBox_ProxyServer.TabIndex = 0;
			this.checkBox_ProxyServer.Text = "Use a proxy server";
			this.checkBox_ProxyServer.CheckedChanged += new System.EventHandler(this.checkBox_ProxyServer_CheckedChanged);
			// 
			// label_Address
			// 
			this.label_Address.Location = new System.Drawing.Point(12, 44);
			this.label_Address.Name = "label_Address";
			this.label_Address.Size = new System.Drawing.Size(120, 20);
			this.label_Address.TabIndex = 1;
			this.label_Address.Text = "Proxy address (http)";
			// 
			// textBox_Address
			// 
			this.textBox_Address.Location = new System.Drawing.Point(140, 42);
			this.textBox_Address.Name = "textBox_Address";
			this.textBox_Address.Size = new System.Drawing.Size(232, 20);
			this.textBox_Address.TabIndex = 2;
			// 
			// label_AddressSecure
			// 
			this.label_AddressSecure.Location = new System.Drawing.Point(12, 72);
			this.label_AddressSecure.Name = "label_AddressSecure";
			this.label_AddressSecure.Size = new System.Drawing.Size(120, 20);
			this.label_AddressSecure.TabIndex = 3;
			this.label_AddressSecure.Text = "Proxy address (https)";
			// 
			// textBox_AddressSecure
			// 
			this.textBox_AddressSecure.Location = new System.Drawing.Point(140, 70);
			this.textBox_AddressSecure.Name = "textBox_AddressSecure";
			this.textBox_AddressSecure.Size = new System.Drawing.Size(232, 20);
			this.textBox_AddressSecure.TabIndex = 4;
			// 
			// label_Example
			// 
			this.label_Example.Location = new System.Drawing.Point(140, 96);
			this.label_Example.Name = "label_Example";
			this.label_Example.Size = new System.Drawing.Size(232, 20);
			this.label_Example.TabIndex = 5;
			this.label_Example.Text = "For example: http://proxy:8080";
			// 
			// button_OK
			// 
			this.button_OK.Location = new System.Drawing.Point(216, 124);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.TabIndex = 6;
			this.button_OK.Text = "OK";
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(297, 124);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(75, 23);
			this.button_Cancel.TabIndex = 7;
			this.button_Cancel.Text = "Cancel";
			// 
			// Proxy
			// 
			this.AcceptButton = this.button_OK;
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(384, 159);
			this.Controls.Add(this.checkBox_ProxyServer);
			this.Controls.Add(this.label_Address);
			this.Controls.Add(this.textBox_Address);
			this.Controls.Add(this.label_AddressSecure);
			this.Controls.Add(this.textBox_AddressSecure);
			this.Controls.Add(this.label_Example);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.button_Cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Proxy";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Proxy Server";
			this.Load += new System.EventHandler(this.Proxy_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void Proxy_Load(object sender, System.EventArgs e)
		{
			// Translation runs before the values are filled in.
			Translation.TranslateForm(this, m_dataSetHolder);

			StoredSettings.settingsRow settings = m_dataSetHolder.settings;
			checkBox_ProxyServer.Checked = settings.ProxyServer;
			textBox_Address.Text = settings.ProxyServerAddress;
			textBox_AddressSecure.Text = settings.ProxyServerAddressSecure;
			// Setting Checked raises CheckedChanged only when the value changes, so this call
			// still sets the boxes when the box stays unchecked.
			EnableAddresses();
		}

		private void checkBox_ProxyServer_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableAddresses();
		}

		private void EnableAddresses()
		{
			textBox_Address.Enabled = checkBox_ProxyServer.Checked;
			textBox_AddressSecure.Enabled = checkBox_ProxyServer.Checked;
		}

		/// <summary>
		/// A proxy in use needs an address that WebProxy accepts; the https address may stay empty,
		/// and then the http address serves both.
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			string address = textBox_Address.Text.Trim();
			string addressSecure = textBox_AddressSecure.Text.Trim();

			// With the proxy off, nothing is validated, yet both addresses are still saved as
			// typed.
			if (checkBox_ProxyServer.Checked)
			{
				// An empty http address fails even when the https address is valid; an empty https
				// address passes.
				if (address == "" || !ValidAddress(address) || (addressSecure != "" && !ValidAddress(addressSecure)))
				{
					Translation.Alert("Please enter a valid proxy server address.", m_dataSetHolder);
					return;
				}
			}

			StoredSettings.settingsRow settings = m_dataSetHolder.settings;
			settings.ProxyServer = checkBox_ProxyServer.Checked;
			settings.ProxyServerAddress = address;
			settings.ProxyServerAddressSecure = addressSecure;
			// Commits the new values as the row's current ones, leaving no pending change on it.
			settings.AcceptChanges();

			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private static bool ValidAddress(string address)
		{
			try
			{
				// Only UriFormatException counts as invalid; any other exception from the
				// constructor propagates. The instance is thrown away.
				new System.Net.WebProxy(address);
				return true;
			}
			catch (UriFormatException)
			{
				return false;
			}
		}
	}
}
