/*
 * Reports total, free and used space in gigabytes for each fixed drive, one line per drive. The
 * prototype built with ignore set holds no drive list. The metrics fetcher keeps it only to call
 * GetNext, which builds a new instance that picks its drives at that moment.
 */
namespace MivaTro.Enterprise.Logging.Logger.Metrics.Machine
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using MivaTro.Enterprise.Logging.Properties;

    internal class DiskSpaceMachineMetric : IMachineMetric
    {
        /// <summary>
        /// 2^30, so byte counts become gigabytes: 53687091200 bytes divided by 1073741824 gives 50.
        /// </summary>
        private const float Factor = 1073741824f;
        private const string NameFormat = "{0} ({1})";
        private readonly List<DriveInfo> drives;

        /// <summary>
        /// With ignore set the constructor returns before choosing drives and leaves the list null.
        /// Only GetPrototype passes true.
        /// </summary>
        private DiskSpaceMachineMetric(bool ignore = false)
        {
            if (ignore)
                return;

            // Only fixed drives are kept, so removable, network and optical drives never appear.
            // The set of drives is chosen once, here.
            this.drives = DriveInfo.GetDrives().Where(i => i.DriveType == DriveType.Fixed).ToList();
        }

        public string Value
        {
            get
            {
                StringBuilder builder = new StringBuilder();

                foreach (var drive in this.drives)
                {
                    string info = string.Format(DiskSpaceMachineMetric.NameFormat, drive.Name, drive.VolumeLabel);
                    // For example, 107374182400 bytes total gives 100 and 32212254720 bytes free
                    // gives 30. TotalFreeSpace counts free space without per-user quotas.
                    double total = System.Math.Round(drive.TotalSize / DiskSpaceMachineMetric.Factor, 2);
                    double available = System.Math.Round(drive.TotalFreeSpace / DiskSpaceMachineMetric.Factor, 2);
                    // Used is taken from the two rounded figures, so the 100 and 30 above give 70.
                    double used = System.Math.Round(total - available, 2);

                    builder.AppendLine(string.Format(Resources.DiskSpaceFormat, info, total, available, used));
                }

                return builder.ToString();
            }
        }

        public string Description
        {
            get
            {
                return Resources.DiskSpaceText;
            }
        }

        public MachineMetricType Type
        {
            get
            {
                return MachineMetricType.DiskSpace;
            }
        }

        public IMachineMetric GetNext()
        {
            return new DiskSpaceMachineMetric();
        }

        public override string ToString()
        {
            return string.Format(Resources.MetricToStringWithNewLineFormat, this.Description, this.Value);
        }

        internal static IMachineMetric GetPrototype()
        {
            return new DiskSpaceMachineMetric(true);
        }
    }
}
