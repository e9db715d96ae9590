/*
 * Provides a dialog for editing a list of expense attachments shown in a SmartGrid. The
 * constructor copies the incoming sequence into a private list and subscribes to grid events, and
 * OnLoad binds that list to the grid. Add reads image or PDF files into new attachments. Edit,
 * triggered by the button or by selecting an object in the grid, writes the bytes to a temp file,
 * opens it with the shell, waits, and offers to keep any changed bytes. Delete removes the grid
 * row, and SetScreen recomputes button states after each action; ExpenseAttachments exposes the
 * resulting list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DraveTor.BusinessObjects;
using DraveTor.UI.Classes;
using DraveTor.Windows.Forms;

namespace DraveTor.UI.Forms
{
	public class form_Attachments : Form
	{
		#region fields

		/// <summary>
		/// Built by ToList, so adding or removing items leaves the caller's sequence alone, but the
		/// attachment objects themselves are shared with the caller.
		/// </summary>
		private List<ExpenseAttachment> _expenseAttachments;
		/// <summary>
		/// Set by add, delete and accepted content updates; SetScreen only ever enables Save and
		/// Cancel from it and never disables them.
		/// </summary>
		bool _hasChanges;

		private IContainer components;
		private SmartGrid smartGrid1;
		private ToolStrip toolStrip2;
		private ToolStripButton btnAttachmentAdd;
		private ToolStripButton btnAttachmentEdit;
		private ToolStripButton btnAttachmentDelete;
		private Panel panel2;
		private SimpleButton btnCancel;
		private SimpleButton btnSave;

		#endregion fields

		#region constructors

		public IEnumerable<ExpenseAttachment> ExpenseAttachments
		{
			get { return _expenseAttachments; }
		}

		public form_Attachments(IEnumerable<ExpenseAttachment> expenseAttachments)
		{
			// A null argument makes ToList throw here, before any control exists.
			_expenseAttachments = expenseAttachments.ToList();

			InitializeComponent();

			AttachmentManager.BindAttachmentSmartGrid(smartGrid1);

			smartGrid1.ObjectSelected += smartGrid1_ObjectSelected;
			smartGrid1.ObjectsSelected += smartGrid1_ObjectsSelected;
			smartGrid1.ObjectRemoved += smartGrid1_ObjectRemoved;
		}

		protected override void OnLoad(EventArgs e)
		{
			// The data source is assigned at load, after BindAttachmentSmartGrid has prepared the
			// grid in the constructor.
			smartGrid1.DataSource = _expenseAttachments;
			base.OnLoad(e);
		}

		protected override void OnShown(EventArgs e)
		{
			// Run once the form is visible, so the toolbar reflects whatever row is selected at
			// that point.
			SetScreen();
			base.OnShown(e);
		}

		#endregion constructors

		#region methods

		/// <summary>
		/// Does nothing for null; otherwise round-trips Content through a temp file and blocks the
		/// UI thread until the opened process exits.
		/// </summary>
		private void ShellAttachment(ExpenseAttachment Attachment)
		{
			if (Attachment != null)
			{
				String contentPath = Path.GetTempPath();

				if (!contentPath.EndsWith("\\"))
					contentPath += "\\";

				// The name is "attachment_" plus DateLocal to the second, with extension "pdf" or
				// ".pdf" both ending as ".pdf"; two attachments stamped in the same second share a
				// path, hence the delete first.
				String attachmentName = "attachment_" + Attachment.DateLocal.ToString("yyyy-MM-dd-HH-mm-ss");
				contentPath = contentPath + attachmentName + "." + Attachment.AttachmentFileExtension.Replace(".","");

				if (File.Exists(contentPath))
					File.Delete(contentPath);

				File.WriteAllBytes(contentPath, Attachment.Content);

				// Process.Start can return null when no new process is started; then nothing is
				// waited for and the file is read back at once.
				Process process = Process.Start(contentPath);
				if (process != null)
					process.WaitForExit();

				byte[] postContent = File.ReadAllBytes(contentPath);

				// Content is replaced only if the bytes differ and the user answers Yes.
				if (!postContent.SequenceEqual(Attachment.Content))
				{
					if (WinUtil.ShowQuestionMessage(this, "The attachment content has changed.  Would you like to update the attachment with your latest changes", "Confirm Update Attachment...") == DialogResult.Yes)
					{
						Attachment.Content = postContent;
						_hasChanges = true;
					}
				}
			}
		}

		private void SetScreen()
		{
			// check if attachments are selected
			if (!(smartGrid1.GetSelectedRows().FirstOrDefault() is ExpenseAttachment))
			{
				btnAttachmentEdit.Enabled = false;
				btnAttachmentDelete.Enabled = false;
			}
			else
			{
				btnAttachmentEdit.Enabled = true;
				btnAttachmentDelete.Enabled = true;
			}

			if (_hasChanges)
			{
				btnSave.Enabled = true;
				btnCancel.Enabled = true;
			}


		}

		#endregion methods

		#region event handlers

		void smartGrid1_ObjectRemoved(object Sender, ObjectSelectedEventArgs e)
		{
			// The list changes on removal only here; a non-attachment object gives null and Remove
			// leaves the list unchanged.
			_expenseAttachments.Remove(e.DataSourceObject as ExpenseAttachment);
		}

		void smartGrid1_ObjectsSelected(object Sender, ObjectsSelectedEventArgs e)
		{
			SetScreen();
		}

		void smartGrid1_ObjectSelected(object Sender, ObjectSelectedEventArgs e)
		{
			try
			{
				ExpenseAttachment attachment = e.DataSourceObject as ExpenseAttachment;

				ShellAttachment(attachment);
			}
			catch (Exception ex)
			{
				// File errors from ShellAttachment, such as a temp file held by another program,
				// end here.
				WinUtil.ShowErrorMessage(this, "The attachment may already be open.", ex, "Error Opening Attachment...");
			}
			finally
			{
				SetScreen();
			}

		}

		private void btnAttachmentAdd_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				string filter = string.Empty;
				string filterExtensions = string.Empty;
				openFileDialog.Filter = "";
				openFileDialog.Multiselect = true;

				// Get image types.
				foreach (ImageCodecInfo imageCodecInfo in ImageCodecInfo.GetImageEncoders())
				{
					// Removes the first eight characters and swaps "Codec" for "Files", so
					// "Built-in JPEG Codec" becomes "JPEG Files".
					String filterExtension = imageCodecInfo.CodecName.Substring(8).Replace("Codec", "Files").Trim();
					// filter is empty for the first entry and "|" afterwards, so entries join as
					// "Name (ext)|ext|Name (ext)|ext".
					openFileDialog.Filter = string.Format("{0}{1}{2} ({3})|{3}", openFileDialog.Filter, filter, filterExtension, imageCodecInfo.FilenameExtension);
					filterExtensions += imageCodecInfo.FilenameExtension + ";";
					filter = "|";
				}

				// Get PDF format
				openFileDialog.Filter = string.Format("{0}{1}{2} ({3})|{3}", openFileDialog.Filter, filter, "Portable Document Format Files", "*.PDF");
				// filterExtensions gathers every pattern, each followed by ";", for the combined
				// entry.
				filterExtensions += "*.PDF;";

				// Set final filter.
				openFileDialog.Filter = string.Format("{2} ({3})|{3}{1}{0}", openFileDialog.Filter, filter, "All Images and PDF Files", filterExtensions);

				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					if (openFileDialog.FileNames.Length == 0) return;

					ExpenseAttachment selectedAttachment = smartGrid1.GetSelectedRows().FirstOrDefault() as ExpenseAttachment;

					// First check that all the file types are correct.
					foreach (string fileName in openFileDialog.FileNames)
					{
						FileInfo fi = new FileInfo(fileName);
						// This is a case-insensitive substring search over the whole filter text,
						// so ".jpg" matches "*.JPG"; a file without an extension has an empty
						// Extension, which IndexOf finds at 0.
						if (openFileDialog.Filter.IndexOf(fi.Extension, StringComparison.InvariantCultureIgnoreCase) == -1)
						{
							throw new Exception(string.Format("Only image files and PDF files are supported.  The file '{0}' with extension '{1}' is not supported.", fileName, fi.Extension));
						}
					}

					// After the types, check the file sizes.
					foreach (string fileName in openFileDialog.FileNames)
					{
						FileInfo fi = new FileInfo(fileName);

						// The limit is 1,048,576 bytes; answering No abandons the whole import
						// before any file is added.
						if (fi.Length > (1024 * 1024))
						{
							StringBuilder sb = new StringBuilder();

							sb.AppendLine(string.Format("The selected file '{0}' is very large and will bloat the database.", fileName));
							sb.AppendLine(string.Format("The maximum recommended size is 1 Megabyte ({0} Bytes)", (1024 * 1024)));
							sb.AppendLine();
							sb.AppendLine("Would you still like to proceed?");

							if (WinUtil.ShowWarningQuestionMessage(this, sb.ToString(), "Confirm File Size...") == DialogResult.No)
							{
								// break out of the method if the user does not want to import
								return;
							}
						}
					}

					// Now import all the files
					foreach (string fileName in openFileDialog.FileNames)
					{
						FileInfo fi = new FileInfo(fileName);

						byte[] content = File.ReadAllBytes(fileName);

						var newAttachment = new ExpenseAttachment();

						// The current selection is kept; if there is none, the first imported file
						// becomes the row selected afterwards.
						if (selectedAttachment == null)
							selectedAttachment = newAttachment;

						// For "scan.pdf" this stores "scan" and "pdf".
						newAttachment.AttachmentFilename = fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length);
						newAttachment.AttachmentFileExtension = fi.Extension.Replace(".", "");
						newAttachment.Content = content;
						newAttachment.Date = DateTime.UtcNow;

						_expenseAttachments.Add(newAttachment);
						// Both the list and the grid are updated here, since adding a row does not
						// go through an event handler in this form.
						smartGrid1.AddRow(newAttachment);
					}

					smartGrid1.SelectRow(selectedAttachment);
					_hasChanges = true;
				}
			}
			catch (Exception ex)
			{
				WinUtil.ShowErrorMessage(this, ex, "Attachment Error...");
			}
			finally
			{
				SetScreen();
			}
		}

		private void btnAttachmentEdit_Click(object sender, EventArgs e)
		{
			try
			{
				ExpenseAttachment selectedAttachment = smartGrid1.GetSelectedRows().FirstOrDefault() as ExpenseAttachment;

				ShellAttachment(selectedAttachment);

				// Reselects the row after the external program has been closed.
				smartGrid1.SelectRow(selectedAttachment);

			}
			catch (Exception ex)
			{

				WinUtil.ShowErrorMessage(this, "The attachment may already be open.", ex, "Error Opening Attachment...");
			}
			finally
			{
				SetScreen();
			}
		}

		private void btnAttachmentDelete_Click(object sender, EventArgs e)
		{
			try
			{
				if (WinUtil.ShowQuestionMessage(this, "Are you sure that you would like to remove the selected attachment?", "Confirm Remove...") == DialogResult.Yes)
				{
					//delete the attachment
					var selectedAttachment = smartGrid1.GetSelectedRows().FirstOrDefault() as ExpenseAttachment;
					// This handler leaves _expenseAttachments alone; the list changes only in
					// smartGrid1_ObjectRemoved.
					smartGrid1.RemoveRow(selectedAttachment);
					_hasChanges = true;
				}
			}
			catch (Exception ex)
			{
				WinUtil.ShowErrorMessage(this, ex, "Error Deleting Attachment...");
			}
			finally
			{
				SetScreen();
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// Closes the dialog with OK, whatever DialogResult the designer set on the button.
			DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		#endregion event handlers

		#region designer

		protected override void Dispose(bool disposing)
		{
			// Disposes only designer components; base.Dispose handles the controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(form_Attachments));
			this.toolStrip2 = new ToolStrip();
			this.btnAttachmentAdd = new ToolStripButton();
			this.btnAttachmentEdit = new ToolStripButton();
			this.btnAttachmentDelete = new ToolStripButton();
			this.panel2 = new Panel();
			this.btnCancel = new SimpleButton();
			this.btnSave = new SimpleButton();
			this.smartGrid1 = new SmartGrid();
			this.toolStrip2.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip2
			// 
			this.toolStrip2.AutoSize = false;
			this.toolStrip2.ImageScalingSize = new Size(20, 20);
			this.toolStrip2.Items.AddRange(new ToolStripItem[] {
				this.btnAttachmentAdd,
				this.btnAttachmentEdit,
				this.btnAttachmentDelete});
			this.toolStrip2.Location = new Point(0, 0);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new Size(625, 25);
			this.toolStrip2.TabIndex = 15;
			this.toolStrip2.Text = "toolStrip1";
			// 
			// btnAttachmentAdd
			// 
			this.btnAttachmentAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnAttachmentAdd.Image = (Image)resources.GetObject("btnAttachmentAdd.Image");
			this.btnAttachmentAdd.ImageTransparentColor = Color.Magenta;
			this.btnAttachmentAdd.Name = "btnAttachmentAdd";
			this.btnAttachmentAdd.Size = new Size(24, 22);
			this.btnAttachmentAdd.Text = "Add Attachment";
			this.btnAttachmentAdd.ToolTipText = "Add Attachment";
			this.btnAttachmentAdd.Click += new EventHandler(this.btnAttachmentAdd_Click);
			// 
			// btnAttachmentEdit
			// 
			this.btnAttachmentEdit.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnAttachmentEdit.Image = (Image)resources.GetObject("btnAttachmentEdit.Image");
			this.btnAttachmentEdit.ImageTransparentColor = Color.Magenta;
			this.btnAttachmentEdit.Name = "btnAttachmentEdit";
			this.btnAttachmentEdit.Size = new Size(24, 22);
			this.btnAttachmentEdit.Text = "Edit Attachment";
			this.btnAttachmentEdit.ToolTipText = "Edit Attachment";
			this.btnAttachmentEdit.Click += new EventHandler(this.btnAttachmentEdit_Click);
			// 
			// btnAttachmentDelete
			// 
			this.btnAttachmentDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.btnAttachmentDelete.Image = (Image)resources.GetObject("btnAttachmentDelete.Image");
			this.btnAttachmentDelete.ImageTransparentColor = Color.Magenta;
			this.btnAttachmentDelete.Name = "btnAttachmentDelete";
			this.btnAttachmentDelete.Size = new Size(24, 22);
			this.btnAttachmentDelete.Text = "Delete Attachment";
			this.btnAttachmentDelete.ToolTipText = "Delete Attachment";
			this.btnAttachmentDelete.Click += new EventHandler(this.btnAttachmentDelete_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnSave);
			this.panel2.Dock = DockStyle.Bottom;
			this.panel2.Location = new Point(0, 236);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(625, 27);
			this.panel2.TabIndex = 16;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Dock = DockStyle.Right;
			this.btnCancel.Location = new Point(475, 0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 27);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.DialogResult = DialogResult.Cancel;
			this.btnSave.Dock = DockStyle.Right;
			this.btnSave.Location = new Point(550, 0);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(75, 27);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "&OK";
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			// 
			// smartGrid1
			// 
			this.smartGrid1.AllowCheckBoxRowSelect = false;
			this.smartGrid1.AllowDefaultSelection = true;
			this.smartGrid1.AllowExport = false;
			this.smartGrid1.AllowGroupPanel = true;
			this.smartGrid1.AllowImport = false;
			this.smartGrid1.AllowMultiSelect = false;
			this.smartGrid1.AllowRemoveColumns = true;
			this.smartGrid1.AllowSearch = false;
			this.smartGrid1.Dock = DockStyle.Fill;
			this.smartGrid1.EnableSelector = true;
			this.smartGrid1.Location = new Point(0, 25);
			this.smartGrid1.Name = "smartGrid1";
			this.smartGrid1.PrependNewRow = false;
			this.smartGrid1.RowHeight = -1;
			this.smartGrid1.SelectorColour = Color.FromArgb(51, 153, 255);
			this.smartGrid1.ShowGroupPanel = false;
			this.smartGrid1.ShowSelectionButtons = true;
			this.smartGrid1.Size = new Size(625, 211);
			this.smartGrid1.TabIndex = 0;
			// 
			// form_Attachments
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(625, 263);
			this.Controls.Add(this.smartGrid1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.toolStrip2);
			this.Name = "form_Attachments";
			this.Text = "Attachments";
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion designer
	}
}
