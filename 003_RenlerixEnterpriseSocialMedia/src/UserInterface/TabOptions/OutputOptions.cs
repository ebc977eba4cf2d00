/*
 * Holds the output settings: column layout, delimiter, RTF and plain-text templates, scene and
 * image sizing. The constructor seeds two columns, the default delimiter and RTF template, 48x48
 * images with the ratio kept, and empty image locations. GetDelimiter and GetOutputFormat turn the
 * stored values into the strings used for output.
 */
using System;
using System.Collections.Generic;
using MivaTro.Enterprise.Infrastructure.Options;

using System.Drawing;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Objects.Playback;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.TabOptions
{
	public class OutputOptions : IOptions, IDefaultImageOptions
	{
		private Size postImageSize;
		  
		public OutputOptions()
		{
			ColumnsFormat = new List<ColumnInfo>()
			{
				new ColumnInfo(){Name="Username", Format="<username>"},
				new ColumnInfo(){Name="Message", Format="<message>"},
			};
			Delimiter = DefaultCustomDelimiter;
			RtfOutput = DefaultPostRtf;

			postImageSize = new Size();

			MaintainRatio = true;
			ImageWidth = ImageHeight = 48;

			DefaultImageLocation =
				OutputImageLocation = string.Empty;
		}

		public const string DefaultCustomDelimiter = @"\n\t";
		public const string DefaultPostRtf = "{\\rtf1\\b @<username> \\b0 <message>}";

		public IList<ColumnInfo> ColumnsFormat { get; set; }

		public string Delimiter { get; set; }

		public DelimiterType DelimiterType { get; set; }

		public Type EditorType
		{
			get { return typeof(OutputOptionsControl); }
		}

		public bool IgnoreRtf { get; set; }


		public Image Image
		{
			get { return Resources.output_24; }
		}
		public string Name
		{
			get { return Resources.OutputTitle; }
		}

		public int OffsetY { get; set; }

		public string OutputImageLocation { get; set; }

		public DataOutputType OutputType { get; set; }

		public string RtfOutput { get; set; }

		public SceneType SceneType { get; set; }

		public string TextOutput { get; set; }

		public string WorkingDirectory { get; set; }

		public int ImageWidth { get; set; }

		public int ImageHeight { get; set; }

		public bool MaintainRatio { get; set; }

		public bool MaintainOriginalSize { get; set; }

		public string DefaultImageLocation { get; set; }

		public bool UseDefaultImage { get; set; }

		public int PostImageHeight { get; set; }

		public int PostImageWidth { get; set; }

		public bool AutoSizePostImage { get; set; }

		/// <summary>
		/// Size is a struct, so each read copies PostImageWidth and PostImageHeight into the field
		/// and returns a copy of it.
		/// </summary>
		public Size PostImageSize
		{
			get
			{
				postImageSize.Width = PostImageWidth;
				postImageSize.Height = PostImageHeight;
				return postImageSize;
			}
		}

		public bool DefaultImageSet { get; set; }

		/// <summary>
		/// For any type but Custom, the enum's numeric value is itself the delimiter character,
		/// while Custom uses the stored Delimiter with its escapes expanded.
		/// </summary>
		public string GetDelimiter()
		{
			if (DelimiterType != DelimiterType.Custom)
				return ((char)DelimiterType).ToString();
			else
				return FormattedDelimiter();
		}

		/// <summary>
		/// Replaces the last character of RtfOutput with " }", so the default template ends in
		/// "&lt;message&gt; }". RtfOutput must be non-empty, and the RTF string is built even when
		/// IgnoreRtf makes the method return TextOutput.
		/// </summary>
		public string GetOutputFormat()
		{
			string rtf = RtfOutput.Remove(RtfOutput.Length - 1, 1) + " }";
			if (!IgnoreRtf)
			{
				return rtf;
			}
			else
			{
				return TextOutput;
			}
		}

		/// <summary>
		/// Expands the literal two-character sequences \n and \t into a real newline and tab, so
		/// the default becomes a newline followed by a tab.
		/// </summary>
		private string FormattedDelimiter()
		{
			return Delimiter.Replace(@"\n", "\n").Replace(@"\t", "\t");
		}
	}
}
