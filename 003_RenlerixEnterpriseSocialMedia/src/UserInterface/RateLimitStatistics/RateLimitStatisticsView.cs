/*
 * Keeps a grid of RateLimitStatus objects bound to a BindingList, so UpdateStatus only has to
 * change the list and the grid follows. The columns are built once in the constructor, by
 * reflection over the type's properties, and never change afterwards. Only a close started by the
 * user is turned into Hide, so the same instance keeps its rows and can be shown again. Closes for
 * any other reason go through normally.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renlerix.Enterprise.SocialMedia.Common.Helpers;
using Renlerix.Enterprise.SocialMedia.Objects;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.RateLimitStatistics
{
    /// <summary>
    /// One row per account with its remaining Twitter calls. Columns are the browsable properties
    /// of RateLimitStatus, named by their display names and ordered by PropertyOrder. Closing the
    /// window only hides it.
    /// </summary>
    public class RateLimitStatisticsView : Form
    {
        private readonly BindingList<RateLimitStatus> statuses;
        private readonly DataGridView statusGridView;

        public RateLimitStatisticsView()
        {
            statuses = new BindingList<RateLimitStatus>();
            statusGridView = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoGenerateColumns = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };

            // BrowsableAttribute.Yes drops properties marked Browsable(false). OrderBy is a stable
            // sort, so properties with the same order keep the order that TypeDescriptor returns.
            var properties = TypeDescriptor.GetProperties(typeof(RateLimitStatus), new Attribute[] { BrowsableAttribute.Yes })
                .Cast<PropertyDescriptor>()
                .OrderBy(property => GetOrder(property));
            foreach (var property in properties)
            {
                statusGridView.Columns.Add(new DataGridViewTextBoxColumn
                {
                    DataPropertyName = property.Name,
                    HeaderText = property.DisplayName
                });
            }

            // AutoGenerateColumns was set to false before binding, so only the columns added above
            // appear. BindingList raises ListChanged on Add and on indexer assignment, and that is
            // what refreshes the grid.
            statusGridView.DataSource = statuses;
            Controls.Add(statusGridView);

            Text = "Rate Limit Statistics";
            Font = ApplicationFont.Font;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 200);
        }

        /// <summary>
        /// A status already listed for the same account is replaced in its row; a new one is
        /// added at the end.
        /// </summary>
        public void UpdateStatus(RateLimitStatus status)
        {
            // IndexOf finds the existing row through RateLimitStatus equality. Assigning through
            // the indexer replaces the object in place, so its row keeps its position.
            int index = statuses.IndexOf(status);
            if (index < 0)
                statuses.Add(status);
            else
                statuses[index] = status;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closes caused by application exit, Windows shutdown or the owner closing are not
            // intercepted, so the form can still be disposed.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }

            base.OnFormClosing(e);
        }

        private static int GetOrder(PropertyDescriptor property)
        {
            var attribute = property.Attributes[typeof(PropertyOrderAttribute)] as PropertyOrderAttribute;
            // A property without PropertyOrderAttribute gets int.MaxValue and sorts after every
            // ordered one.
            return attribute == null ? int.MaxValue : attribute.Order;
        }
    }
}
