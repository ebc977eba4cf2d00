using System;
using System.ComponentModel;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.UserInterface;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;

#pragma warning disable 1591

namespace Renlerix.Enterprise.SocialMedia.UserInterface
{
	public partial class CustomDataSourceControl : UserControl
	{
		private CustomDataSource _source;

		/// <summary>
		/// A fresh source is needed so the setter registers the handlers; without it, edits would
		/// go nowhere.
		/// </summary>
		public CustomDataSourceControl()
		{
			InitializeComponent();
			// set the data source to a default new object
			Source = new CustomDataSource();
		}

		/// <summary>
		/// Passing null gives a control whose edits are never saved, because handlers are only
		/// registered for a non-null source.
		/// </summary>
		public CustomDataSourceControl(CustomDataSource source)
		{
			InitializeComponent();
			Source = source;
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public event Action<CustomDataSourceControl> RequestDelete;

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CustomDataSource Source
		{
			get { return _source; } 
			// A null value leaves the previous text and images on screen with handlers off, so
			// later edits are not written to any source.
			set
			{
				// unregister our events, because we need to avoid invoking our change handlers in certain cases (for example, when loading a new object)
				UnregisterHandlers();

				// set the source
				_source = value;

				// refresh the UI using the new value
				if (_source != null)
				{
					nameTextBox.Text = _source.Name;
					iconPicker.ImageLocation = _source.IconPath;
					logoPicker.ImageLocation = _source.LogoPath;

					// register our events again now that we have loaded the new value
					RegisterHandlers();
				}
			}
		}

		private void RegisterHandlers()
		{
			// register our events, so that we update the data source accordingly when the user makes changes to the UI
			nameTextBox.TextChanged += OnNameChanged;
			iconPicker.ImageLocationChanged += OnIconChanged;
            logoPicker.ImageLocationChanged += OnLogoChanged;
		}

		/// <summary>
		/// Removing a handler that was never added is harmless, so this is safe to call before the
		/// first registration.
		/// </summary>
		private void UnregisterHandlers()
		{
			// unregister the events
			nameTextBox.TextChanged -= OnNameChanged;
			iconPicker.ImageLocationChanged -= OnIconChanged;
            logoPicker.ImageLocationChanged -= OnLogoChanged;
		}

        private void OnLogoChanged()
        {
            if (_source != null)
            {
                _source.LogoPath = logoPicker.ImageLocation;
            }
        }

        private void OnNameChanged(object sender, EventArgs e)
		{
			if (_source != null)
			{
				_source.Name = nameTextBox.Text;
			}
		}

		private void OnIconChanged()
		{
			if (_source != null)
			{
				_source.IconPath = iconPicker.ImageLocation;
			}
		}

        private void OnDeleteClick(object sender, EventArgs e)
        {
            // With no subscriber, the confirmation prompt is never shown and clicking does
            // nothing.
            if (RequestDelete != null && PromptDelete())
            {
                RequestDelete(this);
            }
        }

        /// <summary>
        /// Only an explicit Yes confirms; No or closing the box keeps the entry.
        /// </summary>
        private bool PromptDelete()
        {
            return MessageBoxFactory.Show(Resources.DeleteCustomDataSourceText, Resources.DeleteCustomDataSourceTitle,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public void FocusNameTextBox()
        {
            this.nameTextBox.Focus();
        }
    }
}

#pragma warning restore 1591
