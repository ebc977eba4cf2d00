using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using MivaTro.Enterprise.Infrastructure.Options;
using Renlerix.Enterprise.SocialMedia.Objects;
using Renlerix.Enterprise.SocialMedia.Properties;

namespace Renlerix.Enterprise.SocialMedia.UserInterface.GlobalOptions
{
    public class GlobalPlaybackOptions : IOptions, IDefaultImageOptions
    {
        #region Constructors
        public GlobalPlaybackOptions()
        {
            AutoCleanImageRepository = true;
            // Default cleanup interval value is 48; the unit is decided by the code that cleans
            // the repository.
            AutoCleanImageRepositoryInterval = 48;
            UseDefaultImage = false;
            MaintainRatio = true;
            DownloadLargeImages = false;
            // Images default to 48 by 48 with the aspect ratio kept and original size off.
            ImageWidth = ImageHeight = 48;
            // Empty strings mean no folder has been chosen yet.
            OutputImageLocation = ImageRepositoryLocation = DefaultImageLocation = string.Empty;
            PauseReleaseKey = DefaultPauseReleaseKey;
            TabLayout = TabLayout.ModeratorAndPlayback;
        } 
        #endregion


        #region Fields
        [XmlIgnore]
        private const Keys DefaultPauseReleaseKey = Keys.Pause;

        /// <summary>
        /// Keys refused as the pause release key when loading, so they never replace
        /// DefaultPauseReleaseKey.
        /// </summary>
        [XmlIgnore]
        private static readonly List<Keys> InvalidPauseKeys = new List<Keys>
                                                                   {
                                                                       Keys.F1,
                                                                       Keys.F5,
                                                                       Keys.Return,
                                                                       Keys.Space,
                                                                       Keys.Delete,
                                                                       Keys.None
                                                                   };
        #endregion

        #region Properties

        /// <summary>
        ///   Gets or sets the output image location.
        /// </summary>
        /// <value>The output image location.</value>
        public string OutputImageLocation { get; set; }

        /// <summary>
        ///   Gets or sets the pause release key.
        /// </summary>
        /// <value>The pause release key.</value>
        public Keys PauseReleaseKey { get; set; }

        /// <summary>
        /// Gets a value indicating whether [show playback controls].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [show playback controls]; otherwise, <c>false</c>.
        /// </value>
        public bool ShowPlaybackControls
        {
            // Playback controls appear only with the ModeratorAndPlayback layout, the constructor
            // default.
            get { return TabLayout == TabLayout.ModeratorAndPlayback; }
        }

        /// <summary>
        /// Gets or sets the tab layout.
        /// </summary>
        /// <value>
        /// The tab layout.
        /// </value>
        public TabLayout TabLayout { get; set; }

        /// <summary>
        /// Gets or sets the image repository location.
        /// </summary>
        /// <value>
        /// The image repository location.
        /// </value>
        public string ImageRepositoryLocation { get; set; }

        /// <summary>
        /// Gets or sets the default image location.
        /// </summary>
        /// <value>
        /// The default image location.
        /// </value>
        public string DefaultImageLocation { get; set; }

        /// <summary>
        /// Gets or sets the height of the image.
        /// </summary>
        /// <value>
        /// The height of the image.
        /// </value>
        public int ImageHeight { get; set; }

        /// <summary>
        /// Gets or sets the width of the image.
        /// </summary>
        /// <value>
        /// The width of the image.
        /// </value>
        public int ImageWidth { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [maintain original size].
        /// </summary>
        /// <value>
        /// <c>true</c> if [maintain original size]; otherwise, <c>false</c>.
        /// </value>
        public bool MaintainOriginalSize { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [maintain ratio].
        /// </summary>
        /// <value>
        /// <c>true</c> if [maintain ratio]; otherwise, <c>false</c>.
        /// </value>
        public bool MaintainRatio { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [use default image].
        /// </summary>
        /// <value>
        /// <c>true</c> if [use default image]; otherwise, <c>false</c>.
        /// </value>
        public bool UseDefaultImage { get; set; }

        /// <summary>
        /// Gets the type of the options editor.
        /// </summary>
        /// <value>
        /// The type of the options editor.
        /// </value>
        public System.Type EditorType
        {
            get { return typeof(GlobalPlaybackOptionsControl); }
        }

        /// <summary>
        /// Gets the image.
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        public Image Image
        {
            get { return Resources.playback_24; }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return Resources.PlaybackTitle; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [automatically clean image repository].
        /// </summary>
        /// <value>
        /// <c>true</c> if [automatically clean image repository]; otherwise, <c>false</c>.
        /// </value>
        public bool AutoCleanImageRepository { get; set; }


///<summary>Gets or sets the automatic clean image repository interval.</summary>
/// <value>The automatic clean image repository interval.</value>
public double AutoCleanImageRepositoryInterval { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [download large images].
        /// </summary>
        /// <value>
        /// <c>true</c> if [download large images]; otherwise, <c>false</c>.
        /// </value>
        public bool DownloadLargeImages { get; set; } 
        #endregion

        #region Methods

        /// <summary>
        ///   Loads the options.
        /// </summary>
        /// <param name="playback "> The playback options. </param>
        public void LoadOptions(GlobalPlaybackOptions playback)
        {
            OutputImageLocation = playback.OutputImageLocation;
            ImageWidth = playback.ImageWidth;
            ImageHeight = playback.ImageHeight;
            DefaultImageLocation = playback.DefaultImageLocation;
            MaintainRatio = playback.MaintainRatio;
            MaintainOriginalSize = playback.MaintainOriginalSize;
            UseDefaultImage = playback.UseDefaultImage;
            // Stored pause keys in InvalidPauseKeys, including None, fall back to the Pause key so
            // playback always has a usable key.
            PauseReleaseKey = InvalidPauseKeys.Contains(playback.PauseReleaseKey)
                                  ? DefaultPauseReleaseKey
                                  : playback.PauseReleaseKey;
            TabLayout = playback.TabLayout;
            ImageRepositoryLocation = playback.ImageRepositoryLocation;
            AutoCleanImageRepositoryInterval = playback.AutoCleanImageRepositoryInterval;
            AutoCleanImageRepository = playback.AutoCleanImageRepository;
            DownloadLargeImages = playback.DownloadLargeImages;
        } 
        #endregion
    }
}
