/*
 * Shows a fixed About dialog with the image passed in, the application's product name, the
 * translated word "Version" and the product version, and, when known, the Email of
 * dataSetHolder.qualaDor; OK, Enter and Escape all close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static ProspectorOffline.Prospector;

namespace ProspectorOffline
{
	/// <summary>
	/// The About box: the program's image, name and version, and the signed-in user.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label_Product;
		private System.Windows.Forms.Label label_User;
		private System.Windows.Forms.Button button_OK;

		public About(dataSetHolderType dataSetHolder, Image image)
		{
			InitializeComponent();
			pictureBox1.Image = image;
			label_Product.Text = System.Windows.Forms.Application.ProductName + "  " + Translation.Translate("Version", dataSetHolder) + " " + System.Windows.Forms.Application.ProductVersion;
			// With no qualaDor row or a null Email, label_User stays empty.
			if (dataSetHolder.qualaDor != null && !dataSetHolder.qualaDor.IsNull("Email"))
				label_User.Text = dataSetHolder.qualaDor.Email;
		}

		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label_Product = new System.Windows.Forms.Label();
			this.label_User = new System.Windows.Forms.Label();
			this.button_OK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// pictureBox1
			//
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(64, 64);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			//
			// label_Product
			//
			this.label_Product.Location = new System.Drawing.Point(88, 16);
			this.label_Product.Name = "label_Product";
			this.label_Product.Size = new System.Drawing.Size(240, 20);
			//
			// label_User
			//
			this.label_User.Location = new System.Drawing.Point(88, 44);
			this.label_User.Name = "label_User";
			this.label_User.Size = new System.Drawing.Size(240, 20);
			//
			// button_OK
			//
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_OK.Location = new System.Drawing.Point(253, 84);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(75, 23);
			this.button_OK.Text = "OK";
			//
			// About
			//
			this.AcceptButton = this.button_OK;
			this.CancelButton = this.button_OK;
			this.ClientSize = new System.Drawing.Size(340, 119);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label_Product);
			this.Controls.Add(this.label_User);
			this.Controls.Add(this.button_OK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
		}
	}
}
