/*
 * Dialog that either adds a Server to a shared list or edits an existing Server in place, the mode
 * being fixed by which constructor runs. The list constructor leaves server null, so Save builds a
 * new Server and appends it; the Server constructor fills the fields from it, and Save writes them
 * back. Both paths check AE title and port first, then refresh the grid they were given.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Media2DICOM
{
    /// <summary>
    /// Adds a server to the settings' list, or edits one in place. The AE title and port are
    /// checked as the client's are, and the server grid shows the change.
    /// </summary>
    public class FormEditServer : Form
    {
        private DataGridView grid;
        private List<Server> servers;
        private Server server;

        private TextBox descriptionField = new TextBox();
        private TextBox aeTitleField = new TextBox();
        private TextBox ipField = new TextBox();
        /// <summary>
        /// New servers start with the standard DICOM port; the edit constructor overwrites this
        /// with the stored port.
        /// </summary>
        private TextBox portField = new TextBox { Text = "104" };

        public FormEditServer(DataGridView grid, List<Server> servers)
        {
            this.grid = grid;
            this.servers = servers;
            InitializeComponent("Add Server");
        }

        /// <summary>
        /// Edit mode leaves servers null, which is only safe because saveButton_Click reads servers
        /// solely when server is null.
        /// </summary>
        public FormEditServer(DataGridView grid, Server server)
        {
            this.grid = grid;
            this.server = server;
            InitializeComponent("Edit Server");
            descriptionField.Text = server.description;
            aeTitleField.Text = server.aeTitle;
            ipField.Text = server.ip;
            portField.Text = server.port.ToString();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Passing this check means portField holds a whole number from 1 to 65535, so the
            // int.Parse calls below cannot throw.
            if (!Validation.AETitle(aeTitleField.Text, portField.Text))
            {
                MessageBox.Show("Please check that the AE title and port number follow the DICOM spec.", "Server AE Formatting Error", MessageBoxButtons.OK);
                return;
            }
            if (server == null)
            {
                server = new Server(ipField.Text, int.Parse(portField.Text), aeTitleField.Text, descriptionField.Text);
                servers.Add(server);
                // The grid is rebound to a new BindingSource so that it shows the appended row; in
                // the edit branch the edited object is already bound, so Refresh alone redraws it.
                grid.DataSource = new BindingSource(servers, "");
            }
            else
            {
                server.description = descriptionField.Text;
                server.aeTitle = aeTitleField.Text;
                server.ip = ipField.Text;
                server.port = int.Parse(portField.Text);
            }
            grid.Refresh();
            Close();
        }

        private void InitializeComponent(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(300, 170);
            string[] labels = { "Description", "AE Title", "IP / Host", "Port" };
            TextBox[] fields = { descriptionField, aeTitleField, ipField, portField };
            for (int i = 0; i < fields.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(10, 13 + i * 28), AutoSize = true });
                fields[i].Bounds = new Rectangle(90, 10 + i * 28, 200, 20);
                Controls.Add(fields[i]);
            }
            Button saveButton = new Button { Text = "Save", Location = new Point(134, 130) };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 130) };
            saveButton.Click += saveButton_Click;
            Controls.Add(saveButton);
            Controls.Add(cancelButton);
            AcceptButton = saveButton;
            CancelButton = cancelButton;
        }
    }
}
