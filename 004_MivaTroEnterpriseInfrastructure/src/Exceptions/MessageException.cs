/*
 * Builds an exception whose title and message are read, for the current culture, from a resource
 * manager tied to the enum's type, using keys held in attributes on the enum value. Show puts them
 * in a message box whose icon comes from the virtual Icon property, which WarningException
 * overrides to show a warning icon.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using MivaTro.Enterprise.Infrastructure.Extensions;
using MivaTro.Enterprise.Infrastructure.Resources;

namespace MivaTro.Enterprise.Infrastructure.Exceptions
{
    public class MessageException : Exception
    {
        protected string title;
        protected string message;

        public MessageException(Enum messageType)
        {
            var resourceManager = messageType.GetType().GetResourceManager();
            var culture = CultureInfo.CurrentCulture;

            var titleKey = messageType.GetStringAttribute<ResourceTitleAttribute>();
            var messageKey = messageType.GetStringAttribute<ResourceMessageAttribute>();
            // Any lookup failure is swallowed, so Title or Message can stay null. If only the
            // message lookup throws, the title already read is kept.
            try
            {
                title = resourceManager.GetString(titleKey, culture);
                message = resourceManager.GetString(messageKey, culture);
            }
            catch
            {
            }
        }

        public string Title
        {
            get { return title; }
        }

        /// <summary>
        /// Returns the resource text, not the message of the base Exception.
        /// </summary>
        public override string Message
        {
            get
            {
                return message;
            }
        }

        public virtual MessageBoxIcon Icon
        {
            get
            {
                return MessageBoxIcon.Information;
            }
        }

        public void Show()
        {
            MessageBox.Show(Message, Title, MessageBoxButtons.OK, Icon);
        }
    }

    public class WarningException : MessageException
    {
        public WarningException(Enum message)
            : base(message)
        { }

        public override MessageBoxIcon Icon
        {
            get
            {
                return MessageBoxIcon.Warning;
            }
        }
    }
}
