using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
    /// <summary>
    /// Options page for QuaveZa output: where the device listens, how many characters each slot
    /// holds, and the format written into each slot.
    /// </summary>
    public class QuaveZaOptions : IOptions
    {
        public QuaveZaOptions()
        {
            // The same defaults QuaveZaOptionsControl.PrepareForDefaultOptions writes.
            ConnectionInformation = new ConnectionInformation {Address = "localhost", Port = 2002, Encoding = Encoding.UTF8};
            NumberOfSlots = 25;
            SlotsInfo = new List<SlotInfo>();
        }

        public ConnectionInformation ConnectionInformation { get; set; }

        public int NumberOfSlots { get; set; }

        public IList<SlotInfo> SlotsInfo { get; set; }

        public Type EditorType
        {
            get { return typeof(QuaveZaOptionsControl); }
        }

        public Image Image
        {
            get { return Resources.quaveza_24; }
        }

        public string Name
        {
            get { return Resources.QuaveZaTitle; }
        }
    }
}
